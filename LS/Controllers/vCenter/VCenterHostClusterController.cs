/*
 * Maps one ESXi host cluster, found by its cluster id, through the shared VMware repository into a
 * model object.
 */
using System.Collections.Generic;
using System.Data;
using LS.DAL;
using LS.Models.vCenter;

namespace LS.Controllers.vCenter
{
    /// <summary>The clusters of ESXi hosts.</summary>
    public class VCenterHostClusterController
    {
        private readonly VmwareRepository _repository;

        public VCenterHostClusterController(VmwareRepository repository)
        {
            _repository = repository;
        }

        public EsxiCluster GetClusterByClusterId(int clusterId)
        {
            // Only the first mapped row is returned.
            return RowMapper.MapFirst<EsxiCluster>(_repository.GetCluster(clusterId));
        }
    }
}
