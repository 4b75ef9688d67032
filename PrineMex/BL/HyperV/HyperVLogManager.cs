using System;
using PrineMex.Domain.HyperV;
using PrineMex.IBL.HyperV;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL.HyperV
{
    /// <summary>
    /// The Hyper-V log events of hosts (tblHyperVLog); an event already stored for the host (same
    /// time, source and message) is not stored again.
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
                    db.NewDBParameter("@assetid", assetId), db.NewDBParameter("@time", log.TimeGenerated), db.NewDBParameter("@type", log.EventType),
                    db.NewDBParameter("@source", log.Source ?? string.Empty), db.NewDBParameter("@message", log.NtlogMessage?.MessageID ?? 0)
                });
                if (db.ExecuteScalar(dbContext.Connection, "SELECT HyperVLogId FROM tblHyperVLog WHERE HyperVHostScannedId = @assetid AND TimeGenerated = @time AND Source = @source AND EventMessageId = @message", parameters()) == null)
                {
                    db.ExecuteNonQuery(dbContext.Connection, "INSERT INTO tblHyperVLog (HyperVHostScannedId, Eventtype, Source, EventMessageId, TimeGenerated) VALUES (@assetid, @type, @source, @message, @time)", parameters());
                }
            }
        }
    }
}
