/*
 * Checks that the current user has the PrivacySettings permission, then calls
 * NotificationOptions.LoadActions, which takes no arguments from the page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS;
using LS.Enums;

public partial class configuration_Notifications_NotificationActions : LS.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.PrivacySettings);

        LS.CF.NotificationOptions.LoadActions();
    }
}
