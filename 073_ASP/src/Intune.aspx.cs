/*
 * Reads the type and deviceid request values after the ViewAssets role check, and loads
 * IntuneDevice through a shared IntuneController only when deviceid is non-empty; otherwise
 * IntuneDevice stays null.
 */
using LS;
using LS.Controllers.Intune;
using LS.DAL;
using LS.Enums;
using LS.Models.Intune;
using System;
using System.Web;

public partial class Asset_Summary_Intune : NoViewStatePage
{
    public IntuneDevice IntuneDevice;
    public AssetType Type;
    /// <summary>
    /// Static, so one controller and repository serve every request to this page.
    /// </summary>
    static readonly IntuneController IntuneController = new IntuneController(new IntuneRepository());

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewAssets);
        int.Parse(Request["AssetID"]);
        Type = (AssetType)int.Parse(Request["type"]);

        string deviceid = Request["deviceid"];
        if (!string.IsNullOrEmpty(deviceid))
        {
            IntuneDevice = IntuneController.GetIntuneDeviceForDeviceId(int.Parse(deviceid));
        }
    }
}
