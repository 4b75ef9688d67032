/*
 * Checks three pages by seeding rows directly with Sql, signing in as admin through a client from
 * the shared WebConsole fixture, and then matching the served HTML, the headers or the database
 * state. The fixture comes in through the xUnit "Web" collection, so every test class in that
 * collection shares one running site and one database. Rows inserted here are not removed
 * afterwards, so each lookup narrows by a distinctive name and takes the highest id.
 */
using System;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>An asset's printable report (reportdet.aspx) and the pages beside it: Compilecheck.aspx, Upgrade.aspx and
    /// the exports of a licence compliance page (exportlicenses.aspx) and of a report (ExportFile.aspx).</summary>
    [Collection("Web")]
    public class G01ReportsDetTests
    {
        /// <summary>
        /// Running site and database shared by the "Web" collection; every request and Sql call in
        /// this class goes through it.
        /// </summary>
        private readonly WebConsole site;

        public G01ReportsDetTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void An_assets_report_shows_its_scanned_rows()
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Domain, Memory) VALUES ('REPORTDET-PC', 'REPORTDET-PC', -1, 'repdom', 8192)");
            // MAX over the name picks the row just inserted even if an earlier run left one with
            // the same name; the id then serves as @p0 for the child rows and in the page's query
            // string.
            object id = Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets WHERE AssetName = 'REPORTDET-PC'");
            Sql.Execute(site.Database, "INSERT INTO tblOperatingsystem (AssetID, Caption, WindowsDirectory, RegisteredUser) VALUES (@p0, 'Windows(R) Test Edition', 'C:\\Windows', 'rep owner')", id);
            Sql.Execute(site.Database, "INSERT INTO tblPROCESSOR (AssetID, Name, Manufacturer, MaxClockSpeed) VALUES (@p0, 'Test(R) CPU(TM) 9', 'CpuMaker', 3200)", id);
            Sql.Execute(site.Database, "INSERT INTO tblSoftwareUni (softwareName, SoftwarePublisher) VALUES ('Reportdet Suite', 'Rep Publisher')");
            // The SoftID comes from a subquery on the tblSoftwareUni row just added, which links
            // the installed version to that name and publisher.
            Sql.Execute(site.Database, "INSERT INTO tblSoftware (AssetID, softID, softwareVersion) VALUES (@p0, (SELECT MAX(SoftID) FROM tblSoftwareUni WHERE softwareName = 'Reportdet Suite'), '4.2.1')", id);
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                string page = client.GetStringAsync("reportdet.aspx?print=1&AssetID=" + id).Result;
                Assert.Contains("<span class=\"bigt\" >REPORTDET-PC</span>", page);
                // The page drops the "(R)" and "(TM)" marks stored in the rows, so "Windows(R)
                // Test Edition" is expected as "Windows Test Edition" and the processor as "Test
                // CPU 9".
                Assert.Contains("Windows Test Edition", page);
                Assert.Contains("rep owner", page);
                Assert.Contains("repdom", page);
                Assert.Contains("Test CPU 9", page);
                // MaxClockSpeed 3200 is shown with the "Mhz" unit appended.
                Assert.Contains("3200 Mhz", page);
                Assert.Contains("Reportdet Suite", page);
                Assert.Contains("4.2.1", page);
            }
        }

        [Fact]
        public void The_update_check_is_stamped_and_the_compile_check_answers()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // Clearing the stamp first means the NOT NULL checks below can only pass if this
                // request wrote it.
                Sql.Execute(site.Database, "UPDATE tsysUpdateDates SET UpdateDate = NULL WHERE TableName = 'AssetStates'");
                Assert.Equal(HttpStatusCode.OK, client.GetAsync("Upgrade.aspx?action=lastupdatecheck").Result.StatusCode);
                // A NULL column read back compares equal to DBNull.Value, so this check fails
                // unless the page stamped the AssetStates row; the next check also requires
                // tsysConfig.LastUpdateCheck to be set.
                Assert.NotEqual(DBNull.Value, Sql.Scalar(site.Database, "SELECT UpdateDate FROM tsysUpdateDates WHERE TableName = 'AssetStates'"));
                Assert.NotEqual(DBNull.Value, Sql.Scalar(site.Database, "SELECT LastUpdateCheck FROM tsysConfig"));
                // After trimming whitespace, the compile check must answer with four dot-separated
                // numbers, such as 1.2.3.4.
                Assert.Matches(@"^\d+\.\d+\.\d+\.\d+$", client.GetStringAsync("Compilecheck.aspx").Result.Trim());
            }
        }

        [Fact]
        public void A_licence_compliance_page_and_a_report_are_exported_and_an_unknown_page_is_refused()
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('EXPORTFILE-PC', 'EXPORTFILE-PC', -1)");
            // This is a stored query named g01cexportfile with an @name parameter; ExportFile.aspx
            // looks it up through the det argument.
            Sql.Execute(site.Database, "INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('g01cexportfile', 'SELECT AssetName FROM tblAssets WHERE AssetName = @name')");
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // The query-string key "@name" supplies the query's @name parameter, so only the
                // EXPORTFILE-PC row comes back.
                HttpResponseMessage file = client.GetAsync("ExportFile.aspx?type=xls&det=g01cexportfile&@name=EXPORTFILE-PC").Result;
                Assert.Equal("application/vnd.ms-excel", file.Content.Headers.ContentType.MediaType);
                // The export is an HTML table served with the Excel media type: a header row with
                // the column name, then one row per result.
                Assert.Contains("<th>AssetName</th></tr><tr><td>EXPORTFILE-PC</td></tr>", file.Content.ReadAsStringAsync().Result);
                HttpResponseMessage export = client.GetAsync("exportlicenses.aspx?type=oslicenses").Result;
                Assert.Equal("application/vnd.ms-excel", export.Content.Headers.ContentType.MediaType);
                Assert.Contains("<table border=\"1\"><tr><th>", export.Content.ReadAsStringAsync().Result);
                // A type the page does not know gets a 404 with a text message instead of a file.
                HttpResponseMessage unknown = client.GetAsync("exportlicenses.aspx?type=nosuch").Result;
                Assert.Equal(HttpStatusCode.NotFound, unknown.StatusCode);
                Assert.Contains("Unknown license export.", unknown.Content.ReadAsStringAsync().Result);
            }
        }
    }
}
