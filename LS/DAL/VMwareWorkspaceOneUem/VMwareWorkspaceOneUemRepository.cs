/*
 * Reads a Workspace ONE UEM device row and its applications by the asset id they are linked to.
 */
using System.Data;

namespace LS.DAL.VMwareWorkspaceOneUem
{
    /// <summary>The VMware Workspace One UEM devices of the assets (tblAirWatchDevice).</summary>
    public class VMwareWorkspaceOneUemRepository
    {
        public DataTable GetDeviceByAssetId(int assetId)
        {
            return DB.ExecuteDataset("SELECT * FROM tblAirWatchDevice WHERE AssetId = @assetId", DB.NewDBParameter("@assetId", assetId));
        }

        public DataTable GetApplicationsByAssetId(int assetId)
        {
            // Applications are found through their device's AirWatchDeviceId, which ties them to
            // the asset, and come sorted by name.
            return DB.ExecuteDataset(@"SELECT tblAirWatchApplication.* FROM tblAirWatchApplication
    INNER JOIN tblAirWatchDevice ON tblAirWatchDevice.AirWatchDeviceId = tblAirWatchApplication.AirWatchDeviceId WHERE tblAirWatchDevice.AssetId = @assetId
ORDER BY tblAirWatchApplication.Name", DB.NewDBParameter("@assetId", assetId));
        }
    }
}
