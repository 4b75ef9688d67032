using System.Web;
using System.Web.Services;
using System.Web.SessionState;
using LS;
using LS.Controllers;

/// <summary>
///     Web service for managing widget updates and add/removal.
/// </summary>
public class WidgetHandler : IHttpHandler, IReadOnlySessionState, IRequiresSessionState {
    #region IHttpHandler Members

    /// <summary>
    ///     Passes the requested action on to the widget service, so each action is handled in its own context
    /// </summary>
    /// <param name="context"></param>
    public void ProcessRequest(
        HttpContext context) {

        context.Response.ContentType = "text/plain";

        string action = context.Request["MethodName"];

        if (action == "DeleteWidgets")
            LS.WS.WidgetHandler.DeleteWidgets(context);
        else if (action == "GetWidgets")
            LS.WS.WidgetHandler.GetWidgets(context);
        else if (action == "Sort")
            LS.WS.WidgetHandler.Sort(context);
        else if (action == "AddTabs")
            LS.WS.WidgetHandler.AddTabs(context);
        else if (action == "SaveTemplate")
            LS.WS.WidgetHandler.SaveTemplate(context);
        else if (action == "DeleteTabs")
            LS.WS.WidgetHandler.DeleteTabs(context);
        else if (action == "ChangeTabOrder")
            LS.WS.WidgetHandler.ChangeTabOrder(context);
    }

    /// <summary>
    ///     This handler is not reused for other requests
    /// </summary>
    public bool IsReusable {
        get { return false; }
    }

    #endregion
}
