/*
 * Checks the user's website access before handing the same request on to Goto.Load.
 */
using System;
using LS.WS;


public partial class Gotopage : LS.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckUserWebsiteAccess();
        Goto.Load(sender, e);
    }
}
