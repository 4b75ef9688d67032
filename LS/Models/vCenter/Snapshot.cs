using System;

namespace LS.Models.vCenter
{
    /// <summary>A snapshot of a virtual machine (tblVmwareGuestSnapshots).</summary>
    public class Snapshot
    {
        public string Name { get; set; }
        public DateTime CreateTime { get; set; }
    }
}
