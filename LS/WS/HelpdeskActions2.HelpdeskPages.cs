using System.Web;
using System.Web.UI;
using LS.Enums;

namespace LS.WS
{
    public static partial class HelpdeskActions2
    {
        /// <summary>
        /// Before a helpdesk page is built: one who hasn't logged in is sent to the login page (and back after it), and a
        /// user who may not see the web console's other services gets the helpdesk inside the client master.
        /// </summary>
        public static void HdPagePreInit(Page page)
        {
            HttpContext context = HttpContext.Current;
            if (!context.User.Identity.IsAuthenticated && (context.Session["Webuser"] == null || !User.Current().CustomAuth))
            {
                HelpdeskActions.SetLoginReturn(context.Request.Url.AbsoluteUri);
                context.Response.Redirect(General.PathPrefix() + "login.aspx");
            }
            if (!User.Current().IsInRole(Permission.ViewHelpdeskServices))
                page.Master.MasterPageFile = General.PathPrefix() + "helpdesk/Client.master";
        }
    }
}
