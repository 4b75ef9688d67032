/*
 * Checks the current user's role against config access, then passes the page load event to the
 * shared antivirus-actions handler.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.Profile;
using System.Web.UI.HtmlControls;



public partial class Configuration_Antivirus_AntivirusActions : LS.NoViewStatePage
{
    protected TextBox name;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ConfigAccess);
        // Called only after the role check above, with this page's sender and event arguments
        // unchanged.
        LS.CF.AntivirusActions.Load(sender, e);
    }
}
