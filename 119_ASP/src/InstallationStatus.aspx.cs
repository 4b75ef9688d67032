/*
 * Code-behind for a status page. Page_Load checks the Scan_Hosts permission first, then loads the
 * cloud configuration through a repository-backed controller into a public field.
 */
using System;
using LS;
using LS.Controllers;
using LS.DAL;
using LS.Enums;
using LS.Models.Cloud;

public partial class configuration_LinkWithCloudSite_Status : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public CloudConfiguration CloudConfig;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.Scan_Hosts);
        CloudConfigurationController ccc = new CloudConfigurationController(new CloudConfigurationRepository());
        // The field is public so the page markup can read it once Page_Load has filled it.
        CloudConfig = ccc.GetConfiguration("", false);
    }
}
