/*
 * News widget that applies the same ViewAssets-or-agent gate, then reads an RSS feed into the
 * items string. The read error is kept in the Exception field rather than thrown, so the widget
 * still loads with items left null.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LS;

public class Controls_ralvorixnews : LS.BaseControl, System.Web.SessionState.IReadOnlySessionState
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
        if (!LS.User.Current().IsInRole(LS.Enums.Permission.ViewAssets) && !LS.User.Current().IsAgent())
            Response.Redirect(General.PathPrefix() + "noaccess.aspx?failed=1&permissions=" + LS.Models.WebUser.GetPermissionDescription(LS.Enums.Permission.ViewAssets) + "%20or%20Agent%20Permissions");

        // Sends the form's postback to the address given by the base control's FormAction.
        WidgetForm.Action = FormAction;

        ShowWidget();
        // Fixed count and layout values are set after the feed read, so they are assigned even
        // when the read failed.
        MyCount = "5";
        Layout = "2";

    }

    void ShowWidget()
    {
        // Runs before the HTTPS feed request so the outgoing connection settings are applied
        // first.
        LS.Utility.ConnectionSettings.CheckAndEnableTlsSslForOutgoingConnections();

        try
        {
            items = LS.Widgets.WidgetActions.ReadRssFeedCore("https://news.example/blog-rss.aspx");
        }
        catch (Exception e)
        {
            Exception = e;
        }
    }
}
