/*
 * Builds the cloud link overview page's summary. Page_Load checks the Configuration permission,
 * reads scan servers through a 30-second cache, loads the cloud configuration and passes both to
 * GetCloudConfigOverView, which returns null when no configuration exists.
 */
using LS;
using LS.Authentication;
using LS.Controllers;
using LS.DAL;
using LS.Models;
using LS.Models.Cloud;
using System;
using Enums = LS.Enums;
using System.Data;

public partial class configuration_LinkWithCloudSite_CloudOverview : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Static, so every request to this page shares one controller instance.
    /// </summary>
    private static readonly CloudConfigurationController CloudConfigurationController = new CloudConfigurationController(new CloudConfigurationRepository());
    public CloudConfigOverview CloudConfigOverView;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Enums.Permission.Configuration);

        var scanServers = DB.GetDataFromCache(false, 30, "web60scanServers", "SELECT * FROM tsysASServers ORDER BY Servername");
        var cloudConfig = CloudConfigurationController.GetConfiguration("");
        CloudConfigOverView = GetCloudConfigOverView(cloudConfig, scanServers);
    }

    private static CloudConfigOverview GetCloudConfigOverView(CloudConfiguration cloudConfig, DataTable scanServers)
    {
        if (cloudConfig == null)
        {
            return null;
        }

        var scanServerUp = false;
        foreach (DataRow scanServerRow in scanServers.Rows)
        {
            var lastPolled = DateTime.Now;
            // A row whose name matches but whose poll time fails to parse is skipped; if no
            // matching row parses, the status stays false.
            if (scanServerRow["ServerName"].ToString() == cloudConfig.ScanningServerName
                && DateTime.TryParse(scanServerRow["ServiceLastPolled"].ToString(), out lastPolled))
            {
                // Uses database time: a poll 60 seconds before it gives -60 and counts as up,
                // while 120 seconds before gives -120 and counts as down.
                scanServerUp = (lastPolled - DB.GetDBDate()).TotalSeconds > -90;
                break;
            }
        }

        return new CloudConfigOverview
        {
            SiteName = cloudConfig.ClientName,
            InstallationName = cloudConfig.InstallationName,
            SyncServer = cloudConfig.ScanningServerName,
            SyncServerStatus = scanServerUp,
            Status = cloudConfig.GetSyncStatus(),
            WebsiteUrl = LecSettings.GetCurrentConfigOrMain().WebSiteUrl
        };
    }
}
