/*
 * Tests what the open ticket page gets when it polls pollticket, and the history rows that
 * gettickethistory returns, matching the JSON text by substring and regex. NewTicket inserts an
 * open ticket with priority 3 and returns MAX(ticketid). The tests then add notes, history,
 * schedules or state changes, either in SQL or through the handlers, and poll again to see the
 * answer change. One test holds two clients at once, so one session's editing state can be seen
 * from the other.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>helpdesk/HelpdeskActions.aspx (G04): what the open ticket page asks as it polls, and its history tab.</summary>
    [Collection("Web")]
    public class G04TicketPollTests
    {
        private const string Actions = "helpdesk/HelpdeskActions.aspx?action=";
        private readonly WebConsole site;

        public G04TicketPollTests(WebConsole site)
        {
            this.site = site;
        }

        private int NewTicket(string subject)
        {
            // Priority 3 is the one the first poll test expects to read as "High".
            Sql.Execute(site.Database, "INSERT INTO htblticket (ticketstateid, subject, [date], fromuserid, priority) VALUES (2, @p0, GETDATE(), 1, 3)", subject);
            return Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(ticketid) FROM htblticket"));
        }

        [Fact]
        public void A_poll_answers_the_notes_added_since_the_last_one_and_the_unsent_ones_that_may_be_sent_again_and_sends_away_from_a_missing_ticket()
        {
            int ticket = NewTicket("Printer jammed");
            Sql.Execute(site.Database, "INSERT INTO htblnotes (ticketid, userid, note, [date], notetype) VALUES (@p0, 1, 'Paper removed', GETDATE(), 1)", ticket);
            int note = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(noteid) FROM htblnotes"));
            using (HttpClient client = G12Client.Admin(site))
            {
                // lastnoteid, lastfileid and lastscheduleid of 0 ask for everything; the next poll
                // passes the note's id and gets no notes back.
                string poll = client.GetStringAsync(Actions + "pollticket&tid=" + ticket + "&lastnoteid=0&lastfileid=0&lastscheduleid=0").Result;
                Assert.Contains("\"Redirect\":false", poll);
                Assert.Contains("\"Paper removed\"", poll);
                Assert.Contains("\"Open\",\"color: #0084B4;\",\"0\"", poll);                 // the state, its style, not closed
                Assert.Contains("\"High\"]", poll);                                            // the priority ends TicketData
                string later = client.GetStringAsync(Actions + "pollticket&tid=" + ticket + "&lastnoteid=" + note + "&lastfileid=0&lastscheduleid=0").Result;
                Assert.Contains("\"Lastnotes\":[]", later);
                // A type 1 history row whose value is the note id, with status 2, makes the note
                // show as unsent on the next poll.
                Sql.Execute(site.Database, "INSERT INTO htblhistory (ticketid, [date], historytypeid, userid, value, status) VALUES (@p0, GETDATE(), 1, 1, @p1, 2)", ticket, note.ToString());
                string poll2 = client.GetStringAsync(Actions + "pollticket&tid=" + ticket + "&lastnoteid=" + note + "&lastfileid=0&lastscheduleid=0").Result;
                Assert.Contains("\"Unsentnotes\":[\"" + note + "\"]", poll2);              // its mail was not sent
                // tryresending sets that history row's status to 0; note id 0 gives an error.
                Assert.Contains("\"Error\":false", G12Client.Post(client, Actions + "tryresending&nid=" + note));
                Assert.Equal(0L, Convert.ToInt64(Sql.Scalar(site.Database, "SELECT status FROM htblhistory WHERE ticketid = @p0", ticket)));   // waits to be sent again
                Assert.Contains("\"Error\":true", G12Client.Post(client, Actions + "tryresending&nid=0"));
                Sql.Execute(site.Database, "INSERT INTO htblschedule (title, [date], enddate, typeid, createdby, ticketid) VALUES ('Visit', GETDATE(), GETDATE(), 1, 1, @p0)", ticket);
                Assert.Matches("\"Lastschedules\":\\[\\[[^\\]]*,\"True\",\"False\",", client.GetStringAsync(Actions + "pollticket&tid=" + ticket + "&lastnoteid=0&lastfileid=0&lastscheduleid=0").Result);   // its remove link, not repeating
                // The highest scheduleid is the visit just inserted, and removetask answers with
                // that ID.
                string visit = Sql.Scalar(site.Database, "SELECT MAX(scheduleid) FROM htblschedule").ToString();
                Assert.Contains("\"ReturnValues\":{\"ID\":" + visit + "}", G12Client.Post(client, Actions + "removetask&schedid=" + visit));   // the reminder the script drops
                // Once the ticket is flagged deleted, the poll answers with Redirect true.
                Sql.Execute(site.Database, "UPDATE htblticket SET deleted = 1 WHERE ticketid = @p0", ticket);
                Assert.Contains("\"Redirect\":true", client.GetStringAsync(Actions + "pollticket&tid=" + ticket + "&lastnoteid=0&lastfileid=0&lastscheduleid=0").Result);
            }
        }

        [Fact]
        public void A_second_session_on_the_ticket_sees_who_edits_it_and_who_writes_a_note_until_they_stop()
        {
            int ticket = NewTicket("Laptop slow");
            // isinternal=0 is fixed; each caller appends its own editmode and addingnote flags.
            string poll = Actions + "pollticket&tid=" + ticket + "&lastnoteid=0&lastfileid=0&lastscheduleid=0&isinternal=0";
            using (HttpClient first = G12Client.Admin(site))
            using (HttpClient second = G12Client.Admin(site))
            {
                // The first client polls as editing and adding a note; the second, polling with
                // both flags off, sees Admin in both lists.
                first.GetStringAsync(poll + "&editmode=1&addingnote=1").Wait();
                string seen = second.GetStringAsync(poll + "&editmode=0&addingnote=0").Result;
                Assert.Contains("\"EditingUsers\":\"Admin\"", seen);
                Assert.Contains("\"AddingNotes\":1,\"NoteUsers\":\"Admin\"", seen);
                Assert.Contains("\"EditingUsers\":\"\"", first.GetStringAsync(poll + "&editmode=0&addingnote=0").Result);   // not himself, and the second does neither
                // After the first client has polled with both flags off, the second sees nobody
                // adding a note.
                Assert.Contains("\"AddingNotes\":0,\"NoteUsers\":\"\"", second.GetStringAsync(poll + "&editmode=0&addingnote=0").Result);
            }
        }

        [Fact]
        public void A_state_changed_and_a_note_added_on_the_ticket_are_listed_in_its_history_and_counted_on_its_tab()
        {
            int ticket = NewTicket("Mouse sticks");
            using (HttpClient client = G12Client.Admin(site))
            {
                // changestates takes a JSON object keyed by ticket id; state=1 is listed as Closed
                // in the history below.
                G12Client.Post(client, "helpdesk/HelpdeskActions2.aspx?action=changestates&state=1", "change", "{\"" + ticket + "\":\"\"}");
                G12Client.Post(client, "helpdesk/HelpdeskActions2.aspx?action=sendmessage&tid=" + ticket, "txtmail", "Cleaned it", "notetype", "2");
                // The note id is read by ticket and notetype, so notes on other tickets don't
                // interfere.
                int note = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(noteid) FROM htblnotes WHERE ticketid = @p0 AND notetype = 2", ticket));
                string history = client.GetStringAsync(Actions + "gettickethistory&tid=" + ticket).Result;
                // The type 12 row carries the note id in its fifth place and must be followed
                // directly by a row of type 1.
                Assert.Matches("\\[12,\"[^\"]+\",\"[^\"]+\",\"\",\"" + note + "\",\"\",1,\"\",0,\"\",\"\",1,\"1\"\\],\\[1,", history);   // the internal note, then the state
                Assert.Contains("\"Closed\",\"background-color: #5C5C5C; color: #FFFFFF;\",\"\",1,", history);
                // Both history rows are counted in the poll's HistoryCount.
                Assert.Contains("\"HistoryCount\":2", client.GetStringAsync(Actions + "pollticket&tid=" + ticket + "&lastnoteid=0&lastfileid=0&lastscheduleid=0").Result);
            }
        }

        [Fact]
        public void The_history_lists_what_happened_to_the_ticket_and_the_minutes_worked_on_it()
        {
            int ticket = NewTicket("Screen flickers");
            // The note's timeworked of 95 comes back in the history answer's Emsg.
            Sql.Execute(site.Database, "INSERT INTO htblnotes (ticketid, userid, note, [date], notetype, timeworked) VALUES (@p0, 1, 'Cable swapped', GETDATE(), 2, 95)", ticket);
            // A type 4 history row with a reason is listed with that reason.
            Sql.Execute(site.Database, "INSERT INTO htblhistory (ticketid, [date], historytypeid, userid, reason) VALUES (@p0, GETDATE(), 4, 1, 'Asked by the user')", ticket);
            using (HttpClient client = G12Client.Admin(site))
            {
                string history = client.GetStringAsync(Actions + "gettickethistory&tid=" + ticket).Result;
                Assert.Contains("\"Error\":false,\"Emsg\":\"95\"", history);
                Assert.Contains("[4,\"", history);
                Assert.Contains("\"Asked by the user\",1,", history);
                // Ticket id 0 gives an error.
                Assert.Contains("\"Error\":true", client.GetStringAsync(Actions + "gettickethistory&tid=0").Result);
            }
        }

        [Fact]
        public void A_merge_a_duplicate_and_the_subscribers_and_cc_users_added_or_removed_are_listed_in_the_tickets_history()
        {
            int parent = NewTicket("Fan loud"), child = NewTicket("Fan loud again");
            // The names the history rows must show are read from the database: the user with id 1,
            // and the user behind agent 1.
            string admin = Convert.ToString(Sql.Scalar(site.Database, "SELECT name FROM htblusers WHERE userid = 1"));
            string agent = Convert.ToString(Sql.Scalar(site.Database, "SELECT htblusers.name FROM htblagents INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE agentid = 1"));
            using (HttpClient client = G12Client.Admin(site))
            {
                // ids joins the child and the parent with -, and parentid chooses the one that
                // stays.
                G12Client.Post(client, "helpdesk/HelpdeskActions2.aspx?action=mergetickets&ids=" + child + "-" + parent, "parentid", parent.ToString());
                G12Client.Post(client, Actions + "duplicateticket&id=" + parent, "duplicatedescription", "<p>Again</p>", "clientforcopydata", "1");
                // The duplicate is the newest ticket.
                int copy = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(ticketid) FROM htblticket"));
                G12Client.Post(client, Actions + "savefrmticket&id=" + parent, "editfrmsubscribers", "1|2");
                G12Client.Post(client, Actions + "savefrmticket&id=" + parent, "editfrmsubscribersremove", "1");
                G12Client.Post(client, Actions + "addccclient", "clientid", "1", "ticketid", parent.ToString());
                G12Client.Post(client, Actions + "deleteccuser&tid=" + parent + "&uid=1");
                string history = client.GetStringAsync(Actions + "gettickethistory&tid=" + parent).Result;
                // The placeholders fill in type, name, value, action and kind; by and when may be
                // any non-empty text, the reason must be empty and the status 1. For example,
                // string.Format(row, 38, "", "", copy, 0) needs a type 38 row with an empty name
                // and value, the copy's id as action and 0 as kind.
                string row = "\\[{0},\"[^\"]+\",\"[^\"]+\",\"{1}\",\"{2}\",\"\",1,\"{3}\",{4},";   // type, by, when, name, value, reason, status, action, kind
                // The .* between the rows fixes their order in the answer, from type 40 to the
                // type 9 row whose kind is the child's id.
                Assert.Matches(string.Format(row, 40, "", admin, "", 0) + ".*" + string.Format(row, 41, "", admin, "", 0) + ".*" + string.Format(row, 34, agent, "", "", 0)
                    + ".*" + string.Format(row, 32, agent, "", "", 2) + ".*" + string.Format(row, 38, "", "", copy, 0) + ".*" + string.Format(row, 9, "", "", "", child), history);
                // The copy's own history holds a type 39 row whose action is the parent's id.
                Assert.Matches(string.Format(row, 39, "", "", parent, 0), client.GetStringAsync(Actions + "gettickethistory&tid=" + copy).Result);
            }
        }
    }
}
