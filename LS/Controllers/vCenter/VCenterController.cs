/*
 * Reads what a vCenter holds through one shared VMware repository: product info, datacenters, host
 * clusters, datastore clusters, hosts, datastores and networks. Most lookups map repository rows
 * into model lists with RowMapper, while networks and duplicate datastore-asset pairs stay as raw
 * tables. Every lookup is a single repository call keyed by the vCenter id or asset id given.
 */
using System.Collections.Generic;
using System.Data;
using LS.DAL;
using LS.Models.vCenter;

namespace LS.Controllers.vCenter
{
    /// <summary>The vCenters of the assets with what they hold.</summary>
    public class VCenterController
    {
        private readonly VmwareRepository _repository;

        public VCenterController(VmwareRepository repository)
        {
            _repository = repository;
        }

        public VmwareProductInfo GetCenterProductInfoByAssetId(int assetId)
        {
            // Product info is looked up by asset id, unlike the other lookups, which take a
            // vCenter id.
            return RowMapper.MapFirst<VmwareProductInfo>(_repository.GetCenterProductInfoByAssetId(assetId));
        }

        public List<DataCenter> GetDataCentersByVCenterId(int vcenterId, bool withNames)
        {
            // The withNames flag is not passed on, so both values give the same list.
            return RowMapper.MapAll<DataCenter>(_repository.GetDataCentersByVCenterId(vcenterId));
        }

        public List<EsxiCluster> GetHostClustersByVCenterId(int vcenterId)
        {
            return RowMapper.MapAll<EsxiCluster>(_repository.GetHostClustersByVCenterId(vcenterId));
        }

        public List<DatastoreCluster> GetDatastoreClustersByVCenterId(int vcenterId)
        {
            return RowMapper.MapAll<DatastoreCluster>(_repository.GetDatastoreClustersByVCenterId(vcenterId));
        }

        public List<Esxi> GetHostsByVCenterId(int vcenterId)
        {
            return RowMapper.MapAll<Esxi>(_repository.GetHostsByVCenterId(vcenterId));
        }

        public List<Datastore> GetDatastoresByVCenterId(int vcenterId)
        {
            return RowMapper.MapAll<Datastore>(_repository.GetDatastoresByVCenterId(vcenterId));
        }

        public DataTable GetNetworksByVCentertId(int vcenterId)
        {
            // Returned as the raw table from the repository rather than mapped into models.
            return _repository.GetNetworksByVCenterId(vcenterId);
        }

        public DataTable GetDuplicateDataStoreIdAssetIdCombination()
        {
            // Takes no id, so it covers every datastore and asset pair the repository reports.
            return _repository.GetDuplicateDataStoreIdAssetIdCombination();
        }
    }
}
