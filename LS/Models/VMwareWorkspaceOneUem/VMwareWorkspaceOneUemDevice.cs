using System;

namespace LS.Models.VMwareWorkspaceOneUem
{
    /// <summary>A device that the VMware Workspace One UEM (AirWatch) scan stores as an asset (tblAirWatchDevice).</summary>
    public class VMwareWorkspaceOneUemDevice
    {
        public int AirWatchDeviceId;
        public int AssetId;
        public string OsName;
        public string OsVersion;
        public string CodeName;
        public string Imei;
        public DateTime LastEnrolledOn;
    }
}
