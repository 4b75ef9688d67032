/*
 * Supplies the helpdesk users configuration page. Load gathers teams with their types, cached web
 * roles and the older role table, the demo ticket flag and whether a cloud configuration exists.
 * Users turns the query values into a parameterised WHERE clause, counts the matches, reads them
 * all in the chosen order and keeps one page of PageSize rows, adding each agent's team names. It
 * also returns team memberships, license figures, the active agent count and an HTML list of users
 * awaiting e-mail approval.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using LS.Controllers;
using LS.DAL;
using LS.Enums;
using LS.Models;

namespace LS.WS
{
    /// <summary>
    /// The helpdesk users page (configuration/HelpdeskUsers/Default.aspx): its teams with their ticket types, the roles,
    /// and the users' list (CurrentUsers.aspx), a page of 100 users filtered, sorted and counted as its script asks.
    /// </summary>
    public static class HelpdeskUsers
    {
        /// <summary>
        /// Rows per page of the users list: page n shows rows n*100 through n*100+99 of the sorted
        /// result.
        /// </summary>
        public const int PageSize = 100;

        public static void Load(out DataTable DsTeams, out Dictionary<int, WebRole> DsRoles, out DataTable OldWebroles, out bool hasdemotickets, out bool HasCloudConfiguration)
        {
            DsTeams = TeamsWithTypes();
            DsRoles = WebroleController.GetCachedWebRoles();
            OldWebroles = DB.ExecuteDataset("SELECT AuthID, AuthDescription, AuthMembers, Info FROM tsysWebRoles ORDER BY AuthID");
            User user = User.Current();
            // Demo tickets are offered only with both permissions and at least one user whose name
            // contains (DEMO).
            hasdemotickets = user.IsInRole(Permission.ViewHelpdeskServices) && user.IsInRole(Permission.RemoteControl)
                && DB.ExecuteDataset("SELECT userid FROM htblusers WHERE name LIKE '%(DEMO)%'").Rows.Count > 0;
            HasCloudConfiguration = new CloudConfigurationController(new CloudConfigurationRepository()).GetHasCloudConfiguration();
        }

        public static void Users(ref DataTable DsUsers, ref DataTable DsTeams, ref int count, ref Dictionary<int, WebRole> DsRoles, ref int agentlicenses,
            ref int agentlicensesused, ref bool agenttrial, ref DataTable DsAllTeams, ref string awaitingapproval)
        {
            HttpRequest request = HttpContext.Current.Request;
            var where = new List<string>();
            var parameters = new List<IDbDataParameter>();
            // Each filter adds its condition and its parameter together, so both lists stay in
            // step.
            Action<string, string, object> filter = (condition, name, value) => { where.Add(condition); parameters.Add(DB.NewDBParameter(name, value)); };
            // Text filters match anywhere in the field; for example, the name ann becomes the
            // pattern %ann%.
            if (!string.IsNullOrEmpty(request["name"])) filter("htblusers.name LIKE @name", "@name", "%" + request["name"] + "%");
            if (!string.IsNullOrEmpty(request["email"])) filter("htblusers.email LIKE @email", "@email", "%" + request["email"] + "%");
            // This matches against domain and user name joined by a backslash, so dom\ann finds
            // user ann in domain dom.
            if (!string.IsNullOrEmpty(request["username"])) filter("(htblusers.userdomain + '\\' + htblusers.username) LIKE @username", "@username", "%" + request["username"] + "%");
            int role, team;
            // A zero, negative or non-numeric role or team sets no filter.
            if (int.TryParse(request["role"], out role) && role > 0) filter("htblusers.roleid = @role", "@role", role);
            if (int.TryParse(request["team"], out team) && team > 0)
                filter("htblagents.agentid IN (SELECT agentid FROM htblagentteam WHERE teamid = @team)", "@team", team);
            // Any value other than 1 or 0 leaves the active state unfiltered. Because htblagents
            // is outer-joined, this filter also drops users who are not agents.
            if (request["active"] == "1" || request["active"] == "0") filter("htblagents.active = @active", "@active", request["active"] == "1");
            // Function 2 keeps agents, 3 keeps non-agents with a role above 0, and 4 keeps
            // non-agents with no role or role 0. Any other value adds nothing.
            switch (request["function"])
            {
                case "2": where.Add("htblagents.agentid IS NOT NULL"); break;
                case "3": where.Add("htblagents.agentid IS NULL AND htblusers.roleid > 0"); break;
                case "4": where.Add("htblagents.agentid IS NULL AND (htblusers.roleid IS NULL OR htblusers.roleid = 0)"); break;
            }
            // the page's sortable columns by their index: name, e-mail, domain\name, active, function
            string[] sorts = { "htblusers.name", "htblusers.name", "htblusers.name", "htblusers.email", "htblusers.userdomain, htblusers.username", "htblusers.name",
                "htblusers.name", "htblagents.active", "htblagents.agentid" };
            int sort;
            // A missing or non-numeric sort leaves 0, and an index outside the array also falls
            // back to entry 0, which sorts by name.
            int.TryParse(request["sort"], out sort);
            // Only the value desc reverses the order.
            string order = request["order"] == "desc" ? " DESC" : "";
            string from = @" FROM htblusers LEFT OUTER JOIN htblagents ON htblagents.userid = htblusers.userid"
                + (where.Count > 0 ? " WHERE " + string.Join(" AND ", where) : "");
            // The count uses the same FROM and WHERE as the data query, so it reports every match
            // and not just one page. Each command gets its own parameter objects from Copy, so
            // none is shared between the two.
            count = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*)" + from, parameters.Select(Copy).ToArray()));
            // The direction is added after each comma-separated part of the sort expression, and
            // userid breaks ties. For example, sort 4 with desc gives htblusers.userdomain DESC,
            // htblusers.username DESC, htblusers.userid.
            DataTable users = DB.ExecuteDataset(@"SELECT htblusers.userid, htblusers.name, htblusers.username, htblusers.userdomain, htblusers.roleid,
                htblusers.email AS emails, htblusers.requestedemail, htblagents.agentid, htblagents.active,
                CASE WHEN EXISTS (SELECT 1 FROM tblADusers WHERE tblADusers.Username = htblusers.username AND tblADusers.Userdomain = htblusers.userdomain) THEN 1 ELSE 0 END AS aduser"
                + from + " ORDER BY " + string.Join(order + ", ", sorts[sort >= 0 && sort < sorts.Length ? sort : 0].Split(',')) + order + ", htblusers.userid",
                parameters.Select(Copy).ToArray());
            int page;
            // A missing page gives 0, a negative page counts as 0, and a page past the end gives
            // no rows.
            int.TryParse(request["page"], out page);
            // Clone copies the columns but no rows, so DsUsers has the query's schema plus the
            // teams column added next.
            DsUsers = users.Clone();
            DsUsers.Columns.Add("teams");
            // Every matching row is read, and only the requested page is copied; page 2 takes rows
            // 200 to 299.
            foreach (DataRow row in users.Rows.Cast<DataRow>().Skip(Math.Max(page, 0) * PageSize).Take(PageSize))
            {
                // The copied values cover only the query's columns, so the teams column is left
                // without a value.
                DataRow shown = DsUsers.Rows.Add(row.ItemArray);
                // Only agents get team names, which costs one query per agent shown.
                if (row["agentid"] != DBNull.Value) shown["teams"] = TeamNames(Convert.ToInt32(row["agentid"]));
            }
            DsTeams = DB.ExecuteDataset(@"SELECT htblagentteam.agentid, htblagentteam.webroleid, htblteams.teamid, htblteams.teamname, htblteams.color FROM htblagentteam
                INNER JOIN htblteams ON htblteams.teamid = htblagentteam.teamid ORDER BY htblteams.teamname");
            DsAllTeams = DB.ExecuteDataset("SELECT teamid, teamname, color FROM htblteams ORDER BY teamname");
            DsRoles = WebroleController.GetCachedWebRoles();
            License license = License.Current();
            agentlicenses = license.LicensedAgents;
            agenttrial = license.AgentTrial;
            // The used count comes from ActiveAgents, so it leaves out rows with a user id of 0 or
            // less.
            agentlicensesused = ActiveAgents();
            // Each waiting user becomes <br/> followed by the encoded name and requested address
            // in brackets. The result is an empty string when nobody is waiting.
            awaitingapproval = string.Concat(DB.ExecuteDataset("SELECT name, requestedemail FROM htblusers WHERE requestedemail <> '' ORDER BY name").Rows.Cast<DataRow>()
                .Select(row => "<br/>" + HttpUtility.HtmlEncode(row["name"] + " (" + row["requestedemail"] + ")")));
        }

        /// <summary>A row per team and ticket type, a team's rows one after the other (the pages join their type names).</summary>
        public static DataTable TeamsWithTypes()
        {
            // The left joins keep a team with no ticket types as one row with a null typename.
            // Ordering by teamid after teamname keeps two teams with the same name apart.
            return DB.ExecuteDataset(@"SELECT htblteams.teamid, htblteams.teamname, htblteams.color, htbltickettypes.typename FROM htblteams
                LEFT OUTER JOIN htbltickettypeteams ON htbltickettypeteams.teamid = htblteams.teamid
                LEFT OUTER JOIN htbltickettypes ON htbltickettypes.tickettypeid = htbltickettypeteams.tickettypeid
                ORDER BY htblteams.teamname, htblteams.teamid, htbltickettypes.typename");
        }

        /// <summary>The active agents, that the agent licenses count (the built-in admin's row, userid 0 or less, aside).</summary>
        public static int ActiveAgents()
        {
            // Counts the agent rows that are active and belong to a user with an id above 0.
            return Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(agentid) FROM htblagents INNER JOIN htblusers ON htblagents.userid = htblusers.userid WHERE htblusers.userid > 0 AND active = 1"));
        }

        /// <summary>The names of an agent's teams, as the users' list shows them (a leader's marked).</summary>
        public static string TeamNames(int agentId)
        {
            // Teams are listed by name, with (leader) after those where webroleid is 2, and an
            // agent in no team gets an empty string. For example, leader of Support and member of
            // Network gives Network, Support (leader).
            return string.Join(", ", DB.ExecuteDataset(@"SELECT htblteams.teamname, htblagentteam.webroleid FROM htblagentteam INNER JOIN htblteams ON htblteams.teamid = htblagentteam.teamid
                WHERE htblagentteam.agentid = @agentId ORDER BY htblteams.teamname", DB.NewDBParameter("@agentId", agentId)).Rows.Cast<DataRow>()
                .Select(row => row["teamname"] + (Convert.ToInt32(row["webroleid"]) == 2 ? " (leader)" : "")));
        }

        private static IDbDataParameter Copy(IDbDataParameter parameter)
        {
            // Builds a new parameter from the name and value alone, so any other settings on the
            // original are not carried over.
            return DB.NewDBParameter(parameter.ParameterName, parameter.Value);
        }
    }
}
