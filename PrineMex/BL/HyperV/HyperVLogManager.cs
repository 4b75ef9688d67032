/*
 * Stores, prunes and unlinks the Hyper-V host log events in tblHyperVLog by running SQL through
 * IDB on the connection of the caller's context. Saving looks up each event of the scan and
 * inserts only those the host has no matching row for. Pruning is limited through OfServer to the
 * hosts scanned by one named server, either by age or entirely. The two other removals work by
 * host asset ids, and by guest id where the rows are kept and only unlinked.
 */
using System;
using PrineMex.Domain.HyperV;
using PrineMex.IBL.HyperV;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;
using System.Collections.Generic;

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
                // The parameters are built anew for each command, because an ADO.NET parameter
                // object can't belong to two commands; the lookup and the insert get the same
                // values.
                var parameters = new Func<System.Data.IDbDataParameter[]>(() => new[]
                {
                    db.NewDBParameter("@assetid", assetId), db.NewDBParameter("@time", log.TimeGenerated), db.NewDBParameter("@code", log.EventCode),
                    db.NewDBParameter("@type", log.EventType), db.NewDBParameter("@source", log.SourceName ?? string.Empty),
                    db.NewDBParameter("@message", log.NtlogMessage?.MessageID ?? 0), db.NewDBParameter("@scanned", scanStart)
                });
                // EventType takes no part in the match; a null source compares as an empty string
                // and a missing message as id 0.
                if (db.ExecuteScalar(dbContext.Connection, "SELECT HyperVLogId FROM tblHyperVLog WHERE HyperVHostScannedId = @assetid AND TimeGenerated = @time AND EventCode = @code AND SourceName = @source AND EventMessageId = @message", parameters()) == null)
                {
                    // Lastchanged gets the scan's start time, not the event's time.
                    db.ExecuteNonQuery(dbContext.Connection, "INSERT INTO tblHyperVLog (HyperVHostScannedId, TimeGenerated, EventCode, EventType, SourceName, EventMessageId, Lastchanged) VALUES (@assetid, @time, @code, @type, @source, @message, @scanned)", parameters());
                }
            }
        }

        /// <summary>
        /// Limits a delete to the hosts whose asset row names the given server as its scanner.
        /// </summary>
        private const string OfServer = "HyperVHostScannedId IN (SELECT AssetID FROM tblAssets WHERE Scanserver = @server)";

        public void RemoveOlderThanAndSave(int days, string serverName, IDbContext dbContext)
        {
            // The days are negated, so 30 deletes the events generated more than 30 days before
            // the database server's current time.
            db.ExecuteNonQuery(dbContext.Connection, $"DELETE FROM tblHyperVLog WHERE {OfServer} AND TimeGenerated < DATEADD(day, @days, GETDATE())",
                db.NewDBParameter("@server", serverName), db.NewDBParameter("@days", -days));
        }

        public void RemoveAllAndSave(string serverName, IDbContext dbContext)
        {
            db.ExecuteNonQuery(dbContext.Connection, $"DELETE FROM tblHyperVLog WHERE {OfServer}", db.NewDBParameter("@server", serverName));
        }

        public void RemoveAndCleanupHyperVLogForAssetIds(List<int> assetIds, IDbContext dbContext)
        {
            // Every listed host loses all of its events, e.g. [4, 9] becomes "IN (4,9)".
            db.ExecuteNonQuery(dbContext.Connection, $"DELETE FROM tblHyperVLog WHERE HyperVHostScannedId IN ({string.Join(",", assetIds)})");
        }

        public void CleanupHyperVLogForHyperVGuestId(int hyperVGuestId, IDbContext dbContext)
        {
            // The events stay with their host; only their link to the guest is cleared.
            db.ExecuteNonQuery(dbContext.Connection, "UPDATE tblHyperVLog SET HyperVGuestId = NULL WHERE HyperVGuestId = @guest", db.NewDBParameter("@guest", hyperVGuestId));
        }
    }
}
