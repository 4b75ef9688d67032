using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using LS.WS.Exclude;
using Newtonsoft.Json.Linq;

namespace LS.WS
{
    /// <summary>
    /// The ticket list's filter tabs (<see cref="User.Tabs"/>): each a row with the saved filter it shows (filterid: a
    /// saved filter's id, -1 the default, -2 one made from the list's link, -10 a new tab that shows nothing yet), its
    /// title ("0" for a new tab), its filter rows (type, itemid), search text, page, page size, sort column and order.
    /// Filter row types: 1 state (-1: every state but closed), 2 ticket type, 3 priority, 4 team, 5 agent, 6 user,
    /// 7 source, 0 a date range ("from|to", yyyy-MM-dd), 8 the fields shown as columns ("1" a ticket field, "2" a custom field, and its id,
    /// joined by "|"), 9 a flag (assigned, unassigned, related, isspam, slaovertime, subscribed, agentinit, unanswered), 10 the follow
    /// up rule (1 follow ups only, 2 current and overdue ones, 3 none), 11 a custom field's value ("id|||value").
    /// </summary>
    public static partial class HelpdeskActions2
    {
        public static DataRow AddSessionFilter(int filterid = -1, int tst = 0, int uid = 0, bool all = false, int src = 0, int prio = 0, int type = 0,
            int year = 0, int month = 0, int sla = 0, string date1 = "", string date2 = "", string srch = "", string cf = "", bool customfields = false,
            List<int> tsts = null)
        {
            User user = User.Current();
            var tab = NewTab();
            DataTable filters = (DataTable)tab["filters"];
            tab["filterid"] = filterid;
            tab["search"] = srch;
            if (filterid == -10) tab["title"] = "0";
            else if (filterid > 0)
            {
                DataTable saved = DB.ExecuteDataset("SELECT title, filters FROM htblcustomticketfilters WHERE filterid = @id", DB.NewDBParameter("@id", filterid));
                if (saved.Rows.Count == 0) return AddSessionFilter();
                tab["title"] = saved.Rows[0]["title"].ToString();
                ReadFilters(filters, saved.Rows[0]["filters"].ToString());
            }
            else
            {
                tab["title"] = filterid == -1 ? (user.IsAgent() ? Tr.Do("Open tickets") : Tr.Do("My tickets")) : Tr.Do("Tickets");
                if (filterid == -1 || (!all && tst == -1)) filters.Rows.Add(1, "-1");
                else if (!all && tst != 0) filters.Rows.Add(1, tst.ToString());
                foreach (int state in tsts ?? new List<int>()) filters.Rows.Add(1, state.ToString());
                if (uid != 0) filters.Rows.Add(6, uid.ToString());
                if (src != 0) filters.Rows.Add(7, src.ToString());
                if (prio != 0) filters.Rows.Add(3, prio.ToString());
                if (type != 0) filters.Rows.Add(2, type.ToString());
                if (year != 0)
                {
                    var from = new DateTime(year, month == 0 ? 1 : month, 1);
                    filters.Rows.Add(0, from.ToString("yyyy-MM-dd") + "|" + (month == 0 ? from.AddYears(1) : from.AddMonths(1)).AddDays(-1).ToString("yyyy-MM-dd"));
                }
                if (date1 != "" || date2 != "") filters.Rows.Add(0, date1 + "|" + date2);
                if (cf != "") filters.Rows.Add(8, cf);
            }
            return tab;
        }

        /// <summary>Keeps the user's open filter tabs, so that he finds them again after logging in.</summary>
        public static void SaveFilterTabs()
        {
            User user = User.Current();
            Dictionary<int, DataRow> tabs;
            lock (user.TabsLock) tabs = new Dictionary<int, DataRow>(user.Tabs);
            DB.ExecuteNonQuery("DELETE FROM htblopenfiltertabs WHERE userid = @userId", DB.NewDBParameter("@userId", user.UserId));
            foreach (KeyValuePair<int, DataRow> tab in tabs)
                DB.ExecuteNonQuery(@"INSERT INTO htblopenfiltertabs (userid, tabid, filterid, title, search, filters) VALUES (@userId, @tabid, @filterid, @title, @search, @filters)",
                    DB.NewDBParameter("@userId", user.UserId), DB.NewDBParameter("@tabid", tab.Key), DB.NewDBParameter("@filterid", tab.Value["filterid"]),
                    DB.NewDBParameter("@title", tab.Value["title"].ToString()), DB.NewDBParameter("@search", tab.Value["search"].ToString()),
                    DB.NewDBParameter("@filters", WriteFilters((DataTable)tab.Value["filters"])));
        }

        /// <summary>The user's filter tabs as he left them (<see cref="SaveFilterTabs"/>).</summary>
        internal static Dictionary<int, DataRow> LoadFilterTabs(int userId)
        {
            var tabs = new Dictionary<int, DataRow>();
            foreach (DataRow row in DB.ExecuteDataset("SELECT tabid, filterid, title, search, filters FROM htblopenfiltertabs WHERE userid = @userId",
                DB.NewDBParameter("@userId", userId)).Rows)
            {
                DataRow tab = NewTab();
                tab["filterid"] = row["filterid"];
                tab["title"] = row["title"];
                tab["search"] = row["search"];
                ReadFilters((DataTable)tab["filters"], row["filters"].ToString());
                tabs[Convert.ToInt32(row["tabid"])] = tab;
            }
            return tabs;
        }

