using System.Collections.Generic;
using PrineMex.Domain.WindowsCluster;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IBL.WindowsCluster
{
    /// <summary>
    /// The Windows clusters' nodes and the assets that they are (tblWindowsClusterNode).
    /// </summary>
    public interface IWindowsClusterNodeManager
    {
        List<WindowsClusterNode> GetAll(IDbContext dbContext);
        List<int> GetWindowsClusterNodeIdsByAssetIds(List<int> assetIds);
        /// <summary>Keeps the nodes of the assets, no longer linked to them.</summary>
        void UnlinkWindowsClusterNodesByAssetIds(List<int> assetIds, IDbContext dbContext);
        void RemoveByWindowsClusterIdAndSave(int windowsClusterId, IDbContext dbContext);
    }
}
