using PrineMex.IBL.WindowsCluster;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL.WindowsCluster
{
    /// <summary>
    /// The Windows clusters (tblWindowsCluster, known by name) and the assets that are their nodes
    /// (tblWindowsClusterNode, one row an asset, named as the asset).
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
        /// is new. The domain and credentials are those of a scan that reads the cluster itself; an
        /// agent's scan reports the cluster.
        /// </summary>
        public void ScanAndSaveWindowsClusterNodeOfAsset(int assetId, bool scannedByAgent, string domain, string userName, string password, Domain.WindowsCluster.WindowsCluster windowsCluster, IDbContext dbContext)
        {
            var connection = dbContext.Connection;
            int clusterId = db.GetUniqueKey(connection, "SELECT WindowsClusterId FROM tblWindowsCluster WHERE Name = @name", "INSERT INTO tblWindowsCluster (Name) VALUES (@name)",
                db.NewDBParameter("@name", windowsCluster.Name ?? string.Empty));
            if (Utils.FixDbNullInt(db.ExecuteScalar(connection, "SELECT WindowsClusterNodeId FROM tblWindowsClusterNode WHERE AssetId = @assetid", db.NewDBParameter("@assetid", assetId))) == 0)
            {
                db.ExecuteNonQuery(connection, "INSERT INTO tblWindowsClusterNode (WindowsClusterId, AssetId, Name) SELECT @cluster, AssetID, AssetName FROM tblAssets WHERE AssetID = @assetid",
                    db.NewDBParameter("@cluster", clusterId), db.NewDBParameter("@assetid", assetId));
            }
            else
            {
                db.ExecuteNonQuery(connection, "UPDATE tblWindowsClusterNode SET WindowsClusterId = @cluster, Lastchanged = GETDATE() WHERE AssetId = @assetid",
                    db.NewDBParameter("@cluster", clusterId), db.NewDBParameter("@assetid", assetId));
            }
        }
    }
}
