using System;
using PrineMex.Domain.HyperV;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IBL.HyperV
{
    /// <summary>
    /// The Hyper-V log events of hosts (tblHyperVLog).
    /// </summary>
    public interface IHyperVLogManager
    {
        void SaveHyperVLogsOfAsset(HyperVLogs hyperVLogs, int assetId, DateTime scanStart, IDbContext dbContext);
    }
}
