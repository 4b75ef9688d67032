/*
 * After a permission check, loads the cached license and the device applications for the asset
 * named in the request, and keeps both in public fields.
 */
using System;
using System.Collections.Generic;
using LS.Controllers.VMwareWorkspaceOneUem;
using LS.DAL.VMwareWorkspaceOneUem;
using LS.Enums;
using LS.Models.VMwareWorkspaceOneUem;

public partial class Asset_VMwareWorkspaceOneUEM_Applications : LS.NoViewStatePage
{
    public LS.License License;
    public List<VMwareWorkspaceOneUemApplication> VMwareWorkspaceOneUEMApplications;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.Allow);
        // int.Parse throws if assetId is missing or not a whole number, so such requests load no
        // license or applications.
        int assetId = int.Parse(Request["assetId"]);

        License = (LS.License)LS.Controllers.CacheController.GetFromCache(CacheItem.License);
        var mdmController = new VMwareWorkspaceOneUemController(new VMwareWorkspaceOneUemRepository());
        
        VMwareWorkspaceOneUEMApplications = mdmController.GetVMwareWorkspaceOneUEMApplicationsForDeviceByAssetId(assetId);
    }
}
