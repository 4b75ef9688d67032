/*
 * Maps the repository's XenServer host tables into models. The methods follow a chain of ids: an
 * asset id gives the host, the host's id gives its interfaces and storages, and a storage's id
 * gives its block devices and disk images.
 */
using System.Collections.Generic;
using LS.DAL;
using LS.Models.Citrix;

namespace LS.Controllers.Citrix
{
    /// <summary>The XenServer hosts of the assets with their guests, interfaces and storages.</summary>
    public static partial class CitrixHostController
    {
        /// <summary>
        /// This one static repository is shared by every call in both parts of this class.
        /// </summary>
        private static readonly CitrixRepository Repository = new CitrixRepository();

        /// <summary>The guests of the host that the asset is.</summary>
        public static List<CitrixGuest> GetGuestsByAssetId(int assetId, bool withIcons) => RowMapper.MapAll<CitrixGuest>(Repository.GetGuestsByHostAssetId(assetId));
        /// <summary>
        /// Only the first row is mapped.
        /// </summary>
        public static CitrixHost GetHostByAssetId(int assetId) => RowMapper.MapFirst<CitrixHost>(Repository.GetHostByAssetId(assetId));
        /// <summary>
        /// This takes the host's id from GetHostByAssetId, not an asset id.
        /// </summary>
        public static List<CitrixPhysicalInterface> GetPhysicalInterfacesByHostId(int hostId) => RowMapper.MapAll<CitrixPhysicalInterface>(Repository.GetPhysicalInterfacesByHostId(hostId));
        public static List<CitrixStorage> GetStoragesByHostId(int hostId) => RowMapper.MapAll<CitrixStorage>(Repository.GetStoragesByHostId(hostId));
        /// <summary>
        /// This takes a storage id from GetStoragesByHostId.
        /// </summary>
        public static List<CitrixPhysicalBlockDevice> GetPhysicalBlockDevicesByStorageId(int storageId) => RowMapper.MapAll<CitrixPhysicalBlockDevice>(Repository.GetPhysicalBlockDevicesByStorageId(storageId));
        public static List<CitrixVirtualDiskImage> GetVirtualDiskImagesByStorageId(int storageId) => RowMapper.MapAll<CitrixVirtualDiskImage>(Repository.GetVirtualDiskImagesByStorageId(storageId));
    }
}
