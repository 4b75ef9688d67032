using System;

namespace LS.Models.VMwareWorkspaceOneUem
{
    /// <summary>A device that the VMware Workspace One UEM (AirWatch) scan stores as an asset (tblAirWatchDevice). Its
    /// properties are what the device page lists (the ids excepted).</summary>
    public class VMwareWorkspaceOneUemDevice
    {
        public int AirWatchDeviceId { get; set; }
        public int AssetId { get; set; }
        public int AirWatchUserId { get; set; }
        public int AirWatchOrganizationGroupId { get; set; }
        public string OsName { get; set; }
        public string OsVersion { get; set; }
        public string CodeName { get; set; }
        public string Imei { get; set; }
        public DateTime LastEnrolledOn { get; set; }
    }
}
