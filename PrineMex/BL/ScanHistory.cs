/*
 * Appends one scan history row on the caller's connection and stamps it with this scanning
 * server's name from the scan configuration.
 */
using System;
using System.Data;
using PrineMex.Domain.Scanning;
using PrineMex.IBL;
using PrineMex.Utilities.Data;

namespace PrineMex.BL
{
    /// <summary>
    /// Writes one tblScanHistory row per scan: the asset, how it was scanned and when.
    /// </summary>
    public class ScanHistory : IScanHistory
    {
        private readonly IDB db;
        private readonly IScanConfig scanConfig;

        public ScanHistory(IDB db, IScanConfig scanConfig)
        {
            // Null dependencies fail at construction rather than at the first LogScan.
            this.db = db ?? throw new ArgumentNullException(nameof(db));
            this.scanConfig = scanConfig ?? throw new ArgumentNullException(nameof(scanConfig));
        }

        public void LogScan(ScanningAsset scanningAsset, IDbConnection connection)
        {
            // Convert.ToInt32 throws before the insert when AssetID can't be read as a number; a
            // null method description is stored empty.
            db.ExecuteNonQuery(connection, "INSERT INTO tblScanHistory (AssetID, ScanMethod, Description, ScanTime, Scanserver) VALUES (@assetid, @method, @description, @scanned, @server)",
                db.NewDBParameter("@assetid", Convert.ToInt32(scanningAsset.AssetID)), db.NewDBParameter("@method", (int)scanningAsset.ScanMethod),
                db.NewDBParameter("@description", scanningAsset.ScanMethodDescription ?? string.Empty), db.NewDBParameter("@scanned", scanningAsset.LoggedOn),
                db.NewDBParameter("@server", scanConfig.ThisServer));
        }
    }
}
