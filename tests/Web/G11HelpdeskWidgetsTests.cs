/*
 * Seeds helpdesk tickets, service-level deadlines, follow-ups and an agent with a team directly
 * into the site's database through Sql. It then signs in as the admin and drives the widget pages
 * over HTTP, checking counts and lists in the returned HTML. Each widget instance comes from
 * G11WidgetSettingsTests.Widget, and the id it returns is passed as TabControlID on every request,
 * so a settings post and the GET after it reach the same instance. Settings are always posted
 * before the page is read back. Three of the four tests delete their rows in a finally block,
 * found again by their G11 names or ids.
 */
using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.Web
{
    /// <summary>The helpdesk's widgets: the tickets of the agent (the built-in admin is agent 1) counted by state, month and element.</summary>
    [Collection("Web")]
    public class G11HelpdeskWidgetsTests
    {
        /// <summary>
        /// The shared web site fixture of the "Web" collection. Tests of one xUnit collection run
        /// one after another, which the MAX(id) read-backs below rely on.
        /// </summary>
        private readonly WebConsole site;

        public G11HelpdeskWidgetsTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>
        /// Turns a page into its visible text. It drops script and style blocks (Singleline lets
        /// .*? cross line breaks), replaces every tag and &amp;nbsp; with a space, and collapses
        /// whitespace runs to one space. So "&lt;td&gt;G11
        /// waiting&lt;/td&gt;&lt;td&gt;2&lt;/td&gt;" becomes " G11 waiting 2 ", which is why the
        /// assertions wrap values in spaces.
        /// </summary>
        private static string Text(string page)
        {
            return Regex.Replace(Regex.Replace(Regex.Replace(page, "<script.*?</script>|<style.*?</style>", "", RegexOptions.Singleline), "<[^>]*>|&nbsp;", " "), "\\s+", " ");
        }

        [Fact]
        public void The_ticket_widgets_count_the_agents_tickets_by_state_month_and_element_as_their_settings_say()
        {
            // The new state and priority are read back as the largest id right after their insert.
            // That gives the new row's id only while no other insert runs between the two
            // statements.
            Sql.Execute(site.Database, "INSERT INTO htblticketstates (statename, color) VALUES ('G11 waiting', '#123456')");
            int state = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(ticketstateid) FROM htblticketstates"));
            Sql.Execute(site.Database, "INSERT INTO htblpriorities (name, color) VALUES ('G11 urgent', '#654321')");
            int priority = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(priority) FROM htblpriorities"));
            // Two tickets for agent 1, dated January 15 of the current year, so they fall in the
            // year the monthly widget is set to below.
            for (int i = 0; i < 2; i++)
                Sql.Execute(site.Database, "INSERT INTO htblticket (ticketstateid, subject, [date], agentid, tickettypeid, priority, sourceid) VALUES (@p0, 'G11 ticket', @p1, 1, 1, @p2, 1)",
                    state, new DateTime(DateTime.Now.Year, 1, 15), priority);
            // A third ticket with no agentid, dated March 1. The agent's own ticket widget must
            // leave it out, while the monthly and state summary counts below include it.
            Sql.Execute(site.Database, "INSERT INTO htblticket (ticketstateid, subject, [date], tickettypeid, priority, sourceid) VALUES (@p0, 'G11 unassigned', @p1, 1, @p2, 1)",
                state, new DateTime(DateTime.Now.Year, 3, 1), priority);
            using (HttpClient client = G11DashboardTests.Admin(site))
            {
                string tickets = G11WidgetSettingsTests.Widget(site, client, "Widgets/Tickets.aspx");
                // Before any settings post, the widget counts only agent 1's tickets per state:
                // the two January tickets give " G11 waiting 2 ", and the unassigned one is not
                // counted.
                Assert.Contains(" G11 waiting 2 ", Text(client.GetStringAsync("Widgets/Tickets.aspx?TabControlID=" + tickets).Result));
                G11DashboardTests.Post(client, "Widgets/Tickets.aspx?TabControlID=" + tickets, "__VIEWSTATE", "", "type", "2");   // his teams' tickets: he is in none
                Assert.DoesNotContain("G11 waiting", Text(client.GetStringAsync("Widgets/Tickets.aspx?TabControlID=" + tickets).Result));

                string monthly = G11WidgetSettingsTests.Widget(site, client, "Widgets/MonthlyTickets.aspx");
                // With monthwidgettype 2 and the current year, the priority is expected to get one
                // count per month: January 2, February 0, March 1, the unassigned ticket included.
                G11DashboardTests.Post(client, "Widgets/MonthlyTickets.aspx?TabControlID=" + monthly, "__VIEWSTATE", "", "monthwidgettype", "2", "monthwidgetyear", DateTime.Now.Year.ToString());
                Assert.Matches(" G11 urgent 2 0 1 ", Text(client.GetStringAsync("Widgets/MonthlyTickets.aspx?TabControlID=" + monthly).Result));

                string summary = G11WidgetSettingsTests.Widget(site, client, "Widgets/StateSummary.aspx");
                // Report 2 is expected to give the priority a row with one column per state.
                // Excludestates 1 removes one state's column, which is checked by its header
                // below.
                G11DashboardTests.Post(client, "Widgets/StateSummary.aspx?TabControlID=" + summary, "__VIEWSTATE", "", "report", "2", "excludestates", "1");
                // The raw page is kept, because the header check below looks for a tag that Text
                // would strip. The 3 in the pattern is the two assigned tickets plus the
                // unassigned one.
                string page = client.GetStringAsync("Widgets/StateSummary.aspx?TabControlID=" + summary).Result;
                Assert.Matches(" G11 urgent 3( 0)* 3 ", Text(page));   // G11 waiting, the other states, the total
                Assert.DoesNotContain("<th>Closed</th>", page);           // the state left out

                // Requested with a fixed TabControlID of 1 rather than a created instance; only
                // its link to the helpdesk's new ticket page is checked.
                Assert.Contains("helpdesk/NewTicket.aspx", client.GetStringAsync("Widgets/NewTicket.aspx?TabControlID=1").Result);
            }
        }

        [Fact]
        public void The_service_level_widget_lists_the_agents_running_deadlines_of_the_kinds_chosen_nearest_first()
        {
            // Taken once, so all three deadlines are placed relative to the same moment.
            DateTime now = DateTime.Now;
            // A slainitial deadline two days ahead with resolvecalc 0; the next row has a
            // slaresolved deadline three hours past with resolvecalc 1. Both belong to agent 1.
            Sql.Execute(site.Database, "INSERT INTO htblticket (ticketstateid, subject, agentid, slaname, slainitial, resolvecalc) VALUES (2, 'G11 answer due', 1, 'G11 gold', @p0, 0)", now.AddDays(2));
            Sql.Execute(site.Database, "INSERT INTO htblticket (ticketstateid, subject, agentid, slaname, slaresolved, resolvecalc) VALUES (2, 'G11 solution late', 1, 'G11 gold', @p0, 1)", now.AddHours(-3));
            // A deadline on a ticket in state 1, which the widget is expected to leave out.
            Sql.Execute(site.Database, "INSERT INTO htblticket (ticketstateid, subject, agentid, slaname, slaresolved, resolvecalc) VALUES (1, 'G11 closed in time', 1, 'G11 gold', @p0, 1)", now.AddDays(1));
            try
            {
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    string sla = G11WidgetSettingsTests.Widget(site, client, "Widgets/Unresolved.aspx");
                    string page = Text(client.GetStringAsync("Widgets/Unresolved.aspx?TabControlID=" + sla).Result);
                    // Nearest first puts the overdue ticket before the one still due, with a minus
                    // sign. The due one reads "1 days, 23 hours" because a little time passes
                    // between insert and render: two days minus a few seconds is truncated to 1
                    // day 23 hours.
                    Assert.Matches("G11 solution late - 0 days, 3 hours,.*G11 answer due 1 days, 23 hours,", page);
                    Assert.DoesNotContain("G11 closed in time", page);
                    // Only the "initial" box is sent, and a form leaves unchecked boxes out. The
                    // test then expects only the slainitial deadline to remain, and the posted
                    // height to come back as the list's CSS height.
                    G11DashboardTests.Post(client, "Widgets/Unresolved.aspx?TabControlID=" + sla, "__VIEWSTATE", "", "initial", "on", "slawidgetheight", "120");
                    // Read raw, because Text would strip the style attribute that holds the
                    // height.
                    page = client.GetStringAsync("Widgets/Unresolved.aspx?TabControlID=" + sla).Result;
                    Assert.Contains("G11 answer due", page);
                    Assert.DoesNotContain("G11 solution late", page);
                    Assert.Contains("height: 120px", page);
                }
            }
            finally
            {
                // Keyed on the SLA name, this removes all three tickets even when an assertion
                // fails.
                Sql.Execute(site.Database, "DELETE FROM htblticket WHERE slaname = 'G11 gold'");
            }
        }

        [Fact]
        public void The_follow_up_widget_lists_the_agents_flagged_tickets_of_the_kinds_chosen_nearest_first()
        {
            // Follow-up dates relative to today: two days overdue and three days ahead. The third
            // row is flagged with no date at all.
            Sql.Execute(site.Database, "INSERT INTO htblticket (ticketstateid, subject, agentid, followup, followupdate) VALUES (2, 'G11 follow late', 1, 1, @p0)", DateTime.Today.AddDays(-2));
            Sql.Execute(site.Database, "INSERT INTO htblticket (ticketstateid, subject, agentid, followup, followupdate) VALUES (2, 'G11 follow soon', 1, 1, @p0)", DateTime.Today.AddDays(3));
            Sql.Execute(site.Database, "INSERT INTO htblticket (ticketstateid, subject, agentid, followup) VALUES (2, 'G11 follow someday', 1, 1)");
            try
            {
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    string followups = G11WidgetSettingsTests.Widget(site, client, "Widgets/FollowUp.aspx");
                    // Whichfollowups 2 with all three show boxes lists all three tickets in date
                    // order, with the undated one last. The day offsets -2 and 3 follow the
                    // subjects.
                    G11DashboardTests.Post(client, "Widgets/FollowUp.aspx?TabControlID=" + followups, "__VIEWSTATE", "", "whichfollowups", "2", "show1", "on", "show2", "on", "show3", "on", "followupheight", "150");
                    string page = Text(client.GetStringAsync("Widgets/FollowUp.aspx?TabControlID=" + followups).Result);
                    Assert.Matches("G11 follow late -2 days .*G11 follow soon 3 days .*G11 follow someday", page);
                    // With show2 alone, only the overdue ticket is expected to remain; the future
                    // and undated ones drop out.
                    G11DashboardTests.Post(client, "Widgets/FollowUp.aspx?TabControlID=" + followups, "__VIEWSTATE", "", "whichfollowups", "2", "show2", "on", "followupheight", "150");
                    page = Text(client.GetStringAsync("Widgets/FollowUp.aspx?TabControlID=" + followups).Result);
                    Assert.Contains("G11 follow late", page);
                    Assert.DoesNotContain("G11 follow soon", page);
                    Assert.DoesNotContain("G11 follow someday", page);
                    // This post sends only the which-followups choice and show2, without
                    // followupheight.
                    G11DashboardTests.Post(client, "Widgets/FollowUp.aspx?TabControlID=" + followups, "__VIEWSTATE", "", "whichfollowups", "1", "show2", "on");
                    Assert.DoesNotContain("G11 follow late", client.GetStringAsync("Widgets/FollowUp.aspx?TabControlID=" + followups).Result);   // his teams': he is in none
                }
            }
            finally
            {
                // The LIKE pattern matches all three follow-up subjects.
                Sql.Execute(site.Database, "DELETE FROM htblticket WHERE subject LIKE 'G11 follow%'");
            }
        }

        [Fact]
        public void The_agent_tracker_counts_a_teams_and_its_agents_assigned_tickets_per_day_of_the_range()
        {
            // The user, the agent for that user, the team and the membership are created in that
            // order. Each id is read back with MAX so the next insert can refer to it.
            Sql.Execute(site.Database, "INSERT INTO htblusers (username, userdomain, name) VALUES ('g11tracked', 'G11DOM', 'G11 Tracked')");
            int user = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(userid) FROM htblusers"));
            Sql.Execute(site.Database, "INSERT INTO htblagents (userid) VALUES (@p0)", user);
            int agent = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(agentid) FROM htblagents"));
            Sql.Execute(site.Database, "INSERT INTO htblteams (teamname) VALUES ('G11 trackers')");
            int team = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(teamid) FROM htblteams"));
            Sql.Execute(site.Database, "INSERT INTO htblagentteam (agentid, teamid) VALUES (@p0, @p1)", agent, team);
            // One ticket a second after today's midnight and one an hour into the day three days
            // back. The offsets keep both inside their day rather than on its boundary.
            Sql.Execute(site.Database, "INSERT INTO htblticket (ticketstateid, subject, agentid, [date]) VALUES (2, 'G11 tracked', @p0, @p1)", agent, DateTime.Today.AddSeconds(1));
            Sql.Execute(site.Database, "INSERT INTO htblticket (ticketstateid, subject, agentid, [date]) VALUES (2, 'G11 tracked', @p0, @p1)", agent, DateTime.Today.AddDays(-3).AddHours(1));
            try
            {
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    string tracker = G11WidgetSettingsTests.Widget(site, client, "Widgets/AgentTracker.aspx");
                    // Range type 1 with rangeselect 5 and the "assigned" report, with the new team
                    // and agent selected and the agent-data and data-table boxes on.
                    G11DashboardTests.Post(client, "Widgets/AgentTracker.aspx?TabControlID=" + tracker, "__VIEWSTATE", "", "Selectteams", team.ToString(), "selectagent", agent.ToString(),
                        "selectagent2", "0", "selectreport", "assigned", "rangeTypeAT", "1", "rangeselect", "5", "charttype", "line", "chkagentdata", "on", "chkdatatable", "on");
                    string page = client.GetStringAsync("Widgets/AgentTracker.aspx?TabControlID=" + tracker).Result;
                    // Seven points, oldest first, ending today. Index 6 holds today's ticket and
                    // index 3 the one from three days back, giving [0,0,0,1,0,0,1]. The team's
                    // series equals the agent's because he is its only member.
                    Assert.Contains("label: \"G11 trackers\", data: [0,0,0,1,0,0,1]", page);
                    Assert.Contains("label: \"G11 Tracked\", data: [0,0,0,1,0,0,1]", page);
                    Assert.Contains("<th>G11 trackers</th><th>G11 Tracked</th>", page);
                    // Neither ticket is expected to count for the "closed" report, so every point
                    // is 0.
                    G11DashboardTests.Post(client, "Widgets/AgentTracker.aspx?TabControlID=" + tracker, "__VIEWSTATE", "", "Selectteams", team.ToString(), "selectreport", "closed", "rangeTypeAT", "1", "rangeselect", "5");
                    Assert.Contains("label: \"G11 trackers\", data: [0,0,0,0,0,0,0]", client.GetStringAsync("Widgets/AgentTracker.aspx?TabControlID=" + tracker).Result);
                    // Custom range type 2 with both dates empty is expected to be rejected with
                    // the message below instead of a chart.
                    G11DashboardTests.Post(client, "Widgets/AgentTracker.aspx?TabControlID=" + tracker, "__VIEWSTATE", "", "rangeTypeAT", "2", "txtrange1", "", "txtrange2", "");
                    Assert.Contains("The end of the time range must lie after its start.", client.GetStringAsync("Widgets/AgentTracker.aspx?TabControlID=" + tracker).Result);
                }
            }
            finally
            {
                // Rows are removed in reverse of their creation: tickets and the team link first,
                // then the team, the agent and finally the user they refer to.
                Sql.Execute(site.Database, "DELETE FROM htblticket WHERE subject = 'G11 tracked'");
                Sql.Execute(site.Database, "DELETE FROM htblagentteam WHERE teamid = @p0", team);
                Sql.Execute(site.Database, "DELETE FROM htblteams WHERE teamid = @p0", team);
                Sql.Execute(site.Database, "DELETE FROM htblagents WHERE agentid = @p0", agent);
                Sql.Execute(site.Database, "DELETE FROM htblusers WHERE userid = @p0", user);
            }
        }
    }
}
