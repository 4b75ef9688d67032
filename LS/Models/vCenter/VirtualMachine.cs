using System;

namespace LS.Models.vCenter
{
    /// <summary>A virtual machine of an ESXi host (tblVmwareGuest) with the asset it is; its properties are what the guest page lists.</summary>
    public class VirtualMachine
    {
        public int GuestId { get; set; }
        public int HostId { get; set; }
        public int? AssetId { get; set; }
        public string Name { get; set; }
        public string GuestFullName { get; set; }
        public int CpuCount { get; set; }
        public long Memory { get; set; }
        public string IsRunning { get; set; }
        public string ToolsRunningStatus { get; set; }
        public string ToolsVersionStatus { get; set; }
        public string Domain { get; set; }
        public string Icon { get; set; }
        public int Show { get; set; }
        public string ToolsStatus { get; set; }
        public DateTime? LastSeen { get; set; }
        public DateTime? LastTried { get; set; }
        public DateTime LastChanged { get; set; }
    }
}
