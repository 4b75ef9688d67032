/*
 * After the asset view permission check, loads the Azure VM behind the requested asset, its data
 * disks and the cached license for the disk table markup.
 */
using System;
using LS.Controllers.Azure;
using LS.DAL;
using LS.Models.Azure;
using LS.Enums;
using System.Collections.Generic;
using LS.Controllers;

public partial class Asset_AzureSummary_Disks : LS.NoViewStatePage
{
    public List<DataDisk> Disks;
    public AzureVirtualMachine VirtualMachine;
    public LS.License License;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.AssetsView);
        var controller = new AzureController(new AzureRepository());
        var assetId = int.Parse(Request["assetID"]);
        VirtualMachine = controller.GetVmByAssetId(assetId);
        // Disks are looked up by the VM's own Id, not by the asset Id, so the VM must be resolved
        // first.
        Disks = controller.GetDataDisksByVmId(VirtualMachine.Id);
        License = (LS.License)CacheController.GetFromCache(CacheItem.License);
    }
}
