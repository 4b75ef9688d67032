/*
 * Shows the current help desk news in HelpdeskNewsLiteral. When checkRun is set, a status-check
 * heading with the load time comes first, followed by the news body.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using LS.Enums;
using LS.Models.HelpDeskNews;


public partial class WidgetsHelpDeskNews : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        LS.User.Current().CheckRoleRedirect();

        String html = "";

        var news = HelpDeskNews.Get();

        if (news.checkRun)
        {
            html += "<div><img src=\"images/helpdeskIcon.ico\" style=\"float:left; height=30px; width=30px;\">";
            html += "  &nbsp;<a href=\"/?p=status\"><strong>'HelpDesk-LS' Web Status Check</a></strong></strong></div></br></br>";
            html += $"<div><strong>Time: {news.news.LoadedOn}</strong></div>";
        }

        // The body is encoded before newlines become <BR/>, so those breaks are the only markup in
        // it; the encoded text is written back into news.news.Body.
        news.news.Body = HttpUtility.HtmlEncode(news.news.Body).Replace("\n", "<BR/>");

        html += $"<div><strong>{news.news.Body}</strong></div>";
        HelpdeskNewsLiteral.Text = html;
    }
}
