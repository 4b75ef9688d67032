/*
 * After a role check, reads AssetID, type and vmid from the request, loading the resource group
 * only for the resource-group type and the VM only for a non-empty vmid; otherwise each stays
 * null.
 */
using System;
using LS.WS;
using LS.Models.Assets;
using LS.Models.Azure;
using LS.DAL;
using LS.Controllers;
using LS.Controllers.Azure;
using System.Data.Common;
using LS.Models.List;
using LS.Enums;
using LS.Helpers;

public partial class Asset_Summary_Azure : LS.NoViewStatePage
{
    public ResourceGroup ResourceGroup;
    public AzureVirtualMachine AzureVirtualMachine;
    public int Type;
    private static readonly AzureController AzureController = new AzureController(new AzureRepository());
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.NormalUser);
        // int.Parse throws when AssetID or type is absent or non-numeric.
        var id = int.Parse(Request["AssetID"]);
        Type = int.Parse(Request["type"] );
        var vmId = Request["vmid"];
        if (Type == (int)CustomAssetScanType.AZURE_RESOURCE_GROUP)
        {
            ResourceGroup = AzureController.GetResourceGroupByAssetId(id);
        }
        if (!string.IsNullOrEmpty(vmId))
        {
            // vmid only gates this call; the lookup itself uses the asset id.
            AzureVirtualMachine = AzureController.GetVmByAssetId(id);
        }
    }
}
