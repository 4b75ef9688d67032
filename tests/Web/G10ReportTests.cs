using System;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The report pages of G10 inside Reports.master: the assets' history, the database documentation and the general report page.</summary>
    [Collection("Web")]
    public class G10ReportTests
    {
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
                    int software = page.IndexOf("G10 History Tool");
                    int firstSeen = page.IndexOf("01/05/2098");
                    Assert.True(software > 0 && firstSeen > software, "the software change, then the first scan");
                    Assert.Contains("7.1", page.Substring(software, 200));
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

                page = Get(client, "reportGeneralTest.aspx?det=web50fullhistory&title=G10+full+history&@assetid=3");
                Assert.Contains("<h1>G10 full history</h1>", page);
                Assert.Contains("det=web50fullhistory&amp;%40assetid=3", page);
            }
        }
    }
}
