/*
 * Loads record counts for a Chrome OS summary page: after the ViewReports permission check it
 * reads the ChromeOsId query value and asks the controller for the volume and TPM counts.
 */
using System;
using LS;
using LS.Controllers.ChromeOs;
using LS.DAL;

public partial class Asset_ChromeOs_ChromeOsSummary : NoViewStatePage
{
    public int VolumeCount;
    public int TpmCount;
    public int RecentUsersCount;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewReports);
        ChromeOsController _chromeOsController =
            new ChromeOsController(new ChromeOsRepository());

        int chromeOsId = int.Parse(Request["ChromeOsId"]);
        VolumeCount = _chromeOsController.GetChromeOsVolumesCount(chromeOsId);
        TpmCount = _chromeOsController.GetChromeOsTpmsCount(chromeOsId);
    }
}
