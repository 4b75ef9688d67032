using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using LS.Enums;

namespace LS
{
    /// <summary>
    /// The user of the current session: who is logged in, how dates are shown to him and what his role permits.
    /// The built-in admin (domain "..", name "Unauthenticated") logs in through the login page and holds every permission.
    /// </summary>
    public partial class User
    {
        public const string BuiltInDomain = "..";
        public const string BuiltInName = "Unauthenticated";

        public int UserId;
        public string UserDomain = "";
        public string UserName = "";
        public string Displayname = "";
        public bool CustomAuth;
        public string DateFormat = "dd/MM/yyyy";
        public string TimeFormat = "HH:mm:ss";
        public HashSet<int> Rights = new HashSet<int>();

        public string DateTimeFormat
        {
            get { return DateFormat + " " + TimeFormat; }
        }

        /// <summary>The session's user; one who hasn't logged in is not authenticated and holds no permission.</summary>
        public static User Current()
        {
            HttpContext context = HttpContext.Current;
            var user = context != null && context.Session != null ? context.Session["Webuser"] as User : null;
            return user ?? new User { UserDomain = "", UserName = "" };
        }

        /// <summary>Makes the session's user from the name the request was authenticated with.</summary>
        public static User Create()
        {
            HttpContext context = HttpContext.Current;
            bool authenticated = context.User != null && context.User.Identity.IsAuthenticated;
            // The built-in admin logs in by the login page, which keeps him in the session only.
            if (!authenticated && context.Session["Webuser"] is User loggedIn && loggedIn.CustomAuth) return loggedIn;
            string name = authenticated ? context.User.Identity.Name : "";
            int slash = name.IndexOf('\\');
            User user = Load(slash < 0 ? "" : name.Substring(0, slash), name.Substring(slash + 1), false);
            context.Session["Webuser"] = user;
            return user;
        }

        /// <summary>The user as the database knows him (htblusers), with the permissions of his role.</summary>
        public static User Load(string domain, string name, bool customAuth)
        {
            var user = new User { UserDomain = domain, UserName = name, Displayname = name, CustomAuth = customAuth };
            DataTable rows = DB.ExecuteDataset("SELECT userid, name, calendarview, firstdayofweek, sortascending, dateformat, language, ticketssort, nomailasuser FROM htblusers WHERE userdomain = @domain AND username = @name",
                DB.NewDBParameter("@domain", domain), DB.NewDBParameter("@name", name));
            if (rows.Rows.Count > 0)
            {
                user.UserId = Convert.ToInt32(rows.Rows[0]["userid"]);
                if (rows.Rows[0]["name"] != DBNull.Value) user.Displayname = rows.Rows[0]["name"].ToString();
                user.LoadHelpdeskSettings(rows.Rows[0]);
                user.LoadUserSettings(rows.Rows[0]);
                foreach (DataRow row in DB.ExecuteDataset(@"SELECT tsysrolepermissions.permissionid FROM tsysrolepermissions
                    JOIN htblusers ON htblusers.roleid = tsysrolepermissions.roleid WHERE htblusers.userid = @userId",
                    DB.NewDBParameter("@userId", user.UserId)).Rows)
                    user.Rights.Add(Convert.ToInt32(row["permissionid"]));
            }
            // the key of the new-ticket tab that "New ticket" opens (helpdesk/NewTicket.aspx?tid=); the keys of such tabs are -5 and lower
            user.SessionObjects["newticket"] = -5;
            // the installation's asset count, that the licence pages hand on with the licence
            user.SessionObjects["assetcount"] = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tblAssets"));
            HttpContext.Current.Session["kbcategories"] = Controllers.Helpdesk.KBCategoryController.GetUserCategories(user);
            return user;
        }

        public bool IsBuiltInAdmin
        {
            get { return CustomAuth && UserDomain == BuiltInDomain && UserName == BuiltInName; }
        }

        /// <summary>Whether the user's role permits <paramref name="permission"/>; the built-in admin has every permission but an end user's: he is an agent.</summary>
        public bool IsInRole(Permission permission)
        {
            return IsBuiltInAdmin && permission != Permission.EndUser || Rights.Contains((int)permission);
        }

        /// <summary>Sends the user to the no-access page where his role doesn't permit <paramref name="permission"/>.</summary>
        public void CheckRoleRedirect(Permission permission)
        {
            if (!IsInRole(permission))
                HttpContext.Current.Response.Redirect(General.PathPrefix() + "noaccess.aspx?failed=1&permissions=" + HttpUtility.UrlEncode(permission.ToString()));
        }
    }
}
