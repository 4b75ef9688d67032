using PrineMex.IBL.WindowsCluster;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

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
        /// Makes the asset a node of the cluster that its scan reported, adding the cluster when it
        /// is new. The credentials are those of a scan that reads the cluster itself; an agent's
        /// scan has none.
        /// </summary>
        public void ScanAndSaveWindowsClusterNodeOfAsset(int assetId, bool scannedByAgent, string domain, string userName, string password, Domain.WindowsCluster.WindowsCluster windowsCluster, IDbContext dbContext)
        {
            var connection = dbContext.Connection;
            int clusterId = db.GetUniqueKey(connection, "SELECT WindowsClusterId FROM tblWindowsCluster WHERE Name = @name AND Domain = @domain",
                "INSERT INTO tblWindowsCluster (Name, Domain, Description) VALUES (@name, @domain, @description)",
                db.NewDBParameter("@name", windowsCluster.Name ?? string.Empty), db.NewDBParameter("@domain", domain ?? string.Empty),
                db.NewDBParameter("@description", (object)windowsCluster.Description ?? System.DBNull.Value));
            if (Utils.FixDbNullInt(db.ExecuteScalar(connection, "SELECT WindowsClusterNodeId FROM tblWindowsClusterNode WHERE AssetID = @assetid", db.NewDBParameter("@assetid", assetId))) == 0)
            {
                db.ExecuteNonQuery(connection, "INSERT INTO tblWindowsClusterNode (WindowsClusterId, AssetID, Lastchanged) VALUES (@cluster, @assetid, GETDATE())",
                    db.NewDBParameter("@cluster", clusterId), db.NewDBParameter("@assetid", assetId));
            }
            else
            {
                db.ExecuteNonQuery(connection, "UPDATE tblWindowsClusterNode SET WindowsClusterId = @cluster, Lastchanged = GETDATE() WHERE AssetID = @assetid",
                    db.NewDBParameter("@cluster", clusterId), db.NewDBParameter("@assetid", assetId));
            }
        }
    }
}
