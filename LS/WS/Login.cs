/*
 * Runs the login page. Load handles a logout request, reads the admin-login flag and the custom
 * layout, restores the previous login name from a cookie, and works out whether the server is in a
 * domain. The login button only ever admits the built-in admin. On success it puts the user in the
 * session, starts the session, stores the name in a cookie and redirects to the saved return page
 * or the start page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;

namespace LS.WS
{
    /// <summary>
    /// The login page's logic. The built-in admin's password is checked against the credentials in web.config
    /// (authentication/forms/credentials: its user, "admin" until the first-run wizard sets another). Windows accounts are checked by the Windows domain the web
    /// server belongs to; this server belongs to none, so a Windows login is refused with the page's own message.
    /// </summary>
    public static class Login
    {
        public static string BuiltInAdminName
        {
            // Reads the name of the first user listed under the forms credentials in web.config.
            get { return ((System.Web.Configuration.AuthenticationSection)System.Web.Configuration.WebConfigurationManager.GetSection("system.web/authentication")).Forms.Credentials.Users[0].Name; }
        }
        private const string PreviousLoginCookie = "previouslogin";

        public static void Load(object sender, EventArgs e, ref bool adminlogin, ref DataRow customlayout, ref string[] previouslogin, ref string thisdomain,
            ref bool indomain, ref string hostname, ref bool CloudFirstBlocked)
        {
            HttpContext context = HttpContext.Current;
            // Logging out only happens when a user is in the session, and the session-end handling
            // runs before the user is removed.
            if (context.Request.QueryString["lo"] == "1" && context.Session["Webuser"] != null)
            {
                // "Log out" (login.aspx?lo=1)
                Global.Session_End(sender, e, context.Session, context.Application, true);
                context.Session.Remove("Webuser");
            }
            adminlogin = (bool)DB.ExecuteScalar("SELECT TOP 1 adminlogin FROM tsysConfig");
            // Only the first row of the custom layout table is used.
            customlayout = DB.ExecuteDataset("SELECT * FROM TsysCustomLayout").Rows[0];
            HttpCookie cookie = context.Request.Cookies[PreviousLoginCookie];
            if (cookie != null)
            {
                // The cookie holds "domain\name", for example "admin\admin", which splits into two
                // parts. The loop copies at most as many parts as the caller's array has slots,
                // and any slots beyond the parts keep their old values.
                string[] values = cookie.Value.Split('\\');
                for (int i = 0; i < values.Length && i < previouslogin.Length; i++) previouslogin[i] = values[i];
            }
            hostname = Environment.MachineName;
            thisdomain = Environment.UserDomainName;
            // A machine that is not in a domain reports its own name as its domain name. When the
            // two names match, ignoring case, indomain is false.
            indomain = !string.Equals(thisdomain, hostname, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsAdminUserName(TextBox name)
        {
            // The name is trimmed and compared without regard to case.
            return string.Equals(name.Text.Trim(), BuiltInAdminName, StringComparison.OrdinalIgnoreCase);
        }

        public static void LoginBtnClick(object sender, EventArgs e, TextBox name, CustomValidator validator, bool adminlogin, bool builtInAdmin)
        {
            HttpContext context = HttpContext.Current;
            string password = context.Request.Form["PasswordTextBox"] ?? "";
            // Login fails unless all three hold: the name is the built-in admin's, admin login is
            // enabled, and the password matches the web.config credentials. On failure the
            // validator is marked invalid and the page shows its error.
            if (!builtInAdmin || !adminlogin || !FormsAuthentication.Authenticate(BuiltInAdminName, password))
            {
                validator.IsValid = false;
                return;
            }
            // The session user is set before Session_Start runs.
            context.Session["Webuser"] = User.Load(User.BuiltInDomain, User.BuiltInName, true);
            Global.Session_Start(sender, e);
            // Writes the name in both parts, "name\name", so the next Load fills both slots. The
            // cookie is HttpOnly and lasts one year.
            context.Response.Cookies.Add(new HttpCookie(PreviousLoginCookie, BuiltInAdminName + "\\" + BuiltInAdminName) { HttpOnly = true, Expires = DateTime.Now.AddYears(1) });
            // The return target is read once and then removed, so a later login goes to
            // Default.aspx unless a new target is stored.
            string target = context.Session["loginreturn"] as string;
            context.Session.Remove("loginreturn");
            context.Response.Redirect(string.IsNullOrEmpty(target) ? General.PathPrefix() + "Default.aspx" : target);
        }
    }
}
