/*
 * Serves a news widget. Page_Load checks site access and permissions, points the form at
 * FormAction, then ShowWidget fetches a remote RSS feed as text into items. A failed fetch is
 * stored in Exception rather than thrown, so the page renders either the error or the feed.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LS;
using LS.Widgets;

public class Controls_ralvorixnews : BaseControl, IReadOnlySessionState
{
    protected HtmlForm WidgetForm;
    public string MyCount;
    public string MyUrl;
    public string Layout;
    public string items;
    public Exception Exception;

    protected void Page_Load(object sender, EventArgs e)
    {
        General.CheckWebsiteAccess();

        // Users with neither the asset-view permission nor agent status are sent to the no-access
        // page.
        if (!LS.User.Current().IsInRole(LS.Enums.Permission.ViewAtAssets) && !LS.User.Current().IsAgent())
        {
            Response.Redirect(General.PathPrefix() + "noaccess.aspx?failed=1&permissions=" + LS.Models.WebUser.GetPermissionDescription(Enums.Permission.ViewAtAssets) + "%20or%20Agent%20Permissions");
        }

        WidgetForm.Action = FormAction;
        ShowWidget();
        MyCount = "5";
        Layout = "2";
    }

    private void ShowWidget()
    {
        LS.Utility.ConnectionSettings.CheckAndEnableTlsSslForOutgoingConnections();
        try
        {
            items = WidgetActions.ReadRssFeedCore("https://www.ralvorix.com/blog-rss.aspx");
        }
        catch (Exception ex)
        {
            // When the fetch fails, items stays unset, and rendering checks Exception first.
            Exception = ex;
        }
    }
}
