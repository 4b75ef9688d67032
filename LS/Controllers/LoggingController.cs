/*
 * Writes one tsysWebLog row per call. It stamps the database server's current time, stores the
 * user as domain, backslash, user name, and stores the action as its enum number.
 */
using System;
using LS.Enums;

namespace LS.Controllers
{
    /// <summary>The log of what the web console's users change (tsysWebLog).</summary>
    public static class LoggingController
    {
        public static void InsertLogItem(LogAction action, string description, User user)
        {
            DB.ExecuteNonQuery("INSERT INTO tsysWebLog (Logdate, Username, Action, Description) VALUES (GETDATE(), @user, @action, @description)",
                DB.NewDBParameter("@user", user.UserDomain + "\\" + user.UserName), DB.NewDBParameter("@action", (int)action), DB.NewDBParameter("@description", description));
        }
    }
}
