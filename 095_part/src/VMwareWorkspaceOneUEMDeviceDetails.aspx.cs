/*
 * After a permission check, loads the cached license and the device record for the requested asset
 * into public fields, in the same order as the applications page.
 */
using System;
using LS.Enums;

public partial class Asset_VMwareWorkspaceOneUEM_VMwareWorkspaceOneUEMDeviceDetails : LS.NoViewStatePage
{
    public LS.License License;
    public LS.Models.VMwareWorkspaceOneUem.VMwareWorkspaceOneUemDevice VMwareWorkspaceOneUEMDevice;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.Allow);
        // A missing or non-numeric assetId makes int.Parse throw before the cache or repository is
        // reached.
        int assetId = int.Parse(Request["assetId"]);

        License = (LS.License)LS.Controllers.CacheController.GetFromCache(CacheItem.License);
        var mdmController = new LS.Controllers.VMwareWorkspaceOneUem.VMwareWorkspaceOneUemController(new LS.DAL.VMwareWorkspaceOneUem.VMwareWorkspaceOneUemRepository());

        VMwareWorkspaceOneUEMDevice = mdmController.GetVMwareWorkspaceOneUEMDeviceForAssetId(assetId);
    }
}
