/*
 * Maps the guest repository's rows for a guest asset id into HyperVGuest objects with
 * RowMapper.MapAll. The three repositories are supplied through the constructor and kept in
 * readonly fields.
 */
using System.Collections.Generic;
using LS.DAL;
using LS.DAL.HyperV;
using LS.DAL.Windows;
using LS.Models.HyperV;

namespace LS.Controllers.HyperV
{
    /// <summary>The Hyper-V guests of the assets, with the cluster and Hyper-V logs that name them.</summary>
    public class HyperVGuestController
    {
        /// <summary>
        /// Source of the rows that GetHyperVGuestsByGuestAssetId maps.
        /// </summary>
        private readonly HyperVGuestRepository _repository;
        private readonly WindowsClusterLogRepository _clusterLogRepository;
        private readonly HyperVLogRepository _logRepository;

        public HyperVGuestController(HyperVGuestRepository repository, WindowsClusterLogRepository clusterLogRepository, HyperVLogRepository logRepository)
        {
            _repository = repository;
            _clusterLogRepository = clusterLogRepository;
            _logRepository = logRepository;
        }

        public List<HyperVGuest> GetHyperVGuestsByGuestAssetId(int guestAssetId)
        {
            return RowMapper.MapAll<HyperVGuest>(_repository.GetHyperVGuestsByGuestAssetId(guestAssetId));
        }
    }
}
