/*
 * Looks up the Windows cluster node for the asset in the query string and exposes its cluster and
 * node ids as strings for the page, after enforcing view permission and loading the cached
 * license.
 */
using System;
using System.Web;
using LS;
using LS.Models.WindowsCluster;
using LS.DAL.Windows;
using LS.Controllers.WindowsCluster;

public partial class Asset_WindowsCluster_WindowsClusterLog : NoViewStatePage
{
    public string windowsClusterId;
    public string windowsClusterNodeId;
    public License Licence;
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.View);
        Licence = (License)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.License);
        // int.Parse throws if assetId is missing or not numeric.
        int assetId = int.Parse(Request["assetId"]);
        WindowsClusterNodeController windowsClusterNodeController = new WindowsClusterNodeController(new LS.DAL.Windows.WindowsClusterNodeRepository());
        WindowsClusterNode windowsClusterNode = windowsClusterNodeController.GetWindowsClusterNodeByAssetId(assetId, true);

        windowsClusterId = windowsClusterNode.WindowsClusterId.ToString();
        windowsClusterNodeId = windowsClusterNode.WindowsClusterNodeId.ToString();
    }
}
