/*
 * Maps one datacenter, found by its id, through the shared VMware repository into a model object.
 */
using System.Collections.Generic;
using System.Data;
using LS.DAL;
using LS.Models.vCenter;

namespace LS.Controllers.vCenter
{
    /// <summary>The datacenters of the vCenters.</summary>
    public class VCenterDataCenterController
    {
        private readonly VmwareRepository _repository;

        public VCenterDataCenterController(VmwareRepository repository)
        {
            _repository = repository;
        }

        public DataCenter GetDataCenterByDataCenterId(int datacenterId)
        {
            // Only the first mapped row is returned.
            return RowMapper.MapFirst<DataCenter>(_repository.GetDataCenter(datacenterId));
        }
    }
}
