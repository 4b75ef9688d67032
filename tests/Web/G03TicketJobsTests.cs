/*
 * Drives the helpdesk web app over HTTP for ticket jobs and then checks the database: merges, bulk
 * state changes, follow-ups, the list's filters, sort orders and columns, and the start page.
 * Tests seed rows with Sql, act through the HttpClient from G12Client.Admin, post to the two
 * action pages in Actions and Actions2, and assert on the JSON or HTML that comes back and on rows
 * read with Column or Sql.Scalar. List tests first open a filter tab with Tab and send its id as
 * fid, so later posts and getcustomfilter reads all address that one tab's saved state. New ticket
 * ids are read back as the largest ticketid, which counts on no other insert in between; tests
 * sharing the "Web" collection do not run in parallel with each other.
 */
using System;
using System.Globalization;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>A ticket's page and the ticket list at work: merges, a state changed in bulk, follow-ups and their filter, the helpdesk start page.</summary>
    [Collection("Web")]
    public class G03TicketJobsTests
    {
        /// <summary>
        /// Both are prefixes: each call appends the action name and any further query parameters
        /// straight after "action=", e.g. Actions2 + "merge&amp;id=" + page.
        /// </summary>
        private const string Actions = "helpdesk/HelpdeskActions.aspx?action=", Actions2 = "helpdesk/HelpdeskActions2.aspx?action=";
        /// <summary>
        /// The fixture xUnit hands to every test class in the Web collection; its Database is the
        /// store that Sql reads and writes, and the asserts show the site's actions change that
        /// same store.
        /// </summary>
        private readonly WebConsole site;

        public G03TicketJobsTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>
        /// Inserts a ticket in state 2 with the given subject, sender user 1 and an optional agent,
        /// and returns its id. A null agent is sent as DBNull.Value, so agentid is stored as SQL
        /// NULL. An agent passed as the object from Sql.Scalar assigns the ticket to that agent.
        /// </summary>
        private int Ticket(string subject, object agent = null)
        {
            Sql.Execute(site.Database, @"INSERT INTO htblticket (ticketstateid, subject, description, [date], fromuserid, tickettypeid, priority, agentid)
                VALUES (2, @p0, 'It hums', GETDATE(), 1, 1, 2, @p1)", subject, agent ?? DBNull.Value);
            // The largest ticketid is the row just inserted only if no other ticket was added
            // between the two statements.
            return Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(ticketid) FROM htblticket"));
        }

        private object Column(string column, int ticket)
        {
            // The column name goes into the query text, while the ticket id is passed as @p0;
            // callers convert the object that comes back.
            return Sql.Scalar(site.Database, "SELECT " + column + " FROM htblticket WHERE ticketid = @p0", ticket);
        }

        /// <summary>The id of a new filter tab of the list (Tickets.aspx?all=1 and the like).</summary>
        private static string Tab(HttpClient client, string link)
        {
            // Requests the list link without following its redirect and takes the tab id from the
            // Location header: a Location ending in "Tickets.aspx?fid=42" splits on '=' into "42".
            // This depends on the client leaving redirects unfollowed; a followed redirect leaves
            // Location null, and ToString then throws.
            return client.GetAsync("helpdesk/Tickets.aspx?" + link).Result.Headers.Location.ToString().Split('=')[1];
        }

        [Fact]
        public void A_tickets_page_holds_the_verification_token_that_its_script_posts_with_a_note()
        {
            // The ticket is only needed so that the page has a real id to open.
            int ticket = Ticket("Lamp flickers");
            // \w+ needs at least one word character between the quotes, so an empty token value
            // fails the match.
            using (HttpClient client = G12Client.Admin(site))
                Assert.Matches("name=\"__RequestVerificationToken\" value=\"\\w+\"", client.GetStringAsync("helpdesk/ticket.aspx?tid=" + ticket).Result);
        }

        [Fact]
        public void Tickets_chosen_on_a_tickets_page_are_merged_into_it_with_their_notes_and_closed()
        {
            // page is the ticket whose page starts the merge and the target of it; other is merged
            // in and carries a note of its own.
            int page = Ticket("Toner empty"), other = Ticket("Toner empty again");
            // The note goes straight onto other, so that where it ends up after the merge shows
            // what the merge did to notes.
            Sql.Execute(site.Database, "INSERT INTO htblnotes (ticketid, userid, note, [date], notetype) VALUES (@p0, 1, 'New toner ordered', GETDATE(), 1)", other);
            using (HttpClient client = G12Client.Admin(site))
            {
                // ids lists the tickets to merge in and parentid names the target; mergeparent and
                // mergestatus are posted as -1, and the asserts below show the target keeping
                // state 2.
                string merged = G12Client.Post(client, Actions2 + "merge&id=" + page, "ids", other.ToString(), "parentid", page.ToString(), "mergeparent", "-1", "mergestatus", "-1");
                Assert.Contains("\"Emsg\":\"" + page + "\"", merged);                                                     // the page opens the ticket merged into
                // After the merge the note with this text must point to page rather than to other.
                Assert.Equal(page, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT ticketid FROM htblnotes WHERE note = 'New toner ordered'")));
                // The merged-in ticket ends in state 1, the state the other test files see shown
                // as Closed.
                Assert.Equal(1, Convert.ToInt32(Column("ticketstateid", other)));
                Assert.Equal(2, Convert.ToInt32(Column("ticketstateid", page)));                                          // its state left as it was
            }
        }

        [Fact]
        public void Tickets_checked_in_the_list_are_merged_and_change_state_together_but_not_another_agents()
        {
            // A second user becomes an inactive agent (active 0), so one ticket can belong to an
            // agent other than the session's.
            Sql.Execute(site.Database, "INSERT INTO htblusers (username, userdomain, name) VALUES ('jo', 'corp', 'Jo Agent')");
            // MAX(userid) picks the user inserted just above.
            Sql.Execute(site.Database, "INSERT INTO htblagents (userid, active) SELECT MAX(userid), 0 FROM htblusers");
            // child is merged into parent; free has no agent, and taken goes to the new agent,
            // read back as the largest agentid.
            int child = Ticket("Mouse lost"), parent = Ticket("Mouse lost too"), free = Ticket("Mouse wheel"),
                taken = Ticket("Mouse cable", Sql.Scalar(site.Database, "SELECT MAX(agentid) FROM htblagents"));
            using (HttpClient client = G12Client.Admin(site))
            {
                // A fresh all-tickets tab is opened and its list fetched, so the checkbox markup
                // that the script reads can be checked.
                string list = client.GetStringAsync("helpdesk/Tickets.aspx?fid=" + Tab(client, "all=1")).Result;
                Assert.Contains("class=\"checkticket\" data-id=\"" + child + "\"", list);                                 // what the list's script takes the checked tickets from

                // mergetickets takes the ids joined by '-' in the query and a Merge JSON object
                // mapping each id to itself, and answers with the target id under
                // ReturnValues.parentid.
                Assert.Contains("\"ReturnValues\":{\"parentid\":" + parent + "}", G12Client.Post(client, Actions2 + "mergetickets&ids=" + child + "-" + parent,
                    "parentid", parent.ToString(), "Merge", "{\"" + child + "\":" + child + ",\"" + parent + "\":" + parent + "}"));
                // child is closed, and a notetype 3 note records the target: for parent 57 it
                // reads "Merged into ticket #57".
                Assert.Equal(1, Convert.ToInt32(Column("ticketstateid", child)));
                Assert.Equal("Merged into ticket #" + parent, Sql.Scalar(site.Database, "SELECT note FROM htblnotes WHERE ticketid = @p0 AND notetype = 3", child));

                // onlyown (the script's otheragentstates): not the tickets of another agent
                HttpResponseMessage changed = client.PostAsync(Actions2 + "changestates&onlyown=1&state=1", new FormUrlEncodedContent(new[]
                    { new System.Collections.Generic.KeyValuePair<string, string>("change", "{\"" + free + "\":\"\",\"" + taken + "\":\"\"}") })).Result;
                // The answer is not 200 OK, yet the asserts that follow show free closed all the
                // same, while taken, held by the other agent, keeps state 2.
                Assert.NotEqual(HttpStatusCode.OK, changed.StatusCode);
                Assert.Equal(1, Convert.ToInt32(Column("ticketstateid", free)));
                Assert.Equal(2, Convert.ToInt32(Column("ticketstateid", taken)));
            }
        }

        [Fact]
        public void A_follow_up_set_on_a_tickets_page_shows_as_its_flag_until_it_is_removed()
        {
            int ticket = Ticket("Fan loud");
            using (HttpClient client = G12Client.Admin(site))
            {
                // pollticket is asked for everything after id 0 of notes, files and schedules, so
                // each call reports the ticket's current Flag afresh as "days|colour".
                Func<string> poll = () => client.GetStringAsync(Actions + "pollticket&tid=" + ticket + "&lastnoteid=0&lastfileid=0&lastscheduleid=0").Result;
                Func<string> page = () => client.GetStringAsync("helpdesk/ticket.aspx?tid=" + ticket).Result;
                // length counts days from today: 7 gives a date a week ahead and the Flag
                // "7|orange".
                G12Client.Post(client, Actions + "addfollowup&id=" + ticket + "&length=7");
                Assert.Contains("\"Flag\":\"7|orange\"", poll());
                // followupdate holds a date with no time part: today plus the length.
                Assert.Equal(DateTime.Today.AddDays(7), Convert.ToDateTime(Column("followupdate", ticket)));
                Assert.Contains("images/flag_orange.png\" alt=\"\" width=\"16\" height=\"16\"/>&nbsp;Follow up: 7 days", page());   // the page opens with the flag

                // A custom length that is not a number is refused with this message.
                Assert.Contains("\"Emsg\":\"Please fill in a number of days\"", G12Client.Post(client, Actions + "addcustomfollowup&id=" + ticket, "custfol", "soon"));
                // 20 days gives the Flag "20|yellow", so the colour follows the number of days.
                G12Client.Post(client, Actions + "addcustomfollowup&id=" + ticket, "custfol", "20");
                Assert.Contains("\"Flag\":\"20|yellow\"", poll());
                // length -1 keeps a follow-up but with no date, so the Flag shows 0 days.
                G12Client.Post(client, Actions + "addfollowup&id=" + ticket + "&length=-1");
                Assert.Contains("\"Flag\":\"0|blue\"", poll());                                                          // no date

                // length -3 removes the follow-up altogether.
                G12Client.Post(client, Actions + "addfollowup&id=" + ticket + "&length=-3");
                Assert.Contains("\"Flag\":\"\"", poll());
                // The element stays in the page's markup, so its hidden style is what shows that
                // no follow-up is set.
                Assert.Contains("id=\"singlefollowup\" title=\"Follow up\" style=\"display: none;", page());
                // The followup column goes back to 0 along with the empty Flag.
                Assert.Equal(0, Convert.ToInt32(Column("followup", ticket)));
            }
        }

        [Fact]
        public void Follow_ups_set_on_tickets_of_the_list_are_found_by_its_follow_up_filter()
        {
            // today gets a follow-up dated today, later one 3 days ahead, and none gets no
            // follow-up at all.
            int today = Ticket("Backup failed"), later = Ticket("Backup slow"), none = Ticket("Backup disk");
            using (HttpClient client = G12Client.Admin(site))
            {
                // All four filter posts below address this one tab, whose saved rule
                // getcustomfilter reads back at the end.
                string tab = Tab(client, "all=1");
                // addmultifollowup takes the ticket ids in ticks; length 0 dates the follow-up
                // today, which puts it in the current filter below.
                G12Client.Post(client, Actions + "addmultifollowup&length=0", "ticks", today.ToString());
                // The custom variant takes its days in custfol and the tickets as an Ok JSON
                // object mapping each id to itself.
                G12Client.Post(client, Actions + "addmulticustomfollowup", "custfol", "3", "Ok", "{\"" + later + "\":" + later + "}");
                // Only the flagged value changes between calls; each row in the answer links with
                // "?tid=<id>&", which the asserts search for.
                Func<string, string> list = flagged => G12Client.Post(client, Actions + "alltickets&page=1&top=100&sort=1&order=desc&isnew=1&fid=" + tab,
                    "flagged", flagged, "filter", "");

                string current = list("2");                                                                           // current and overdue
                Assert.Contains("?tid=" + today + "&", current);
                Assert.DoesNotContain("?tid=" + later + "&", current);
                // Flagged 1 takes in later, 3 days ahead, and leaves out none, which has no
                // follow-up.
                string flagged = list("1");
                Assert.Contains("?tid=" + later + "&", flagged);
                Assert.DoesNotContain("?tid=" + none + "&", flagged);
                // Flagged 3 works the other way round: none is in and today, which has a
                // follow-up, is out.
                string hidden = list("3");
                Assert.Contains("?tid=" + none + "&", hidden);
                Assert.DoesNotContain("?tid=" + today + "&", hidden);
                Assert.Contains("[\"\",\"\",\"\",\"300000000,", client.GetStringAsync(Actions + "getcustomfilter&istab=1&id=" + tab).Result);   // the form shows the rule
            }
        }

        [Fact]
        public void The_list_sorts_by_sla_time_left_follow_up_and_last_user_note()
        {
            // The SLA and the follow-up run in opposite orders: soon has the earlier SLA and the
            // later follow-up.
            int soon = Ticket("Toner soon"), later = Ticket("Toner later");
            Sql.Execute(site.Database, "UPDATE htblticket SET slainitial = @p1, followupdate = @p2 WHERE ticketid = @p0", soon, DateTime.Now.AddHours(1), DateTime.Now.AddDays(9));
            Sql.Execute(site.Database, "UPDATE htblticket SET slainitial = @p1, followupdate = @p2 WHERE ticketid = @p0", later, DateTime.Now.AddHours(5), DateTime.Now.AddDays(1));
            // Only soon gets a user note; later has none.
            Sql.Execute(site.Database, "INSERT INTO htblnotes (ticketid, userid, note, [date], notetype) VALUES (@p0, 1, 'Any news?', GETDATE(), 1)", soon);
            using (HttpClient client = G12Client.Admin(site))
            {
                string tab = Tab(client, "all=1");
                // Ascending order, with the quick filter text "Toner" in filter; only the sort
                // code changes between calls.
                Func<int, string> list = sort => G12Client.Post(client, Actions + "alltickets&page=1&top=1000&sort=" + sort + "&order=asc&isnew=1&fid=" + tab, "filter", "Toner");
                // at gives the index of a ticket's row link in the answer, or -1 when it is
                // absent; earlier rows have smaller indexes.
                Func<string, int, int> at = (rows, ticket) => rows.IndexOf("?tid=" + ticket + "&", StringComparison.Ordinal);
                // Sort codes 9, 10 and 11 go with SLA time left, follow-up and last user note, as
                // the three asserts below check.
                string sla = list(9), followup = list(10), usernote = list(11);
                // Ascending by SLA: soon, due in 1 hour, comes before later, due in 5.
                Assert.True(at(sla, soon) < at(sla, later), sla);
                // By follow-up the order flips: later, due in 1 day, comes before soon, due in 9.
                Assert.True(at(followup, later) < at(followup, soon), followup);
                Assert.True(at(usernote, later) < at(usernote, soon), usernote);           // none before the one written
            }
        }

        [Fact]
        public void The_lists_agent_and_user_filters_find_the_tickets_of_the_names_chosen()
        {
            // The agent row of user 1; the agent filter below finds it by the name the lists show.
            object admin = Sql.Scalar(site.Database, "SELECT agentid FROM htblagents WHERE userid = 1");
            Sql.Execute(site.Database, "INSERT INTO htblusers (username, userdomain, name) VALUES ('ppen', 'CORP', 'Pat Pen')");
            // taken is assigned to that agent and keeps user 1 as sender; sent has no agent and is
            // moved to the new user.
            int taken = Ticket("Pen taken", admin), sent = Ticket("Pen sent");
            Sql.Execute(site.Database, "UPDATE htblticket SET fromuserid = (SELECT MAX(userid) FROM htblusers) WHERE ticketid = @p0", sent);
            using (HttpClient client = G12Client.Admin(site))
            {
                string tab = Tab(client, "all=1");
                // agentfilters and clientfilters are JSON objects keyed by display name; each call
                // fills one and posts {} for the other.
                Func<string, string, string> list = (agents, users) => G12Client.Post(client, Actions + "alltickets&page=1&top=1000&sort=1&order=desc&isnew=1&fid=" + tab,
                    "agentfilters", agents, "clientfilters", users, "filter", "");
                string byAgent = list("{\"Admin\":0}", "{}"), byUser = list("{}", "{\"Pat Pen\":0}");   // the names the lists show
                Assert.Contains("?tid=" + taken + "&", byAgent);
                Assert.DoesNotContain("?tid=" + sent + "&", byAgent);
                Assert.Contains("?tid=" + sent + "&", byUser);
                Assert.DoesNotContain("?tid=" + taken + "&", byUser);
            }
        }

        [Fact]
        public void The_lists_other_options_dates_and_custom_field_filters_find_their_tickets_and_come_back_to_its_form()
        {
            // Eight tickets, each set up to match one list option; old gets a date long past for
            // the date-range checks.
            int related = Ticket("Fax related"), ignored = Ticket("Fax ignored"), late = Ticket("Fax late"), initiated = Ticket("Fax initiated"),
                subscribed = Ticket("Fax subscribed"), answered = Ticket("Fax answered"), old = Ticket("Fax old"), valued = Ticket("Fax valued");
            // related: user 1 is added as a related user of this ticket.
            Sql.Execute(site.Database, "INSERT INTO htblticketuserrelation (ticketid, userid) VALUES (@p0, 1)", related);
            Sql.Execute(site.Database, "UPDATE htblticket SET spam = 1 WHERE ticketid = @p0", ignored);
            // late's initial SLA time passed an hour ago.
            Sql.Execute(site.Database, "UPDATE htblticket SET slainitial = @p1 WHERE ticketid = @p0", late, DateTime.Now.AddHours(-1));
            Sql.Execute(site.Database, "UPDATE htblticket SET agentinitiated = 1 WHERE ticketid = @p0", initiated);
            // subscribed gets user 1's agent as a subscriber.
            Sql.Execute(site.Database, "INSERT INTO htblticketsubscribers (ticketid, agentid) SELECT @p0, agentid FROM htblagents WHERE userid = 1", subscribed);
            // answered gets a note from user 2, and the unanswered option leaves it out below.
            Sql.Execute(site.Database, "INSERT INTO htblnotes (ticketid, userid, note, [date], notetype) VALUES (@p0, 2, 'Done', GETDATE(), 1)", answered);
            // old moves to a fixed past date, so that a date range around it can pick it out.
            Sql.Execute(site.Database, "UPDATE htblticket SET [date] = @p1 WHERE ticketid = @p0", old, new DateTime(2001, 5, 3));
            Sql.Execute(site.Database, "INSERT INTO htblcustomfields (name, type) VALUES ('Fax line', 1)");
            int field = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(fieldid) FROM htblcustomfields"));
            // The value holds an ampersand, which comes back HTML-escaped in the saved filter.
            Sql.Execute(site.Database, "INSERT INTO htblticketcustomfields (ticketid, fieldid, value) VALUES (@p0, @p1, '2 & 3')", valued, field);
            // The session user's date format, so the dates posted below are written in the form
            // the filter expects.
            string format = Sql.Scalar(site.Database, "SELECT dateformat FROM htblusers WHERE userid = 1").ToString();
            using (HttpClient client = G12Client.Admin(site))
            {
                string tab = Tab(client, "all=1");
                // options is the whole form: names and values alternate in the array.
                Func<string[], string> list = options => G12Client.Post(client, Actions + "alltickets&page=1&top=1000&sort=1&order=desc&isnew=1&fid=" + tab, options);
                // Each option name is paired with the ticket it must find, and every run must
                // leave out old, except unanswered, which must leave out answered. unanswered is
                // paired with related, which has no notes at all.
                foreach (var option in new[] { Tuple.Create("related", related), Tuple.Create("isspam", ignored), Tuple.Create("slaovertime", late),
                    Tuple.Create("agentinit", initiated), Tuple.Create("subscribed", subscribed), Tuple.Create("unanswered", related) })
                {
                    string found = list(new[] { option.Item1, "1", "filter", "" });
                    Assert.Contains("?tid=" + option.Item2 + "&", found);
                    Assert.DoesNotContain("?tid=" + (option.Item1 == "unanswered" ? answered : old) + "&", found);
                }
                // The first and last day of old's month are formatted with the invariant culture,
                // so the text does not depend on the machine's culture.
                string may = new DateTime(2001, 5, 1).ToString(format, CultureInfo.InvariantCulture);
                // The range holds old but not valued, which was made today.
                string dated = list(new[] { "datefrom", may, "dateto", new DateTime(2001, 5, 31).ToString(format, CultureInfo.InvariantCulture), "filter", "" });
                Assert.Contains("?tid=" + old + "&", dated);
                Assert.DoesNotContain("?tid=" + valued + "&", dated);
                // Custom field values go as a JSON object from field id to value; datefrom is
                // posted empty, so the earlier range no longer holds.
                string custom = list(new[] { "customfields", "{\"" + field + "\":\"2 & 3\"}", "related", "1", "unanswered", "1", "datefrom", "", "filter", "" });
                Assert.Contains("?tid=" + valued + "&", custom);
                Assert.DoesNotContain("?tid=" + related + "&", custom);
                Assert.Contains("[\"\",\"\",\"\",\"000100001,", client.GetStringAsync(Actions + "getcustomfilter&istab=1&id=" + tab).Result);   // the form shows them again
                // The saved custom field rule comes back as "<id>|||<value>", with & escaped as
                // &amp;.
                Assert.Contains("[\"" + field + "|||2 &amp; 3\"]", client.GetStringAsync(Actions + "getcustomfilter&istab=1&id=" + tab).Result);
                Assert.Contains("?tid=" + old + "&", list(new[] { "datefrom", may, "dateto", "", "filter", may, "search", "", "customfields", "{}" }));   // the script's hidden quick filter holds the from date
                // The from date comes back as the second entry of the form's array.
                Assert.Contains("[\"\",\"" + may + "\",\"\",", client.GetStringAsync(Actions + "getcustomfilter&istab=1&id=" + tab).Result);
            }
        }

        [Fact]
        public void The_columns_chosen_in_the_dialog_are_the_lists_columns_in_their_order()
        {
            // One ticket gets a value in a new custom text field, to show up as an extra column.
            int ticket = Ticket("Scanner jams");
            Sql.Execute(site.Database, "INSERT INTO htblcustomfields (name, type) VALUES ('Scanner room', 1)");
            int field = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(fieldid) FROM htblcustomfields"));
            Sql.Execute(site.Database, "INSERT INTO htblticketcustomfields (ticketid, fieldid, value) VALUES (@p0, @p1, 'B12')", ticket, field);
            using (HttpClient client = G12Client.Admin(site))
            {
                string tab = Tab(client, "all=1");
                // The dialog's option list carries Description as value 17.
                Assert.Contains("<option rel=\"1\" value=\"17\">Description</option>", client.GetStringAsync(Actions + "selectcustomfields&current=").Result);
                // Column codes are joined with '|'; the custom field's code is its id with 2 in
                // front, so field 8 gives "28".
                string chosen = G12Client.Post(client, Actions + "selectcustomfields&current=", "selectedcustomfields", "2" + field + "|117|124");
                Assert.Contains("\"AddedRows\":[[\"2" + field + "|117|124\"]]", chosen);
                // The same code string, posted as customfieldsshown, makes the list draw those
                // columns.
                string rows = G12Client.Post(client, Actions + "alltickets&page=1&top=1000&sort=1&order=desc&isnew=1&fid=" + tab, "customfieldsshown", "2" + field + "|117|124", "filter", "");
                Assert.Contains("<th>#</th><th>Scanner room</th><th>Description</th><th>Subject</th><th>State</th>", rows);
                // Cells follow the chosen order: the field value B12, then the description that
                // Ticket inserts; the escaped quotes show that the row comes inside a JSON string.
                Assert.Contains("#" + ticket + "</a></td><td>B12</td><td>It hums</td><td class=\\\"ticketsubject\\\">", rows);
                // The tab's saved filter keeps the chosen columns.
                Assert.Contains("[\"2" + field + "|117|124\"]", client.GetStringAsync(Actions + "getcustomfilter&istab=1&id=" + tab).Result);
            }
        }

        [Fact]
        public void The_helpdesk_start_page_shows_the_built_in_admin_the_agents_dashboard()
        {
            using (HttpClient client = G12Client.Admin(site))
            {
                // Default.aspx answers 200 to this session rather than redirecting, and the body
                // must hold the dashboard's widget container.
                HttpResponseMessage page = client.GetAsync("helpdesk/Default.aspx").Result;
                Assert.Equal(HttpStatusCode.OK, page.StatusCode);                                                        // an end user goes to his tickets
                Assert.Contains("helpdeskcontent_mainWidgets", page.Content.ReadAsStringAsync().Result);
            }
        }
    }
}
