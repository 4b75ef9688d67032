/*
 * Reads the indirect scan rows of one asset, newest LastChanged first.
 */
using System.Data;

namespace LS.DAL
{
    /// <summary>The indirect scans of the assets (tblIndirectScan).</summary>
    public class IndirectScanRepository
    {
        public DataTable GetAll(int assetId)
        {
            return DB.ExecuteDataset("SELECT AssetId, ScannedById, LastChanged FROM tblIndirectScan WHERE AssetId = @assetId ORDER BY LastChanged DESC",
                DB.NewDBParameter("@assetId", assetId));
        }
    }
}
