/*
 * Serves the helpdesk users page's actions, chosen by ConfigActions.Action: teams, roles and their
 * members, users and agents, pictures, CSV import and e-mail change requests. Dialog actions act
 * only on a postback, while in-place edits and script calls act on any request. Most of them wrap
 * their work in ConfigActions.Answer, whose lambda returns the JsReturnObject. Users live in
 * htblusers and agents in htblagents, linked by userid. AgentId maps a user to the agentid that
 * htblagentteam and the ticket tables use, and SetTeams rewrites an agent's team rows. An uploaded
 * picture stays the current user's temporary file until SaveClient moves it to the user's own
 * picture.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using LS.Enums;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// The actions of the helpdesk users page (configuration/HelpdeskUsers): its dialogs posted back (addteam, alterteamstypes,
    /// addpermission, changepermission, addclient, editclientdata, changeteams, addadclients and addlocalclients, changemembers and
    /// addcustomrolemember, addrolemembers (the website access groups chosen),
    /// copyfromagent: an agent's teams and e-mail settings, transferfromagent: his tickets, a user's
    /// picture uploaded (uploadhduserimage, shown by tempuserpic until the dialog saves it))
    /// and what its script posts (showadusers, tblteams, teamcolor, agentactivity, changeuserrole, deluser, delpermission, deleterolemember, clearrolemembers,
    /// validateemailrequest, deleteemailrequest) and the users imported from a CSV file (addcsvusers). The dialogs' lists come from <see cref="Lists"/>.
    /// </summary>
    public static class HelpdeskUsersActions
    {
        /// <summary>The page whose tables the added teams and roles join.</summary>
        private const string UsersPage = "configuration/HelpdeskUsers/Default.aspx";

        /// <summary>
        /// The htblusers columns that SaveClient writes and that a CSV import may fill. Every name
        /// except info also has a matching column ending in "Lock". All of these are concatenated
        /// into SQL, so they must stay real column names.
        /// </summary>
        private static readonly string[] ClientFields = { "email", "telephone", "mobile", "fax", "company", "department", "address", "description", "info" };

        public static void Load(object sender, EventArgs e)
        {
            HttpRequest request = ConfigActions.Request;
            NameValueCollection form = request.Form;
            bool posted = ((Page)sender).IsPostBack;
            int id;
            // A missing or non-numeric id leaves id at 0. Depending on the action, this is a team,
            // role or user id.
            int.TryParse(request["id"], out id);
            switch (ConfigActions.Action)
            {
                case "addteam":
                    // typeids is a comma list of ticket types for the new team. The color falls
                    // back to black.
                    if (posted) ConfigActions.Answer(() => AddTeam((form["teamname"] ?? "").Trim(), form["color"] ?? "#000000", form["typeids"]));
                    break;
                case "tblteams":   // a team renamed in place, as on the ticket content page
                    ConfigActions.Answer(() => TicketContentActions.EditCell("tblteams", form));
                    break;
                case "tblpermissions":   // a role renamed in place
                    // A blank name is refused. Otherwise the role named by permissionid gets the
                    // trimmed name.
                    ConfigActions.Answer(() => (form["value"] ?? "").Trim() == "" ? ConfigActions.Failed("Fill in a role name.")
                        : ConfigActions.Update("tsysroles", "name", form["value"].Trim(), "roleid", Convert.ToInt32(form["permissionid"])));
                    break;
                case "teamcolor":
                    ConfigActions.Answer(() => ConfigActions.Update("htblteams", "color", form["color"] ?? "#000000", "teamid", id));
                    break;
                case "alterteamstypes":
                    if (posted) ConfigActions.Answer(() => { SetTeamTypes(id, form["typeids"]); return new JsReturnObject(); });
                    break;
                case "addpermission":
                case "changepermission":
                    // Passing 0 makes SaveRole insert a new role. Otherwise the role from the
                    // request's id is changed.
                    if (posted) ConfigActions.Answer(() => SaveRole(ConfigActions.Action == "addpermission" ? 0 : id, (form["name"] ?? "").Trim(), form));
                    break;
                case "delpermission":
                    ConfigActions.Answer(() =>
                    {
                        // The role comes from the form's permissionid, or else from the request's
                        // id. Users, members and permissions are cleared before the role row is
                        // deleted, so nothing points at the removed roleid.
                        int role = Convert.ToInt32(form["permissionid"] ?? request["id"]);
                        DB.ExecuteNonQuery("UPDATE htblusers SET roleid = NULL WHERE roleid = @id", DB.NewDBParameter("@id", role));
                        DB.ExecuteNonQuery("DELETE FROM tsysRoleMembers WHERE RoleID = @id", DB.NewDBParameter("@id", role));
                        DB.ExecuteNonQuery("DELETE FROM tsysrolepermissions WHERE roleid = @id", DB.NewDBParameter("@id", role));
                        return ConfigActions.Delete("tsysroles", "roleid", role);
                    });
                    break;
                case "changemembers":
                case "addcustomrolemember":
                    if (posted) ConfigActions.Answer(() =>
                    {
                        string member = (form["customgroup"] ?? "").Trim();
                        if (member == "") return ConfigActions.Failed("Fill in a user or group.");
                        // The role comes from roleid, or else from id. The single member typed is
                        // handed on as a one-item list.
                        return AddMembers(Convert.ToInt32(request["roleid"] ?? request["id"]), new[] { member });
                    });
                    break;
                case "addrolemembers":
                    // Each chosen group id is turned into its website access group name. Ids
                    // without a group give an empty name and are dropped before AddMembers.
                    if (posted) ConfigActions.Answer(() => AddMembers(Convert.ToInt32(request["roleid"]), Ids(form["groups"]).Select(group =>
                        Convert.ToString(DB.ExecuteScalar("SELECT Name FROM tsysWebsiteAccessGroups WHERE GroupId = @id", DB.NewDBParameter("@id", group)))).Where(name => name != "")));
                    break;
                case "deleterolemember":
                    // Removes one member row, found by its memberid from the form or the query.
                    ConfigActions.Answer(() => ConfigActions.Delete("tsysRoleMembers", "RoleMemberID", Convert.ToInt32(form["memberid"] ?? request["memberid"])));
                    break;
                case "clearrolemembers":
                    // Removes every member of the role, while the role itself stays.
                    ConfigActions.Answer(() => ConfigActions.Delete("tsysRoleMembers", "RoleID", Convert.ToInt32(form["roleid"] ?? request["id"])));
                    break;
                case "showadusers":
                    ConfigActions.Answer(() => ShowAdUsers(request["username"] ?? "", request["dom"] ?? "", request["page"], request["display"]));
                    break;
                case "addclient":
                    if (posted) ConfigActions.Answer(() => SaveClient(0, (form["name"] ?? "").Trim(), form));
                    break;
                case "editclientdata":
                    // the built-in admin's name field is disabled, so not posted: his name stays
                    if (posted) ConfigActions.Answer(() => SaveClient(id, (form["displayname"] ?? Convert.ToString(DB.ExecuteScalar("SELECT name FROM htblusers WHERE userid = @id",
                        DB.NewDBParameter("@id", id)))).Trim(), form));
                    break;
                case "addadclients":
                case "addlocalclients":
                    if (posted) ConfigActions.Answer(() => AddUsers(form["userSelect"]));
                    break;
                case "changeteams":
                    // id is a user id here. AgentId turns it into the agentid that htblagentteam
                    // uses.
                    if (posted) ConfigActions.Answer(() => { SetTeams(AgentId(id), form["teams"], form["leaders"]); return new JsReturnObject(); });
                    break;
                case "changeuserrole":
                    // toagent=1 makes the user an agent with the posted teams; anything else makes
                    // the agent a user again.
                    ConfigActions.Answer(() => ChangeUserRole(id, request["toagent"] == "1", form["teams"], form["leaders"]));
                    break;
                case "deluser":
                    // a user deleted from the users' list (its row's userid), an agent after he is made a user
                    ConfigActions.Answer(() =>
                    {
                        int user = Convert.ToInt32(form["userid"]);
                        // The agent's team rows and agent row go first, before the htblusers row
                        // is deleted.
                        ChangeUserRole(user, false, null, null);
                        return ConfigActions.Delete("htblusers", "userid", user);
                    });
                    break;
                case "copyfromagent":
                    if (posted) ConfigActions.Answer(() =>
                    {
                        // The source agent's teams are read once and given to each selected user
                        // that is an agent other than the source. Teams where the source has
                        // webroleid 2 are passed on as leader teams.
                        int source = Convert.ToInt32(form["agentselect"]);
                        DataTable teams = DB.ExecuteDataset("SELECT teamid, webroleid FROM htblagentteam WHERE agentid = @agent", DB.NewDBParameter("@agent", source));
                        foreach (int user in Ids(form["id"] ?? request["id"]))
                        {
                            int agent = AgentId(user);
                            if (agent == 0 || agent == source) continue;
                            SetTeams(agent, string.Join(",", teams.Rows.Cast<DataRow>().Select(r => r["teamid"])),
                                string.Join(",", teams.Rows.Cast<DataRow>().Where(r => Convert.ToInt32(r["webroleid"]) == 2).Select(r => r["teamid"])));
                            // The target's mail settings are replaced by the source's four flags.
                            // If the source has no htblagentconfig row, the target ends with none.
                            DB.ExecuteNonQuery("DELETE FROM htblagentconfig WHERE agentid = @agent", DB.NewDBParameter("@agent", agent));
                            DB.ExecuteNonQuery(@"INSERT INTO htblagentconfig (agentid, emailonassigned, emailonagentupdate, emailonclientupdate, emailonstatechange)
                                SELECT @agent, emailonassigned, emailonagentupdate, emailonclientupdate, emailonstatechange FROM htblagentconfig WHERE agentid = @source",
                                DB.NewDBParameter("@agent", agent), DB.NewDBParameter("@source", source));
                        }
                        return new JsReturnObject();
                    });
                    break;
                case "transferfromagent":
                    if (posted) ConfigActions.Answer(() =>
                    {
                        // The target comes as a user id and is turned into its agentid. A user who
                        // is no agent gives 0 and is refused, like picking the source itself.
                        int source = Convert.ToInt32(form["agentselect"]), agent = AgentId(Convert.ToInt32(form["id"] ?? request["id"]));
                        if (agent == 0 || agent == source) return ConfigActions.Failed("Select another agent.");
                        // History is written before the updates below. This query finds tickets by
                        // the source's agentid, so after the move it would find none.
                        foreach (DataRow row in DB.ExecuteDataset("SELECT ticketid FROM htblticket WHERE agentid = @source", DB.NewDBParameter("@source", source)).Rows)
                            WS.HelpdeskActions2.AddHistory(Convert.ToInt32(row[0]), HistoryType.AgentTransferAgent, WS.HelpdeskActions.AgentName(source), WS.HelpdeskActions.AgentName(agent));
                        // the tickets, subscriptions, default agent of ticket types and dispatching rules' events of the agent
                        foreach (string table in new[] { "htblticket", "htblticketsubscribers", "htbltickettypes", "htblspecialrulestaskagents" })
                            DB.ExecuteNonQuery("UPDATE " + table + " SET agentid = @agent WHERE agentid = @source", DB.NewDBParameter("@agent", agent), DB.NewDBParameter("@source", source));
                        return new JsReturnObject();
                    });
                    break;
                case "agentactivity":
                    ConfigActions.Answer(() =>
                    {
                        bool active = request["active"] == "1";
                        // The licence check runs only when activating, and a trial licence skips
                        // it. With 5 licensed agents and 5 active, a sixth activation is refused.
                        if (active && !License.Current().AgentTrial && WS.HelpdeskUsers.ActiveAgents() >= License.Current().LicensedAgents)
                            return ConfigActions.Failed("All your agent licenses are in use.");
                        // id is the user's id, so the agent row is found through
                        // htblagents.userid.
                        DB.ExecuteNonQuery("UPDATE htblagents SET active = @active WHERE userid = @id", DB.NewDBParameter("@active", active), DB.NewDBParameter("@id", id));
                        return new JsReturnObject();
                    });
                    break;
                case "uploadhduserimage":
                    // UploadPicture writes and ends the response itself, so the upload bypasses
                    // ConfigActions.Answer.
                    if (posted) UploadPicture(request.Files["FileText"]);
                    break;
                case "tempuserpic":
                    // Streams the current user's temporary picture as JPEG, or answers 404 when
                    // there is none.
                    string picture = TempPicture();
                    HttpContext.Current.Response.Clear();
                    if (System.IO.File.Exists(picture))
                    {
                        HttpContext.Current.Response.ContentType = "image/jpeg";
                        HttpContext.Current.Response.WriteFile(picture);
                    }
                    else HttpContext.Current.Response.StatusCode = 404;
                    HttpContext.Current.Response.End();
                    break;
                case "addcsvusers":
                    HttpContext.Current.Response.Clear();
                    // The import's result object is serialized straight into the response rather
                    // than going through ConfigActions.Answer.
                    HttpContext.Current.Response.Write(Newtonsoft.Json.JsonConvert.SerializeObject(ImportUsers(request.Files["importFile"])));
                    break;
                case "validateemailrequest":
                    ConfigActions.Answer(() =>
                    {
                        // The requested address becomes the user's e-mail, and the request is
                        // cleared in the same statement.
                        DB.ExecuteNonQuery("UPDATE htblusers SET email = requestedemail, requestedemail = '' WHERE userid = @id", DB.NewDBParameter("@id", Convert.ToInt32(form["userid"])));
                        return new JsReturnObject();
                    });
                    break;
                case "deleteemailrequest":
                    // Only the pending request is dropped; the current e-mail stays.
                    ConfigActions.Answer(() => ConfigActions.Update("htblusers", "requestedemail", "", "userid", Convert.ToInt32(form["userid"])));
                    break;
            }
        }

        /// <summary>What the dialogs list: the users that addadclients (scanned AD users) and addlocalclients (scanned local users) can add, or the 5.x roles (oldwebroles).</summary>
        public static void Lists(out DataTable data, out DataTable userdoms)
        {
            userdoms = null;
            data = null;
            switch (ConfigActions.Action)
            {
                case "addadclients":
                    // AD users whose username and domain pair is already in htblusers are left
                    // out. The distinct domains fill the dialog's domain filter.
                    data = DB.ExecuteDataset(@"SELECT Username, Userdomain, Displayname FROM tblADusers WHERE NOT EXISTS (SELECT 1 FROM htblusers
                        WHERE htblusers.username = tblADusers.Username AND htblusers.userdomain = tblADusers.Userdomain) ORDER BY Displayname, Username");
                    userdoms = DB.ExecuteDataset("SELECT DISTINCT Userdomain FROM tblADusers ORDER BY Userdomain");
                    break;
                case "addlocalclients":
                    // A local user's asset name stands in the domain's place. It is matched
                    // against htblusers.userdomain the same way an AD domain is.
                    data = DB.ExecuteDataset(@"SELECT DISTINCT tblUsers.Name AS Username, tblAssets.AssetName AS Userdomain, tblUsers.Fullname AS Name FROM tblUsers
                        INNER JOIN tblAssets ON tblAssets.AssetID = tblUsers.AssetID WHERE NOT EXISTS (SELECT 1 FROM htblusers
                        WHERE htblusers.username = tblUsers.Name AND htblusers.userdomain = tblAssets.AssetName) ORDER BY tblUsers.Name");
                    break;
                case "oldwebroles":
                    data = DB.ExecuteDataset("SELECT AuthID, AuthDescription, AuthMembers, Info FROM tsysWebRoles ORDER BY AuthID");
                    break;
            }
        }

        /// <summary>Gives a role to the members (Windows users or groups) that don't hold it yet.</summary>
        private static JsReturnObject AddMembers(int role, System.Collections.Generic.IEnumerable<string> members)
        {
            // Maps each new RoleMemberID to its member name, for the page to add as rows.
            var added = new System.Collections.Generic.Dictionary<int, string>();
            foreach (string member in members)
            {
                // Members the role already holds are skipped. A name repeated in the input is
                // skipped the second time too, because the first was inserted already.
                if (DB.ExecuteDataset("SELECT RoleMemberID FROM tsysRoleMembers WHERE RoleID = @id AND Member = @member", DB.NewDBParameter("@id", role), DB.NewDBParameter("@member", member)).Rows.Count > 0) continue;
                DB.ExecuteNonQuery("INSERT INTO tsysRoleMembers (RoleID, Member) VALUES (@id, @member)", DB.NewDBParameter("@id", role), DB.NewDBParameter("@member", member));
                // The row just inserted is taken to be the one with the highest RoleMemberID.
                added.Add(Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(RoleMemberID) FROM tsysRoleMembers")), member);
            }
            return new JsReturnObject { ReturnValues = added };
        }

        /// <summary>
        /// A page of the scanned AD users that aren't users yet (the add AD users dialog's list): those whose user name holds
        /// the text typed, in the domain chosen, each as [id, user name, domain, e-mail, display name].
        /// </summary>
        private static JsReturnObject ShowAdUsers(string name, string domain, string pageText, string displayText)
        {
            int page, display;
            // A missing or non-positive page becomes 1, and a missing or non-positive page size
            // becomes 250.
            if (!int.TryParse(pageText, out page) || page < 1) page = 1;
            if (!int.TryParse(displayText, out display) || display < 1) display = 250;
            // The domain filter is skipped when the domain is empty. Text typed as the name is
            // matched anywhere in the user name.
            DataTable users = DB.ExecuteDataset(@"SELECT ADObjectID, Username, Userdomain, email, Displayname FROM tblADusers WHERE Username LIKE @name
                AND (@domain = '' OR Userdomain = @domain) AND NOT EXISTS (SELECT 1 FROM htblusers WHERE htblusers.username = tblADusers.Username AND htblusers.userdomain = tblADusers.Userdomain)
                ORDER BY Displayname, Username", DB.NewDBParameter("@name", "%" + name + "%"), DB.NewDBParameter("@domain", domain));
            // PageCount rounds up: 501 users at 250 a page gives (501 + 249) / 250 = 3, and no
            // users still gives 1. Every cell is HTML-encoded. A page past the end gives empty
            // Values.
            return new JsReturnObject
            {
                ReturnValues = new
                {
                    Amount = users.Rows.Count, DisplayNumber = display, PageCount = Math.Max(1, (users.Rows.Count + display - 1) / display),
                    Values = users.Rows.Cast<DataRow>().Skip((page - 1) * display).Take(display).Select(row => row.ItemArray.Select(v => HttpUtility.HtmlEncode(v.ToString())).ToArray())
                }
            };
        }

        private static JsReturnObject AddTeam(string name, string color, string typeids)
        {
            // The name is required and must be unused in htblteams. The new team is taken to be
            // the highest teamid.
            if (name == "") return ConfigActions.Failed("Fill in a name.");
            if (DB.ExecuteDataset("SELECT teamid FROM htblteams WHERE teamname = @name", DB.NewDBParameter("@name", name)).Rows.Count > 0)
                return ConfigActions.Failed("A team with this name already exists.");
            DB.ExecuteNonQuery("INSERT INTO htblteams (teamname, color) VALUES (@name, @color)", DB.NewDBParameter("@name", name), DB.NewDBParameter("@color", color));
            int id = Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(teamid) FROM htblteams"));
            SetTeamTypes(id, typeids);
            return ConfigActions.PageRow(UsersPage, "tblteams", "teamid", id, true);
        }

        internal static void SetTeamTypes(int team, string typeids)
        {
            // The team's ticket types are replaced, not added to. An empty or missing list leaves
            // the team with none.
            DB.ExecuteNonQuery("DELETE FROM htbltickettypeteams WHERE teamid = @team", DB.NewDBParameter("@team", team));
            foreach (int type in Ids(typeids))
                DB.ExecuteNonQuery("INSERT INTO htbltickettypeteams (tickettypeid, teamid) VALUES (@type, @team)", DB.NewDBParameter("@type", type), DB.NewDBParameter("@team", team));
        }

        /// <summary>Adds a role (id 0) or changes one: its name and the permissions whose boxes (permission_n) the form holds checked.</summary>
        private static JsReturnObject SaveRole(int id, string name, NameValueCollection form)
        {
            if (name == "") return ConfigActions.Failed("Fill in a role name.");
            // The name check leaves out the role's own id, so saving a role under its current name
            // passes.
            if (DB.ExecuteDataset("SELECT roleid FROM tsysroles WHERE name = @name AND roleid <> @id", DB.NewDBParameter("@name", name), DB.NewDBParameter("@id", id)).Rows.Count > 0)
                return ConfigActions.Failed("A role with this name already exists.");
            bool added = id == 0;
            if (added)
            {
                DB.ExecuteNonQuery("INSERT INTO tsysroles (name) VALUES (@name)", DB.NewDBParameter("@name", name));
                id = Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(roleid) FROM tsysroles"));
            }
            else DB.ExecuteNonQuery("UPDATE tsysroles SET name = @name WHERE roleid = @id", DB.NewDBParameter("@name", name), DB.NewDBParameter("@id", id));
            // Permissions are replaced as a whole. Unchecked boxes aren't posted, so clearing a
            // box removes that permission.
            DB.ExecuteNonQuery("DELETE FROM tsysrolepermissions WHERE roleid = @id", DB.NewDBParameter("@id", id));
            foreach (string key in form.AllKeys.Where(k => k != null && k.StartsWith("permission_")))
            {
                int permission;
                // Example: permission_12 in the form inserts permission 12 only when 12 is a
                // defined Enums.Permission value. Other keys are ignored.
                if (int.TryParse(key.Substring("permission_".Length), out permission) && Enum.IsDefined(typeof(Enums.Permission), permission))
                    DB.ExecuteNonQuery("INSERT INTO tsysrolepermissions (roleid, permissionid) VALUES (@id, @permission)", DB.NewDBParameter("@id", id), DB.NewDBParameter("@permission", permission));
            }
            // a changed role's name is what the page's edit shows
            return added ? ConfigActions.PageRow(UsersPage, "tblpermissions", "permissionid", id, true) : ConfigActions.Row(HttpUtility.HtmlEncode(name));
        }

        /// <summary>Adds a user that logs in nowhere (id 0) or changes a user's details.</summary>
        private static JsReturnObject SaveClient(int id, string name, NameValueCollection form)
        {
            if (name == "") return ConfigActions.Failed("Fill in a name.");
            bool added = id == 0;
            if (added)
            {
                // A user added this way gets empty username and userdomain, and the highest userid
                // is taken to be the new row.
                DB.ExecuteNonQuery("INSERT INTO htblusers (username, userdomain, name) VALUES ('', '', @name)", DB.NewDBParameter("@name", name));
                id = Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(userid) FROM htblusers"));
            }
            else DB.ExecuteNonQuery("UPDATE htblusers SET name = @name WHERE userid = @id", DB.NewDBParameter("@name", name), DB.NewDBParameter("@id", id));
            foreach (string field in ClientFields)
            {
                // The form may send description as desc. A field missing from the form is left as
                // stored, which is how a CSV with only some columns works.
                string value = form[field] ?? (field == "description" ? form["desc"] : null);
                if (value != null) DB.ExecuteNonQuery("UPDATE htblusers SET " + field + " = @value WHERE userid = @id", DB.NewDBParameter("@value", value.Trim()), DB.NewDBParameter("@id", id));
            }
            // the edit dialog's boxes that lock the name and the fields against scanning, as the ticket page's user edit keeps them
            if (!added)
                foreach (string field in ClientFields.Where(f => f != "info").Concat(new[] { "name" }))
                    DB.ExecuteNonQuery("UPDATE htblusers SET " + field + "Lock = @lock WHERE userid = @id", DB.NewDBParameter("@lock", form[field + "lock"] == "on"), DB.NewDBParameter("@id", id));
            // Teams are rewritten only when the form sends them and the user is already an agent.
            if (id > 0 && form["teams"] != null && AgentId(id) > 0) SetTeams(AgentId(id), form["teams"], form["leaders"]);
            // a picture uploaded in the dialog (kept as the uploader's temporary picture), or the one there was deleted
            string picture = HttpContext.Current.Server.MapPath("~/helpdesk/pictures/" + id + ".jpg");
            // The temporary picture is copied over the user's own file and then deleted, and img
            // records the file name, for example 7.jpg for user 7.
            if (!string.IsNullOrEmpty(form["picture"]) && System.IO.File.Exists(TempPicture()))
            {
                System.IO.File.Copy(TempPicture(), picture, true);
                System.IO.File.Delete(TempPicture());
                DB.ExecuteNonQuery("UPDATE htblusers SET img = @img WHERE userid = @id", DB.NewDBParameter("@img", id + ".jpg"), DB.NewDBParameter("@id", id));
            }
            else if (form["delimg"] == "1")
            {
                System.IO.File.Delete(picture);
                DB.ExecuteNonQuery("UPDATE htblusers SET img = '' WHERE userid = @id", DB.NewDBParameter("@id", id));
            }
            // an added user's row as the users' list filtered by his name draws it (what request validation refuses in a query string
            // as LIKE's any character), a changed user's name and e-mail as the page's edit writes them
            return added ? ConfigActions.PageRow("configuration/HelpdeskUsers/CurrentUsers.aspx?name=" + HttpUtility.UrlEncode(name.Replace('<', '_').Replace('&', '_')),
                    "tblusers", "userid", id, true, secondlastAdded: true)
                : ConfigActions.Row(HttpUtility.HtmlEncode(name), HttpUtility.HtmlEncode(form["email"] ?? ""));
        }

        /// <summary>
        /// Imports users from a CSV file whose first row names its columns (name and any of the user's details, as the add user
        /// form names them): a row without a name is refused with its number; the answer counts the users added and refused.
        /// </summary>
        private static object ImportUsers(HttpPostedFile file)
        {
            var errors = new System.Collections.Generic.List<object>();
            // Only the file name's .csv ending is checked, ignoring case.
            if (file == null || !file.FileName.EndsWith(".csv", StringComparison.OrdinalIgnoreCase))
                return new { error = true, message = "Only .CSV files are accepted.", success = 0, failure = 0, rowerrors = errors };
            // The whole file is read and split on CRLF or LF, and the first line is the header.
            string[] lines = new System.IO.StreamReader(file.InputStream).ReadToEnd().Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            // The header decides the separator: "Name;Email" gives ';' and columns name and email.
            // A header with no ';' uses ','.
            char separator = lines[0].Contains(";") ? ';' : ',';
            string[] columns = lines[0].Split(separator).Select(c => c.Trim().Trim('"').ToLowerInvariant()).ToArray();
            if (!columns.Contains("name")) return new { error = true, message = "The file has no name column.", success = 0, failure = 0, rowerrors = errors };
            int added = 0;
            // Line index i is file row i + 1, so the first data line is reported as row 2.
            for (int i = 1; i < lines.Length; i++)
            {
                if (lines[i].Trim() == "") continue;
                // Each line is split on every separator, and then spaces and surrounding quotes
                // are trimmed from each cell.
                string[] cells = lines[i].Split(separator).Select(c => c.Trim().Trim('"')).ToArray();
                var form = new NameValueCollection();
                for (int c = 0; c < columns.Length && c < cells.Length; c++)
                    if (columns[c] == "name" || ClientFields.Contains(columns[c])) form[columns[c]] = cells[c];
                // Each row is saved as a new user by SaveClient, whose only refusal here is an
                // empty name.
                JsReturnObject answer = SaveClient(0, (form["name"] ?? "").Trim(), form);
                if (answer.Error) errors.Add(new { rowNumber = i + 1, message = answer.Emsg });
                else added++;
            }
            return new { error = errors.Count > 0, message = errors.Count > 0 ? "Not every row could be imported." : "", success = added, failure = errors.Count, rowerrors = errors };
        }

        /// <summary>The picture that the current user uploaded last, until a user's dialog takes it.</summary>
        private static string TempPicture()
        {
            // Example: user 7's upload is kept as helpdesk/pictures/7(temp).jpg. Each new upload
            // by that user overwrites it.
            return HttpContext.Current.Server.MapPath("~/helpdesk/pictures/" + User.Current().UserId + "(temp).jpg");
        }

        /// <summary>
        /// Keeps an uploaded picture as the current user's temporary one and hands the upload dialog's frame its answer
        /// (closeIframex of the page's script): the picture's name, or the error the script knows.
        /// </summary>
        private static void UploadPicture(HttpPostedFile file)
        {
            string answer;
            string[] images = { ".jpg", ".jpeg", ".png", ".gif", ".bmp" };
            // Uploads are refused when empty, over 4,194,304 bytes, or without one of the listed
            // image extensions. Any accepted format is stored under the temporary .jpg name.
            if (file == null || file.ContentLength == 0) answer = "error: no file selected";
            else if (file.ContentLength > 4 * 1024 * 1024) answer = "Error: filesize exeeded";
            else if (!images.Contains(System.IO.Path.GetExtension(file.FileName).ToLowerInvariant())) answer = "Error: during uploading script";
            else
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(TempPicture()));
                file.SaveAs(TempPicture());
                answer = System.IO.Path.GetFileName(TempPicture());
            }
            HttpContext.Current.Response.Clear();
            // The answer is serialized as a JSON string, so it arrives at closeIframex as one
            // quoted argument.
            HttpContext.Current.Response.Write("<script type=\"text/javascript\">parent.closeIframex(" + Newtonsoft.Json.JsonConvert.SerializeObject(answer) + ");</script>");
            HttpContext.Current.Response.End();
        }

        /// <summary>Adds the users chosen in a list (each as username|||domain).</summary>
        private static JsReturnObject AddUsers(string selected)
        {
            // Nothing chosen is refused with a message rather than an empty answer.
            if (string.IsNullOrEmpty(selected)) return ConfigActions.Failed("Select one or more users.");
            var answer = new JsReturnObject();
            foreach (string user in selected.Split(','))
            {
                string[] parts = user.Split(new[] { "|||" }, StringSplitOptions.None);
                // Items that lack exactly one "|||", or whose username and domain pair already
                // exists, are skipped without a message.
                if (parts.Length != 2 || DB.ExecuteDataset("SELECT userid FROM htblusers WHERE username = @name AND userdomain = @domain",
                    DB.NewDBParameter("@name", parts[0]), DB.NewDBParameter("@domain", parts[1])).Rows.Count > 0) continue;
                DB.ExecuteNonQuery("INSERT INTO htblusers (username, userdomain, name) VALUES (@name, @domain, @name)", DB.NewDBParameter("@name", parts[0]), DB.NewDBParameter("@domain", parts[1]));
                answer.AddedRows.Add(new object[] { DB.ExecuteScalar("SELECT MAX(userid) FROM htblusers"), HttpUtility.HtmlEncode(parts[0]), HttpUtility.HtmlEncode(parts[1] + "\\" + parts[0]) });
            }
            return answer;
        }

        /// <summary>Makes a user an agent of the teams given (within the agent licenses) or an agent a user again.</summary>
        private static JsReturnObject ChangeUserRole(int userid, bool toAgent, string teams, string leaders)
        {
            if (!toAgent)
            {
                // A user who is no agent gives agent 0 here. The team rows go before the agent
                // row.
                int agent = AgentId(userid);
                DB.ExecuteNonQuery("DELETE FROM htblagentteam WHERE agentid = @agent", DB.NewDBParameter("@agent", agent));
                DB.ExecuteNonQuery("DELETE FROM htblagents WHERE agentid = @agent", DB.NewDBParameter("@agent", agent));
                return new JsReturnObject();
            }
            if (userid <= 0) return ConfigActions.Failed("Select a user.");
            License license = License.Current();
            // Same licence check as agentactivity. It also runs when the user is already an agent.
            if (!license.AgentTrial && WS.HelpdeskUsers.ActiveAgents() >= license.LicensedAgents)
                return ConfigActions.Failed("All your agent licenses are in use.");
            // A new agent row is added, marked active, only when the user has none. The teams are
            // then set on whichever agent row exists.
            if (AgentId(userid) == 0) DB.ExecuteNonQuery("INSERT INTO htblagents (userid, active) VALUES (@id, 1)", DB.NewDBParameter("@id", userid));
            SetTeams(AgentId(userid), teams, leaders);
            return new JsReturnObject();
        }

        private static void SetTeams(int agent, string teams, string leaders)
        {
            DB.ExecuteNonQuery("DELETE FROM htblagentteam WHERE agentid = @agent", DB.NewDBParameter("@agent", agent));
            // Example: teams "1,2" and leaders "2,5" give rows 1 with webroleid 1, and 2 and 5
            // with webroleid 2. A leader team joins even when it is missing from teams.
            int[] leading = Ids(leaders);
            foreach (int team in Ids(teams).Union(leading))
                DB.ExecuteNonQuery("INSERT INTO htblagentteam (agentid, teamid, webroleid) VALUES (@agent, @team, @role)",
                    DB.NewDBParameter("@agent", agent), DB.NewDBParameter("@team", team), DB.NewDBParameter("@role", leading.Contains(team) ? 2 : 1));
        }

        private static int AgentId(int userid)
        {
            // A user without an agent row gets a null scalar, which becomes 0.
            return Convert.ToInt32(DB.ExecuteScalar("SELECT agentid FROM htblagents WHERE userid = @id", DB.NewDBParameter("@id", userid)) ?? 0);
        }

        internal static int[] Ids(string list)
        {
            // Example: "3, 3,x,0,7" gives [3, 7]. Entries are trimmed, unparsable or non-positive
            // ones are dropped, and repeats are removed.
            return (list ?? "").Split(',').Select(s => { int n; return int.TryParse(s.Trim(), out n) ? n : 0; }).Where(n => n > 0).Distinct().ToArray();
        }
    }
}
