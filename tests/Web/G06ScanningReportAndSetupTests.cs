/*
 * Checks that a report opens in the scanning master page with its title, data link and left-menu
 * pieces in place. It also checks that the extended display scanning setting of the general
 * scanning settings is stored in tsysConfig and shown on its form. Each test uses its own
 * logged-in admin client.
 */
using System.Net;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The scanning pages' report page (Scanning/report.aspx) and the general scanning settings (configuration/ScanningSetupGeneral).</summary>
    [Collection("Web")]
    public class G06ScanningReportAndSetupTests
    {
        private readonly WebConsole site;

        public G06ScanningReportAndSetupTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_report_opens_in_the_scanning_master_and_hands_its_parameters_on_to_its_data()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // det names the report and title its heading. @server is a report parameter that
                // must travel on to the data URL.
                HttpResponseMessage response = client.GetAsync("Scanning/report.aspx?det=web50scannedinlast7days&title=Scanned+in+last+7+days&@server=lab").Result;
                string page = response.Content.ReadAsStringAsync().Result;
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                Assert.Contains("<title>Scanned in last 7 days</title>", page);
                // The parameter is passed on with its @ percent-encoded as %40. The match stops at
                // top=, so its value is not checked.
                Assert.Contains("ReportJson.aspx?det=web50scannedinlast7days&%40server=lab&top=", page);
                Assert.Contains("id=\"exportxls\" class=\"exportlink\"", page);   // the master's report options
                Assert.Contains("class=\"clicklink executeNow\"", page);   // its Deploy package, which report.aspx's script opens
            }
        }

        [Fact]
        public void A_reports_ping_link_stands_hidden_in_the_left_menu_until_its_script_finds_the_assets()
        {
            // The client comes from G12Client.Admin instead of a login in this test.
            using (HttpClient client = G12Client.Admin(site))
            {
                string page = client.GetStringAsync("Scanning/report.aspx?det=Web50LastSeenAssets&title=Last+seen").Result;
                // The ping link is rendered hidden by an inline style.
                Assert.Contains("<div class=\"navigation-link\" style=\"display: none;\"><a href=\"javascript:pingassets()\" id=\"pinglink\"", page);
                Assert.Contains("function pingassets()", page);
            }
        }

        [Fact]
        public void Extended_display_scanning_is_switched_on_and_off()
        {
            const string page = "configuration/ScanningSetupGeneral/Default.aspx";
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // The switch is a POST with no body, and its parameters are in the query string; 1
                // turns it on.
                client.PostAsync(page + "?action=enableextendeddisplayscanning&isextendeddisplayscanningenabled=1", null).Wait();
                // The form shows the box checked after the switch.
                Assert.Contains("isExtendedDisplayScanningEnabled\" checked=\"checked\"", client.GetStringAsync(page).Result);
                Assert.True((bool)Sql.Scalar(site.Database, "SELECT IsExtendedDisplayScanningEnabled FROM tsysConfig"));
                // 0 turns it off, so the test ends with the setting off.
                client.PostAsync(page + "?action=enableextendeddisplayscanning&isextendeddisplayscanningenabled=0", null).Wait();
                Assert.False((bool)Sql.Scalar(site.Database, "SELECT IsExtendedDisplayScanningEnabled FROM tsysConfig"));
            }
        }
    }
}
