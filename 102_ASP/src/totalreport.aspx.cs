/*
 * Page_Load checks the current user's ViewReports permission, with a redirect check, before
 * handing the load event to TotalReport.Load.
 */
using System;

public class Totalreport : LS.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(Object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewReports);
        LS.WS.TotalReport.Load(sender, e);
    }
}
