using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using LS.Models.Helpdesk;
using LS.WS.Exclude;

namespace LS.WS
{
    /// <summary>
    /// Loads the client master (helpdesk/Client.master), the frame in which a user who may not see the web console's
    /// other services gets the helpdesk: the helpdesk's look and logo, the user, the shortcuts and settings.
    /// </summary>
    public static class ClientMaster
    {
        public static void Init(object sender, EventArgs e, ref DataTable hdheader, ref string hdlogo, ref DataTable user, ref Dictionary<int, HDShortcut> hdshortcuts,
            ref DataTable hdSettings, ref JsHelpdeskCache hdcache)
        {
            HttpApplicationState application = HttpContext.Current.Application;
            User current = User.Current();
            hdheader = (DataTable)application["hdlook"];
            hdSettings = (DataTable)application["hdsetup"];
            hdlogo = "images/" + DB.ExecuteScalar("SELECT TOP 1 loginlogo FROM TsysCustomLayout");
            user = DB.ExecuteDataset("SELECT userid, username, userdomain, name, email FROM htblusers WHERE userid = @userId", DB.NewDBParameter("@userId", current.UserId));
            foreach (DataRow row in DB.ExecuteDataset("SELECT ShortcutID, Code FROM htblshortcuts").Rows)
                hdshortcuts[(int)row["ShortcutID"]] = new HDShortcut { ShortcutID = (int)row["ShortcutID"], Code = row["Code"].ToString() };
            hdcache = current.Cache;
        }
    }
}
