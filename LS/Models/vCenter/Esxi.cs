/*
 * Holds one ESXi host's identity, hardware, state and place in a datacenter and host cluster.
 * These are plain properties with no logic.
 */
using System;

namespace LS.Models.vCenter
{
    /// <summary>An ESXi host (tblVmwareInfo) with its datacenter and cluster; its properties are what the host page lists.</summary>
    public class Esxi
    {
        public int VmwareId { get; set; }
        public int AssetId { get; set; }
        public string Hostname { get; set; }
        public string DomainName { get; set; }
        public string Version { get; set; }
        public string BiosVersion { get; set; }
        /// <summary>
        /// Nullable, so a host with no recorded BIOS date keeps null instead of a made-up value.
        /// </summary>
        public DateTime? BiosDate { get; set; }
        /// <summary>
        /// The datacenter and cluster ids are nullable, so a host outside either one keeps null.
        /// </summary>
        public int? DatacenterId { get; set; }
        public string DatacenterName { get; set; }
        public int? EsxiClusterId { get; set; }
        public string EsxiClusterName { get; set; }
        public long MemorySize { get; set; }
        public int NumCpuCores { get; set; }
        public int NumGuests { get; set; }
        public string PowerState { get; set; }
        public string ConnectionState { get; set; }
        public string Icon { get; set; }
        /// <summary>
        /// These three are non-nullable, so an unset one reads as DateTime.MinValue.
        /// </summary>
        public DateTime Lastseen { get; set; }
        public DateTime Lasttried { get; set; }
        public DateTime Lastchanged { get; set; }
    }
}
