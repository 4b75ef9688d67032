/*
 * Loads one page of scan servers for the cloud link scan server list after a Configuration
 * permission check. It also reads the total server count, the cloud configuration, a minimum
 * version and the database time.
 */
using System;
using Enums = LS.Enums;
using LS;
using LS.DAL;
using LS.Models;
using LS.Models.Cloud;
using LS.Controllers;
using LS.Authentication;
using System.Collections.Generic;

public partial class configuration_LinkWithCloudSite_Scanservers : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public List<ScanServer> ScanServers = new List<ScanServer>();
    public CloudConfiguration CloudConfig;
    public int Page;
    public int Amount;
    public string MinVersion = "";
    public DateTime DbDateTime;

    public readonly int Top = 10;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Enums.Permission.Configuration);
        Page = string.IsNullOrEmpty(Request["page"]) ? 0 : int.Parse(Request["page"]);
        var controller = new ScanServerController(new ScanServerRepository());
        // Page 0 asks for Top - 1 (9) rows so that, once the cloud syncing server is put first, it
        // still shows 10.
        ScanServers = controller.GetScanServers(Page == 0 ? Top - 1 : Top, Page, true);
        if (Page == 0)
        {
            var cloudSyncingServer = controller.GetCloudSyncingScanServer();
            ScanServers.Insert(0, cloudSyncingServer);
        }
        Amount = controller.GetScanServerCount();
        CloudConfig = new CloudConfigurationController(new CloudConfigurationRepository()).GetConfiguration("");
        try
        {
            var authManager = new AuthenticationManager();
            var minVersion = authManager.GetPlatformRalvorixVersion();
            // MinVersion stays empty when the call throws and becomes "Unknown" when it returns
            // null.
            MinVersion = minVersion != null ? minVersion.Version : "Unknown";
        }
        catch (Exception ex)
        {
            ErrorLogging.LogToFile(ex);
        }

        DbDateTime = DB.GetDBDate();
    }
}
