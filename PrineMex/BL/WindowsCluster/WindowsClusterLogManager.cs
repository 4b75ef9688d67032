/*
 * SaveWindowsClusterLogsOfAsset finds the asset's node and, for each scanned event, inserts a row
 * only when the duplicate lookup comes back empty. The remove methods delete events by scan server
 * and age, by scan server alone, by node ids or by cluster.
 * CleanupWindowsClusterLogForHyperVGuestId clears a guest link without deleting anything.
 */
using System;
using PrineMex.Domain.WindowsCluster;
using PrineMex.IBL.WindowsCluster;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;
using System.Collections.Generic;

namespace PrineMex.BL.WindowsCluster
{
    /// <summary>
    /// The log events of Windows cluster nodes (tblWindowsClusterLog), kept against the asset's
    /// node (tblWindowsClusterNode); an asset that is no node stores none, and an event already
    /// stored for the node (same time, code, source and message) is not stored again.
    /// </summary>
    public class WindowsClusterLogManager : IWindowsClusterLogManager
    {
        private readonly IDB db;

        public WindowsClusterLogManager(IDB db)
        {
            this.db = db;
        }

        public void SaveWindowsClusterLogsOfAsset(WindowsClusterLogs windowsClusterLogs, int assetId, IDbContext dbContext, DateTime scanStart)
        {
            // No node row reads as 0.
            int nodeId = Utils.FixDbNullInt(db.ExecuteScalar(dbContext.Connection, "SELECT WindowsClusterNodeId FROM tblWindowsClusterNode WHERE AssetID = @assetid", db.NewDBParameter("@assetid", assetId)));
            if (nodeId == 0)
            {
                return;
            }

            foreach (var log in windowsClusterLogs.Logs)
            {
                // A fresh array is built per statement. An event without NtlogMessage gets message
                // id 0, and a null source becomes empty.
                var parameters = new Func<System.Data.IDbDataParameter[]>(() => new[]
                {
                    db.NewDBParameter("@node", nodeId), db.NewDBParameter("@time", log.TimeGenerated), db.NewDBParameter("@code", log.EventCode),
                    db.NewDBParameter("@type", log.EventType), db.NewDBParameter("@source", log.SourceName ?? string.Empty),
                    db.NewDBParameter("@message", log.NtlogMessage?.MessageID ?? 0), db.NewDBParameter("@scanned", scanStart)
                });
                // EventType is not part of the match, so an event that differs only in type counts
                // as already stored. Each event costs one lookup and at most one insert.
                if (db.ExecuteScalar(dbContext.Connection, "SELECT WindowsClusterLogId FROM tblWindowsClusterLog WHERE WindowsClusterNodeScannedId = @node AND TimeGenerated = @time AND EventCode = @code AND SourceName = @source AND EventMessageId = @message", parameters()) == null)
                {
                    // Lastchanged takes the scan's start time, not the database clock.
                    db.ExecuteNonQuery(dbContext.Connection, "INSERT INTO tblWindowsClusterLog (WindowsClusterNodeScannedId, TimeGenerated, EventCode, EventType, SourceName, EventMessageId, Lastchanged) VALUES (@node, @time, @code, @type, @source, @message, @scanned)", parameters());
                }
            }
        }

        /// <summary>
        /// Limits a delete to the events of nodes whose asset has the given scan server.
        /// </summary>
        private const string OfServer = "WindowsClusterNodeScannedId IN (SELECT n.WindowsClusterNodeId FROM tblWindowsClusterNode n INNER JOIN tblAssets a ON a.AssetID = n.AssetID WHERE a.Scanserver = @server)";

        public void RemoveOlderThanAndSave(int days, string serverName, IDbContext dbContext)
        {
            // @days goes in negated, so days 30 deletes events generated more than 30 days before
            // now.
            db.ExecuteNonQuery(dbContext.Connection, $"DELETE FROM tblWindowsClusterLog WHERE {OfServer} AND TimeGenerated < DATEADD(day, @days, GETDATE())",
                db.NewDBParameter("@server", serverName), db.NewDBParameter("@days", -days));
        }

        public void RemoveAllAndSave(string serverName, IDbContext dbContext)
        {
            db.ExecuteNonQuery(dbContext.Connection, $"DELETE FROM tblWindowsClusterLog WHERE {OfServer}", db.NewDBParameter("@server", serverName));
        }

        public void RemoveAndCleanupWindowsClusterLogsForWindowsClusterNodeIds(List<int> windowsClusterNodeIds, IDbContext dbContext)
        {
            // An empty list is skipped, since IN () is not valid SQL.
            if (windowsClusterNodeIds.Count > 0)
            {
                // The ids are written into the text, so nodes 4 and 7 give IN (4,7).
                db.ExecuteNonQuery(dbContext.Connection, $"DELETE FROM tblWindowsClusterLog WHERE WindowsClusterNodeScannedId IN ({string.Join(",", windowsClusterNodeIds)})");
            }
        }

        public void CleanupWindowsClusterLogForHyperVGuestId(int hyperVGuestId, IDbContext dbContext)
        {
            // The events keep their rows and lose only the guest link.
            db.ExecuteNonQuery(dbContext.Connection, "UPDATE tblWindowsClusterLog SET HyperVGuestId = NULL WHERE HyperVGuestId = @guest", db.NewDBParameter("@guest", hyperVGuestId));
        }

        public void RemoveByWindowsClusterId(int windowsClusterId, IDbContext dbContext)
        {
            // Deletes the events of every node of the cluster; the node rows stay.
            db.ExecuteNonQuery(dbContext.Connection, "DELETE FROM tblWindowsClusterLog WHERE WindowsClusterNodeScannedId IN (SELECT WindowsClusterNodeId FROM tblWindowsClusterNode WHERE WindowsClusterId = @id)",
                db.NewDBParameter("@id", windowsClusterId));
        }
    }
}
