/*
 * Records, for each asset, which credentials a scan tried and whether each one succeeded, by
 * replacing that asset's rows in tblScannedCredentials. SaveScannedCredentials rewrites all of the
 * asset's rows from its tried and used credential lists. SaveCustomScannedCredential replaces only
 * the row of one custom type. Both methods skip assets without a positive numeric ID, and both
 * open and close the connection they are given.
 */
using System.Data;
using System.Linq;
using PrineMex.Domain.Scanning;
using PrineMex.IBL.Credentials;
using PrineMex.Utilities.Data;

namespace PrineMex.BL.Credentials
{
    /// <summary>
    /// Which credentials the last scan of an asset tried and which of them worked (tblScannedCredentials).
    /// </summary>
    public class ScannedCredentialsManager : IScannedCredentialsManager
    {
        private readonly IDB db;

        public ScannedCredentialsManager(IDB db)
        {
            this.db = db;
        }

        public void SaveScannedCredentials(ScanningAsset asset, IDbConnection conn)
        {
            // An asset with no database ID yet (zero or below) has nothing to key rows on, so
            // nothing is written.
            if (asset.AssetIdNumeric <= 0)
            {
                return;
            }

            db.OpenConn(conn);
            // This deletes every row of the asset, including rows written by
            // SaveCustomScannedCredential.
            db.ExecuteNonQuery(conn, "DELETE FROM tblScannedCredentials WHERE AssetID = @assetid", db.NewDBParameter("@assetid", asset.AssetIdNumeric));
            // Distinct keeps a credential that was tried twice from giving two rows; Succeeded is
            // true when the same credential is also in CredentialsUsed.
            foreach (var credential in asset.CredentialsTried.Distinct())
            {
                db.ExecuteNonQuery(conn, "INSERT INTO tblScannedCredentials (AssetID, CredentialID, Succeeded) VALUES (@assetid, @credential, @succeeded)",
                    db.NewDBParameter("@assetid", asset.AssetIdNumeric), db.NewDBParameter("@credential", credential.Id),
                    db.NewDBParameter("@succeeded", asset.CredentialsUsed.Contains(credential)));
            }

            db.CloseConn(conn);
        }

        /// <summary>
        /// One row a type (CustomCredential, CredentialID 0), stamped as succeeded by the scan.
        /// </summary>
        public void SaveCustomScannedCredential(ScanningAsset asset, string type, IDbConnection conn)
        {
            if (asset.AssetIdNumeric <= 0)
            {
                return;
            }

            db.OpenConn(conn);
            // Only the row of this asset and type is replaced, so the asset's other credential
            // rows stay.
            db.ExecuteNonQuery(conn, "DELETE FROM tblScannedCredentials WHERE AssetID = @assetid AND CustomCredential = @type", db.NewDBParameter("@assetid", asset.AssetIdNumeric), db.NewDBParameter("@type", type));
            db.ExecuteNonQuery(conn, "INSERT INTO tblScannedCredentials (AssetID, CredentialID, Succeeded, CustomCredential) VALUES (@assetid, 0, 1, @type)",
                db.NewDBParameter("@assetid", asset.AssetIdNumeric), db.NewDBParameter("@type", type));
            db.CloseConn(conn);
        }
    }
}
