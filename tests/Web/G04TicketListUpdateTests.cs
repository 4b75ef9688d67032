/*
 * Tests the helpdesk actions handler behind the ticket list and a ticket's notes: the list
 * refresh, saved filters, CSV export, and reading an attached calendar file. NewTicket inserts an
 * open ticket straight into htblticket and returns MAX(ticketid), so each test works on a row it
 * made itself. Get blocks on a GET and returns the body.
 */
using System;
using System.Net.Http;
using System.Text;
using Xunit;

namespace Tests.Web
{
    /// <summary>helpdesk/HelpdeskActions.aspx (G04): the ticket list's refresh and export, the seen notifications, an attached calendar.</summary>
    [Collection("Web")]
    public class G04TicketListUpdateTests
    {
        private const string Actions = "helpdesk/HelpdeskActions.aspx?action=";
        private readonly WebConsole site;

        public G04TicketListUpdateTests(WebConsole site)
        {
            this.site = site;
        }

        private int NewTicket(string subject)
        {
            // State 2, user 1 and priority 1 are fixed and only the subject varies; MAX(ticketid)
            // is the new row while no other insert runs in between.
            Sql.Execute(site.Database, "INSERT INTO htblticket (ticketstateid, subject, [date], fromuserid, priority) VALUES (2, @p0, GETDATE(), 1, 1)", subject);
            return Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(ticketid) FROM htblticket"));
        }

        private static string Get(HttpClient client, string url)
        {
            return client.GetStringAsync(url).Result;
        }

        [Fact]
        public void The_list_refresh_adds_a_new_ticket_and_drops_a_gone_one_its_filters_load_into_the_form_and_the_checked_tickets_export_as_csv()
        {
            using (HttpClient client = G12Client.Admin(site))
            {
                // all=1 is loaded first; newtab=1 then answers with a redirect, and Split('=')[1]
                // takes the text after the first = in its Location, so "...?id=7" gives 7.
                client.GetAsync("helpdesk/Tickets.aspx?all=1").Wait();
                int tab = Convert.ToInt32(client.GetAsync("helpdesk/Tickets.aspx?newtab=1").Result.Headers.Location.ToString().Split('=')[1]);
                int ticket = NewTicket("Toner low");
                // lastupdated is one minute back in UTC ISO 8601 form, so the ticket just inserted
                // falls inside the window; the answer puts the posted currenttickets value into
                // ErrorType.
                string update = G12Client.Post(client, Actions + "lastupdatedtickets&page=1&top=25&sort=1&order=desc&fid=" + tab,
                    "currenttickets", "999999", "lastupdated", DateTime.UtcNow.AddMinutes(-1).ToString("o"), "filter", "");
                Assert.Contains("\"ErrorType\":\"999999\"", update);
                Assert.Contains(">Toner low</a>", update);
                Assert.Contains("\"" + ticket + "\",\"0\"]", update);                          // the newest comes first
                // An unknown tab id gives an error message instead of rows.
                Assert.Contains("\"Emsg\":\"This tab no longer exists\"", G12Client.Post(client, Actions + "lastupdatedtickets&fid=-999", "currenttickets", ""));

                // The tab's session filter is set first and then read back. The string
                // "001000000,1,desc,25" ends with the sort=1, order=desc and top=25 from the
                // query, and ["2"] is the state from statusfilters.
                G12Client.Post(client, "helpdesk/HelpdeskActions2.aspx?action=refreshsessionfilter&page=1&top=25&sort=1&order=desc&fid=" + tab,
                    "statusfilters", "{\"2\":0}", "filter", "toner", "unassigned", "1");
                Assert.Contains("[[\"\",\"\",\"\",\"001000000,1,desc,25\"],[\"2\"],[]", G12Client.Post(client, Actions + "getcustomfilter&istab=1&id=" + tab));
                // Saving the tab's filter under a title makes a row, whose id is read with MAX.
                // Reading that row gives the same arrays, plus the search text toner.
                G12Client.Post(client, "helpdesk/HelpdeskActions2.aspx?action=addcustomfilter&fid=" + tab, "title", "Unassigned toner", "overwritefilter", "0");
                int saved = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(filterid) FROM htblcustomticketfilters"));
                Assert.Contains("[[\"\",\"\",\"\",\"001000000,1,desc,25\"],[\"2\"],[]", Get(client, Actions + "getcustomfilter&istab=0&id=" + saved));
                Assert.Contains("[],[\"toner\"],[\"\"]]", Get(client, Actions + "getcustomfilter&istab=0&id=" + saved));   // the search, no fields shown
                Assert.Contains("\"Emsg\":\"This filter no longer exists\"", Get(client, Actions + "getcustomfilter&istab=0&id=-1"));
                // The saved filter is deleted by its id once it has been read.
                Sql.Execute(site.Database, "DELETE FROM htblcustomticketfilters WHERE filterid = @p0", saved);

                // The ids are a comma list; x is no ticket id, and only the real ticket's row is
                // checked in the CSV.
                HttpResponseMessage export = client.GetAsync(Actions + "exporttickets&tickets=" + ticket + ",x").Result;
                Assert.Equal("text/csv", export.Content.Headers.ContentType.MediaType);
                Assert.Contains("\"" + ticket + "\",\"Toner low\",\"Open\"", export.Content.ReadAsStringAsync().Result);
            }
        }

        [Fact]
        public void An_attached_calendar_shows_its_lines_and_a_missing_file_answers_so()
        {
            int ticket = NewTicket("Meeting invite");
            // A note, a stored file and an attachment row link the calendar to the ticket, and
            // geticalendar is then asked for it by file id.
            Sql.Execute(site.Database, "INSERT INTO htblnotes (ticketid, userid, note, [date], notetype) VALUES (@p0, 1, 'Invite', GETDATE(), 1)", ticket);
            int note = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(noteid) FROM htblnotes"));
            string uid = Guid.NewGuid().ToString();
            // The body uses CRLF line ends and a folded line: per iCalendar folding, the
            // continuation's first space is dropped, so "Server" plus " room" reads "Server room".
            Sql.Execute(site.Database, "INSERT INTO htblfiles (uid, data) VALUES (@p0, @p1)", uid,
                Encoding.UTF8.GetBytes("BEGIN:VCALENDAR\r\nBEGIN:VEVENT\r\nSUMMARY:Server\r\n  room\r\nDTSTART;TZID=Europe/Brussels:20261220T090000\r\nEND:VEVENT\r\nEND:VCALENDAR\r\n"));
            int file = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT fileid FROM htblfiles WHERE uid = @p0", uid));
            Sql.Execute(site.Database, "INSERT INTO htblattachements (noteid, fileid, filename) VALUES (@p0, @p1, 'invite.ics')", note, file);
            using (HttpClient client = G12Client.Admin(site))
            {
                string lines = G12Client.Post(client, Actions + "geticalendar&fid=" + file);
                Assert.Contains("[\"SUMMARY\",\"\",\"Server room\"]", lines);
                // A property with parameters splits into its name, the parameters after ;, and the
                // value after :.
                Assert.Contains("[\"DTSTART\",\"TZID=Europe/Brussels\",\"20261220T090000\"]", lines);
                // The BEGIN and END lines of the calendar are not returned as lines.
                Assert.DoesNotContain("VCALENDAR", lines);
                // File id 0 gives an error.
                Assert.Contains("\"Error\":true", G12Client.Post(client, Actions + "geticalendar&fid=0"));
                // notificationschecked needs no parameters and answers without an error.
                Assert.Contains("\"Error\":false", G12Client.Post(client, Actions + "notificationschecked"));
            }
        }
    }
}
