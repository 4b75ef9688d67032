using System.Data;

namespace LS.DAL
{
    /// <summary>The OT (operational technology) modules and buses of the assets (tblOTModule, tblOTBusConfig, tblOTScannedBy).</summary>
    public class OtRepository
    {
        public object GetBusConfigIdByAssetId(int assetId)
        {
            return DB.ExecuteScalar("SELECT BusConfigId FROM tblOTModule WHERE AssetId = @assetId", DB.NewDBParameter("@assetId", assetId));
        }

        /// <summary>The latest scan of the main module that holds the asset's module.</summary>
        public DataTable GetScannedBy(int assetId)
        {
            return DB.ExecuteDataset(@"SELECT TOP 1 tblOTScannedBy.ProtocolName, tblOTScannedBy.Port, tblOTScannedBy.ScanTargetName, tblOTScannedBy.SensorName
FROM tblOTModule INNER JOIN tblOTBusConfig ON tblOTBusConfig.Id = tblOTModule.BusConfigId
    INNER JOIN tblOTScannedBy ON tblOTScannedBy.MainModuleId = tblOTBusConfig.MainModuleId
WHERE tblOTModule.AssetId = @assetId ORDER BY tblOTScannedBy.LastScan DESC", DB.NewDBParameter("@assetId", assetId));
        }
    }
}
