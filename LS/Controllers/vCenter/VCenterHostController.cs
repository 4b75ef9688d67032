/*
 * Reads an ESXi host and what it holds through the shared VMware repository. The host is found by
 * asset id, and its product info, guests, datastores and networks by the host id that lookup
 * returns. Guests and datastores are mapped into models, while networks and duplicate
 * datastore-asset pairs stay as raw tables.
 */
using System.Collections.Generic;
using System.Data;
using LS.DAL;
using LS.Models.vCenter;

namespace LS.Controllers.vCenter
{
    /// <summary>The ESXi hosts of the assets.</summary>
    public class VCenterHostController
    {
        private readonly VmwareRepository _repository;

        public VCenterHostController(VmwareRepository repository)
        {
            _repository = repository;
        }

        public Esxi GetHostByAssetId(int assetId)
        {
            return RowMapper.MapFirst<Esxi>(_repository.GetHostByAssetId(assetId));
        }

        public VmwareProductInfo GetProductInfoByHostId(int hostId)
        {
            return RowMapper.MapFirst<VmwareProductInfo>(_repository.GetProductInfoByHostId(hostId));
        }

        /// <summary>
        /// The withAssets flag is not passed on, so both values give the same list.
        /// </summary>
        public List<VirtualMachine> GetGuestsByHostId(int hostId, bool withAssets)
        {
            return RowMapper.MapAll<VirtualMachine>(_repository.GetGuestsByHostId(hostId));
        }

        /// <summary>
        /// The withNames flag is not passed on, so both values give the same list.
        /// </summary>
        public List<Datastore> GetDatastoresByHostId(int hostId, bool withNames)
        {
            return RowMapper.MapAll<Datastore>(_repository.GetDatastoresByHostId(hostId));
        }

        public DataTable GetDbNetworksByHostId(int hostId)
        {
            return _repository.GetNetworksByHostId(hostId);
        }

        public DataTable GetDuplicateDataStoreIdAssetIdCombination()
        {
            return _repository.GetDuplicateDataStoreIdAssetIdCombination();
        }
    }
}
