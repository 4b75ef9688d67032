using Ralvorix.EF.Toolkit;
using System.Collections.Generic;
using PrineMex.Domain.WindowsCluster;

namespace PrineMex.IBL.WindowsCluster
{
    /// <summary>
    /// The Windows clusters and the assets that are their nodes (tblWindowsCluster, tblWindowsClusterNode).
    /// </summary>
    public interface IWindowsClusterNodeManager
    {
        void ScanAndSaveWindowsClusterNodeOfAsset(int assetId, bool scannedByAgent, string domain, string userName, string password, Domain.WindowsCluster.WindowsCluster windowsCluster, IDbContext dbContext);

        List<WindowsClusterNode> GetAll(IDbContext dbContext);
        List<int> GetWindowsClusterNodeIdsByAssetIds(List<int> assetIds);
        /// <summary>Keeps the nodes of the assets, no longer linked to them.</summary>
        void UnlinkWindowsClusterNodesByAssetIds(List<int> assetIds, IDbContext dbContext);
        void RemoveByWindowsClusterIdAndSave(int windowsClusterId, IDbContext dbContext);
    }
}
