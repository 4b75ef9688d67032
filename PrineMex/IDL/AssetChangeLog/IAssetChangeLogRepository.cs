using System;
using PrineMex.Logging;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IDL.AssetChangeLog
{
    /// <summary>
    /// The change log of assets' fields (tblAssetChangeLog).
    /// </summary>
    public interface IAssetChangeLogRepository
    {
        bool HasOldChangeLogs(IDbContext context, DateTime olderThan);
        void RemoveAllLogsOlderThan(IDbContext context, DateTime olderThan, LogSection logSection);
    }
}
