/*
 * Checks the time schedules of a mailed report: the add dialog, the searchable list, and linking a
 * schedule and then clearing it. It inserts a report with Sendmail = 1 and a one-time schedule,
 * then drives Emailactions.aspx through the Admin client with the Get and Post helpers and reads
 * the result on the alerts' Default page. The links are kept in tsysReportSchedules under the
 * report query, and finally removes them before the schedule and the report.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The time schedules of a mailed report (Emailactions.aspx: gettimeschedules, addalerttimeschedules).</summary>
    [Collection("Web")]
    public class G10AlertSchedulesTests
    {
        private readonly WebConsole site;

        public G10AlertSchedulesTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_mailed_reports_time_schedules_chosen_show_in_its_row_until_they_are_cleared()
        {
            Sql.Execute(site.Database, "INSERT INTO tsysreports (Reportquery, Reporttitle, Total, Sendmail) VALUES ('web50g10sched', 'G10 scheduled report', 0, 1)");
            Sql.Execute(site.Database, "INSERT INTO tsysPackageSchedules (ScheduleName, StartTime, ExecutionMode) VALUES ('G10 Monday mail', GETDATE(), 'Once')");
            // The ScheduleID is kept as a string because it is pasted into query strings and into
            // the expected DT_RowId.
            string schedule = Sql.Scalar(site.Database, "SELECT MAX(ScheduleID) FROM tsysPackageSchedules WHERE ScheduleName = 'G10 Monday mail'").ToString();
            try
            {
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    string actions = "configuration/Emailalerts/Emailactions.aspx?action=";
                    Assert.Contains("addTimeScheduletable", G10SoftwareTests.Get(client, actions + "addtimeschedules&reportquery=web50g10sched"));
                    // The list answers the DataTables server-side protocol. sEcho=3 must come back
                    // unchanged, and sSearch_1 filters the second column. The lower-case "g10
                    // monday" still matching "G10 Monday mail" shows that the search ignores case.
                    string list = G10SoftwareTests.Get(client, actions + "gettimeschedules&reportquery=web50g10sched&sEcho=3&sSearch_1=g10 monday");
                    Assert.Contains("\"sEcho\":3,\"iTotalRecords\":1,", list);
                    // Each row's id is "timeschedule_" followed by the ScheduleID.
                    Assert.Contains("\"DT_RowId\":\"timeschedule_" + schedule + "\"", list);

                    Assert.Contains("\"Error\":false", G11DashboardTests.Post(client, actions + "addalerttimeschedules&selectedtimeschedules=" + schedule + "&reportquery=web50g10sched"));
                    string page = G10SoftwareTests.Get(client, "configuration/Emailalerts/Default.aspx");
                    Assert.Contains("G10 Monday mail", page);
                    // Posting the id 0 as the only selection clears the report's schedules. After
                    // that the alerts page no longer names the schedule.
                    G11DashboardTests.Post(client, actions + "addalerttimeschedules&selectedtimeschedules=0&reportquery=web50g10sched");
                    Assert.DoesNotContain("G10 Monday mail", G10SoftwareTests.Get(client, "configuration/Emailalerts/Default.aspx"));
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tsysReportSchedules WHERE AlertId = 'web50g10sched'");
                Sql.Execute(site.Database, "DELETE FROM tsysPackageSchedules WHERE ScheduleName = 'G10 Monday mail'");
                Sql.Execute(site.Database, "DELETE FROM tsysreports WHERE Reportquery = 'web50g10sched'");
            }
        }
    }
}
