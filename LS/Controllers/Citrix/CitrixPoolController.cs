/*
 * Maps the repository's XenServer pool tables into models. Callers get the pool from its asset id
 * and then pass the pool's id to fetch its hosts, interfaces, networks, storages and appliances. A
 * single storage can also be fetched by its own id. Every call runs a fresh query on the class's
 * one static repository.
 */
using System.Collections.Generic;
using LS.DAL;
using LS.Models.Citrix;

namespace LS.Controllers.Citrix
{
    /// <summary>The XenServer pools of the assets with what they hold.</summary>
    public static class CitrixPoolController
    {
        private static readonly CitrixRepository Repository = new CitrixRepository();

        /// <summary>
        /// Only the first row is mapped. The pool's id from it drives the other methods.
        /// </summary>
        public static CitrixPool GetPoolByAssetId(int assetId) => RowMapper.MapFirst<CitrixPool>(Repository.GetPoolByAssetId(assetId));
        public static List<CitrixHost> GetHostsByPoolId(int poolId, bool withNames) => RowMapper.MapAll<CitrixHost>(Repository.GetHostsByPoolId(poolId));
        public static List<CitrixPhysicalInterface> GetPhysicalInterfacesByPoolId(int poolId) => RowMapper.MapAll<CitrixPhysicalInterface>(Repository.GetPhysicalInterfacesByPoolId(poolId));
        public static List<CitrixVirtualInterface> GetVirtualInterfacesByPoolId(int poolId) => RowMapper.MapAll<CitrixVirtualInterface>(Repository.GetVirtualInterfacesByPoolId(poolId));
        public static List<CitrixNetwork> GetNetworksByPoolId(int poolId, bool withNames) => RowMapper.MapAll<CitrixNetwork>(Repository.GetNetworksByPoolId(poolId));
        /// <summary>
        /// This is looked up by storage id, for example one taken from GetStoragesByPoolId.
        /// </summary>
        public static CitrixStorage GetStorageByStorageId(int storageId) => RowMapper.MapFirst<CitrixStorage>(Repository.GetStorage(storageId));
        public static List<CitrixStorage> GetStoragesByPoolId(int poolId) => RowMapper.MapAll<CitrixStorage>(Repository.GetStoragesByPoolId(poolId));
        public static List<CitrixAppliance> GetAppliancesByPoolId(int poolId) => RowMapper.MapAll<CitrixAppliance>(Repository.GetAppliancesByPoolId(poolId));
    }
}
