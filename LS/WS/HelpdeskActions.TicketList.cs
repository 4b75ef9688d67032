/*
 * Builds the helpdesk ticket list for a user's filter tab. AllTickets finds the tab in user.Tabs
 * under TabsLock, and FilterSql turns the tab's filter rows and search words into a parameterised
 * WHERE clause that also limits what the user may see. AllTickets counts the matches, reads every
 * match in sort order and pages it in memory into HTML rows. FilterRows turns a filter table back
 * into the row layout the list's script reads, and GetCustomFilterInternal feeds it a tab.
 * MakeClientLink and RenderTicketCustomFields render small HTML fragments.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using LS.Controllers.Helpdesk;
using LS.Enums;
using LS.Models.Helpdesk;
using LS.WS.Exclude;

namespace LS.WS
{
    public static partial class HelpdeskActions
    {
        /// <summary>The list's "Other" options as its script posts them and reads their flags back, in that order (type-9 filter rows).</summary>
        internal static readonly string[] OtherFilters = { "assigned", "unassigned", "related", "isspam", "slaovertime", "subscribed", "agentinit", "unanswered" };

        /// <summary>The deadline of a ticket's SLA that runs now: the resolve time once the initial response is met, else the initial response.</summary>
        private const string SlaDeadline = "CASE WHEN htblticket.resolvecalc = 1 THEN htblticket.slaresolved ELSE htblticket.slainitial END";

        /// <summary>The sort columns of the list's sort menu, in its order (1 ticket number ... 8 priority, 9 SLA time left, 10 follow up, 11 last user note).</summary>
        private static readonly string[] SortColumns =
            { "htblticket.ticketid", "htblticket.ticketid", "htblticket.subject", "fromuser.name", "htblticket.lastchanged", "htblticket.tickettypeid",
              "agentuser.name", "htblticket.ticketstateid", "htblticket.priority",
              SlaDeadline, "htblticket.followupdate",
              "(SELECT MAX(htblnotes.[date]) FROM htblnotes WHERE htblnotes.ticketid = htblticket.ticketid AND htblnotes.userid = htblticket.fromuserid AND htblnotes.notetype = 1)" };

        /// <summary>
        /// The tickets of the filter tab that the user may see, a page of them as the list's rows: the first row the
        /// header, then one row per ticket (HTML). <see cref="JsReturnObject.Emsg"/> starts with how many tickets the
        /// filter holds ("12,"). With <paramref name="countOnly"/> only that count is made.
        /// </summary>
        public static JsReturnObject AllTickets(bool countOnly, bool firstRun, int filtertabid, bool export)
        {
            var ret = new JsReturnObject();
            User user = User.Current();
            DataRow tab;
            // The tab is read under the user's TabsLock. When its id is gone, a known error with a
            // translated message returns before any query runs.
            lock (user.TabsLock)
                if (!user.Tabs.TryGetValue(filtertabid, out tab))
                {
                    ret.Error = true;
                    ret.ErrorType = "known";
                    ret.Emsg = Tr.Do("This tab no longer exists");
                    return ret;
                }
            // FilterSql fills this list. The count query uses it as is, and the list query gets
            // copies with the same names and values.
            var parameters = new List<System.Data.IDbDataParameter>();
            string where = FilterSql(tab, user, parameters);
            // Only the sender is joined here because the WHERE clause may name fromuser.name,
            // through a user filter kept by name or a search word. Agent filters use a subquery,
            // so agentuser is not needed.
            int total = Convert.ToInt32(DB.ExecuteScalar(@"SELECT COUNT(*) FROM htblticket LEFT JOIN htblusers AS fromuser ON fromuser.userid = htblticket.fromuserid
                WHERE " + where, parameters.ToArray()));
            // The count goes first with a trailing comma, so a count-only call and a full call
            // hand it to the script in the same form.
            ret.Emsg = total + ",";
            if (countOnly) return ret;

            // A page below 1 becomes 1, and a per-page value of 0 or less means every row. For
            // example, top 25 and page 3 skip 50 rows and take 25 in the loop below.
            int sort = Convert.ToInt32(tab["sort"]), top = Convert.ToInt32(tab["top"]), page = Math.Max(1, Convert.ToInt32(tab["page"]));
            // A sort index outside 1 to 11 falls back to the ticket number, as does 0. Any order
            // other than "asc", in any case, sorts descending.
            string order = SortColumns[sort > 0 && sort < SortColumns.Length ? sort : 1] + (tab["order"].ToString().ToLower() == "asc" ? " ASC" : " DESC");
            // Every matching ticket is read here and paged in memory below. The parameters are new
            // objects with the count query's names and values, so no parameter object goes to a
            // second command.
            DataTable tickets = DB.ExecuteDataset(@"SELECT htblticket.ticketid, htblticket.subject, htblticket.description, htblticket.[date], htblticket.lastchanged, htblticket.ticketstateid,
                htblticket.tickettypeid, htblticket.priority, fromuser.name AS fromname, agentuser.name AS agentname FROM htblticket
                LEFT JOIN htblusers AS fromuser ON fromuser.userid = htblticket.fromuserid LEFT JOIN htblagents ON htblagents.agentid = htblticket.agentid
                LEFT JOIN htblusers AS agentuser ON agentuser.userid = htblagents.userid WHERE " + where + " ORDER BY " + order,
                parameters.Select(p => DB.NewDBParameter(p.ParameterName, p.Value)).ToArray());

            string prefix = General.PathPrefix();
            // Agents always get the priority column, and other users only when the helpdesk
            // setup's showpriority is set. The header and every row test this same flag, so their
            // cells line up.
            bool priority = user.IsAgent() || (bool)((DataTable)HttpContext.Current.Application["hdsetup"]).Rows[0]["showpriority"];
            // the fields shown ("1" + FilterType, "2" + a custom field's id): where none are chosen, the title (the subject column)
            Dictionary<int, HDCustomField> fields = HDCustomFieldController.GetClonedCachedCustomFields();
            // Only the first type-8 row counts. Its itemid is a '|' list such as "27|214", meaning
            // custom fields 7 and 14. Custom fields missing from the cache are dropped, so the
            // header and row lookups below never miss. With no type-8 row, the subject column
            // stands alone.
            string[] shown = ((DataTable)tab["filters"]).Select("type = 8").Select(row => row["itemid"].ToString()).DefaultIfEmpty("1" + (int)FilterType.Title).First()
                .Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).Where(field => field[0] != '2' || fields.ContainsKey(int.Parse(field.Substring(1)))).ToArray();
            // The header cells follow the row order below: checkbox, type icon, ticket number,
            // each shown field, state, type, the optional priority, user, agent and last changed.
            ret.AddedRows.Add(new object[] { "<tr><th></th><th></th><th>#</th>" + string.Concat(shown.Select(field => "<th>" + (field[0] == '2'
                ? HttpUtility.HtmlEncode(fields[int.Parse(field.Substring(1))].GetNameTranslation(user.Lang)) : field == "1" + (int)FilterType.Description ? Tr.Do("Description") : Tr.Do("Subject"))
                + "</th>")) + "<th>" + Tr.Do("State") + "</th><th>" + Tr.Do("Type")
                + "</th>" + (priority ? "<th>" + Tr.Do("Priority") + "</th>" : "") + "<th>" + Tr.Do("User name") + "</th><th>" + Tr.Do("Agent name") + "</th><th>"
                + Tr.Do("Last changed") + "</th></tr>" });
            foreach (DataRow ticket in tickets.Rows.Cast<DataRow>().Skip(top > 0 ? (page - 1) * top : 0).Take(top > 0 ? top : int.MaxValue))
            {
                string id = ticket["ticketid"].ToString(), typeId = ticket["tickettypeid"].ToString();
                // The tr's data-id comes first in the row, and LastUpdatedTickets reads the ticket
                // id back from it with a regex.
                var row = new StringBuilder("<tr data-id=\"" + id + "\"><td class=\"checktickettd\"><label><input type=\"checkbox\" class=\"checkticket\" data-id=\"" + id + "\"/></label></td>");
                row.Append("<td><img src=\"" + prefix + Controllers.CacheController.GetItemFromCache(CacheItem.TicketType, TranslationAttribute.Icon, typeId) + "\" width=\"16\" height=\"16\" alt=\"\"/></td>");
                row.Append("<td><a href=\"" + prefix + "helpdesk/ticket.aspx?tid=" + id + "&fid=" + filtertabid + "\">#" + id + "</a></td>");
                // Each custom field costs one query per ticket and field. Any shown field that is
                // neither a custom field nor the description renders as the subject, linked to the
                // ticket.
                foreach (string field in shown)
                    row.Append(field[0] == '2' ? "<td>" + HttpUtility.HtmlEncode(DB.ExecuteScalar("SELECT value FROM htblticketcustomfields WHERE ticketid = @id AND fieldid = @fieldId",
                        DB.NewDBParameter("@id", int.Parse(id)), DB.NewDBParameter("@fieldId", int.Parse(field.Substring(1))))) + "</td>"
                        : field == "1" + (int)FilterType.Description ? "<td>" + HttpUtility.HtmlEncode(ticket["description"]) + "</td>"
                        : "<td class=\"ticketsubject\"><a href=\"" + prefix + "helpdesk/ticket.aspx?tid=" + id + "&fid=" + filtertabid + "\">" + HttpUtility.HtmlEncode(ticket["subject"]) + "</a></td>");
                row.Append("<td><span class=\"ticketstate\" style=\"" + GetStateStyle(ticket["ticketstateid"].ToString()) + "\">"
                    + HttpUtility.HtmlEncode(Controllers.CacheController.GetItemFromCache(CacheItem.State, TranslationAttribute.Name, ticket["ticketstateid"].ToString())) + "</span></td>");
                row.Append("<td>" + HttpUtility.HtmlEncode(Controllers.CacheController.GetItemFromCache(CacheItem.TicketType, TranslationAttribute.Name, typeId)) + "</td>");
                if (priority)
                    row.Append("<td><span class=\"ticketpriority\" style=\"" + GetPriorityStyle(ticket["priority"].ToString()) + "\">"
                        + HttpUtility.HtmlEncode(Controllers.CacheController.GetItemFromCache(CacheItem.TicketPriority, TranslationAttribute.Name, ticket["priority"].ToString())) + "</span></td>");
                row.Append("<td>" + HttpUtility.HtmlEncode(ticket["fromname"]) + "</td><td>" + HttpUtility.HtmlEncode(ticket["agentname"]) + "</td>");
                // When lastchanged is null the creation date stands in. A ticket with neither gets
                // an empty cell.
                object changed = ticket["lastchanged"] == DBNull.Value ? ticket["date"] : ticket["lastchanged"];
                row.Append("<td>" + (changed == DBNull.Value ? "" : ((DateTime)changed).ToString(user.DateTimeFormat)) + "</td></tr>");
                ret.AddedRows.Add(new object[] { row.ToString() });
            }
            return ret;
        }

        /// <summary>The filter of the tab for the list's script (setFilterContinued): see <see cref="FilterRows"/>.</summary>
        public static JsReturnObject GetCustomFilterInternal(int filtertabid, bool fromPage)
        {
            var ret = new JsReturnObject();
            User user = User.Current();
            DataRow tab;
            // A missing tab leaves the result without rows, which GetCustomFilter takes to mean
            // the tab is gone.
            lock (user.TabsLock) user.Tabs.TryGetValue(filtertabid, out tab);
            if (tab == null) return ret;
            // The sorting part is "sort,order,per page", for example "5,desc,25", and it ends
            // FilterRows's first row.
            FilterRows(ret, (DataTable)tab["filters"], tab["search"].ToString(), tab["sort"] + "," + tab["order"] + "," + tab["top"]);
            return ret;
        }

        /// <summary>
        /// A filter as the list's script reads it: [0] [-, from date, to date (the user's format), "follow-up and the other options' flags,sort,order,per page"];
        /// [1] to [5] the state, type, priority, team and source ids; [7] and [8] the agents and users; [9] custom fields ("id|||value");
        /// [10] the search; [11] the fields shown.
        /// </summary>
        private static void FilterRows(JsReturnObject ret, DataTable filters, string search, string sorting)
        {
            // Each call gives the itemids of one filter type as strings, in the table's order.
            Func<int, object[]> items = type => filters.Select("type = " + type).Select(row => (object)row["itemid"].ToString()).ToArray();
            // The flags string is the first follow-up row's item (or "0"), followed by one 0 or 1
            // per OtherFilters entry. For example, follow-up "2" with assigned and isspam set
            // gives "210010000".
            string flags = items(10).DefaultIfEmpty("0").First() + string.Concat(OtherFilters
                .Select(flag => filters.Select("type = 9 AND itemid = '" + flag + "'").Length > 0 ? "1" : "0"));
            // Appending "|" makes the split yield at least two parts, so a tab without dates, or
            // without a to date, still has both entries.
            string[] dates = (items(0).DefaultIfEmpty("").First() + "|").Split('|');
            ret.AddedRows.Add(new object[] { "", EditAsset.FormatDateTime(dates[0]), EditAsset.FormatDateTime(dates[1]), flags + "," + sorting });
            // This order of types fills indexes 1 to 9: state, type, priority, team, source, an
            // empty placeholder at [6] (type 0 here), agents, users, and the custom fields, which
            // are HTML-encoded.
            foreach (int type in new[] { 1, 2, 3, 4, 7, 0, 5, 6, 11 })
                ret.AddedRows.Add(type == 0 ? new object[0] : type == 11 ? items(11).Select(item => (object)HttpUtility.HtmlEncode(item)).ToArray() : items(type));
            ret.AddedRows.Add(new object[] { search });
            // Only the first type-8 row is sent, the same one AllTickets uses.
            ret.AddedRows.Add(new object[] { items(8).DefaultIfEmpty("").First() });
        }

        /// <summary>
        /// The WHERE clause of the tab's tickets: not deleted; for a user who isn't an agent, those he sent or is named on;
        /// for an agent who may not see all tickets, those of him, his teams or no one; then the tab's filter rows (rows
        /// of one type are alternatives; each custom field's value holds) and search words.
        /// </summary>
        internal static string FilterSql(DataRow tab, User user, List<System.Data.IDbDataParameter> parameters)
        {
            // These three parameters are always added, whether used or not. Later names built from
            // parameters.Count therefore start at @f3.
            parameters.Add(DB.NewDBParameter("@userId", user.UserId));
            parameters.Add(DB.NewDBParameter("@agentId", user.AgentId));
            parameters.Add(DB.NewDBParameter("@now", DateTime.Now));
            var where = new List<string> { "htblticket.deleted = 0" };
            // Users who are not agents see only tickets they sent or are related to. Agents
            // without AccessAllTickets see unassigned tickets, their own and those of their teams.
            if (!user.IsAgent())
                where.Add("(htblticket.fromuserid = @userId OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @userId))");
            else if (!user.IsInRole(Permission.AccessAllTickets))
                where.Add(@"(htblticket.agentid IS NULL OR htblticket.agentid = @agentId OR htblticket.ticketid IN (SELECT htblticketteam.ticketid FROM htblticketteam
                    INNER JOIN htblagentteam ON htblagentteam.teamid = htblticketteam.teamid WHERE htblagentteam.agentid = @agentId))");
            // Indexed by filter type: 1 state, 2 type, 3 priority, 4 team (a format for the
            // parameter), 5 agent, 6 sender, 7 source. Index 0 is unused because dates are handled
            // apart, and type 8 (fields shown) falls outside the array and adds no clause.
            string[] columns = { "", "htblticket.ticketstateid", "htblticket.tickettypeid", "htblticket.priority",
                "htblticket.ticketid IN (SELECT ticketid FROM htblticketteam WHERE teamid = {0})", "htblticket.agentid", "htblticket.fromuserid", "htblticket.sourceid" };
            // Type-9 items map to fixed clauses, and an item not among these eight keys throws
            // KeyNotFoundException. slaovertime compares the running SLA deadline with @now.
            var flags = new Dictionary<string, string> { { "assigned", "htblticket.agentid = @agentId" }, { "unassigned", "htblticket.agentid IS NULL" },
                { "related", "htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @userId)" }, { "isspam", "htblticket.spam = 1" },
                { "slaovertime", "(" + SlaDeadline + ") < @now" },
                { "subscribed", "htblticket.ticketid IN (SELECT ticketid FROM htblticketsubscribers WHERE agentid = @agentId)" }, { "agentinit", "htblticket.agentinitiated = 1" },
                { "unanswered", "htblticket.ticketid NOT IN (SELECT ticketid FROM htblnotes WHERE notetype = 1 AND userid <> htblticket.fromuserid)" } };
            // Rows of one type collect in any and are joined with OR, and each type's clause is
            // joined with AND to the rest.
            foreach (IGrouping<int, DataRow> type in ((DataTable)tab["filters"]).Rows.Cast<DataRow>().GroupBy(row => (int)row["type"]))
            {
                var any = new List<string>();
                foreach (DataRow row in type)
                {
                    // Each name comes from the current parameter count, and the a and b suffixes
                    // share one count, so names never repeat. For example, @f3a and @f3b are
                    // followed by @f5.
                    string item = row["itemid"].ToString(), name = "@f" + parameters.Count;
                    int id;
                    if (type.Key == 0)
                    {
                        string[] dates = item.Split('|');
                        DateTime date;
                        // The from date is inclusive. The to date gets a day added and is
                        // exclusive, so tickets from the whole last day match. Unparsable parts
                        // are dropped.
                        if (DateTime.TryParse(dates[0], out date)) { any.Add("htblticket.[date] >= " + name + "a"); parameters.Add(DB.NewDBParameter(name + "a", date)); }
                        if (dates.Length > 1 && DateTime.TryParse(dates[1], out date)) { any.Add("htblticket.[date] < " + name + "b"); parameters.Add(DB.NewDBParameter(name + "b", date.AddDays(1))); }
                        // Date bounds go straight into where as one AND clause, and any is cleared
                        // so they are not joined with OR to anything.
                        if (any.Count > 0) where.Add(string.Join(" AND ", any));
                        any.Clear();
                    }
                    else if (type.Key == 1 && item == "-1") any.Add("htblticket.ticketstateid <> 1");
                    else if (type.Key == 9) any.Add(flags[item]);
                    else if (type.Key == 11)
                    {
                        // A custom field row is "id|||value", and each row is ANDed on its own. An
                        // empty value or "No Value" matches tickets with no non-empty value for
                        // the field; anything else needs an exact match.
                        string[] field = item.Split(new[] { "|||" }, StringSplitOptions.None);
                        parameters.Add(DB.NewDBParameter(name + "a", int.Parse(field[0])));
                        parameters.Add(DB.NewDBParameter(name + "b", field[1]));
                        where.Add("htblticket.ticketid " + (field[1] == "" || field[1] == "No Value" ? "NOT IN (SELECT ticketid FROM htblticketcustomfields WHERE fieldid = " + name + "a AND value <> '')"
                            : "IN (SELECT ticketid FROM htblticketcustomfields WHERE fieldid = " + name + "a AND value = " + name + "b)"));
                    }
                    else if (type.Key == 10)
                    {
                        // Follow-up item 3 means no follow-up, 2 means due before tomorrow (today
                        // or earlier), and anything else means any follow-up. The date parameter
                        // is added in every case.
                        parameters.Add(DB.NewDBParameter(name, DateTime.Today.AddDays(1)));
                        any.Add(item == "3" ? "htblticket.followup = 0" : item == "2" ? "htblticket.followup = 1 AND htblticket.followupdate < " + name : "htblticket.followup = 1");
                    }
                    else if ((type.Key == 5 || type.Key == 6) && !int.TryParse(item, out id))
                    {
                        // the list's agent and user filters are kept by name (a link's user by id)
                        parameters.Add(DB.NewDBParameter(name, item));
                        // A non-numeric item matches by name: the sender's name for type 6, or any
                        // agent whose user has that name for type 5.
                        any.Add(type.Key == 6 ? "fromuser.name = " + name : "htblticket.agentid IN (SELECT htblagents.agentid FROM htblagents INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE htblusers.name = " + name + ")");
                    }
                    else if (type.Key < columns.Length && int.TryParse(item, out id))
                    {
                        // A numeric item of types 1 to 7 matches its column, and type 4 puts the
                        // parameter into the team subquery.
                        parameters.Add(DB.NewDBParameter(name, id));
                        any.Add(type.Key == 4 ? string.Format(columns[4], name) : columns[type.Key] + " = " + name);
                    }
                }
                if (any.Count > 0) where.Add("(" + string.Join(" OR ", any) + ")");
            }
            // Search splits on spaces only, so quoted phrases do not stay together; every word
            // must match on its own.
            string[] words = tab["search"].ToString().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string word in words)
            {
                string name = "@s" + parameters.Count;
                // Double quotes are trimmed from a word's ends and the word is HTML-decoded before
                // it is wrapped in % for LIKE.
                parameters.Add(DB.NewDBParameter(name, "%" + HttpUtility.HtmlDecode(word.Trim('"')) + "%"));
                where.Add("(htblticket.subject LIKE " + name + " OR htblticket.description LIKE " + name + " OR fromuser.name LIKE " + name
                    + " OR htblticket.ticketid IN (SELECT ticketid FROM htblnotes WHERE note LIKE " + name + "))");
            }
            return string.Join(" AND ", where);
        }

        /// <summary>A link to a user's helpdesk page (popup where the user may browse users, else his name).</summary>
        public static string MakeClientLink(int clientId, bool newWindow)
        {
            Client client = ClientController.GetCachedClient(clientId);
            // An unknown client gives an empty string rather than a link.
            if (client == null) return "";
            return "<a class=\"popup clientname\" rel=\"hdu||" + clientId + "\" href=\"" + General.PathPrefix() + "hduser.aspx?id=" + clientId + "\""
                + (newWindow ? " target=\"_blank\"" : "") + ">" + HttpUtility.HtmlEncode(client.Name) + "</a>";
        }

        /// <summary>
        /// The custom fields of a ticket with their values, as rows of its details table; rows that its page may edit
        /// carry their field's id.
        /// </summary>
        public static string RenderTicketCustomFields(int ticketId, int ticketTypeId, bool editable = true)
        {
            var html = new StringBuilder();
            // Only fields with a stored value for the ticket appear, sorted by field name. Names
            // and values are HTML-encoded, and editable adds data-cfid.
            foreach (DataRow field in DB.ExecuteDataset(@"SELECT htblcustomfields.fieldid, htblcustomfields.name, htblticketcustomfields.value FROM htblticketcustomfields
                INNER JOIN htblcustomfields ON htblcustomfields.fieldid = htblticketcustomfields.fieldid WHERE htblticketcustomfields.ticketid = @ticketId ORDER BY htblcustomfields.name",
                DB.NewDBParameter("@ticketId", ticketId)).Rows)
                html.Append("<tr class=\"customfield\"" + (editable ? " data-cfid=\"" + field["fieldid"] + "\"" : "") + "><td><label>" + HttpUtility.HtmlEncode(field["name"]) + ":</label></td><td>" + HttpUtility.HtmlEncode(field["value"]) + "</td></tr>");
            return html.ToString();
        }
    }
}
