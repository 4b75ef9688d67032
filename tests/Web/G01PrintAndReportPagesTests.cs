/*
 * Opens the pages that asset and report pages link to, as a signed-in admin, and mostly matches
 * fixed fragments of their markup. Some tests seed an asset or a scan row first. One sets a
 * configuration flag and checks, after the request, that the page cleared it. The last test
 * follows the page's script tags and searches the fetched scripts together for the totals
 * function.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.Web
{
    /// <summary>The pages the asset and report pages link to: a location's print preview, a report inside a page, a rescan request file, the old report editor and the role changes notice.</summary>
    [Collection("Web")]
    public class G01PrintAndReportPagesTests
    {
        private readonly WebConsole site;

        public G01PrintAndReportPagesTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_location_prints_with_its_name_and_a_report_shows_its_title_and_export_links()
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES (@p0, @p0, 66)", "Print room");
            int id = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets"));
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                Assert.Contains("<title>Location - Print room</title>", client.GetStringAsync("PrintPreview.aspx?type=location&AssetID=" + id).Result);

                // The @tenantid parameter is carried into the export link, where the @ is written
                // as %40, as the next assert shows.
                string report = client.GetStringAsync("ReportInsert.aspx?det=web50Office365TenantGroups&@tenantid=5&title=Groups").Result;
                Assert.Contains("Groups</span>", report);
                Assert.Contains("export.aspx?export=xls&amp;det=web50Office365TenantGroups&%40tenantid=5", report);

                // The old editor url answers 302 to the one under /Report and keeps the det value.
                HttpResponseMessage old = client.GetAsync("editreport.aspx?det=7").Result;
                Assert.Equal(HttpStatusCode.Found, old.StatusCode);
                Assert.EndsWith("/Report/editreport.aspx?det=7", old.Headers.Location.ToString());
            }
        }

        [Fact]
        public void A_rescan_request_names_the_asset_and_scans_only_the_audit_when_asked()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // The AssetID here is a name with an ampersand. It is url-encoded for the request
                // and must come back XML-escaped as &amp; in the returned file.
                string audit = client.GetStringAsync("rescan.aspx?AssetID=" + WebUtility.UrlEncode("PC&1") + "&what=audit&Quick=1").Result;
                Assert.Contains("<ComputerName>PC&amp;1</ComputerName>", audit);
                // what=audit sets OnlyScanAudit to 1 and Quick=1 passes through. With neither, as
                // in the next request, both are 0.
                Assert.Contains("<OnlyScanAudit>1</OnlyScanAudit><OwnAgent>0</OwnAgent><Quick>1</Quick>", audit);
                Assert.Contains("<OnlyScanAudit>0</OnlyScanAudit><OwnAgent>0</OwnAgent><Quick>0</Quick>", client.GetStringAsync("rescan.aspx?AssetID=3").Result);
            }
        }

        [Fact]
        public void An_assets_scan_items_show_when_each_was_last_scanned_and_an_item_never_scanned_has_no_time()
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('SCANNED01', 'SCANNED01', -1)");
            object id = Sql.Scalar(site.Database, "SELECT AssetID FROM tblAssets WHERE AssetUnique = 'SCANNED01'");
            Sql.Execute(site.Database, "INSERT INTO TsysLastscan (AssetID, CFGcode, Lasttime, Scantime) VALUES (@p0, 69, GETDATE(), 1.5)", id);
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // Runs of whitespace collapse to one space so the fragments below match however
                // the rows are indented.
                string items = Regex.Replace(client.GetStringAsync("scannedpc.aspx?AssetID=" + id).Result, @"\s+", " ");
                // A row with a TsysLastscan entry carries the clock icon, and the seeded scan time
                // of 1.5 is shown with two decimals.
                Assert.Contains("images/clock.png\" /> </td> <td align=\"left\"> warranty&nbsp;", items);
                Assert.Contains("1.50", items);
                // A row with no TsysLastscan entry shows the nok icon and no time.
                Assert.Contains("images/nok.png\" /> </td> <td align=\"left\"> warrantyretry&nbsp;", items);
            }
        }

        [Fact]
        public void The_role_changes_notice_is_shown_once_for_everyone()
        {
            // Set before the visit; the page must clear it, which is checked after the client is
            // disposed.
            Sql.Execute(site.Database, "UPDATE tsysConfig SET showrolechanges = 1");
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                Assert.Contains("configuration/HelpdeskUsers/", client.GetStringAsync("WebrolesChanges.aspx").Result);
            }
            Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT showrolechanges FROM tsysConfig")));
        }

        [Fact]
        public void The_all_reports_list_loads_the_script_that_counts_each_reports_total()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                string page = client.GetStringAsync("ReportInsert.aspx?det=all").Result;
                Assert.Contains("gettotals();", page);
                // For each script src, a leading slash is dropped and entities are decoded. Each
                // file is then fetched and all are joined, so the function is found in whichever
                // file holds it.
                string scripts = string.Concat(Regex.Matches(page, "<script src=\"/?([^\"]+)\"").Cast<Match>().Select(m => client.GetStringAsync(WebUtility.HtmlDecode(m.Groups[1].Value)).Result));
                // The lazy [\s\S]*? lets the function body span lines up to its getJSON call to
                // totalreport.aspx with the report id.
                Assert.Matches(@"function gettotals\(\) \{[\s\S]*?\$\.getJSON\('totalreport\.aspx', \{ report: id \}", scripts);
            }
        }
    }
}
