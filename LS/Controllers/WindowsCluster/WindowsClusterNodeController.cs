/*
 * Reads Windows cluster nodes through a repository that is given or created by the parameterless
 * constructor. One lookup maps an asset's node and, on request, fills in its cluster with a second
 * query keyed by the node's cluster id; the other returns the raw rows of a cluster's nodes.
 */
using System.Data;
using LS.DAL;
using LS.DAL.Windows;
using LS.Models.WindowsCluster;

namespace LS.Controllers.WindowsCluster
{
    /// <summary>The Windows cluster nodes of the assets.</summary>
    public class WindowsClusterNodeController
    {
        private readonly WindowsClusterNodeRepository _repository;

        public WindowsClusterNodeController() : this(new WindowsClusterNodeRepository())
        {
        }

        public WindowsClusterNodeController(WindowsClusterNodeRepository repository)
        {
            _repository = repository;
        }

        /// <summary>The node that the asset is, with its cluster where <paramref name="withWindowsCluster"/>; null where it is none.</summary>
        public WindowsClusterNode GetWindowsClusterNodeByAssetId(int assetId, bool withWindowsCluster)
        {
            WindowsClusterNode node = RowMapper.MapFirst<WindowsClusterNode>(_repository.GetWindowsClusterNodeByAssetId(assetId));
            // The cluster is fetched only when a node was found and the caller asked for it, so an
            // asset that is no node costs one query.
            if (node != null && withWindowsCluster)
                node.WindowsCluster = RowMapper.MapFirst<Models.WindowsCluster.WindowsCluster>(_repository.GetWindowsCluster(node.WindowsClusterId));
            return node;
        }

        /// <summary>
        /// Rows are returned unmapped, as the repository gives them.
        /// </summary>
        public DataTable GetWindowsClusterNodesByWindowsClusterId(int windowsClusterId)
        {
            return _repository.GetWindowsClusterNodesByWindowsClusterId(windowsClusterId);
        }
    }
}
