/*
 * Checks that the current user may use the website, then hands the whole request to the shared
 * HelpdeskActions2 loader.
 */
using System;
using System.Web.SessionState;
using LS;

public partial class helpdesk_HelpdeskActions2 : NoViewStatePage, IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User dUser = LS.User.Current();
        dUser.CheckUserWebsiteAccess();

        LS.WS.HelpdeskActions2.Load(sender, e);
    }
}
