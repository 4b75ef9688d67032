/*
 * Gates the page on the configuration permission, then one LS.CF.Dashboard.Load call fills three
 * public tables by reference.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class configuration_Dashboard_Default : LS.NoViewStatePage
{
    public DataTable Advancedsettings;
    public DataTable Pages;
    public DataTable Reportpages;
    
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.PAGE_CONFIG);

        // The ref arguments let Load assign the fields directly, and the settings, pages and
        // report-pages order must match its parameters.
        LS.CF.Dashboard.Load(ref Advancedsettings, ref Pages, ref Reportpages);
    }
}
