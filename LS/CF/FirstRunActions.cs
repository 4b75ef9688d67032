using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Configuration;
using System.Web.Security;
using System.Xml;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// The first-run wizard's actions (FirstRunActions.aspx): the built-in admin's login, which the login page checks against
    /// web.config's forms credentials, and whether it is set.
    /// </summary>
    public static class FirstRunActions
    {
        public static void Load(object sender, EventArgs e)
        {
            switch (ConfigActions.Action)
            {
                case "saveadmincredentials":
                    ConfigActions.Answer(SaveAdminCredentials);
                    break;
                case "areadmincredentialsfilledin":
                    ConfigActions.Answer(() => new JsReturnObject { ReturnValues = new { areAdminCredentialsFilledIn = AreAdminCredentialsFilledIn() } });
                    break;
            }
        }

        /// <summary>True where web.config holds the built-in admin's name and password.</summary>
        public static bool AreAdminCredentialsFilledIn()
        {
            return Credentials().Users.Cast<FormsAuthenticationUser>().Any(u => !string.IsNullOrEmpty(u.Name) && !string.IsNullOrEmpty(u.Password));
        }

        private static FormsAuthenticationCredentials Credentials()
        {
            return ((AuthenticationSection)WebConfigurationManager.GetSection("system.web/authentication")).Forms.Credentials;
        }

        /// <summary>
        /// Checks the name and password as the page's script does, then makes them the built-in admin's login (web.config)
        /// and, where asked for, gives the Windows user website access.
        /// </summary>
        private static JsReturnObject SaveAdminCredentials()
        {
            HttpRequest request = ConfigActions.Request;
            string name = request.Form["adminAccountUsername"] ?? "", password = request.Form["adminAccountPassword"] ?? "", winUser = (request.Form["winUsername"] ?? "").Trim();
            bool withWinUser = request.Form["winUserAsAdminCheckbox"] == "true";
            string usernameError = name.Length == 0 ? "This field cannot be empty." : name.Length > 50 ? "This field cannot contain more than 50 characters." :
                name.Contains(" ") ? "This field cannot contain white spaces." : Regex.IsMatch(name, "[<!@$#%^&:*()>]") ? "This field cannot contain special characters." : null;
            string passwordError = password.Length < 10 || !Regex.IsMatch(password, "[0-9]") || !Regex.IsMatch(password, "[a-z]") || !Regex.IsMatch(password, "[A-Z]")
                ? "The password must hold an uppercase and a lowercase character and a number, and at least 10 characters." : null;
            string winUserError = withWinUser && !Regex.IsMatch(winUser, @"^([^\\@\s]+\\[^\\@\s]+|[^\\@\s]+@[^\\@\s]+\.[^\\@\s]+)$") ? "Use one of the allowed user formats." : null;
            if (usernameError != null || passwordError != null || winUserError != null)
                return new JsReturnObject { Error = true, Emsg = "The login details are not valid.", ReturnValues = new { usernameError, passwordError, winUserError } };

            // Only the credentials change: the rest of web.config stays as it is written.
            string path = HttpContext.Current.Server.MapPath("~/web.config");
            var config = new XmlDocument { PreserveWhitespace = true };
            config.Load(path);
            var user = (XmlElement)config.SelectSingleNode("/configuration/system.web/authentication/forms/credentials/user");
            user.SetAttribute("name", name);
            user.SetAttribute("password", FormsAuthentication.HashPasswordForStoringInConfigFile(password, "SHA1"));
            config.Save(path);
            DB.ExecuteNonQuery("UPDATE tsysConfig SET adminlogin = 1");
            if (withWinUser && DB.ExecuteScalar("SELECT GroupId FROM tsysWebsiteAccessGroups WHERE Name = @name", DB.NewDBParameter("@name", winUser)) == null)
                DB.ExecuteNonQuery("INSERT INTO tsysWebsiteAccessGroups (Name, Found, Custom, WebsiteAccess) VALUES (@name, 0, 1, 1)", DB.NewDBParameter("@name", winUser));
            return new JsReturnObject { ReturnValues = new { } };
        }
    }
}
