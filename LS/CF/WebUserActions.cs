/*
 * Dispatches the website settings requests on ConfigActions.Action, mostly through
 * ConfigActions.Answer. Several actions write tsysConfig and then copy the same value into
 * application state under a fixed key (forceHttps, httpsPort, banner). Access changes go through
 * SetAccess, which takes a comma-separated list of GroupId values, and the clear and custom-group
 * actions reuse it. RefreshAdGroups marks the AD rows unfound, then re-marks or inserts those that
 * tblADGroups still lists, while AdGroupsBeingSet stays true.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using LS.Enums;
using LS.Utility;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// The actions of the website settings page (configuration/WebUsers): website access (changewebsiteaccess with
    /// its form's groups, addcustomgroup, clearwebsiteaccess of the groups given or all, refreshadgroups), the built-in
    /// admin (customlogin), HTTPS (toggleHttps, changeHttpsPort), the banner (setbanner) and the login page's layout
    /// (loginlayout: a TsysCustomLayout column by name).
    /// </summary>
    public static class WebUserActions
    {
        public static void Load(object sender, EventArgs e)
        {
            HttpRequest request = ConfigActions.Request;
            HttpApplicationState application = HttpContext.Current.Application;
            bool posted = ((Page)sender).IsPostBack;
            switch (ConfigActions.Action)
            {
                case "changewebsiteaccess":
                    // Seeds the lookup-issue key with an empty string the first time this action
                    // runs, so the key is never null after that.
                    if (application["AdGroupsLookupIssue"] == null) application["AdGroupsLookupIssue"] = "";
                    if (posted) ConfigActions.Answer(() => SetAccess(request.Form["groups"], true));
                    break;
                case "addcustomgroup":
                    // its form (no runat) posts no view state, so the page isn't a postback and would write the form after the answer
                    if (request.Form["customgroup"] == null) break;
                    ConfigActions.Answer(() => AddCustomGroup(request.Form["customgroup"]));
                    HttpContext.Current.Response.End();
                    break;
                case "clearwebsiteaccess":
                    ConfigActions.Answer(() =>
                    {
                        // Without any groups, every custom row is deleted and access is removed
                        // from all the rows that remain.
                        if (string.IsNullOrEmpty(request.Form["groups"]))
                        {
                            DB.ExecuteNonQuery("DELETE FROM tsysWebsiteAccessGroups WHERE Custom = 1");
                            DB.ExecuteNonQuery("UPDATE tsysWebsiteAccessGroups SET WebsiteAccess = 0");
                            return new JsReturnObject();
                        }
                        // With groups, only the listed custom rows are deleted, and SetAccess then
                        // sets WebsiteAccess to 0 on the listed ids that still exist. Example:
                        // "4,9", where 4 is custom and 9 came from AD, deletes 4 and removes
                        // access from 9.
                        foreach (string id in request.Form["groups"].Split(','))
                            DB.ExecuteNonQuery("DELETE FROM tsysWebsiteAccessGroups WHERE GroupId = @id AND Custom = 1", DB.NewDBParameter("@id", Convert.ToInt32(id)));
                        return SetAccess(request.Form["groups"], false);
                    });
                    break;
                case "refreshadgroups":
                    ConfigActions.Answer(RefreshAdGroups);
                    break;
                case "customlogin":
                    ConfigActions.Answer(() => SetAdminLogin(request.Form["adm"] == "1"));
                    break;
                case "toggleHttps":
                    ConfigActions.Answer(() =>
                    {
                        // Convert.ToBoolean turns a null value into false, accepts "true" or
                        // "false" in any case, and throws on any other text.
                        bool https = Convert.ToBoolean(request["value"]);
                        DB.ExecuteNonQuery("UPDATE tsysConfig SET ForceHttps = @https", DB.NewDBParameter("@https", https));
                        application["forceHttps"] = https;
                        return new JsReturnObject();
                    });
                    break;
                case "changeHttpsPort":
                    ConfigActions.Answer(() =>
                    {
                        byte port;
                        // The value must parse as a byte, so only 0 to 255 is accepted; any other
                        // value, including an empty one, returns the failure.
                        if (!byte.TryParse(request["value"], out port)) return ConfigActions.Failed("Fill in a port number.");
                        DB.ExecuteNonQuery("UPDATE tsysConfig SET HttpsPort = @port", DB.NewDBParameter("@port", (int)port));
                        // Application state holds the byte, while the database receives the same
                        // value as an int.
                        application["httpsPort"] = port;
                        return new JsReturnObject();
                    });
                    break;
                case "setbanner":
                    ConfigActions.Answer(() =>
                    {
                        bool show = request.Form["showbanner"] == "1";
                        string banner = request.Form["banner"] ?? "";
                        DB.ExecuteNonQuery("UPDATE tsysConfig SET showbanner = @show, banner = @banner", DB.NewDBParameter("@show", show), DB.NewDBParameter("@banner", banner));
                        // The application key holds the banner text only while the banner is
                        // shown. Hiding it stores an empty string there, while tsysConfig keeps
                        // the text.
                        application["banner"] = show ? banner : "";
                        return new JsReturnObject();
                    });
                    break;
                case "loginlayout":
                    ConfigActions.Answer(() =>
                    {
                        string column = request.Form["name"];
                        // The column name is concatenated into the UPDATE, so it is first checked
                        // against the columns the table actually returns; an unknown or missing
                        // name returns the failure.
                        if (!DB.ExecuteDataset("SELECT * FROM TsysCustomLayout").Columns.Contains(column ?? "")) return ConfigActions.Failed("Unknown layout setting: " + column);
                        DB.ExecuteNonQuery("UPDATE TsysCustomLayout SET " + column + " = @value", DB.NewDBParameter("@value", request.Form["value"] ?? ""));
                        // the layout in the order that the page's preview (showCustomLayout) reads it, a switch as '0'/'1'
                        DataRow layout = DB.ExecuteDataset("SELECT loginlogo, loginheaderheight, loginheaderimg, loginheadercolor, loginfootertext, loginfootertextcolor, loginfooterheight, loginfooterimg, loginfootercolor, loginmessage, loginmessagecolor, showloginmessage, showloginheader, showloginfooter FROM TsysCustomLayout").Rows[0];
                        JsReturnObject answer = new JsReturnObject();
                        // A bool becomes "1" or "0" and any other value becomes its
                        // Convert.ToString text, so a DBNull becomes an empty string.
                        answer.AddedRows.Add(layout.ItemArray.Select(v => v is bool on ? (on ? "1" : "0") : Convert.ToString(v)).ToArray<object>());
                        return answer;
                    });
                    break;
            }
        }

        private static JsReturnObject SetAccess(string groups, bool access)
        {
            if (string.IsNullOrEmpty(groups)) return ConfigActions.Failed("No groups selected.");
            // Every comma-separated entry must be an integer or Convert.ToInt32 throws; an id with
            // no matching row updates nothing.
            foreach (string id in groups.Split(','))
                DB.ExecuteNonQuery("UPDATE tsysWebsiteAccessGroups SET WebsiteAccess = @access WHERE GroupId = @id", DB.NewDBParameter("@access", access), DB.NewDBParameter("@id", Convert.ToInt32(id)));
            return new JsReturnObject();
        }

        private static JsReturnObject AddCustomGroup(string name)
        {
            if (string.IsNullOrWhiteSpace(name)) return ConfigActions.Failed("Fill in a user or group.");
            name = name.Trim();
            // An existing name, whether custom or from AD, is given access instead of being
            // inserted again. Example: if "DOM\Sales" is already present, its GroupId is passed to
            // SetAccess.
            if (DB.ExecuteScalar("SELECT GroupId FROM tsysWebsiteAccessGroups WHERE Name = @name", DB.NewDBParameter("@name", name)) != null)
                return SetAccess(DB.ExecuteScalar("SELECT GroupId FROM tsysWebsiteAccessGroups WHERE Name = @name", DB.NewDBParameter("@name", name)).ToString(), true);
            // A new custom row starts with Found 0, Custom 1 and WebsiteAccess 1.
            DB.ExecuteNonQuery("INSERT INTO tsysWebsiteAccessGroups (Name, Found, Custom, WebsiteAccess) VALUES (@name, 0, 1, 1)", DB.NewDBParameter("@name", name));
            return new JsReturnObject();
        }

        /// <summary>Copies the AD groups that the scanning service found (DOMAIN\name) into the list; a group no longer found stays, marked so.</summary>
        private static JsReturnObject RefreshAdGroups()
        {
            // The property stays true for the whole refresh, and the finally block clears it
            // whether the refresh succeeds or throws.
            ApplicationProperties.SetApplicationProperty("AdGroupsBeingSet", true);
            try
            {
                // Resets Found on AD rows first, so after the loop the rows still at 0 are groups
                // that are no longer listed. Custom rows are left untouched.
                DB.ExecuteNonQuery("UPDATE tsysWebsiteAccessGroups SET Found = 0 WHERE Custom = 0");
                foreach (DataRow row in DB.ExecuteDataset(@"SELECT tblADObjects.Domain, tblADObjects.sAMAccountName FROM tblADGroups
                    INNER JOIN tblADObjects ON tblADObjects.ADObjectID = tblADGroups.ADObjectID").Rows)
                {
                    var name = DB.NewDBParameter("@name", row["Domain"] + "\\" + row["sAMAccountName"]);
                    // When the UPDATE reports 0 rows the name is new, so it is inserted as found,
                    // not custom, and without access.
                    if (DB.ExecuteNonQuery("UPDATE tsysWebsiteAccessGroups SET Found = 1 WHERE Name = @name", name) == 0)
                        DB.ExecuteNonQuery("INSERT INTO tsysWebsiteAccessGroups (Name, Found, Custom, WebsiteAccess) VALUES (@name, 1, 0, 0)",
                            DB.NewDBParameter("@name", row["Domain"] + "\\" + row["sAMAccountName"]));
                }
                HttpContext.Current.Application["AdGroupsLookupIssue"] = "";
                return new JsReturnObject();
            }
            catch (Exception ex)
            {
                // The message is stored for the page under the same key that a success empties,
                // and the exception is then rethrown.
                HttpContext.Current.Application["AdGroupsLookupIssue"] = ex.Message;
                throw;
            }
            finally
            {
                ApplicationProperties.SetApplicationProperty("AdGroupsBeingSet", false);
            }
        }

        /// <summary>
        /// The built-in admin may log in or not. It can't be switched off by the built-in admin himself (ex1), nor
        /// while no user's role has the configuration permission (ex3).
        /// </summary>
        private static JsReturnObject SetAdminLogin(bool allowed)
        {
            if (!allowed)
            {
                // Switching the login on is never blocked; switching it off fails with ex1 when
                // the current user is the built-in admin.
                if (User.Current().IsBuiltInAdmin) return ConfigActions.Failed("ex1");
                // Counts users whose role holds the Configuration permission; a count of zero
                // blocks switching the login off with ex3.
                if (Convert.ToInt32(DB.ExecuteScalar(@"SELECT COUNT(*) FROM htblusers INNER JOIN tsysrolepermissions ON tsysrolepermissions.roleid = htblusers.roleid
                    WHERE tsysrolepermissions.permissionid = @permission", DB.NewDBParameter("@permission", (int)Permission.Configuration))) == 0)
                    return ConfigActions.Failed("ex3");
            }
            DB.ExecuteNonQuery("UPDATE tsysConfig SET adminlogin = @allowed", DB.NewDBParameter("@allowed", allowed));
            return new JsReturnObject();
        }
    }
}
