/*
 * Loads the device record for a device-management summary panel. After the ReportsView check it
 * parses AssetID and type, then loads the device by asset ID, but only when a non-empty deviceid
 * value is present.
 */
using System;
using System.Web;
using LS;
using LS.Controllers.VMwareWorkspaceOneUem;
using LS.DAL.VMwareWorkspaceOneUem;
using LS.Enums;
using LS.Models.VMwareWorkspaceOneUem;

public partial class Asset_Summary_VMwareWorkspaceOneUem : NoViewStatePage
{
    /// <summary>
    /// Static, so one controller and repository instance is shared by all requests.
    /// </summary>
    private static readonly VMwareWorkspaceOneUemController VMwareWorkspaceOneUemController = new VMwareWorkspaceOneUemController(new VMwareWorkspaceOneUemRepository());

    public VMwareWorkspaceOneUemDevice VMwareWorkspaceOneUEMDevice;
    public AssetType Type;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.ReportsView);

        var assetId = int.Parse(Request["AssetID"]);
        Type = (AssetType)int.Parse(Request["type"]);
        var deviceUuid = Request["deviceid"];

        // deviceid only decides whether the lookup runs; the device is fetched by asset ID, and
        // the field stays null when deviceid is absent.
        if (!string.IsNullOrEmpty(deviceUuid))
        {
            VMwareWorkspaceOneUEMDevice = VMwareWorkspaceOneUemController.GetVMwareWorkspaceOneUEMDeviceForAssetId(assetId);
        }
    }
}
