/*
 * Builds a ticket state summary table: it saves or loads the widget's settings, reads the ticket
 * states, runs one grouped count query and pivots its rows by name. The report list is filled
 * before the state is handled, because the stored report value is then selected in it. The stored
 * report picks the query's grouping, and the stored exclusions pick which states become columns.
 * Each result row holds one name, a count for each shown state and their sum. A name whose tickets
 * all lie in excluded states gets no row.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;

namespace LS.Widgets
{
    /// <summary>
    /// The ticket state summary widget: the tickets counted by agent (1), priority (2), type (3) or source (4) and by
    /// state, less the states left out (excludestates: their ids joined by "~"). Rows: name, one column per state, Total.
    /// </summary>
    public static class StateSummary
    {
        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref DataTable result, ref string title, ref DropDownList report,
            ref DataTable states, ref HiddenField excludestates, ref DataTable allstates, ref string statesstr)
        {
            var page = (BaseControl)sender;
            HttpRequest request = HttpContext.Current.Request;
            WidgetForm.Action = page.FormAction;
            report.Items.Add(new ListItem(Tr.Do("Agent"), "1"));
            report.Items.Add(new ListItem(Tr.Do("Priority"), "2"));
            report.Items.Add(new ListItem(Tr.Do("Type"), "3"));
            report.Items.Add(new ListItem(Tr.Do("Source"), "4"));
            if (page.IsSaveState())
            {
                // A posted report value is kept only if it matches one of the four items; anything
                // else, or none, is stored as "1" (agent), so the SelectedValue set from the state
                // always exists in the list.
                page.State = new XElement("state", new XElement("report", report.Items.FindByValue(request[report.UniqueID] ?? "") != null ? request[report.UniqueID] : "1"),
                    new XElement("exclude", request[excludestates.UniqueID] ?? ""));
                page.SaveState();
            }
            else
                page.LoadState();
            string[] excluded = new string[0];
            if (page.State != null)
            {
                report.SelectedValue = (string)page.State.Element("report");
                // Empty entries are dropped, so an empty exclude element gives no ids and "3~~7"
                // gives "3" and "7".
                excluded = ((string)page.State.Element("exclude")).Split(new[] { '~' }, StringSplitOptions.RemoveEmptyEntries);
            }
            allstates = DB.ExecuteDataset("SELECT ticketstateid, statename, color FROM htblticketstates ORDER BY statename");
            // Clone copies only the columns, so states starts empty and takes each state not
            // excluded, in statename order.
            states = allstates.Clone();
            foreach (DataRow state in allstates.Rows)
                if (!excluded.Contains(state["ticketstateid"].ToString())) states.ImportRow(state);
            // Written back so that the hidden field posts the same exclusions again on the next
            // save.
            excludestates.Value = string.Join("~", excluded);
            statesstr = string.Join("~", states.Rows.Cast<DataRow>().Select(row => row["ticketstateid"].ToString()));
            title = Tr.Do("Tickets by") + " " + report.SelectedItem.Text.ToLowerInvariant();

            string element;
            switch (report.SelectedValue)
            {
                case "2": element = "htblpriorities.name FROM htblticket INNER JOIN htblpriorities ON htblpriorities.priority = htblticket.priority"; break;
                case "3": element = "htbltickettypes.typename FROM htblticket INNER JOIN htbltickettypes ON htbltickettypes.tickettypeid = htblticket.tickettypeid"; break;
                case "4": element = "htblsource.name FROM htblticket INNER JOIN htblsource ON htblsource.sourceid = htblticket.sourceid"; break;
                default: element = "COALESCE(htblusers.name, '') FROM htblticket LEFT OUTER JOIN htblagents ON htblagents.agentid = htblticket.agentid LEFT OUTER JOIN htblusers ON htblusers.userid = htblagents.userid"; break;
            }
            // The query is made from element: the first " FROM " gets the name alias, the state id
            // and the count put before it, and GROUP BY repeats the text before " FROM ". For "2":
            // SELECT htblpriorities.name AS name, htblticket.ticketstateid,
            // COUNT(htblticket.ticketid) AS Total FROM htblticket INNER JOIN ... WHERE
            // htblticket.deleted = 0 GROUP BY htblpriorities.name, htblticket.ticketstateid.
            DataTable counts = DB.ExecuteDataset("SELECT " + element.Replace(" FROM ", " AS name, htblticket.ticketstateid, COUNT(htblticket.ticketid) AS Total FROM ")
                + " WHERE htblticket.deleted = 0 GROUP BY " + element.Substring(0, element.IndexOf(" FROM ")) + ", htblticket.ticketstateid");
            result = new DataTable();
            result.Columns.Add("name");
            foreach (DataRow state in states.Rows) result.Columns.Add(state["statename"].ToString(), typeof(int));
            result.Columns.Add("Total", typeof(int));
            foreach (var name in counts.Rows.Cast<DataRow>().GroupBy(row => row["name"].ToString()).OrderBy(g => g.Key))
            {
                DataRow row = result.NewRow();
                // An empty name comes from the agent query's COALESCE, for tickets with no agent
                // or user.
                row["name"] = name.Key == "" ? Tr.Do("Unassigned") : name.Key;
                int total = 0;
                foreach (DataRow state in states.Rows)
                {
                    // Excluded states have no column, so their tickets count nowhere. For example,
                    // a group with rows (state 1, 4) and (state 3, 2), where state 3 is excluded,
                    // gets 4 under state 1 and a Total of 4.
                    int count = name.Where(c => c["ticketstateid"].ToString() == state["ticketstateid"].ToString()).Sum(c => Convert.ToInt32(c["Total"]));
                    row[state["statename"].ToString()] = count;
                    total += count;
                }
                row["Total"] = total;
                if (total > 0) result.Rows.Add(row);
            }
        }
    }
}
