/*
 * Checks the ticket list, a ticket's page and notes, saved tab filters, the selected tab and the
 * idle check over HTTP against the site fixture, asserting on both the answers and the rows left
 * in the database. Ticket seeds tickets straight into the database in a chosen state, and List
 * turns a list link into a new filter tab and fetches the page its redirect points to. Some tests
 * log in with WebConsole.LogIn on a fresh client and others use G12Client.Admin; posts go to the
 * action page in Actions through G03KnowledgebaseTests.Post or a hand-built multipart form.
 */
using System;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The ticket list, a ticket's page and notes, and the helpdesk's small actions (G03).</summary>
    [Collection("Web")]
    public class G03TicketTests
    {
        /// <summary>
        /// Only HelpdeskActions2 is used here; the one other action page is written out in full
        /// where it is called.
        /// </summary>
        private const string Actions = "helpdesk/HelpdeskActions2.aspx?action=";
        private readonly WebConsole site;

        public G03TicketTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>
        /// Inserts a ticket in the given state and returns the largest ticketid as its id. State 1
        /// is the one the note test sees shown as Closed, and 2 stays among the open tickets.
        /// </summary>
        private int Ticket(string subject, int state)
        {
            Sql.Execute(site.Database, @"INSERT INTO htblticket (ticketstateid, subject, description, [date], fromuserid, tickettypeid, priority)
                VALUES (@p0, @p1, 'It jams', GETDATE(), 1, 1, 2)", state, subject);
            return Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(ticketid) FROM htblticket"));
        }

        /// <summary>The list of a new filter tab made from the list's link (Tickets.aspx?all=1 and the like).</summary>
        private static string List(HttpClient client, string link)
        {
            // The list link must answer 302 Found, so the client must not follow redirects, or
            // this assert fails.
            HttpResponseMessage made = client.GetAsync("helpdesk/Tickets.aspx?" + link).Result;
            Assert.Equal(HttpStatusCode.Found, made.StatusCode);
            // The Location is the new tab's list page, so its HTML is what comes back.
            return client.GetStringAsync(made.Headers.Location.ToString()).Result;
        }

        [Fact]
        public void A_ticket_shows_in_the_list_opens_on_its_page_and_a_note_sent_from_it_is_added_and_closes_it()
        {
            int ticket = Ticket("Printer broken", 2);
            using (HttpClient client = site.NewClient())
            {
                // A fresh client logs in through the form here instead of taking the ready-made
                // admin client.
                WebConsole.LogIn(client, "admin", "admin");
                string list = List(client, "all=1");
                Assert.Contains("id=\"tickettabs\"", list);                                          // inside the helpdesk master
                // Rows link to ticket.aspx with the ticket id followed by the tab's fid.
                Assert.Contains("ticket.aspx?tid=" + ticket + "&fid=", list);
                Assert.Contains(">Printer broken</a>", list);

                Assert.Contains("id=\"ticketsubject\" title=\"Printer broken\"", client.GetStringAsync("helpdesk/ticket.aspx?tid=" + ticket).Result);
                // Posted as multipart, the way the page's script sends it, with quoted part names:
                // txtmail holds the text, and notetype 1 with notestatechange 1 closes the ticket.
                var note = new MultipartFormDataContent { { new StringContent("Fixed <i>it</i>"), "\"txtmail\"" }, { new StringContent("1"), "\"notetype\"" },
                    { new StringContent("1"), "\"notestatechange\"" } };
                // The answer gives the new state as a [colour, name] pair.
                Assert.Contains("[[\"#5C5C5C\",\"Closed\"]]", client.PostAsync(Actions + "sendmessage&tid=" + ticket, note).Result.Content.ReadAsStringAsync().Result);
                // The note is shown with its HTML markup kept.
                Assert.Contains("Fixed <i>it</i>", client.GetStringAsync("helpdesk/TicketNotes.aspx?tid=" + ticket).Result);
                // State 1 in the database goes with the Closed shown in the answer.
                Assert.Equal(1, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT ticketstateid FROM htblticket WHERE ticketid = @p0", ticket)));
                Assert.DoesNotContain("ticket.aspx?tid=" + ticket + "&", List(client, "tst=-1"));     // no longer among the open tickets

                // A note of a single space is refused as empty, so whitespace alone counts as
                // empty.
                Assert.Contains("\"Emsg\":\"The note is empty\"", G03KnowledgebaseTests.Post(client, Actions + "sendmessage&tid=" + ticket, "txtmail", " "));
                // An unknown ticket id redirects to the list with notAllowed=true instead of
                // opening a page.
                HttpResponseMessage unknown = client.GetAsync("helpdesk/ticket.aspx?tid=999999").Result;
                Assert.EndsWith("helpdesk/Tickets.aspx?notAllowed=true", unknown.Headers.Location.ToString());
            }
        }

        [Fact]
        public void A_personal_agent_initiated_ticket_opens_as_such_with_its_types_note_type_the_senders_details_and_the_time_worked_on_its_note()
        {
            // The sender's fax, description and info must all show on the ticket's page.
            Sql.Execute(site.Database, "INSERT INTO htblusers (username, userdomain, name, fax, description, info) VALUES ('ppaige', 'CORP', 'Pat Paige', '555-0199', 'Night shift', 'Mail first')");
            object sender = Sql.Scalar(site.Database, "SELECT MAX(userid) FROM htblusers");
            // A type with notetype 2 and timeworked 1, so the page preselects note type 2 and
            // shows time worked.
            Sql.Execute(site.Database, "INSERT INTO htbltickettypes (typename, icon, enabled, notetype, ignoredefaultstate, timeworked) VALUES ('Visit', 'world.png', 1, 2, 1, 1)");
            // The ticket is agent initiated and personal and uses the type just made, taken as the
            // largest tickettypeid.
            Sql.Execute(site.Database, @"INSERT INTO htblticket (ticketstateid, subject, [date], fromuserid, tickettypeid, agentinitiated, ispersonal)
                SELECT 2, 'Desk move', GETDATE(), @p0, MAX(tickettypeid), 1, 1 FROM htbltickettypes", sender);
            int ticket = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(ticketid) FROM htblticket"));
            // A type 2 note, whose id is then used to set the time worked.
            Sql.Execute(site.Database, "INSERT INTO htblnotes (ticketid, userid, note, [date], notetype) VALUES (@p0, 1, 'Desk moved', GETDATE(), 2)", ticket);
            string note = Sql.Scalar(site.Database, "SELECT MAX(noteid) FROM htblnotes").ToString();
            using (HttpClient client = G12Client.Admin(site))
            {
                // 0 days, 1 hour and 30 minutes on that note; the page and the poll show it as "1
                // hours 30 minutes" joined with non-breaking spaces.
                G12Client.Post(client, "helpdesk/HelpdeskActions.aspx?action=settimeworked&id=" + ticket + "&nid=" + note, "days", "0", "hours", "1", "minutes", "30");
                string page = client.GetStringAsync("helpdesk/ticket.aspx?tid=" + ticket).Result;
                // The page hands the personal flag to its script as a comparison of two string
                // literals.
                Assert.Contains("var Isetpersonal = '1' === '1';", page);
                Assert.Contains("<b>agent initiated</b> for", page);
                Assert.Contains("<option value=\"2\" selected=\"selected\"", page);                      // the type's note type
                foreach (string detail in new[] { "555-0199", "Night shift", "Mail first" }) Assert.Contains(detail, page);
                // The time is followed by the author's name and a date part that starts with a
                // digit.
                Assert.Matches("1&nbsp;hours&nbsp;30&nbsp;minutes&nbsp;\\s*</span>\\s*<span style=\"color: #888;\">\\(Admin&nbsp;-&nbsp;\\d", page);
                string poll = client.GetStringAsync("helpdesk/HelpdeskActions.aspx?action=pollticket&tid=" + ticket + "&lastnoteid=0&lastfileid=0&lastscheduleid=0").Result;
                Assert.Contains("\"Ispersonal\":true", poll);
                // The poll lists each note that has time worked as its id followed by '|'.
                Assert.Contains("\"TimeWorked\":\"1\",\"NotesTimeWorked\":[\"" + note + "|", poll);
                Assert.Contains("\"TimeWorkedOn\":\"1&nbsp;hours&nbsp;30&nbsp;minutes&nbsp;\"", poll);
            }
        }

        [Fact]
        public void The_filter_of_a_tab_keeps_to_the_states_chosen_and_is_saved_under_a_title_that_is_required()
        {
            // open is in state 2 and closed in state 1; the tab's filter must keep only the
            // second.
            int open = Ticket("Mouse squeaks", 2), closed = Ticket("Old monitor", 1);
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // An all-tickets tab is opened before a new tab is made with newtab=1.
                List(client, "all=1");
                int tab = Convert.ToInt32(client.GetAsync("helpdesk/Tickets.aspx?newtab=1").Result.Headers.Location.ToString().Split('=')[1]);
                // The status filter is a JSON object keyed by state id; refreshsessionfilter
                // stores it for the tab named by fid.
                Assert.Contains("[[-10,\"Tickets\"]]", G03KnowledgebaseTests.Post(client, Actions + "refreshsessionfilter&page=1&top=25&sort=1&order=desc&fid=" + tab,
                    "statusfilters", "{\"1\":0}", "filter", ""));
                // Reopening the tab shows the closed ticket and not the open one.
                string list = client.GetStringAsync("helpdesk/Tickets.aspx?fid=" + tab).Result;
                Assert.Contains("ticket.aspx?tid=" + closed + "&", list);
                Assert.DoesNotContain("ticket.aspx?tid=" + open + "&", list);

                Assert.Contains("id=\"customticketsfilterfrm\"", client.GetStringAsync(Actions + "addcustomfilter&fid=" + tab).Result);
                // An empty title is refused and nothing is saved under it.
                Assert.Contains("\"Emsg\":\"Please fill in a title\"", G03KnowledgebaseTests.Post(client, Actions + "addcustomfilter&fid=" + tab, "title", "", "overwritefilter", "0"));
                G03KnowledgebaseTests.Post(client, Actions + "addcustomfilter&fid=" + tab, "title", "Closed ones", "overwritefilter", "0");
                int filter = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(filterid) FROM htblcustomticketfilters"));
                // A filter on state 1 alone is saved as "1:1".
                Assert.Equal("1:1", Sql.Scalar(site.Database, "SELECT filters FROM htblcustomticketfilters WHERE filterid = @p0", filter));
                // ff opens a new tab from the saved filter, and its list finds the closed ticket
                // again.
                Assert.Contains("ticket.aspx?tid=" + closed + "&", List(client, "ff=" + filter));

                // closetab takes the tab id in id; after it, the tab's fid answers with a redirect
                // instead of a list.
                G03KnowledgebaseTests.Post(client, Actions + "closetab&type=2", "id", tab.ToString());
                Assert.Equal(HttpStatusCode.Found, client.GetAsync("helpdesk/Tickets.aspx?fid=" + tab).Result.StatusCode);   // a closed tab is gone
            }
        }

        [Fact]
        public void The_lists_selected_tab_is_its_filter_tab_whose_id_the_save_filter_dialog_posts()
        {
            using (HttpClient client = G12Client.Admin(site))
            {
                int tab = Convert.ToInt32(client.GetAsync("helpdesk/Tickets.aspx?newtab=1").Result.Headers.Location.ToString().Split('=')[1]);
                string list = client.GetStringAsync("helpdesk/Tickets.aspx?fid=" + tab).Result;
                // The index of the marker that the selected tab's element carries.
                int selected = list.IndexOf("class=\"selectedtab\"", StringComparison.Ordinal);   // the script's $('.selectedtab').parent().attr('data-fid')
                Assert.True(selected > 0);
                // LastIndexOf searches backward from the marker, so it finds the nearest <li
                // before it; that <li must begin with this tab's data-fid.
                Assert.Equal("<li data-fid=\"" + tab + "\"", list.Substring(list.LastIndexOf("<li", selected, StringComparison.Ordinal), ("<li data-fid=\"" + tab + "\"").Length));
            }
        }

        [Fact]
        public void The_idle_check_answers_whether_the_session_has_to_log_out()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // The answer is the bare text "false" for a session that has just logged in.
                Assert.Equal("false", client.GetStringAsync("CheckIdleTimeLogoutNeeded.aspx").Result);
            }
        }
    }
}
