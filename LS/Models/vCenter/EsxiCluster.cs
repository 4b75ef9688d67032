/*
 * Holds one host cluster's settings, status, capacity and counts, tied by id to its vCenter and
 * datacenter.
 */
using System;

namespace LS.Models.vCenter
{
    /// <summary>A cluster of ESXi hosts (tblVmwareEsxiClusters).</summary>
    public class EsxiCluster
    {
        public int EsxiClusterID { get; set; }
        public int VCenterID { get; set; }
        public int DatacenterID { get; set; }
        public string DatacenterName { get; set; }
        public string Name { get; set; }
        public string ParentFolder { get; set; }
        public string OverallStatus { get; set; }
        /// <summary>
        /// Both flags are nullable, so an unreported setting stays null rather than reading as
        /// disabled.
        /// </summary>
        public bool? DrsEnabled { get; set; }
        public bool? HaEnabled { get; set; }
        public string DefaultVmBehavior { get; set; }
        /// <summary>
        /// The effective and total pairs are stored side by side; nothing here computes one from
        /// the other.
        /// </summary>
        public int EffectiveCpu { get; set; }
        public long EffectiveMemory { get; set; }
        public int TotalCpu { get; set; }
        public long TotalMemory { get; set; }
        public int NumCpuCores { get; set; }
        public int NumCpuThreads { get; set; }
        public int NumHosts { get; set; }
        public int NumEffectiveHosts { get; set; }
        public int NumVmotions { get; set; }
    }
}
