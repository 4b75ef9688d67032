using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using LS;
using LS.Controllers.WindowsCluster;
using LS.DAL.Windows;
using LS.Models.WindowsCluster;

public partial class Asset_WindowsCluster_WindowsClusterInformation : NoViewStatePage
{
    public List<string> urlColumns = new List<string>();
    public List<string> urlDetails = new List<string>();
    public DataTable dataTable;
    public string imagePath;
    public string title;
    public WindowsCluster windowsCluster;
    public License Licence;

    /// <summary>
    /// Windows cluster node controller
    /// </summary>
    private WindowsClusterNodeController _windowsClusterNodeController = new WindowsClusterNodeController(new WindowsClusterNodeRepository());

    /// <summary>
    /// Page load
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.View);
        Licence = (License)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.License);

        //Fill object with windows cluster nodes and windows cluster
        FillObjectWithWindowsCluster();
    }

    /// <summary>
    /// Fill object with windows cluster nodes and windows cluster
    /// </summary>
    private void FillObjectWithWindowsCluster()
    {
        //Get asset of the selected windows cluster node
        int assetId = int.Parse(Request["assetId"]);
        // The cluster name, FQDN and address shown at the top all come from this node's cluster.
        WindowsClusterNode windowsClusterNode = _windowsClusterNodeController.GetWindowsClusterNodeByAssetId(assetId, true);
        windowsCluster = windowsClusterNode.WindowsCluster;

        //Get windows cluster nodes by windows cluster id
        var windowsClusterNodeController = new WindowsClusterNodeController();
        // Lists every node of the same cluster, not just the one for this asset.
        dataTable = windowsClusterNodeController.GetWindowsClusterNodesByWindowsClusterId(windowsClusterNode.WindowsClusterId);

        imagePath = LS.General.GetImagePath("cluster16.png");
        // The caption must match the lower-cased column caption, since the markup checks
        // urlColumns against Strings.LCase(col.Caption).
        PrepareUrls("cluster node", "AssetId");
    }

    /// <summary>
    /// Prepare urls
    /// </summary>
    private void PrepareUrls(string urlColumn, string urlDetail, bool hideUrlDetail = true)
    {
        urlColumns.Add(urlColumn);

        // One entry per row in row order; the markup advances its index once per link cell, so
        // this stays aligned only while a single column is listed in urlColumns.
        foreach (DataRow dataRow in dataTable.Rows)
        {
            urlDetails.Add(dataRow[urlDetail].ToString());
        }

        if (hideUrlDetail)
        {
            // Removed after reading so the asset id backs the link but never shows as its own
            // column.
            dataTable.Columns.Remove(urlDetail);
        }
    }
}
