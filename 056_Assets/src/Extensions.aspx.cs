/*
 * After the asset view permission check, loads the Azure VM for the requested asset, then its
 * extensions and the cached license, for the extension table markup.
 */
using System;
using LS.Controllers.Azure;
using LS.Controllers;
using LS.DAL;
using LS.Models.Azure;
using System.Collections.Generic;
using LS.Enums;

public partial class Asset_AzureSummary_Extensions : LS.NoViewStatePage
{
    public List<VirtualMachineExtension> Extensions;
    public AzureVirtualMachine VirtualMachine;
    public LS.License License;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.AssetsView);
        var controller = new AzureController(new AzureRepository());
        // The request must carry a numeric assetID value, or int.Parse throws.
        var assetId = int.Parse(Request["assetID"]);
        VirtualMachine = controller.GetVmByAssetId(assetId);
        Extensions = controller.GetExtensionsByVmId(VirtualMachine.Id);
        License = (LS.License)CacheController.GetFromCache(CacheItem.License);
    }
}
