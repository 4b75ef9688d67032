using System;
using System.Data;
using PrineMex.Domain.WindowsCluster;
using PrineMex.IBL.WindowsCluster;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL.WindowsCluster
{
    /// <summary>
    /// The log events of Windows cluster nodes (tblWindowsClusterLog), kept against the asset's
    /// node and its cluster (tblWindowsClusterNode); an asset that is no node stores none, and an
    /// event already stored for the node (same time, source and message) is not stored again.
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
            using (DataTable node = db.ExecuteDataset(dbContext.Connection, "SELECT WindowsClusterNodeId, WindowsClusterId FROM tblWindowsClusterNode WHERE AssetId = @assetid", db.NewDBParameter("@assetid", assetId)))
            {
                if (node.Rows.Count == 0)
                {
                    return;
                }

                foreach (var log in windowsClusterLogs.Logs)
                {
                    var parameters = new Func<IDbDataParameter[]>(() => new[]
                    {
                        db.NewDBParameter("@node", node.Rows[0]["WindowsClusterNodeId"]), db.NewDBParameter("@cluster", node.Rows[0]["WindowsClusterId"]),
                        db.NewDBParameter("@time", log.TimeGenerated), db.NewDBParameter("@type", log.EventType), db.NewDBParameter("@source", log.Source ?? string.Empty),
                        db.NewDBParameter("@message", log.NtlogMessage?.MessageID ?? 0)
                    });
                    if (db.ExecuteScalar(dbContext.Connection, "SELECT WindowsClusterLogId FROM tblWindowsClusterLog WHERE WindowsClusterNodeScannedId = @node AND TimeGenerated = @time AND Source = @source AND EventMessageId = @message", parameters()) == null)
                    {
                        db.ExecuteNonQuery(dbContext.Connection, "INSERT INTO tblWindowsClusterLog (WindowsClusterId, WindowsClusterNodeScannedId, Eventtype, Source, EventMessageId, TimeGenerated) VALUES (@cluster, @node, @type, @source, @message, @time)", parameters());
                    }
                }
            }
        }
    }
}
