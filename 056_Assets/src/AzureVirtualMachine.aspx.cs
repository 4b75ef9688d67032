/*
 * Checks the asset view permission, then loads the cached license and one row of Azure counts for
 * the asset. The markup shows the network, disk and extension sections only when their count is
 * not "0".
 */
using System;
using System.Data;
using LS.Controllers;
using LS.Controllers.Azure;
using LS.DAL;

public partial class Asset_SummarySections_AzureVirtualMachine : LS.NoViewStatePage
{
    public LS.License License;
    public DataRow DataCount;


    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.AssetsView);
        License = (LS.License)CacheController.GetFromCache(LS.Enums.CacheItem.License);
        var azureController = new AzureController(new AzureRepository());
        var assetId = int.Parse(Request["assetID"]);
        DataCount = azureController.CheckForAzureMainPageData(assetId);
    }
}
