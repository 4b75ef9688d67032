/*
 * Page that runs the website access check, then turns away users who have neither the ViewAssets
 * permission nor agent status.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class LastAssets : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.General.CheckWebsiteAccess();
        // Both conditions must fail to redirect; the query string names the needed permission and
        // adds agent rights as the alternative.
        if (!LS.User.Current().IsInRole(LS.Enums.Permission.ViewAssets) && !LS.User.Current().IsAgent())
            Response.Redirect(LS.General.PathPrefix() + "noaccess.aspx?failed=1&permissions=" + LS.Models.WebUser.GetPermissionDescription(LS.Enums.Permission.ViewAssets) + "%20or%20Agent%20Permissions");
    }

}
