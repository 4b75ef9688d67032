/*
 * Maps a virtual machine found by asset id, and its networks and snapshots found by guest id,
 * through the shared VMware repository. The guest id needed by the last two comes from the
 * VirtualMachine the first returns.
 */
using System.Collections.Generic;
using System.Data;
using LS.DAL;
using LS.Models.vCenter;

namespace LS.Controllers.vCenter
{
    /// <summary>The virtual machines of the ESXi hosts.</summary>
    public class VCenterGuestController
    {
        private readonly VmwareRepository _repository;

        public VCenterGuestController(VmwareRepository repository)
        {
            _repository = repository;
        }

        public VirtualMachine GetGuestByAssetId(int assetId)
        {
            // Only the first mapped row is returned for the asset.
            return RowMapper.MapFirst<VirtualMachine>(_repository.GetGuestByAssetId(assetId));
        }

        public List<VmwareGuestNetwork> GetNetworksByGuestId(int guestId)
        {
            return RowMapper.MapAll<VmwareGuestNetwork>(_repository.GetNetworksByGuestId(guestId));
        }

        public List<Snapshot> GetSnaphostsByGuestId(int guestId)
        {
            return RowMapper.MapAll<Snapshot>(_repository.GetSnapshotsByGuestId(guestId));
        }
    }
}
