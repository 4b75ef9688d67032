/*
 * Reads Windows cluster data. The node rows of an asset give its WindowsClusterId, which is the
 * key that GetWindowsCluster and GetWindowsClusterNodesByWindowsClusterId take to return the
 * cluster itself and all its nodes.
 */
using System.Data;

namespace LS.DAL.Windows
{
    /// <summary>The Windows clusters (tblWindowsCluster) and the assets that are their nodes (tblWindowsClusterNode).</summary>
    public class WindowsClusterNodeRepository
    {
        public DataTable GetWindowsClusterNodeByAssetId(int assetId)
        {
            // The inner join keeps only node rows whose asset exists. It returns one row for each
            // cluster the asset is a node of, with the asset name as Name, and no row when the
            // asset is no node.
            return DB.ExecuteDataset(@"SELECT tblWindowsClusterNode.WindowsClusterNodeId, tblWindowsClusterNode.WindowsClusterId, tblWindowsClusterNode.AssetId,
    tblAssets.AssetName AS Name FROM tblWindowsClusterNode INNER JOIN tblAssets ON tblAssets.AssetID = tblWindowsClusterNode.AssetId WHERE tblWindowsClusterNode.AssetId = @assetId",
                DB.NewDBParameter("@assetId", assetId));
        }

        public DataTable GetWindowsCluster(int windowsClusterId)
        {
            return DB.ExecuteDataset("SELECT WindowsClusterId, Name, Fqdn, IpAddress FROM tblWindowsCluster WHERE WindowsClusterId = @id",
                DB.NewDBParameter("@id", windowsClusterId));
        }

        /// <summary>The nodes of the cluster: each node's asset name, its last scan and its asset.</summary>
        public DataTable GetWindowsClusterNodesByWindowsClusterId(int windowsClusterId)
        {
            return DB.ExecuteDataset(@"SELECT tblAssets.AssetName AS ClusterNode, tblAssets.Lastseen AS LastSeen, tblWindowsClusterNode.AssetId FROM tblWindowsClusterNode
    INNER JOIN tblAssets ON tblAssets.AssetID = tblWindowsClusterNode.AssetId WHERE tblWindowsClusterNode.WindowsClusterId = @id ORDER BY tblAssets.AssetName",
                DB.NewDBParameter("@id", windowsClusterId));
        }
    }
}
