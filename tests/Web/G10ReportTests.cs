/*
 * Drives three report pages over HTTP and checks their HTML or JSON against rows the tests write
 * into site.Database. The history test seeds an asset and one software change with far-future
 * dates and reads their order from text positions, and the documentation test only reads. The
 * editor test posts queries to a query builder instance whose aqbid is scraped from the page,
 * saves a report, then opens it by the det the save answers. Seeded rows are deleted in finally
 * blocks, so a failed assertion does not leave them for later runs.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.Web
{
    /// <summary>The report pages of G10 inside Reports.master: the assets' history, the database documentation and the general report page.</summary>
    [Collection("Web")]
    public class G10ReportTests
    {
        /// <summary>
        /// xUnit runs the tests of one collection one after another, so these inserts do not race
        /// with other tests of the Web collection.
        /// </summary>
        private readonly WebConsole site;

        public G10ReportTests(WebConsole site)
        {
            this.site = site;
        }

        private static string Get(HttpClient client, string url)
        {
            HttpResponseMessage response = client.GetAsync(url).Result;
            Assert.True(response.StatusCode == HttpStatusCode.OK, url + ": " + response.StatusCode);
            return response.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void History_shows_each_assets_first_scan_and_software_changes_newest_first_a_page_at_a_time()
        {
            // Dates in 2098 sort these entries ahead of any real data, which lets the test find
            // them on the first page of a newest-first list.
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Firstseen) VALUES ('G10-HIST', 'G10-HIST', -1, '2098-05-01 10:00:00')");
            int asset = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT AssetID FROM tblAssets WHERE AssetUnique = 'G10-HIST'"));
            Sql.Execute(site.Database, "INSERT INTO tblSoftwareUni (softwareName, SoftwarePublisher) VALUES ('G10 History Tool', 'G10 Soft')");
            int soft = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT SoftID FROM tblSoftwareUni WHERE softwareName = 'G10 History Tool'"));
            Sql.Execute(site.Database, "INSERT INTO tblSoftwareHist (AssetID, softid, softwareVersion, Action, Lastchanged) VALUES (@p0, @p1, '7.1', 1, '2098-06-01 09:00:00')", asset, soft);
            try
            {
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    string page = Get(client, "Report/history.aspx");
                    Assert.Contains("navigationLeft", page);
                    // IndexOf gives -1 for missing text, so software > 0 proves the name is
                    // present. firstSeen > software then means the June 2098 software change is
                    // printed before the May 2098 first scan, whose date is looked for as
                    // day/month/year.
                    int software = page.IndexOf("G10 History Tool");
                    int firstSeen = page.IndexOf("01/05/2098");
                    Assert.True(software > 0 && firstSeen > software, "the software change, then the first scan");
                    // The version must appear within the 200 characters after the name, that is,
                    // on the same entry.
                    Assert.Contains("7.1", page.Substring(software, 200));
                    // The page selected by start=1 must no longer show the change.
                    Assert.DoesNotContain("G10 History Tool", Get(client, "Report/history.aspx?start=1"));
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tblSoftwareHist WHERE AssetID = @p0", asset);
                Sql.Execute(site.Database, "DELETE FROM tblAssets WHERE AssetID = @p0", asset);
            }
        }

        [Fact]
        public void Database_documentation_lists_the_tables_and_the_general_report_page_its_report()
        {
            using (HttpClient client = G11DashboardTests.Admin(site))
            {
                string page = Get(client, "Report/DatabaseDocumentation.aspx");
                Assert.Contains("navigationLeft", page);
                Assert.Contains("<td>tblAssets</td>", page);
                Assert.Contains("<td>tblSqlLicenses</td>", page);

                // The + signs in title decode to spaces in the heading. The @assetid parameter
                // comes back in a link with @ percent-encoded as %40 and & HTML-encoded as &amp;.
                page = Get(client, "reportGeneralTest.aspx?det=web50fullhistory&title=G10+full+history&@assetid=3");
                Assert.Contains("<h1>G10 full history</h1>", page);
                Assert.Contains("det=web50fullhistory&amp;%40assetid=3", page);
            }
        }

        [Fact]
        public void A_report_saved_in_the_editor_runs_in_the_reports_master_and_a_bad_query_or_title_answers_its_message()
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('G10-REP', 'G10-REP', -1)");
            string det = null;
            try
            {
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    string page = Get(client, "Report/editreport.aspx");
                    Assert.Contains("Create new report", page);
                    // The editor page names its query builder instance in script as aqbid: '...',
                    // and every later query and action call refers to that id; an unmatched
                    // pattern gives an empty string, not an exception.
                    string qbid = Regex.Match(page, "aqbid: '(\\w+)'").Groups[1].Value;
                    string actions = "Report/EditReportActions.aspx?action=";
                    // SQL is set on the builder through its handler first, and testquery then
                    // checks whatever query the instance holds, so each handler Post must come
                    // before the check it belongs to.
                    G11DashboardTests.Post(client, "ActiveQueryBuilder/Handler.ashx", "id", qbid, "sql", "Delete From tblAssets");
                    Assert.Contains("\"Error\":true,\"Emsg\":\"A report's query must be a SELECT statement.\"", G11DashboardTests.Post(client, actions + "testquery", "qbid", qbid));
                    G11DashboardTests.Post(client, "ActiveQueryBuilder/Handler.ashx", "id", qbid, "sql", "Select tblAssets.AssetName From tblNoSuchTable");
                    Assert.Contains("\"Error\":true", G11DashboardTests.Post(client, actions + "testquery", "qbid", qbid));
                    Assert.Contains("\"Error\":true,\"Emsg\":\"Please enter a title", G11DashboardTests.Post(client, actions + "isacceptedtitle", "title", ""));

                    G11DashboardTests.Post(client, "ActiveQueryBuilder/Handler.ashx", "id", qbid, "sql", "Select tblAssets.AssetName From tblAssets Where tblAssets.AssetUnique = 'G10-REP'");
                    // det is posted empty and the answer carries the new report's det; the title
                    // goes in percent-encoded and comes back with spaces on the report page.
                    string saved = G11DashboardTests.Post(client, actions + "savereport", "title", "G10%20editor%20report", "qbid", qbid, "det", "");
                    Assert.Contains("\"Error\":false,\"Emsg\":\"Report saved.\"", saved);
                    det = Regex.Match(saved, "\"Det\":\"(\\w+)\"").Groups[1].Value;
                    G11DashboardTests.Post(client, actions + "freeaqb", "aqbid", qbid);

                    page = Get(client, "Report/report.aspx?det=" + det);
                    Assert.Contains("<title>G10 editor report</title>", page);
                    Assert.Contains("Report/history.aspx", page);
                    Assert.Contains("ReportInsert.aspx?det=" + det, page);
                    // The Where clause limits the result to the seeded asset, so the JSON rows are
                    // exactly one row holding its name.
                    Assert.Contains("[[\"G10-REP\"]]", client.GetStringAsync("ReportJson.aspx?det=" + det + "&top=250&page=1").Result);

                    page = Get(client, "Report/editreport.aspx?det=" + det);
                    Assert.Contains("Edit report: G10 editor report", page);
                    Assert.Contains("tblAssets.AssetUnique = \\u0027G10-REP\\u0027", page);
                    G11DashboardTests.Post(client, actions + "freeaqb", "aqbid", Regex.Match(page, "aqbid: '(\\w+)'").Groups[1].Value);
                }
            }
            finally
            {
                // det is still null if the test stopped before the save answered, and the ?? keeps
                // the parameter non-null. The saved report is removed from tsysreports and as the
                // object named by det from tsysDBObjects.
                Sql.Execute(site.Database, "DELETE FROM tsysreports WHERE Reportquery = @p0", det ?? "");
                Sql.Execute(site.Database, "DELETE FROM tsysDBObjects WHERE DBObjName = @p0", det ?? "");
                Sql.Execute(site.Database, "DELETE FROM tblAssets WHERE AssetUnique = 'G10-REP'");
            }
        }
    }
}
