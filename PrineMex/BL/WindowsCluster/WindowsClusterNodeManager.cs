/*
 * Links assets to the Windows clusters their scans reported, and reads, unlinks or removes those
 * links in tblWindowsClusterNode. ScanAndSaveWindowsClusterNodeOfAsset finds or adds the cluster
 * row and refreshes its FQDN and address. It then inserts the asset's node row or moves that row
 * to the cluster. GetWindowsClusterNodeIdsByAssetIds opens its own connection, while the other
 * methods use the connection of the given context. RemoveByWindowsClusterIdAndSave goes with
 * WindowsClusterManager.RemoveAndSave, which deletes only the cluster row.
 */
using PrineMex.IBL.WindowsCluster;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrineMex.Domain.WindowsCluster;

namespace PrineMex.BL.WindowsCluster
{
    /// <summary>
    /// The Windows clusters (tblWindowsCluster, known by name and domain) and the assets that are
    /// their nodes (tblWindowsClusterNode, one row an asset).
    /// </summary>
    public class WindowsClusterNodeManager : IWindowsClusterNodeManager
    {
        private readonly IDB db;

        public WindowsClusterNodeManager(IDB db)
        {
            this.db = db;
        }

        /// <summary>
        /// Makes the asset a node of the cluster that its scan reported (adding the cluster when it
        /// is new, with its FQDN and address). The credentials are those of a scan that reads the cluster itself; an agent's
        /// scan has none.
        /// </summary>
        public void ScanAndSaveWindowsClusterNodeOfAsset(int assetId, bool scannedByAgent, string domain, string userName, string password, Domain.WindowsCluster.WindowsCluster windowsCluster, IDbContext dbContext)
        {
            var connection = dbContext.Connection;
            // A null name or domain is stored and matched as an empty string, so a cluster
            // reported with no domain matches the row whose Domain is ''. Description is written
            // only when the row is first added.
            int clusterId = db.GetUniqueKey(connection, "SELECT WindowsClusterId FROM tblWindowsCluster WHERE Name = @name AND Domain = @domain",
                "INSERT INTO tblWindowsCluster (Name, Domain, Description) VALUES (@name, @domain, @description)",
                db.NewDBParameter("@name", windowsCluster.Name ?? string.Empty), db.NewDBParameter("@domain", domain ?? string.Empty),
                db.NewDBParameter("@description", (object)windowsCluster.Description ?? System.DBNull.Value));
            // This runs on every scan, so a null Fqdn or IpAddress overwrites a stored value with
            // NULL.
            db.ExecuteNonQuery(connection, "UPDATE tblWindowsCluster SET Fqdn = @fqdn, IpAddress = @ip WHERE WindowsClusterId = @cluster", db.NewDBParameter("@fqdn", (object)windowsCluster.Fqdn ?? System.DBNull.Value),
                db.NewDBParameter("@ip", (object)windowsCluster.IpAddress ?? System.DBNull.Value), db.NewDBParameter("@cluster", clusterId));
            // A result of 0 counts as no node row for the asset, and any other id means the asset
            // already has its one row.
            if (Utils.FixDbNullInt(db.ExecuteScalar(connection, "SELECT WindowsClusterNodeId FROM tblWindowsClusterNode WHERE AssetID = @assetid", db.NewDBParameter("@assetid", assetId))) == 0)
            {
                db.ExecuteNonQuery(connection, "INSERT INTO tblWindowsClusterNode (WindowsClusterId, AssetID, Lastchanged) VALUES (@cluster, @assetid, GETDATE())",
                    db.NewDBParameter("@cluster", clusterId), db.NewDBParameter("@assetid", assetId));
            }
            else
            {
                // An asset that moves to another cluster keeps its single row, which now points at
                // the new cluster.
                db.ExecuteNonQuery(connection, "UPDATE tblWindowsClusterNode SET WindowsClusterId = @cluster, Lastchanged = GETDATE() WHERE AssetID = @assetid",
                    db.NewDBParameter("@cluster", clusterId), db.NewDBParameter("@assetid", assetId));
            }
        }

        public List<WindowsClusterNode> GetAll(IDbContext dbContext)
        {
            using (DataTable table = db.ExecuteDataset(dbContext.Connection, "SELECT WindowsClusterNodeId AS Id, WindowsClusterId, AssetID AS AssetId FROM tblWindowsClusterNode"))
            {
                return Utils.DataTableToList<WindowsClusterNode>(table);
            }
        }

        public List<int> GetWindowsClusterNodeIdsByAssetIds(List<int> assetIds)
        {
            // The ids are joined by commas into the SQL text, so [3, 8] gives IN (3,8) and an
            // empty list gives IN (), which SQL Server rejects. The connection opened here is
            // disposed on return.
            using (IDbConnection connection = db.NewDbConnection())
            using (DataTable table = db.ExecuteDataset(connection, $"SELECT WindowsClusterNodeId FROM tblWindowsClusterNode WHERE AssetID IN ({string.Join(",", assetIds)})"))
            {
                return table.Rows.Cast<DataRow>().Select(row => System.Convert.ToInt32(row[0])).ToList();
            }
        }

        public void UnlinkWindowsClusterNodesByAssetIds(List<int> assetIds, IDbContext dbContext)
        {
            // Node rows are kept with AssetID set to NULL instead of being deleted. An empty list
            // again produces IN ().
            db.ExecuteNonQuery(dbContext.Connection, $"UPDATE tblWindowsClusterNode SET AssetID = NULL WHERE AssetID IN ({string.Join(",", assetIds)})");
        }

        public void RemoveByWindowsClusterIdAndSave(int windowsClusterId, IDbContext dbContext)
        {
            // Deletes every node row of the cluster, whether it is linked to an asset or not.
            db.ExecuteNonQuery(dbContext.Connection, "DELETE FROM tblWindowsClusterNode WHERE WindowsClusterId = @id", db.NewDBParameter("@id", windowsClusterId));
        }
    }
}
