using System;

namespace LS.Models.vCenter
{
    /// <summary>A datacenter of a vCenter (tblVmwareDatacenters).</summary>
    public class DataCenter
    {
        public int DatacenterID { get; set; }
        public int VCenterID { get; set; }
        public string Name { get; set; }
    }
}
