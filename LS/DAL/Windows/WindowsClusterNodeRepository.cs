using System.Data;

namespace LS.DAL.Windows
{
    /// <summary>The Windows clusters (tblWindowsCluster) and the assets that are their nodes (tblWindowsClusterNode).</summary>
    public class WindowsClusterNodeRepository
    {
        public DataTable GetWindowsClusterNodeByAssetId(int assetId)
        {
            return DB.ExecuteDataset("SELECT WindowsClusterNodeId, WindowsClusterId, AssetId, Name FROM tblWindowsClusterNode WHERE AssetId = @assetId",
                DB.NewDBParameter("@assetId", assetId));
        }

        public DataTable GetWindowsCluster(int windowsClusterId)
        {
            return DB.ExecuteDataset("SELECT WindowsClusterId, Name, Fqdn, IpAddress FROM tblWindowsCluster WHERE WindowsClusterId = @id",
                DB.NewDBParameter("@id", windowsClusterId));
        }

        /// <summary>The nodes of the cluster: each node's name and state, and its asset.</summary>
        public DataTable GetWindowsClusterNodesByWindowsClusterId(int windowsClusterId)
        {
            return DB.ExecuteDataset("SELECT Name AS ClusterNode, State, AssetId FROM tblWindowsClusterNode WHERE WindowsClusterId = @id ORDER BY Name",
                DB.NewDBParameter("@id", windowsClusterId));
        }
    }
}
