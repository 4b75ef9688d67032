/*
 * Stores the macOS info of one scanned asset as a single tblMacOSInfo row, replacing any earlier
 * row for that asset.
 */
using System.Data;
using PrineMex.Domain.Scanning;
using PrineMex.Utilities.Data;

namespace PrineMex.Mac
{
    /// <summary>
    /// The macOS data that an SSH scan of a Mac read (tblMacOSInfo).
    /// </summary>
    public class MacRepository : IMacRepository
    {
        private readonly IDB db;

        public MacRepository(IDB db)
        {
            this.db = db;
        }

        public void SaveMacInfo(ScanningAsset myMac, IDbConnection sqlcon)
        {
            // Assets without macOS info are skipped, and so are assets with no stored id yet (zero
            // or below), so nothing is deleted for them.
            if (myMac.MacScanResult?.MacOSInfo == null || myMac.AssetIdNumeric <= 0)
            {
                return;
            }

            db.OpenConn(sqlcon);
            // Deleting before inserting leaves exactly one row per asset from this method, whether
            // or not a row existed before.
            db.ExecuteNonQuery(sqlcon, "DELETE FROM tblMacOSInfo WHERE AssetID = @assetid", db.NewDBParameter("@assetid", myMac.AssetIdNumeric));
            db.ExecuteNonQuery(sqlcon, "INSERT INTO tblMacOSInfo (AssetID, OSInfo) VALUES (@assetid, @info)",
                db.NewDBParameter("@assetid", myMac.AssetIdNumeric), db.NewDBParameter("@info", myMac.MacScanResult.MacOSInfo));
        }
    }
}
