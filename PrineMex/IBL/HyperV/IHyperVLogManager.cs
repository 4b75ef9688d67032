using System;
using PrineMex.Domain.HyperV;
using Ralvorix.EF.Toolkit;
using System.Collections.Generic;

namespace PrineMex.IBL.HyperV
{
    /// <summary>
    /// The Hyper-V log events of hosts (tblHyperVLog).
    /// </summary>
    public interface IHyperVLogManager
    {
        void SaveHyperVLogsOfAsset(HyperVLogs hyperVLogs, int assetId, DateTime scanStart, IDbContext dbContext);

        /// <summary>Removes the events older than the days of the hosts of the server.</summary>
        void RemoveOlderThanAndSave(int days, string serverName, IDbContext dbContext);
        void RemoveAllAndSave(string serverName, IDbContext dbContext);
        void RemoveAndCleanupHyperVLogForAssetIds(List<int> assetIds, IDbContext dbContext);
        /// <summary>Unlinks the events from the guest.</summary>
        void CleanupHyperVLogForHyperVGuestId(int hyperVGuestId, IDbContext dbContext);
    }
}
