/*
 * Reads the VMware inventory as DataTables through one helper that runs a query with a single @id
 * parameter. Host, datastore, network and cluster queries share a base SELECT that ends in WHERE,
 * and each method appends its own condition and order to it. The per-vCenter variants narrow the
 * result to the hosts whose datacenter belongs to that vCenter. An id passed as hostId is a
 * tblVmwareInfo.VmwareID, which the guest, datastore and network rows hold as HostID.
 */
using System.Data;

namespace LS.DAL
{
    /// <summary>
    /// The VMware data of the assets: vCenters (tblVmwareVcenters) with their datacenters, host clusters and datastore
    /// clusters; ESXi hosts (tblVmwareInfo) with their guests (tblVmwareGuest), datastores, networks and product info.
    /// </summary>
    public class VmwareRepository
    {
        /// <summary>
        /// The inner join drops a tblVmwareInfo row whose asset is gone. The left joins keep a host
        /// with no type, datacenter or cluster, with those names NULL. NumGuests counts the guests
        /// whose HostID is the host's VmwareID, so a host with none gets 0. The text ends in WHERE,
        /// so every caller must append a condition.
        /// </summary>
        private const string HostSql = @"SELECT tblVmwareInfo.*, tblAssets.AssetName AS Hostname,
    tblAssets.Domain AS DomainName, tblAssets.Lastseen, tblAssets.Lasttried, tsysAssetTypes.AssetTypeIcon16 AS Icon,
    tblVmwareDatacenters.Name AS DatacenterName, tblVmwareEsxiClusters.Name AS EsxiClusterName,
    (SELECT COUNT(*) FROM tblVmwareGuest WHERE tblVmwareGuest.HostID = tblVmwareInfo.VmwareID) AS NumGuests
FROM tblVmwareInfo INNER JOIN tblAssets ON tblAssets.AssetID = tblVmwareInfo.AssetID
    LEFT OUTER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
    LEFT OUTER JOIN tblVmwareDatacenters ON tblVmwareDatacenters.DatacenterID = tblVmwareInfo.DatacenterId
    LEFT OUTER JOIN tblVmwareEsxiClusters ON tblVmwareEsxiClusters.EsxiClusterID = tblVmwareInfo.EsxiClusterId
WHERE ";

        /// <summary>
        /// Left joins keep a datastore outside any datacenter or datastore cluster, with NULL
        /// names; callers append their condition after WHERE.
        /// </summary>
        private const string DatastoreSql = @"SELECT tblVmwareDatastores.*, tblVmwareDatacenters.Name AS DatacenterName, tblVmwareDatastoreClusters.Name AS DatastoreClusterName
FROM tblVmwareDatastores LEFT OUTER JOIN tblVmwareDatacenters ON tblVmwareDatacenters.DatacenterID = tblVmwareDatastores.DatacenterID
    LEFT OUTER JOIN tblVmwareDatastoreClusters ON tblVmwareDatastoreClusters.DatastoreClusterID = tblVmwareDatastores.DatastoreClusterID
WHERE ";

        /// <summary>
        /// The MAC join finds the switch ports where the network's MAC was seen. A MAC seen on two
        /// ports gives two rows, and an unseen one gives a row with NULL switch columns. The
        /// lower-case aliases become the DataTable column names that readers use.
        /// </summary>
        private const string NetworkSql = @"SELECT tblVmwareNetwork.NetworkType, tblVmwareNetwork.Name AS name, tblVmwareNetwork.IpAddress AS ipaddress,
    tblVmwareNetwork.Subnet AS subnet, tblVmwareNetwork.Mac AS mac, tblVmwareNetwork.Mtu, tblVmwareNetwork.Speed, tblVmwareNetwork.IPv6Addresses,
    tblVmwareNetwork.Lastchanged AS lastchanged, Switch.AssetID AS switchassetid, Switch.AssetName AS switchassetname, tblSNMPAssetMac.IfIndex AS ifIndex,
    tblSNMPInfo.IfDescription, tblSNMPInfo.PortName AS Portname, tblSNMPInfo.IfName AS ifName, tblSNMPInfo.IfAlias AS ifAlias, tblSNMPAssetMac.LastSeen
FROM tblVmwareNetwork LEFT OUTER JOIN tblSNMPAssetMac ON tblSNMPAssetMac.AssetMacAddress = tblVmwareNetwork.Mac
    LEFT OUTER JOIN tblSNMPInfo ON tblSNMPInfo.AssetID = tblSNMPAssetMac.AssetID AND tblSNMPInfo.IfIndex = tblSNMPAssetMac.IfIndex
    LEFT OUTER JOIN tblAssets Switch ON Switch.AssetID = tblSNMPAssetMac.AssetID
WHERE ";

