/*
 * Maps an asset's Workspace ONE UEM device and its applications from repository results into model
 * objects with RowMapper. The repository is either given or created by the parameterless
 * constructor, and both lookups are keyed by asset id.
 */
using System.Collections.Generic;
using LS.DAL;
using LS.DAL.VMwareWorkspaceOneUem;
using LS.Models.VMwareWorkspaceOneUem;

namespace LS.Controllers.VMwareWorkspaceOneUem
{
    /// <summary>The VMware Workspace One UEM devices of the assets.</summary>
    public class VMwareWorkspaceOneUemController
    {
        private readonly VMwareWorkspaceOneUemRepository _repository;

        public VMwareWorkspaceOneUemController(VMwareWorkspaceOneUemRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// Chains to the other constructor with a new repository, so both paths set the same field.
        /// </summary>
        public VMwareWorkspaceOneUemController() : this(new VMwareWorkspaceOneUemRepository())
        {
        }

        public VMwareWorkspaceOneUemDevice GetVMwareWorkspaceOneUEMDeviceForAssetId(int assetId)
        {
            // Only the first mapped row is returned, for an asset linked to more than one device
            // row.
            return RowMapper.MapFirst<VMwareWorkspaceOneUemDevice>(_repository.GetDeviceByAssetId(assetId));
        }

        public List<VMwareWorkspaceOneUemApplication> GetVMwareWorkspaceOneUEMApplicationsForDeviceByAssetId(int assetId)
        {
            return RowMapper.MapAll<VMwareWorkspaceOneUemApplication>(_repository.GetApplicationsByAssetId(assetId));
        }
    }
}
