/*
 * Drives the performance targets' actions over HTTP as a logged-in admin and checks what they
 * leave in the database, in their JSON answers and in the rendered page. Each test seeds rows with
 * Sql first, either an asset group to point a target at or a target with its scans. It posts
 * through G06ScanningTargetsTests.Post, then reads the results back. The add test scrapes an
 * anti-forgery token from a page before its posts and shows that a post with a wrong token is
 * refused.
 */
using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.Web
{
    /// <summary>The performance scanning targets' actions (Scanning/PerformanceScanning/PerformanceActions.aspx, dispatched by PageBase).</summary>
    [Collection("Web")]
    public class G06PerformanceTargetsTests
    {
        /// <summary>
        /// Query-string prefix of the actions page; each call appends an action name, and further
        /// parameters follow it with &amp;.
        /// </summary>
        private const string Actions = "Scanning/PerformanceScanning/PerformanceActions.aspx?action=";
        private readonly WebConsole site;

        /// <summary>
        /// xUnit passes the site in through the constructor, and it does not run tests of the "Web"
        /// collection in parallel with one another, so rows written by one test are not raced by
        /// another.
        /// </summary>
        public G06PerformanceTargetsTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_target_is_added_with_its_form_edited_renamed_and_deleted_and_each_post_needs_the_pages_token()
        {
            // The insert returns no id, so the next line reads the newest group id with MAX; this
            // relies on the serial run of the collection.
            Sql.Execute(site.Database, "INSERT INTO tblAssetGroups (AssetGroup, Dynamic) VALUES ('Perf servers', 0)");
            object group = Sql.Scalar(site.Database, "SELECT MAX(AssetGroupID) FROM tblAssetGroups");
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // With isLoad=true the action answers its add form, whose asset group list must
                // already offer the group just inserted.
                string form = client.GetStringAsync(Actions + "AddPerformanceTarget&isLoad=true").Result;
                Assert.Contains("<option value=\"" + group + "\" >Perf servers</option>", form);
                // The token is read from the hidden __RequestVerificationToken field of the
                // scanning queue page, and the performance actions accept it, so a token from
                // another page passes their check.
                string token = Regex.Match(client.GetStringAsync("Scanning/ScanningQueue/").Result, "name=\"__RequestVerificationToken\" value=\"([^\"]*)\"").Groups[1].Value;

                // A wrong token gets the verification error even though the rest of the form is
                // incomplete.
                Assert.Contains("\"Emsg\":\"The request could not be verified.", G06ScanningTargetsTests.Post(client, Actions + "AddPerformanceTarget", "name", "Perf", "__RequestVerificationToken", "wrong"));
                // 0 hours and 5 minutes make an interval of 5 minutes, below the 15-minute floor,
                // so the target is refused although the token and group are valid.
                Assert.Contains("\"Emsg\":\"The interval must be at least 15 minutes.\"", G06ScanningTargetsTests.Post(client, Actions + "AddPerformanceTarget",
                    "__RequestVerificationToken", token, "name", "Perf", "targetGroupType", "1", "assetGroup", group.ToString(), "intervalHours", "0", "intervalMin", "5", "performanceGroup512", "on"));
                // 1 hour and 30 minutes give an interval of 90 minutes, and two metric groups are
                // checked.
                string added = G06ScanningTargetsTests.Post(client, Actions + "AddPerformanceTarget", "__RequestVerificationToken", token, "name", "Perf", "targetGroupType", "1",
                    "assetGroup", group.ToString(), "intervalHours", "1", "intervalMin", "30", "performanceGroup512", "on", "performanceGroup2048", "on");
                // The row is found by its derived values: Interval 90, and Metrics 2560, which is
                // 512 + 2048, the numbers in the names of the two checked boxes.
                object id = Sql.Scalar(site.Database, "SELECT Id FROM tblPerformanceCounterTargets WHERE Name = 'Perf' AND Interval = 90 AND Metrics = 2560 AND AssetGroupId = @p0", group);
                // The answer carries the new list row: the id, an enabled checkbox, the name, the
                // group type, the group's name, the labels of the checked metric groups and the
                // interval spelled out in hours and minutes.
                Assert.Contains("[\"" + id + "\",\"<input type='checkbox' title='Enabled' checked />\",\"Perf\",\"AssetGroup\",\"Perf servers\",\"CPU and memory, Hardware\",\"1 hour(s) 30 minute(s)\"", added);

                // The edit form, addressed by TargetId, loads the saved name into its field.
                Assert.Contains("value=\"Perf\"", client.GetStringAsync(Actions + "EditPerformanceTarget&isLoad=true&TargetId=" + id).Result);
                // TblPerformanceTargets renames in place from TargetId and Value and echoes the
                // new value as a one-cell table.
                Assert.Contains("[[\"Perf renamed\"]]", G06ScanningTargetsTests.Post(client, Actions + "TblPerformanceTargets", "__RequestVerificationToken", token, "TargetId", id.ToString(), "Value", "Perf renamed"));
                G06ScanningTargetsTests.Post(client, Actions + "DeletePerformanceTarget", "__RequestVerificationToken", token, "TargetId", id.ToString());
                // After the delete, a lookup of the id finds no row.
                Assert.Null(Sql.Scalar(site.Database, "SELECT Id FROM tblPerformanceCounterTargets WHERE Id = @p0", id));
                // The LIKE pattern matches both "Perf" and "Perf renamed". After the two refused
                // posts and the add, rename and delete, exactly two web log rows match it.
                Assert.Equal(2, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysWebLog WHERE Description LIKE '%performance target: Perf%'")));
            }
        }

        /// <summary>
        /// Checks the server-rendered list of the page itself rather than an action's JSON, after
        /// adding a target through the action.
        /// </summary>
        [Fact]
        public void The_page_lists_a_target_that_the_actions_added()
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssetGroups (AssetGroup, Dynamic) VALUES ('Listed servers', 0)");
            object group = Sql.Scalar(site.Database, "SELECT MAX(AssetGroupID) FROM tblAssetGroups");
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // Here the token comes from the performance scanning page itself.
                string token = Regex.Match(client.GetStringAsync("Scanning/PerformanceScanning/").Result, "name=\"__RequestVerificationToken\" value=\"([^\"]*)\"").Groups[1].Value;
                // 0 hours and 15 minutes sit exactly on the floor, so this target is accepted.
                G06ScanningTargetsTests.Post(client, Actions + "AddPerformanceTarget", "__RequestVerificationToken", token, "name", "Listed target", "targetGroupType", "1",
                    "assetGroup", group.ToString(), "intervalHours", "0", "intervalMin", "15", "performanceGroup2048", "on");
                // The target is looked up by name alone, so no other row may carry this name.
                object id = Sql.Scalar(site.Database, "SELECT Id FROM tblPerformanceCounterTargets WHERE Name = 'Listed target'");

                string page = client.GetStringAsync("Scanning/PerformanceScanning/").Result;
                // List cells are picked out by their axis attribute; the id cell has the dummy
                // class and the group's cell the lock class.
                Assert.Contains("<td class=\"dummy\" axis=\"TargetId\">" + id + "</td>", page);
                Assert.Contains("<td axis=\"Name\">Listed target</td>", page);
                Assert.Contains("<td class=\"lock\">Listed servers</td>", page);
            }
        }

        /// <summary>
        /// The target and its scans are seeded straight into the tables. LastScans is posted
        /// without a token and still answers.
        /// </summary>
        [Fact]
        public void Show_last_scans_answers_the_targets_run_on_each_scanning_server_in_the_users_format()
        {
            Sql.Execute(site.Database, "INSERT INTO tblPerformanceCounterTargets (Name, TargetGroupType, Metrics) VALUES ('Scanned target', 3, 512)");
            object id = Sql.Scalar(site.Database, "SELECT MAX(Id) FROM tblPerformanceCounterTargets");
            // Both scans share one time. scan02 is inserted first and carries an error text, while
            // scan01 has an empty one.
            Sql.Execute(site.Database, "INSERT INTO tblPerformanceCounterTargetScans (PerformanceCounterTargetId, ScanServer, ErrorText, Lastscanned) VALUES (@p0, 'scan02', 'Invalid target group type', @p1), (@p0, 'scan01', '', @p1)",
                id, new DateTime(2024, 3, 5, 14, 7, 9));
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // The answer lists scan01 before scan02, the reverse of the insert order. It shows
                // the time day first with seconds, and it keeps the empty error text as an empty
                // string.
                Assert.Contains("\"ReturnObject\":[{\"ScanServer\":\"scan01\",\"LastScanned\":\"05/03/2024 14:07:09\",\"ErrorText\":\"\"},{\"ScanServer\":\"scan02\",\"LastScanned\":\"05/03/2024 14:07:09\",\"ErrorText\":\"Invalid target group type\"}]",
                    G06ScanningTargetsTests.Post(client, Actions + "LastScans", "TargetId", id.ToString()));
            }
        }
    }
}
