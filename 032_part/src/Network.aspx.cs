/*
 * Code-behind for a page whose load step only checks the current user for the Asset_View
 * permission.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LS.Models;
using LS.Controllers.Azure;
using LS.DAL;

public partial class Asset_Azure_Network : LS.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Nothing else is loaded.
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Asset_View);
    }
}
