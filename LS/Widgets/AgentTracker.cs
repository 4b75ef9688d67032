/*
 * Draws the agent tracker widget from its saved settings. A posted save first turns the form into
 * an XML state; otherwise the stored state is loaded. Either way, the selects are rebuilt and set
 * from that state. The chosen range then yields the from and to bounds. The report's rows are
 * loaded, filtered into those bounds and counted per period of TimeChart.Periods. That gives one
 * label per period and one series per line: the first for the team, then one for each chosen
 * agent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using LS.Enums;
using LS.Models.ViewModels.Widgets;

namespace LS.Widgets
{
    /// <summary>
    /// The agent tracker widget: the helpdesk work of a team's agents (all agents for no team) counted per period of a
    /// time range: the tickets they were assigned (by the ticket's date), the notes they wrote or the tickets of theirs
    /// that were closed (by their last change); with "Show agent data" also the one or two agents chosen, each a line of
    /// their own. Its settings: the team, agents and report, the range (a preset of <see cref="TimeRange"/> or own dates),
    /// the chart type, the data table, the legend and its place.
    /// </summary>
    public static class AgentTracker
    {
        /// <summary>The preset ranges, numbered from 1 as <see cref="TimeRange"/> numbers them.</summary>
        private static readonly string[] Ranges = { "Last 24 Hours", "Today", "Yesterday", "This Week", "Last 7 Days", "This Month", "Last 30 Days", "This Year", "Last 12 Months", "Previous Year", "Last 5 years" };

        public static void Load(AgentTrackerViewModel model)
        {
            var page = (BaseControl)HttpContext.Current.CurrentHandler;
            HttpRequest request = HttpContext.Current.Request;
            model.WidgetForm.Action = page.FormAction;
            // Check boxes are posted only when checked, so their presence is stored as true or
            // false. Any range type but "2" is stored as "1", the preset.
            if (page.IsSaveState())
            {
                page.State = new XElement("state", new XElement("team", request[model.SelectTeams.UniqueID] ?? "0"), new XElement("agent", request[model.SelectAgent.UniqueID] ?? "0"),
                    new XElement("agent2", request[model.SelectAgent2.UniqueID] ?? "0"), new XElement("report", request[model.SelectReport.UniqueID] ?? ""),
                    new XElement("rangetype", request[model.RangeTypeAT1.Name] == "2" ? "2" : "1"), new XElement("range", request[model.Rangeselect.UniqueID] ?? ""),
                    new XElement("start", TimeChart.Date(request[model.Txtrange1.UniqueID])), new XElement("end", TimeChart.Date(request[model.Txtrange2.UniqueID])),
                    new XElement("type", request[model.ChartType.UniqueID] ?? ""), new XElement("datatable", request[model.ChkDatatable.UniqueID] != null),
                    new XElement("legend", request[model.ChkShowlegend.UniqueID] != null), new XElement("position", request[model.Drplegendposition.UniqueID] ?? ""),
                    new XElement("agentdata", request[model.Chkagentdata.UniqueID] != null));
                page.SaveState();
            }
            else
                page.LoadState();
            // With no saved state, an empty element makes every setting "", so each control keeps
            // its default.
            XElement state = page.State ?? new XElement("state");
            Func<string, string> setting = name => (string)state.Element(name) ?? "";

            // The "All teams" value 0 is what the agent query's "@team = 0" tests for.
            model.SelectTeams.Items.Add(new ListItem(Tr.Do("All teams"), "0"));
            foreach (DataRow team in DB.ExecuteDataset("SELECT teamid, teamname FROM htblteams ORDER BY teamname").Rows)
                model.SelectTeams.Items.Add(new ListItem(team["teamname"].ToString(), team["teamid"].ToString()));
            Chart.Select(model.SelectTeams, setting("team"));
            int teamId = Convert.ToInt32(model.SelectTeams.SelectedValue);
            // Agents without a name are listed by their username, and the list is sorted by that
            // shown name.
            DataTable agents = DB.ExecuteDataset(@"SELECT htblagents.agentid, COALESCE(htblusers.name, htblusers.username) AS name FROM htblagents
                INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE @team = 0 OR htblagents.agentid IN (SELECT agentid FROM htblagentteam WHERE teamid = @team)
                ORDER BY name", DB.NewDBParameter("@team", teamId));
            // Only the second agent select offers "None" (0), which makes the second agent
            // optional; the first always has an agent when there are any.
            model.SelectAgent2.Items.Add(new ListItem(Tr.Do("None"), "0"));
            foreach (DataRow agent in agents.Rows)
            {
                model.SelectAgent.Items.Add(new ListItem(agent["name"].ToString(), agent["agentid"].ToString()));
                model.SelectAgent2.Items.Add(new ListItem(agent["name"].ToString(), agent["agentid"].ToString()));
            }
            Chart.Select(model.SelectAgent, setting("agent"));
            Chart.Select(model.SelectAgent2, setting("agent2"));
            model.SelectReport.Items.Add(new ListItem(Tr.Do("Tickets assigned"), "assigned"));
            model.SelectReport.Items.Add(new ListItem(Tr.Do("Notes written"), "notes"));
            model.SelectReport.Items.Add(new ListItem(Tr.Do("Tickets closed"), "closed"));
            Chart.Select(model.SelectReport, setting("report"));
            // Preset values run from 1; the first of the eleven ranges has value "1", the last
            // "11".
            for (int range = 0; range < Ranges.Length; range++)
                model.Rangeselect.Items.Add(new ListItem(Tr.Do(Ranges[range]), (range + 1).ToString()));
            // Last 7 Days is the preset when none was saved.
            model.Rangeselect.Value = setting("range") == "" ? ((int)TimeRange.Last7Days).ToString() : setting("range");
            model.RangeTypeAT2.Checked = setting("rangetype") == "2";
            model.RangeTypeAT1.Checked = !model.RangeTypeAT2.Checked;
            DateTime start, end;
            // A date that fails to parse stays DateTime.MinValue and is shown as an empty box.
            DateTime.TryParse(setting("start"), CultureInfo.InvariantCulture, DateTimeStyles.None, out start);
            DateTime.TryParse(setting("end"), CultureInfo.InvariantCulture, DateTimeStyles.None, out end);
            model.Txtrange1.Text = start == DateTime.MinValue ? "" : start.ToString(User.Current().DateFormat);
            model.Txtrange2.Text = end == DateTime.MinValue ? "" : end.ToString(User.Current().DateFormat);
            model.ChartType.Items.Add(new ListItem(Tr.Do("Column"), "column"));
            model.ChartType.Items.Add(new ListItem(Tr.Do("Line"), "line"));
            // Column is set first, so it remains when the saved type matches no item.
            model.ChartType.SelectedValue = "column";
            Chart.Select(model.ChartType, setting("type"));
            foreach (string position in new[] { "Top", "Right", "Bottom", "Left" })
                model.Drplegendposition.Items.Add(new ListItem(Tr.Do(position), position.ToLowerInvariant()));
            Chart.Select(model.Drplegendposition, setting("position"));
            model.ChkDatatable.Checked = setting("datatable") == "true";
            model.ChkShowlegend.Checked = setting("legend") == "true";
            model.Chkagentdata.Checked = setting("agentdata") == "true";
            model.Title = model.SelectReport.SelectedItem.Text;

            DateTime from, to;
            // Own dates go through TimeRange.Default with the parsed start and end; otherwise the
            // preset number is cast to TimeRange.
            TimeChart.Range(model.RangeTypeAT2.Checked ? TimeRange.Default : (TimeRange)int.Parse(model.Rangeselect.Value), start, end, DateTime.Now, out from, out to);
            // A range that is empty, reversed or has no start ends the load with an error and no
            // labels or series.
            if (to <= from || from == DateTime.MinValue)
            {
                model.Error = Tr.Do("The end of the time range must lie after its start.");
                return;
            }
            string sql;
            switch (model.SelectReport.SelectedValue)
            {
                // A note counts for the agent whose user wrote it, at the note's date.
                case "notes": sql = "SELECT htblnotes.[date] AS at, htblagents.agentid FROM htblnotes INNER JOIN htblagents ON htblagents.userid = htblnotes.userid"; break;
                // Tickets in state 1 that are not deleted, dated by their last change.
                case "closed": sql = "SELECT lastchanged AS at, agentid FROM htblticket WHERE ticketstateid = 1 AND deleted = 0"; break;
                // Assigned tickets are dated by the ticket's date and counted for their current
                // agent.
                default: sql = "SELECT [date] AS at, agentid FROM htblticket WHERE deleted = 0"; break;
            }
            Func<DateTime, DateTime> period;
            string format;
            List<DateTime> periods = TimeChart.Periods(from, to, out period, out format);
            // All rows are loaded and filtered here: rows without a date or agent are dropped, and
            // the range is half open, so a row at exactly "to" is left out.
            List<DataRow> work = DB.ExecuteDataset(sql).Rows.Cast<DataRow>()
                .Where(row => row["at"] != DBNull.Value && row["agentid"] != DBNull.Value && Convert.ToDateTime(row["at"]) >= from && Convert.ToDateTime(row["at"]) < to).ToList();
            // Counts the rows of the given agents per period, in the order of periods, with 0 for
            // a period without rows. Example: periods Mon, Tue, Wed with two rows falling in Mon
            // and one in Wed give [2, 0, 1]. A row whose period key is not in periods is not
            // counted.
            Func<IEnumerable<string>, List<int>> count = ids =>
            {
                var of = new HashSet<string>(ids);
                var counts = work.Where(row => of.Contains(row["agentid"].ToString())).GroupBy(row => period(Convert.ToDateTime(row["at"]))).ToDictionary(g => g.Key, g => g.Count());
                return periods.Select(d => counts.ContainsKey(d) ? counts[d] : 0).ToList();
            };
            model.Labels = periods.Select(d => d.ToString(format, CultureInfo.InvariantCulture)).ToList();
            // The first series is named after the team select's text and counts every agent listed
            // for that team.
            model.Series.Add(new KeyValuePair<string, List<int>>(model.SelectTeams.SelectedItem.Text, count(agents.Rows.Cast<DataRow>().Select(agent => agent["agentid"].ToString()))));
            // Agent series are only added with "Show agent data"; an empty select or "None" adds
            // none. An agent's counts are drawn from the same rows as the team line.
            if (model.Chkagentdata.Checked)
                foreach (DropDownList agent in new[] { model.SelectAgent, model.SelectAgent2 })
                    if (agent.SelectedItem != null && agent.SelectedValue != "0")
                        model.Series.Add(new KeyValuePair<string, List<int>>(agent.SelectedItem.Text, count(new[] { agent.SelectedValue })));
        }
    }
}
