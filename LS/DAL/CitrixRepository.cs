/*
 * Reads XenServer pools, hosts, guests, interfaces, storages, disks and appliances, each by one
 * integer id. Every public method builds a query from shared fragments and passes it with the id
 * to Select, which binds the id as @id. The fragments that end in WHERE take the caller's
 * condition, and PoolHosts lets pool-wide queries reach rows that belong to hosts or guests rather
 * than to the pool.
 */
using System.Data;

namespace LS.DAL
{
    /// <summary>
    /// The XenServer data of the assets: pools (tblCitrixPool) with their hosts, networks, storages and vApps; hosts
    /// (tblCitrixHost) with their interfaces and guests (tblCitrixGuest); guests with their interfaces and block devices.
    /// </summary>
    public class CitrixRepository
    {
        /// <summary>
        /// Adds the host's asset name as Hostname, which is null where the host has no asset row.
        /// It also adds, as Address, the smallest IPAddress among the host's physical interfaces.
        /// </summary>
        private const string HostSql = @"SELECT tblCitrixHost.*, tblAssets.AssetName AS Hostname,
    (SELECT MIN(IPAddress) FROM tblCitrixPhysicalInterface WHERE tblCitrixPhysicalInterface.HostID = tblCitrixHost.HostID) AS Address
FROM tblCitrixHost LEFT OUTER JOIN tblAssets ON tblAssets.AssetID = tblCitrixHost.AssetID WHERE ";

        /// <summary>
        /// Icon is the asset type's AssetTypeIcon16. It falls back to 'virtual.png' where the guest
        /// has no asset, the asset has no type row or the type has no icon.
        /// </summary>
        private const string GuestSql = @"SELECT tblCitrixGuest.*, COALESCE(tsysAssetTypes.AssetTypeIcon16, 'virtual.png') AS Icon
FROM tblCitrixGuest LEFT OUTER JOIN tblAssets ON tblAssets.AssetID = tblCitrixGuest.AssetID
    LEFT OUTER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype WHERE ";

        /// <summary>
        /// Repeats IPAddress as Ip next to the full row.
        /// </summary>
        private const string PhysicalInterfaceSql = "SELECT tblCitrixPhysicalInterface.*, tblCitrixPhysicalInterface.IPAddress AS Ip FROM tblCitrixPhysicalInterface WHERE ";

        private const string PoolHosts = "(SELECT HostID FROM tblCitrixHost WHERE PoolID = @id)";

        private static DataTable Select(string sql, int id)
        {
            return DB.ExecuteDataset(sql, DB.NewDBParameter("@id", id));
        }

        public DataTable GetPoolByAssetId(int assetId) => Select("SELECT * FROM tblCitrixPool WHERE AssetID = @id", assetId);
        public DataTable GetHostsByPoolId(int poolId) => Select(HostSql + "tblCitrixHost.PoolID = @id ORDER BY tblCitrixHost.Name", poolId);
        public DataTable GetHostByAssetId(int assetId) => Select(HostSql + "tblCitrixHost.AssetID = @id", assetId);
        /// <summary>
        /// Returns the physical interfaces of every host in the pool, sorted by DeviceName.
        /// </summary>
        public DataTable GetPhysicalInterfacesByPoolId(int poolId) => Select(PhysicalInterfaceSql + "HostID IN " + PoolHosts + " ORDER BY DeviceName", poolId);
        public DataTable GetPhysicalInterfacesByHostId(int hostId) => Select(PhysicalInterfaceSql + "HostID = @id ORDER BY DeviceName", hostId);
        /// <summary>
        /// Goes from pool to hosts to guests, returning the virtual interfaces of guests on any
        /// host of the pool, sorted by Device.
        /// </summary>
        public DataTable GetVirtualInterfacesByPoolId(int poolId) => Select("SELECT * FROM tblCitrixVirtualInterface WHERE GuestID IN (SELECT GuestID FROM tblCitrixGuest WHERE HostID IN " + PoolHosts + ") ORDER BY Device", poolId);
        public DataTable GetVirtualInterfacesByGuestId(int guestId) => Select("SELECT * FROM tblCitrixVirtualInterface WHERE GuestID = @id ORDER BY Device", guestId);
        public DataTable GetNetworksByPoolId(int poolId) => Select("SELECT * FROM tblCitrixNetwork WHERE PoolID = @id ORDER BY Name", poolId);
        public DataTable GetStorage(int storageId) => Select("SELECT * FROM tblCitrixStorage WHERE StorageID = @id", storageId);
        public DataTable GetStoragesByPoolId(int poolId) => Select("SELECT * FROM tblCitrixStorage WHERE PoolID = @id ORDER BY Name", poolId);
        public DataTable GetStoragesByHostId(int hostId) => Select("SELECT * FROM tblCitrixStorage WHERE HostID = @id ORDER BY Name", hostId);
        public DataTable GetPhysicalBlockDevicesByStorageId(int storageId) => Select("SELECT * FROM tblCitrixPhysicalBlockDevice WHERE StorageID = @id", storageId);
        public DataTable GetVirtualDiskImagesByStorageId(int storageId) => Select("SELECT * FROM tblCitrixVirtualDiskImage WHERE StorageID = @id ORDER BY Name", storageId);
        public DataTable GetVirtualDiskImage(int vdiId) => Select("SELECT * FROM tblCitrixVirtualDiskImage WHERE VdiID = @id", vdiId);
        /// <summary>
        /// Guests counts the guests whose ApplianceID is the appliance's, giving 0 for an appliance
        /// with none.
        /// </summary>
        public DataTable GetAppliancesByPoolId(int poolId) => Select(@"SELECT tblCitrixAppliance.*, (SELECT COUNT(*) FROM tblCitrixGuest WHERE tblCitrixGuest.ApplianceID = tblCitrixAppliance.ApplianceID) AS Guests
FROM tblCitrixAppliance WHERE PoolID = @id ORDER BY Name", poolId);
        public DataTable GetAppliance(int applianceId) => Select("SELECT * FROM tblCitrixAppliance WHERE ApplianceID = @id", applianceId);
        /// <summary>
        /// The id is a host's asset id, not a guest's, so this lists the guests on the host or
        /// hosts with that AssetID.
        /// </summary>
        public DataTable GetGuestsByHostAssetId(int assetId) => Select(GuestSql + "tblCitrixGuest.HostID IN (SELECT HostID FROM tblCitrixHost WHERE AssetID = @id) ORDER BY tblCitrixGuest.Name", assetId);
        public DataTable GetGuestByAssetId(int assetId) => Select(GuestSql + "tblCitrixGuest.AssetID = @id", assetId);
        public DataTable GetVirtualBlockDevicesByGuestId(int guestId) => Select("SELECT * FROM tblCitrixVirtualBlockDevice WHERE GuestID = @id ORDER BY Device", guestId);
    }
}
