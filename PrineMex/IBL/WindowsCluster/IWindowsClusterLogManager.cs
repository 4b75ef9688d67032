using System;
using PrineMex.Domain.WindowsCluster;
using Ralvorix.EF.Toolkit;
using System.Collections.Generic;

namespace PrineMex.IBL.WindowsCluster
{
    /// <summary>
    /// The log events of Windows cluster nodes (tblWindowsClusterLog).
    /// </summary>
    public interface IWindowsClusterLogManager
    {
        void SaveWindowsClusterLogsOfAsset(WindowsClusterLogs windowsClusterLogs, int assetId, IDbContext dbContext, DateTime scanStart);

        /// <summary>Removes the events older than the days of the nodes of the server's assets.</summary>
        void RemoveOlderThanAndSave(int days, string serverName, IDbContext dbContext);
        void RemoveAllAndSave(string serverName, IDbContext dbContext);
        void RemoveAndCleanupWindowsClusterLogsForWindowsClusterNodeIds(List<int> windowsClusterNodeIds, IDbContext dbContext);
        /// <summary>Unlinks the events from the Hyper-V guest.</summary>
        void CleanupWindowsClusterLogForHyperVGuestId(int hyperVGuestId, IDbContext dbContext);
        void RemoveByWindowsClusterId(int windowsClusterId, IDbContext dbContext);
    }
}
