using System.Web;
using LS.Enums;
using LS.WS;

namespace LS
{
    public partial class User
    {
        /// <summary>Sends a user who hasn't logged in to the login page, and one whose role doesn't let him log on to the website to the no-access page.</summary>
        public void CheckUserWebsiteAccess()
        {
            HttpContext context = HttpContext.Current;
            if (!context.User.Identity.IsAuthenticated && (context.Session["Webuser"] == null || !CustomAuth))
            {
                HelpdeskActions.SetLoginReturn(context.Request.Url.AbsoluteUri);
                context.Response.Redirect(General.PathPrefix() + "login.aspx");
            }
            CheckRoleRedirect(Permission.LogonToWebsite);
        }
    }
}
