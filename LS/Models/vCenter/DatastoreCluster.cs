/*
 * Holds one datastore cluster's capacity and free space, tied by id to its vCenter and datacenter,
 * with that datacenter's name.
 */
using System;

namespace LS.Models.vCenter
{
    /// <summary>A cluster of datastores (tblVmwareDatastoreClusters).</summary>
    public class DatastoreCluster
    {
        public int DatastoreClusterID { get; set; }
        public int VCenterID { get; set; }
        public int DatacenterID { get; set; }
        public string DatacenterName { get; set; }
        public string Name { get; set; }
        public long Capacity { get; set; }
        public long FreeSpace { get; set; }
    }
}
