using System.Collections.Generic;
using PrineMex.IBL.WindowsCluster;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL.WindowsCluster
{
    /// <summary>
    /// The log events of Windows cluster nodes (tblWindowsClusterLog).
    /// </summary>
    public class WindowsClusterLogManager : IWindowsClusterLogManager
    {
        private const string OfServer = "WindowsClusterNodeScannedId IN (SELECT n.WindowsClusterNodeId FROM tblWindowsClusterNode n INNER JOIN tblAssets a ON a.AssetID = n.AssetID WHERE a.Scanserver = @server)";
        private readonly IDB db;

        public WindowsClusterLogManager(IDB db)
        {
            this.db = db;
        }

        public void RemoveOlderThanAndSave(int days, string serverName, IDbContext dbContext)
        {
            db.ExecuteNonQuery(dbContext.Connection, $"DELETE FROM tblWindowsClusterLog WHERE {OfServer} AND TimeGenerated < DATEADD(day, @days, GETDATE())",
                db.NewDBParameter("@server", serverName), db.NewDBParameter("@days", -days));
        }

        public void RemoveAllAndSave(string serverName, IDbContext dbContext)
        {
            db.ExecuteNonQuery(dbContext.Connection, $"DELETE FROM tblWindowsClusterLog WHERE {OfServer}", db.NewDBParameter("@server", serverName));
        }

        public void RemoveAndCleanupWindowsClusterLogsForWindowsClusterNodeIds(List<int> windowsClusterNodeIds, IDbContext dbContext)
        {
            if (windowsClusterNodeIds.Count > 0)
            {
                db.ExecuteNonQuery(dbContext.Connection, $"DELETE FROM tblWindowsClusterLog WHERE WindowsClusterNodeScannedId IN ({string.Join(",", windowsClusterNodeIds)})");
            }
        }

        public void CleanupWindowsClusterLogForHyperVGuestId(int hyperVGuestId, IDbContext dbContext)
        {
            db.ExecuteNonQuery(dbContext.Connection, "UPDATE tblWindowsClusterLog SET HyperVGuestId = NULL WHERE HyperVGuestId = @guest", db.NewDBParameter("@guest", hyperVGuestId));
        }

        public void RemoveByWindowsClusterId(int windowsClusterId, IDbContext dbContext)
        {
            db.ExecuteNonQuery(dbContext.Connection, "DELETE FROM tblWindowsClusterLog WHERE WindowsClusterNodeScannedId IN (SELECT WindowsClusterNodeId FROM tblWindowsClusterNode WHERE WindowsClusterId = @id)",
                db.NewDBParameter("@id", windowsClusterId));
        }
    }
}