        /// <summary>
        /// The filter of the tab as its title shows it: [filterid, title]; a saved filter's title read anew. Where the
        /// list's script posts its filter options (refreshsessionfilter), they become the tab's filter first.
        /// </summary>
        public static void RefreshSessionFilter(ref JsReturnObject oRet, bool fromPage, int filtertabid)
        {
            User user = User.Current();
            DataRow tab;
            lock (user.TabsLock)
            {
                if (!user.Tabs.TryGetValue(filtertabid, out tab))
                {
                    oRet.Error = true;
                    oRet.Emsg = Tr.Do("This tab no longer exists");
                    return;
                }
            }
            HttpRequest request = HttpContext.Current.Request;
            if (!fromPage)
            {
                foreach (string field in new[] { "page", "top", "sort" })
                {
                    int value;
                    if (int.TryParse(request.QueryString[field], out value)) tab[field] = value;
                }
                if (request.QueryString["order"] != null) tab["order"] = request.QueryString["order"];
                // the script also posts its hidden quick filter (filter), which getcustomfilter fills with the from date: the search is its own field
                if (request.Form["filter"] != null) tab["search"] = request.Form["search"] ?? request.Form["filter"];
                DataTable filters = (DataTable)tab["filters"];
                var options = new[] { "datefilter", "statusfilters", "typefilters", "priorityfilters", "teamfilters", "agentfilters", "clientfilters", "sourcefilters" };
                for (int type = 1; type < options.Length; type++)
                {
                    if (request.Form[options[type]] == null) continue;
                    foreach (DataRow row in filters.Select("type = " + type)) filters.Rows.Remove(row);
                    foreach (JProperty item in JObject.Parse(request.Form[options[type]]).Properties()) filters.Rows.Add(type, item.Name);
                }
                foreach (DataRow row in filters.Select("type = 9")) filters.Rows.Remove(row);
                foreach (string flag in HelpdeskActions.OtherFilters)
                    if (request.Form[flag] == "1") filters.Rows.Add(9, flag);
                if (request.Form["datefrom"] != null)
                {
                    foreach (DataRow row in filters.Select("type = 0")) filters.Rows.Remove(row);
                    string from = Widgets.TimeChart.Date(request.Form["datefrom"]), to = Widgets.TimeChart.Date(request.Form["dateto"]);
                    if (from != "" || to != "") filters.Rows.Add(0, from + "|" + to);
                }
                if (request.Form["customfields"] != null)
                {
                    foreach (DataRow row in filters.Select("type = 11")) filters.Rows.Remove(row);
                    foreach (JProperty item in JObject.Parse(request.Form["customfields"]).Properties()) filters.Rows.Add(11, item.Name + "|||" + item.Value);
                }
                if (request.Form["customfieldsshown"] != null)
                {
                    foreach (DataRow row in filters.Select("type = 8")) filters.Rows.Remove(row);
                    if (request.Form["customfieldsshown"] != "") filters.Rows.Add(8, request.Form["customfieldsshown"]);
                }
                foreach (DataRow row in filters.Select("type = 10")) filters.Rows.Remove(row);
                if (new[] { "1", "2", "3" }.Contains(request.Form["flagged"])) filters.Rows.Add(10, request.Form["flagged"]);
                if (tab["title"].ToString() == "0") tab["title"] = Tr.Do("Tickets");
            }
            else if (Convert.ToInt32(tab["filterid"]) > 0)
            {
                object title = DB.ExecuteScalar("SELECT title FROM htblcustomticketfilters WHERE filterid = @id", DB.NewDBParameter("@id", tab["filterid"]));
                if (title != null) tab["title"] = title.ToString();
            }
            oRet.AddedRows.Add(new object[] { tab["filterid"], HttpUtility.HtmlEncode(tab["title"].ToString()) });
        }

        private static DataRow NewTab()
        {
            var table = new DataTable();
            foreach (string column in new[] { "filterid", "page", "top", "sort" }) table.Columns.Add(column, typeof(int));
            foreach (string column in new[] { "title", "search", "order" }) table.Columns.Add(column, typeof(string));
            table.Columns.Add("filters", typeof(DataTable));
            var filters = new DataTable();
            filters.Columns.Add("type", typeof(int));
            filters.Columns.Add("itemid", typeof(string));
            DataRow tab = table.NewRow();
            tab["page"] = 1;
            tab["top"] = 100;   // the list's first choice of tickets a page (#ticketsperpage)
            tab["sort"] = 1;
            tab["order"] = "desc";
            tab["search"] = "";
            tab["filters"] = filters;
            table.Rows.Add(tab);
            return tab;
        }

        /// <summary>The filter rows as a saved filter keeps them: "type:itemid" joined by new lines.</summary>
        internal static string WriteFilters(DataTable filters)
        {
            return string.Join("\n", filters.Rows.Cast<DataRow>().Select(row => row["type"] + ":" + row["itemid"]));
        }

        internal static void ReadFilters(DataTable filters, string text)
        {
            foreach (string line in text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
                filters.Rows.Add(int.Parse(line.Substring(0, line.IndexOf(':'))), line.Substring(line.IndexOf(':') + 1));
        }
    }
}
