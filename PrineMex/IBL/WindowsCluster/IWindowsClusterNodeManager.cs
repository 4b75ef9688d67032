using Ralvorix.EF.Toolkit;

namespace PrineMex.IBL.WindowsCluster
{
    /// <summary>
    /// The Windows clusters and the assets that are their nodes (tblWindowsCluster, tblWindowsClusterNode).
    /// </summary>
    public interface IWindowsClusterNodeManager
    {
        void ScanAndSaveWindowsClusterNodeOfAsset(int assetId, bool scannedByAgent, string domain, string userName, string password, Domain.WindowsCluster.WindowsCluster windowsCluster, IDbContext dbContext);
    }
}
