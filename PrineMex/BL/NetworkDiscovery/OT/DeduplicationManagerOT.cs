using PrineMex.IBL.NetworkDiscovery.OT;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.Data;

namespace PrineMex.BL.NetworkDiscovery.OT
{
    /// <summary>
    /// The data of an asset that an OT (industrial network) discovery stored outranks an IP scan's:
    /// its row then carries the OT scan bit in ScannedBy.
    /// </summary>
    public class DeduplicationManagerOT : IDeduplicationManagerOT
    {
        private const int OtScanBit = 16;
        private readonly IDB db;

        public DeduplicationManagerOT(IDB db)
        {
            this.db = db;
        }

        public bool IsExistingDataMoreImportant(int assetId, AssetTypes existingAssetType)
        {
            using (var connection = db.NewDbConnection())
            {
                object scannedBy = db.ExecuteScalar(connection, "SELECT ScannedBy FROM tblAssets WHERE AssetID = @assetid", db.NewDBParameter("@assetid", assetId));
                return scannedBy != null && !(scannedBy is System.DBNull) && (System.Convert.ToInt32(scannedBy) & OtScanBit) == OtScanBit;
            }
        }
    }
}
