/*
 * Exercises the helpdesk calendar through its action URL as a logged-in admin: opening, saving,
 * listing, moving and deleting events. Save builds the form the calendar posts for 3 March 2031
 * and lets each test append fields such as repeats or delete, and Feed asks the schedule action
 * for every event of 2031. Each test finds its new event as the highest scheduleid, so a test
 * reads that id right after its own save. The tests delete the events they create, and the feed
 * checks look for exact JSON fragments with local times.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The helpdesk calendar (G03): its page in the helpdesk master and its actions.</summary>
    [Collection("Web")]
    public class G03CalendarTests
    {
        /// <summary>
        /// Every calendar request is this page with its action appended.
        /// </summary>
        private const string Actions = "Calendar/CalendarActions.aspx?action=";
        private readonly WebConsole site;

        public G03CalendarTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>The events of 2031 as the calendar script asks for them.</summary>
        private static string Feed(HttpClient client, string filters = "")
        {
            // Milliseconds from the Unix epoch to 1 January 2031: 22,280 days, or
            // 1,924,992,000,000 ms.
            long start = (long)(new DateTime(2031, 1, 1) - new DateTime(1970, 1, 1)).TotalMilliseconds;
            // The end is 365 days of 86,400,000 ms later, which covers all of 2031 since it is not
            // a leap year; filters is appended to the search parameter.
            return G03KnowledgebaseTests.Post(client, Actions + "schedule&search=" + filters, "start", start.ToString(), "end", (start + 365L * 86400000).ToString());
        }

        /// <summary>
        /// Posts an event form for 3 March 2031 between start and end, owned by agent 1 with edit
        /// rights, and returns the answer text.
        /// </summary>
        private static string Save(HttpClient client, string url, string title, string start, string end, params string[] more)
        {
            // Names and values alternate, as the shared Post expects.
            var fields = new[] { "title", title, "type", "1", "startdate", "03/03/2031", "txtStart", start, "enddate", "03/03/2031", "txtEnd", end, "reminder", "0",
                "agents", "{\"1\":{\"id\":1,\"editAllowed\":true}}" };
            // The base fields come first and the caller's extra pairs follow them.
            string[] all = new string[fields.Length + more.Length];
            fields.CopyTo(all, 0);
            more.CopyTo(all, fields.Length);
            return G03KnowledgebaseTests.Post(client, url, all);
        }

        [Fact]
        public void An_event_saved_through_the_form_shows_in_the_calendar_opens_again_and_moves_until_it_is_deleted()
        {
            // Each test logs in on a fresh client as admin.
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                string page = client.GetStringAsync("Calendar/Default.aspx").Result;
                Assert.Contains("id=\"tickettabs\"", page);                                     // inside the helpdesk master
                Assert.Contains("<tr data-typeid=\"1\" title=\"Appointment\"", page);                  // the event types to filter on
                // A GET of scheduleinfo with a date returns the empty event form.
                Assert.Contains("id=\"frmScheduleEvent\"", client.GetStringAsync(Actions + "scheduleinfo&allday=0&date=2031-3-3%2010%3A00").Result);

                // The save is posted to the same URL the form was opened with.
                string saved = Save(client, Actions + "scheduleinfo&allday=0&date=2031-3-3%2010%3A00", "Printer visit", "10:00", "11:30", "description", "bring toner");
                // The highest scheduleid is taken to be the event just saved.
                int id = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(scheduleid) FROM htblschedule"));
                // The answer lists title, description, id, start and end as one-element arrays,
                // with the dates combined from the posted date and times.
                Assert.Contains("[[\"Printer visit\"],[\"bring toner\"],[" + id + "],[\"2031-03-03T10:00:00\"],[\"2031-03-03T11:30:00\"]", saved);
                Assert.Contains("{\"id\":" + id + ",\"title\":\"Printer visit\",\"start\":\"2031-03-03T10:00:00\",\"end\":\"2031-03-03T11:30:00\"", Feed(client));
                // The event belongs only to agent 1, so filtering on agent 999 leaves it out.
                Assert.DoesNotContain("\"id\":" + id + ",", Feed(client, "&agents=999"));
                // Opening the saved event by id fills its form with its title.
                Assert.Contains("value=\"Printer visit\"", client.GetStringAsync(Actions + "scheduleinfo&id=" + id).Result);

                // Dragging by one day and 30 minutes answers "1".
                Assert.Equal("1", G03KnowledgebaseTests.Post(client, Actions + "eventdrop", "id", id.ToString(), "days", "1", "minutes", "30", "allday", "0"));
                // Both ends move by the same amount: 10:00 and 11:30 on the 3rd become 10:30 and
                // 12:00 on the 4th.
                Assert.Contains("\"start\":\"2031-03-04T10:30:00\",\"end\":\"2031-03-04T12:00:00\"", Feed(client));
                G03KnowledgebaseTests.Post(client, Actions + "deleteevent&id=" + id);
                Assert.DoesNotContain("\"id\":" + id + ",", Feed(client));
            }
        }

        [Fact]
        public void An_event_deleted_from_its_form_is_gone_and_answers_the_reminder_row_that_the_script_reads()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                Save(client, Actions + "scheduleinfo", "Cancelled visit", "14:00", "15:00");
                // Read right after the save so it is this test's event.
                object id = Sql.Scalar(site.Database, "SELECT MAX(scheduleid) FROM htblschedule");
                // Posting the form of an existing event with delete=true removes it instead of
                // saving it.
                string answer = Save(client, Actions + "scheduleinfo&id=" + id, "Cancelled visit", "14:00", "15:00", "delete", "true");
                // The answer is parsed as JSON, and the entry at index 13 of AddedRows must start
                // with "True".
                Assert.Equal("True", (string)Newtonsoft.Json.Linq.JObject.Parse(answer)["AddedRows"][13][0]);
                Assert.DoesNotContain("\"title\":\"Cancelled visit\"", Feed(client));
            }
        }

        [Fact]
        public void A_form_without_a_title_or_ending_before_it_starts_answers_with_its_message_and_saves_nothing()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // The count before, to prove the rejected forms store nothing.
                object before = Sql.Scalar(site.Database, "SELECT COUNT(*) FROM htblschedule");
                // A title of only a space counts as missing.
                Assert.Contains("\"Error\":true,\"Emsg\":\"Please fill in a title\"", Save(client, Actions + "scheduleinfo", " ", "10:00", "11:00"));
                // 11:00 to 10:00 on the same day ends before it starts.
                Assert.Contains("\"Error\":true,\"Emsg\":\"The end date must be after the start date\"", Save(client, Actions + "scheduleinfo", "Late", "11:00", "10:00"));
                Assert.Equal(before, Sql.Scalar(site.Database, "SELECT COUNT(*) FROM htblschedule"));
            }
        }

        [Fact]
        public void A_weekly_event_comes_back_on_its_weekdays_until_its_occurrences_run_out()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // 3 March 2031 is a Monday: Mondays and Wednesdays, four times
                Save(client, Actions + "scheduleinfo", "Stand-up", "09:00", "09:15", "repeat", "on", "repeattype", "2", "amount", "1",
                    "weekday1", "on", "weekday3", "on", "ends", "2", "occurrences", "4");
                // Four occurrences: Monday 3rd, Wednesday 5th, Monday 10th and Wednesday 12th of
                // March.
                string feed = Feed(client);
                foreach (string day in new[] { "03", "05", "10", "12" })
                    Assert.Contains("\"title\":\"Stand-up\",\"start\":\"2031-03-" + day + "T09:00:00\"", feed);
                // Monday 17 March would be a fifth occurrence, so it must not appear.
                Assert.DoesNotContain("\"start\":\"2031-03-17T09:00:00\"", feed);
                // The highest scheduleid is still this test's event, since nothing was saved after
                // it.
                G03KnowledgebaseTests.Post(client, Actions + "deleteevent&id=" + Sql.Scalar(site.Database, "SELECT MAX(scheduleid) FROM htblschedule"));
            }
        }

        [Fact]
        public void A_monthly_event_on_the_second_Tuesday_comes_back_on_it_and_opens_again_in_its_form()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // Three occurrences with repeatby 0 and the month-weekday fields, starting on
                // Monday 3 March 2031.
                Save(client, Actions + "scheduleinfo", "Patch day", "18:00", "19:00", "repeat", "on", "repeattype", "3", "amount", "1", "repeatby", "0",
                    "monthday", "1", "monthweekday", "2", "monthweekdayday", "2", "ends", "2", "occurrences", "3");
                object id = Sql.Scalar(site.Database, "SELECT MAX(scheduleid) FROM htblschedule");
                string feed = Feed(client);
                // The start day itself, then the second Tuesdays of March (11th) and April (8th).
                foreach (string day in new[] { "03-03", "03-11", "04-08" })
                    Assert.Contains("\"title\":\"Patch day\",\"start\":\"2031-" + day + "T18:00:00\"", feed);
                // A fourth date in May would exceed the three occurrences.
                Assert.DoesNotContain("\"title\":\"Patch day\",\"start\":\"2031-05-", feed);
                string form = client.GetStringAsync(Actions + "scheduleinfo&id=" + id).Result;
                // Reopened, the form has the repeatby radio with value 0 checked again.
                Assert.Contains("id=\"repeatby1\" name=\"repeatby\" value=\"0\" checked=\"checked\"", form);
                G03KnowledgebaseTests.Post(client, Actions + "deleteevent&id=" + id);
            }
        }
    }
}
