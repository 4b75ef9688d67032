using System;
using PrineMex.Domain.WindowsCluster;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IBL.WindowsCluster
{
    /// <summary>
    /// The log events of Windows cluster nodes (tblWindowsClusterLog).
    /// </summary>
    public interface IWindowsClusterLogManager
    {
        void SaveWindowsClusterLogsOfAsset(WindowsClusterLogs windowsClusterLogs, int assetId, IDbContext dbContext, DateTime scanStart);
    }
}
