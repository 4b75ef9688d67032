/*
 * Page_Init calls LS.User.Create and then General.CheckWebsiteAccess; both run before Page_Load
 * fills ViewModel from LS.WS.FirstRun.Load.
 */
using System;
using System.Web.UI.HtmlControls;
using LS;
using LS.Models.ViewModels;

public class Firstrun_Default : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public FirstRunViewModel ViewModel;
    protected HtmlForm firstrunform;

    protected void Page_Init(object sender, EventArgs e)
    {
        LS.User.Create();
        General.CheckWebsiteAccess();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        ViewModel = LS.WS.FirstRun.Load();
    }
}
