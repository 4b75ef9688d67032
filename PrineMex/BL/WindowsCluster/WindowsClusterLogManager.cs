using System;
using PrineMex.Domain.WindowsCluster;
using PrineMex.IBL.WindowsCluster;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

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
            int nodeId = Utils.FixDbNullInt(db.ExecuteScalar(dbContext.Connection, "SELECT WindowsClusterNodeId FROM tblWindowsClusterNode WHERE AssetID = @assetid", db.NewDBParameter("@assetid", assetId)));
            if (nodeId == 0)
            {
                return;
            }

            foreach (var log in windowsClusterLogs.Logs)
            {
                var parameters = new Func<System.Data.IDbDataParameter[]>(() => new[]
                {
                    db.NewDBParameter("@node", nodeId), db.NewDBParameter("@time", log.TimeGenerated), db.NewDBParameter("@code", log.EventCode),
                    db.NewDBParameter("@type", log.EventType), db.NewDBParameter("@source", log.SourceName ?? string.Empty),
                    db.NewDBParameter("@message", log.NtlogMessage?.MessageID ?? 0), db.NewDBParameter("@scanned", scanStart)
                });
                if (db.ExecuteScalar(dbContext.Connection, "SELECT WindowsClusterLogId FROM tblWindowsClusterLog WHERE WindowsClusterNodeScannedId = @node AND TimeGenerated = @time AND EventCode = @code AND SourceName = @source AND EventMessageId = @message", parameters()) == null)
                {
                    db.ExecuteNonQuery(dbContext.Connection, "INSERT INTO tblWindowsClusterLog (WindowsClusterNodeScannedId, TimeGenerated, EventCode, EventType, SourceName, EventMessageId, Lastchanged) VALUES (@node, @time, @code, @type, @source, @message, @scanned)", parameters());
                }
            }
        }
    }
}
