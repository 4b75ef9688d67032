/*
 * Holds one datastore's capacity, limits, state and place in its datacenter and datastore cluster.
 * Each id comes paired with a name, so either can be shown.
 */
using System;
using System.Collections.Generic;

namespace LS.Models.vCenter
{
    /// <summary>A datastore of a host or vCenter (tblVmwareDatastores), with the other assets that share it.</summary>
    public class Datastore
    {
        public int DatastoreID { get; set; }
        public string InternalKey { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Url { get; set; }
        public bool Accessible { get; set; }
        public string MaintenanceMode { get; set; }
        /// <summary>
        /// Nullable, as are Uncommitted and Timestamp, so an unknown value stays distinct from
        /// false or zero.
        /// </summary>
        public bool? MultipleHostAccess { get; set; }
        public long TotalSpace { get; set; }
        public long FreeSpace { get; set; }
        public long? Uncommitted { get; set; }
        public long MaxFileSize { get; set; }
        public long MaxMemoryFileSize { get; set; }
        public long MaxPhysicalRdmFileSize { get; set; }
        public long MaxVirtualDiskCapacity { get; set; }
        public long MaxVirtualRdmFileSize { get; set; }
        public DateTime? Timestamp { get; set; }
        public int? DatacenterId { get; set; }
        public string DatacenterName { get; set; }
        /// <summary>
        /// Null along with DatastoreClusterName when no cluster is recorded for the datastore.
        /// </summary>
        public int? DatastoreClusterId { get; set; }
        public string DatastoreClusterName { get; set; }
        /// <summary>
        /// Starts empty rather than null, so a datastore that no other asset shares can be looped
        /// over without a check.
        /// </summary>
        public Dictionary<int, string> SharedDatastoresAssetInfo { get; set; } = new Dictionary<int, string>();
    }
}
