/*
 * Writes a one-character flag telling the caller whether the current visitor counts as logged out.
 */
using System;
using System.Web.Security;

namespace ASP
{
    public partial class cachedpagecheck : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Writes 1 only with no authenticated identity and no Webuser session entry with
            // CustomAuth set; Current() runs only once that entry exists.
            if (!Context.User.Identity.IsAuthenticated
                && (Session["Webuser"] == null || !LS.User.Current().CustomAuth))
                Response.Write("1");
            else
                Response.Write("0");
        }
    }
}
