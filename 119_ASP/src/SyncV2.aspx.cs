/*
 * Code-behind for the sync page. It checks the Scan_Hosts permission, then loads the configuration
 * with CloudSyncV2.Load into a public field for the markup.
 */
using LS;
using LS.CF.Cloud;
using LS.Enums;
using LS.Models.Cloud;

public partial class configuration_LinkWithCloudSite_Sync : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public CloudConfiguration CloudConfig;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.Scan_Hosts);
        CloudConfig = CloudSyncV2.Load();
    }
}
