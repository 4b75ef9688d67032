/*
 * Checks the current user for the configuration-page permission, then has
 * LS.CF.Dashboardactions.Load fill the public Results table, with session state enabled for the
 * request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class configuration_Dashboard_Dashboardactions : LS.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public DataTable Results;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs before the load so that the role check comes before any data access.
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.PAGE_CONFIG);

        LS.CF.Dashboardactions.Load(ref Results);
    }
}