        private const string VcenterHosts = "(SELECT tblVmwareInfo.VmwareID FROM tblVmwareInfo INNER JOIN tblVmwareDatacenters ON tblVmwareDatacenters.DatacenterID = tblVmwareInfo.DatacenterId WHERE tblVmwareDatacenters.VcenterID = @id)";

        private static DataTable Select(string sql, int id)
        {
            return DB.ExecuteDataset(sql, DB.NewDBParameter("@id", id));
        }

        public DataTable GetHostByAssetId(int assetId) => Select(HostSql + "tblVmwareInfo.AssetID = @id", assetId);
        public DataTable GetHostsByVCenterId(int vcenterId) => Select(HostSql + "tblVmwareInfo.VmwareID IN " + VcenterHosts + " ORDER BY tblAssets.AssetName", vcenterId);

        /// <summary>
        /// Left joins keep guests without an asset. For those, Show is 0, Domain and the times are
        /// NULL, and Icon falls back to vmware16.png, as it also does for an asset whose type has
        /// no icon.
        /// </summary>
        public DataTable GetGuestsByHostId(int hostId) => Select(@"SELECT tblVmwareGuest.*, tblAssets.Domain, tblAssets.Lastseen AS LastSeen, tblAssets.Lasttried AS LastTried,
    COALESCE(tsysAssetTypes.AssetTypeIcon16, 'vmware16.png') AS Icon, CASE WHEN tblVmwareGuest.AssetID IS NULL THEN 0 ELSE 1 END AS Show
FROM tblVmwareGuest LEFT OUTER JOIN tblAssets ON tblAssets.AssetID = tblVmwareGuest.AssetID
    LEFT OUTER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
WHERE tblVmwareGuest.HostID = @id ORDER BY tblVmwareGuest.Name", hostId);

        public DataTable GetGuestByAssetId(int assetId) => Select("SELECT * FROM tblVmwareGuest WHERE AssetID = @id", assetId);
        public DataTable GetNetworksByGuestId(int guestId) => Select("SELECT * FROM tblVmwareGuestNetwork WHERE GuestID = @id ORDER BY Name", guestId);
        public DataTable GetSnapshotsByGuestId(int guestId) => Select("SELECT Name, CreateTime FROM tblVmwareGuestSnapShots WHERE GuestID = @id ORDER BY CreateTime DESC", guestId);
        /// <summary>
        /// hostId is a tblVmwareInfo.VmwareID, not an AssetID.
        /// </summary>
        public DataTable GetDatastoresByHostId(int hostId) => Select(DatastoreSql + "tblVmwareDatastores.HostID = @id ORDER BY tblVmwareDatastores.Name", hostId);
        /// <summary>
        /// A datastore seen by several hosts has one row per host, so a datastore shared by three
        /// hosts of the vCenter appears three times.
        /// </summary>
        public DataTable GetDatastoresByVCenterId(int vcenterId) => Select(DatastoreSql + "tblVmwareDatastores.HostID IN " + VcenterHosts + " ORDER BY tblVmwareDatastores.Name", vcenterId);
        public DataTable GetNetworksByHostId(int hostId) => Select(NetworkSql + "tblVmwareNetwork.HostID = @id ORDER BY tblVmwareNetwork.NetworkType, tblVmwareNetwork.Name", hostId);
        public DataTable GetNetworksByVCenterId(int vcenterId) => Select(NetworkSql + "tblVmwareNetwork.HostID IN " + VcenterHosts + " ORDER BY tblVmwareNetwork.NetworkType, tblVmwareNetwork.Name", vcenterId);

        /// <summary>The datastores that more than one host sees (by their InternalKey), with each host's asset.</summary>
        public DataTable GetDuplicateDataStoreIdAssetIdCombination()
        {
            // The subquery counts rows over all hosts, so a key held by hosts A and B returns both
            // of them with their assets. A NULL InternalKey never matches IN, so it is left out.
            return DB.ExecuteDataset(@"SELECT tblVmwareDatastores.InternalKey, tblAssets.AssetID, tblAssets.AssetName FROM tblVmwareDatastores
    INNER JOIN tblVmwareInfo ON tblVmwareInfo.VmwareID = tblVmwareDatastores.HostID INNER JOIN tblAssets ON tblAssets.AssetID = tblVmwareInfo.AssetID
WHERE tblVmwareDatastores.InternalKey IN (SELECT InternalKey FROM tblVmwareDatastores GROUP BY InternalKey HAVING COUNT(*) > 1)");
        }

        public DataTable GetProductInfoByHostId(int hostId) => Select("SELECT * FROM tblVmwareProductInfo WHERE HostID = @id", hostId);

        /// <summary>The product info of the vCenter that the asset is, with its vCenter id.</summary>
        public DataTable GetCenterProductInfoByAssetId(int assetId) => Select(@"SELECT tblVmwareProductInfo.*
FROM tblVmwareVcenters INNER JOIN tblVmwareProductInfo ON tblVmwareProductInfo.VcenterID = tblVmwareVcenters.VcenterID WHERE tblVmwareVcenters.AssetID = @id", assetId);

        public DataTable GetDataCentersByVCenterId(int vcenterId) => Select("SELECT DatacenterID, VcenterID, Name FROM tblVmwareDatacenters WHERE VcenterID = @id ORDER BY Name", vcenterId);
        public DataTable GetDataCenter(int datacenterId) => Select("SELECT DatacenterID, VcenterID, Name FROM tblVmwareDatacenters WHERE DatacenterID = @id", datacenterId);

        /// <summary>
        /// The inner join leaves out a host cluster without a datacenter; each caller appends its
        /// condition after WHERE.
        /// </summary>
        private const string ClusterSql = @"SELECT tblVmwareEsxiClusters.*, tblVmwareDatacenters.VcenterID, tblVmwareDatacenters.Name AS DatacenterName
FROM tblVmwareEsxiClusters INNER JOIN tblVmwareDatacenters ON tblVmwareDatacenters.DatacenterID = tblVmwareEsxiClusters.DatacenterID WHERE ";

        public DataTable GetHostClustersByVCenterId(int vcenterId) => Select(ClusterSql + "tblVmwareDatacenters.VcenterID = @id ORDER BY tblVmwareEsxiClusters.Name", vcenterId);
        public DataTable GetCluster(int clusterId) => Select(ClusterSql + "tblVmwareEsxiClusters.EsxiClusterID = @id", clusterId);

        public DataTable GetDatastoreClustersByVCenterId(int vcenterId) => Select(@"SELECT tblVmwareDatastoreClusters.*, tblVmwareDatacenters.VcenterID,
    tblVmwareDatacenters.Name AS DatacenterName FROM tblVmwareDatastoreClusters
    INNER JOIN tblVmwareDatacenters ON tblVmwareDatacenters.DatacenterID = tblVmwareDatastoreClusters.DatacenterID
WHERE tblVmwareDatacenters.VcenterID = @id ORDER BY tblVmwareDatastoreClusters.Name", vcenterId);
    }
}
