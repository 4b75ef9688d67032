/*
 * Master page that runs the current user's role check against the Administrator permission on each
 * page load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LS;
using Enums = LS.Enums;

public partial class Asset_Azure_Azure : System.Web.UI.MasterPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Every content page using this master goes through this check when it loads.
        User.Current().CheckRoleRedirect(Enums.Permission.Administrator);
    }
}
