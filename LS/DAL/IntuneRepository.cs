/*
 * Reads Intune devices by their own Id or by asset id, and the applications and action results of
 * every device linked to an asset. The last two queries join through tblIntuneDevice, so the asset
 * id is resolved to device ids inside the query.
 */
using System.Data;

namespace LS.DAL
{
    /// <summary>The Intune devices of the assets (tblIntuneDevice), their applications and the results of the actions sent to them.</summary>
    public class IntuneRepository
    {
        public DataTable GetIntuneDevice(int id)
        {
            // Filters on the device's own Id, while GetIntuneDevicesForAssetId filters on AssetId.
            return DB.ExecuteDataset("SELECT * FROM tblIntuneDevice WHERE Id = @id", DB.NewDBParameter("@id", id));
        }

        public DataTable GetIntuneDevicesForAssetId(int assetId)
        {
            return DB.ExecuteDataset("SELECT * FROM tblIntuneDevice WHERE AssetId = @assetId", DB.NewDBParameter("@assetId", assetId));
        }

        public DataTable GetApplicationsForDeviceByAssetId(int assetId)
        {
            // The applications of all the asset's devices are merged into one table and sorted by
            // DisplayName.
            return DB.ExecuteDataset(@"SELECT tblIntuneApplication.* FROM tblIntuneApplication
    INNER JOIN tblIntuneDevice ON tblIntuneDevice.Id = tblIntuneApplication.IntuneDeviceId WHERE tblIntuneDevice.AssetId = @assetId
ORDER BY tblIntuneApplication.DisplayName", DB.NewDBParameter("@assetId", assetId));
        }

        public DataTable GetDeviceActionResultsForDeviceByAssetId(int assetId)
        {
            // The action that started most recently comes first.
            return DB.ExecuteDataset(@"SELECT tblIntuneDeviceActionResult.* FROM tblIntuneDeviceActionResult
    INNER JOIN tblIntuneDevice ON tblIntuneDevice.Id = tblIntuneDeviceActionResult.IntuneDeviceId WHERE tblIntuneDevice.AssetId = @assetId
ORDER BY tblIntuneDeviceActionResult.StartDateTime DESC", DB.NewDBParameter("@assetId", assetId));
        }
    }
}
