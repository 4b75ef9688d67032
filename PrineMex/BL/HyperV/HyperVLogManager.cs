using System;
using PrineMex.Domain.HyperV;
using PrineMex.IBL.HyperV;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL.HyperV
{
    /// <summary>
    /// The Hyper-V log events of hosts (tblHyperVLog); an event already stored for the host (same
    /// time, code, source and message) is not stored again.
    /// </summary>
    public class HyperVLogManager : IHyperVLogManager
    {
        private readonly IDB db;

        public HyperVLogManager(IDB db)
        {
            this.db = db;
        }

        public void SaveHyperVLogsOfAsset(HyperVLogs hyperVLogs, int assetId, DateTime scanStart, IDbContext dbContext)
        {
            foreach (var log in hyperVLogs.Logs)
            {
                var parameters = new Func<System.Data.IDbDataParameter[]>(() => new[]
                {
                    db.NewDBParameter("@assetid", assetId), db.NewDBParameter("@time", log.TimeGenerated), db.NewDBParameter("@code", log.EventCode),
                    db.NewDBParameter("@type", log.EventType), db.NewDBParameter("@source", log.SourceName ?? string.Empty),
                    db.NewDBParameter("@message", log.NtlogMessage?.MessageID ?? 0), db.NewDBParameter("@scanned", scanStart)
                });
                if (db.ExecuteScalar(dbContext.Connection, "SELECT HyperVLogId FROM tblHyperVLog WHERE HyperVHostScannedId = @assetid AND TimeGenerated = @time AND EventCode = @code AND SourceName = @source AND EventMessageId = @message", parameters()) == null)
                {
                    db.ExecuteNonQuery(dbContext.Connection, "INSERT INTO tblHyperVLog (HyperVHostScannedId, TimeGenerated, EventCode, EventType, SourceName, EventMessageId, Lastchanged) VALUES (@assetid, @time, @code, @type, @source, @message, @scanned)", parameters());
                }
            }
        }
    }
}
