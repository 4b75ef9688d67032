/*
 * Answers the request with a JSON object or lets the page render normally. The request must hold
 * the Asset_LsAgent_View permission. The context, postback flag and view model then go to
 * EchoActions.Load. If Load returns an object, or if any step throws, the response is cleared and
 * that object's JSON is written. A null result leaves the markup to render from ViewModel.
 */
using System;
using LS;
using LS.CF;
using LS.Controllers;
using LS.DAL;

public partial class Scanning_Echo_EchoActions : LS.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public LS.Models.ViewModels.EchoViewModel ViewModel = new LS.Models.ViewModels.EchoViewModel();
    public License License = (License)CacheController.GetFromCache(LS.Enums.CacheItem.License);

    protected void Page_Load(object sender, EventArgs e)
    {
        System.Web.UI.Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
        LS.WS.Exclude.JsReturnObject jsRet = null;
        try
        {
            LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Asset_LsAgent_View);
            var echoActions = new EchoActions(new LsAgentController(new LsAgentRepository()), new ScanServerController(new ScanServerRepository()));
            jsRet = echoActions.Load(Context, page.IsPostBack, ViewModel);
        }
        catch (Exception ex)
        {
            if (jsRet == null) jsRet = new LS.WS.Exclude.JsReturnObject();
            // The inner exception is preferred, so the logged and returned message is the
            // underlying cause rather than its wrapper.
            Exception e1 = ex.InnerException ?? ex;
            if (e1.GetType() != typeof(LS.Exceptions.CustomException)) // custom exceptions already logged
                LS.ErrorLogging.LogToFile(e1, "");
            jsRet.Error = true;
            jsRet.Emsg = e1.Message;
        }
        if (jsRet != null)
        {
            // Clearing first drops any output already buffered, so the reply body is the JSON
            // alone.
            page.Response.Clear();
            page.Response.Write(jsRet.GetJson());
        }
    }
}
