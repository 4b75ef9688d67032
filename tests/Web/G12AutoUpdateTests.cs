/*
 * Seeds the auto-update tables directly, then reads the pages listing updates found and install
 * history and checks their order, status text and filter. A second test drives the actions handler
 * that saves the maintenance window and reads it back on the form and on the summary page. Each
 * test's finally deletes every row in the tables it touched, not only its own.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    [Collection("Web")]
    public class G12AutoUpdateTests
    {
        /// <summary>
        /// The constant ends in "action=" so each request only appends the action name.
        /// </summary>
        private const string Actions = "configuration/AutoUpdate/AutoUpdateActions.aspx?action=";
        private readonly WebConsole site;

        public G12AutoUpdateTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void The_updates_found_and_the_installed_history_are_shown_newest_first_and_filtered()
        {
            Sql.Execute(site.Database, "INSERT INTO tsysAutoUpdateVersions (Version, DownloadTimestamp, Status) VALUES ('10.2.0.1', GETDATE(), 'Downloaded')");
            Sql.Execute(site.Database, "INSERT INTO tsysAutoUpdateVersions (Version, DownloadTimestamp, Status) VALUES ('10.10.0.1', NULL, 'None')");
            Sql.Execute(site.Database, "INSERT INTO tsysAutoUpdateHistory (Description, Version, InstallationDate, ScanServer, Status) VALUES ('Update to 10.1', '10.1.0.1', GETDATE(), 'S1', 'Installed')");
            Sql.Execute(site.Database, "INSERT INTO tsysAutoUpdateHistory (Description, Version, InstallationDate, ScanServer, Status) VALUES ('Update to 10.0', '10.0.0.1', DATEADD(d, -1, GETDATE()), 'S1', 'ManualUpdateRequired')");
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                Assert.Contains("<div id=\"navigationLeft\">", client.GetStringAsync("configuration/AutoUpdate/Default.aspx").Result);
                string found = client.GetStringAsync("configuration/AutoUpdate/AutoUpdatesFound.aspx").Result;
                Assert.True(found.IndexOf(">10.10.0.1<") < found.IndexOf(">10.2.0.1<"));
                Assert.Contains("Downloaded", found);

                string history = client.GetStringAsync("configuration/AutoUpdate/AutoUpdateHistory.aspx").Result;
                Assert.True(history.IndexOf(">10.1.0.1<") < history.IndexOf(">10.0.0.1<"));
                // The stored status ManualUpdateRequired is shown as separate words.
                Assert.Contains("Manual update required", history);
                Assert.DoesNotContain(">10.1.0.1<", client.GetStringAsync("configuration/AutoUpdate/AutoUpdateHistory.aspx?filter5=ManualUpdateRequired").Result);
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tsysAutoUpdateVersions");
                Sql.Execute(site.Database, "DELETE FROM tsysAutoUpdateHistory");
            }
        }

        [Fact]
        public void The_maintenance_window_is_saved_and_shown_again_and_one_without_a_day_is_refused()
        {
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                // The day1 and day3 boxes plus 04:15 must be accepted; the summary below reads
                // them as Monday and Wednesday.
                Assert.Contains("\"Error\":false", G12Client.Post(client, Actions + "changemaintenanceperiod", "__VIEWSTATE", "", "day1", "on", "day3", "on", "autoUpdateTime", "04:15"));
                string form = client.GetStringAsync(Actions + "changemaintenanceperiod").Result;
                // Only the days that were posted come back checked; day2 stays unchecked.
                Assert.Contains("id=\"day3\" name=\"day3\" checked=\"checked\"", form);
                Assert.DoesNotContain("id=\"day2\" name=\"day2\" checked=\"checked\"", form);
                Assert.Contains("value=\"04:15\"", form);
                Assert.Contains("Maintenance window: Monday, Wednesday", client.GetStringAsync("configuration/AutoUpdate/Default.aspx").Result);

                // days is a seven-flag string, one flag per day; all zeros means no day, so no
                // next occurrence can be given and the reply is an error.
                Assert.Contains("\"Error\":true", G12Client.Post(client, Actions + "getnextoccurrence", "days", "0000000", "time", "04:15"));
                // Saving with no day box checked is refused.
                Assert.Contains("\"Error\":true", G12Client.Post(client, Actions + "changemaintenanceperiod", "__VIEWSTATE", "", "autoUpdateTime", "04:15"));
            }
            finally
            {
                // Removing the saved config returns the window to its state before the test.
                Sql.Execute(site.Database, "DELETE FROM tsysAutoUpdateConfig");
            }
        }
    }
}
