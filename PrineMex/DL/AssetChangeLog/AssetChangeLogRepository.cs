/*
 * Checks for and purges asset change log rows older than a cutoff. Both methods use the same
 * strict test Changed < @date, so a row stamped exactly at the cutoff is kept and counted by
 * neither. The purge logs the number of rows that the DELETE reported.
 */
using System;
using PrineMex.IDL.AssetChangeLog;
using PrineMex.Logging;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.DL.AssetChangeLog
{
    public class AssetChangeLogRepository : IAssetChangeLogRepository
    {
        private readonly IDB db;

        public AssetChangeLogRepository(IDB db)
        {
            this.db = db;
        }

        public bool HasOldChangeLogs(IDbContext context, DateTime olderThan)
        {
            return Convert.ToInt32(db.ExecuteScalar(context.Connection, "SELECT COUNT(*) FROM tblAssetChangeLog WHERE Changed < @date", db.NewDBParameter("@date", olderThan))) > 0;
        }

        public void RemoveAllLogsOlderThan(IDbContext context, DateTime olderThan, LogSection logSection)
        {
            int removed = db.ExecuteNonQuery(context.Connection, "DELETE FROM tblAssetChangeLog WHERE Changed < @date", db.NewDBParameter("@date", olderThan));
            Logger.LogSection(logSection, LogLevel.Info, $"Deleted {removed} asset change logs older than {olderThan}");
        }
    }
}
