/*
 * Checks the current user's website access, then has NotificationOptions.Load fill the public
 * NotificationCategories list through its out parameter.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS;
using LS.CF;
using LS.Models.Dto;

public partial class configuration_Notifications_Default : LS.NoViewStatePage
{
    /// <summary>
    /// Null until Page_Load runs, because it is set only through that out argument.
    /// </summary>
    public List<NotificationCategory> NotificationCategories;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckUserWebsiteAccess();

        NotificationOptions.Load(sender, e, out NotificationCategories);
    }
}
