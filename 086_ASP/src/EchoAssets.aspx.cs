/*
 * Checks the Asset_LsAgent_View permission. EchoActions.GetAssets then fills the page's public
 * ViewModel from the request context for the markup to render, with no JSON path here.
 */
using System;
using LS.Models.ViewModels;

public partial class Scanning_Echo_EchoAssets : LS.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public EchoViewModel ViewModel = new EchoViewModel();

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Asset_LsAgent_View);
        var echoActions = new LS.CF.EchoActions(new LS.Controllers.LsAgentController(new LS.DAL.LsAgentRepository()), new LS.Controllers.ScanServerController(new LS.DAL.ScanServerRepository()));
        echoActions.GetAssets(ViewModel, Context);
    }
}
