/*
 * Saves a scan's certificates for one asset. On one opened connection it deletes all of the
 * asset's rows, then inserts one row per certificate, each stamped with the database's current
 * time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PrineMex.Domain.CertificateScanning;
using PrineMex.IBL.CertificateScanning;
using PrineMex.Utilities.Data;

namespace PrineMex.BL.CertificateScanning
{
    /// <summary>
    /// The certificates of assets (tblCertificates): a scan's list replaces the asset's stored one.
    /// </summary>
    public class CertificateScanningManager : ICertificateScanningManager
    {
        private readonly IDB db;

        public CertificateScanningManager(IDB db)
        {
            this.db = db;
        }

        public void SaveCertificatesForAsset(int assetId, List<Certificate> certificates)
        {
            using (IDbConnection connection = db.NewDbConnection())
            {
                db.OpenConn(connection);
                // The delete runs first so the stored rows end up matching the scan's list. An
                // empty list leaves the asset with no certificates, and a null list throws only
                // after the delete has run.
                db.ExecuteNonQuery(connection, "DELETE FROM tblCertificates WHERE AssetID = @assetid", db.NewDBParameter("@assetid", assetId));
                foreach (var certificate in certificates)
                {
                    // A null thumbprint is stored as an empty string. Every other null field, the
                    // two dates included, is stored as NULL.
                    db.ExecuteNonQuery(connection, "INSERT INTO tblCertificates (AssetID, Thumbprint, Subject, Issuer, FriendlyName, StoreName, NotBefore, NotAfter, Lastchanged) VALUES (@assetid, @thumbprint, @subject, @issuer, @friendlyname, @storename, @notbefore, @notafter, GETDATE())",
                        db.NewDBParameter("@assetid", assetId), db.NewDBParameter("@thumbprint", certificate.Thumbprint ?? string.Empty),
                        db.NewDBParameter("@subject", (object)certificate.Subject ?? DBNull.Value), db.NewDBParameter("@issuer", (object)certificate.Issuer ?? DBNull.Value),
                        db.NewDBParameter("@friendlyname", (object)certificate.FriendlyName ?? DBNull.Value), db.NewDBParameter("@storename", (object)certificate.StoreName ?? DBNull.Value),
                        db.NewDBParameter("@notbefore", (object)certificate.NotBefore ?? DBNull.Value), db.NewDBParameter("@notafter", (object)certificate.NotAfter ?? DBNull.Value));
                }

                // If an insert throws, this line is not reached, but the using block still
                // disposes the connection.
                db.CloseConn(connection);
            }
        }
    }
}
