/*
 * Seeds an Exchange server and mailbox, then, as the admin, saves settings on the Exchange widgets
 * and opens the Citrix and Azure widgets. It checks that the saved filter comes back while the
 * data stays behind the license notice.
 */
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The widgets of licensed features: their settings are kept, their data stays behind the license check.</summary>
    [Collection("Web")]
    public class G11LicensedWidgetsTests
    {
        private readonly WebConsole site;

        public G11LicensedWidgetsTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void The_exchange_widgets_keep_their_domain_filter_and_show_the_feature_error_without_a_license()
        {
            // The mailbox below points to this server through ServerAssetID -31.
            Sql.Execute(site.Database, "INSERT INTO tblExchangeServer (AssetID, Edition) VALUES (-31, 'Standard')");
            Sql.Execute(site.Database, "INSERT INTO tblExchangeMailbox (ServerAssetID, Mailbox, Domain, License) VALUES (-31, 'g11@g11.invalid', 'g11.invalid', 'G11 CAL')");
            using (HttpClient client = G11DashboardTests.Admin(site))
            {
                client.GetStringAsync("Default.aspx").Wait();   // the dashboard, which reads the license the widgets check
                foreach (string url in new[] { "Widgets/ExchangeOverview.aspx", "Widgets/ExchangeRecentActiveSync.aspx" })
                {
                    string widget = G11WidgetSettingsTests.Widget(site, client, url);
                    // The setting fields carry the widget id as a suffix, so their names change
                    // with each instance created.
                    G11DashboardTests.Post(client, url + "?TabControlID=" + widget, "__VIEWSTATE", "", "domainfilter" + widget, "g11.invalid", "topdevices" + widget, "5");
                    string page = client.GetStringAsync(url + "?TabControlID=" + widget).Result;
                    // The posted domain filter is echoed as the input's value even though the data
                    // itself is withheld.
                    Assert.Contains("value=\"g11.invalid\"", page);
                    Assert.Contains("This feature is disabled for your license type.", page);
                    // The mailbox's license text must not appear in the page.
                    Assert.DoesNotContain("G11 CAL", page);
                }
            }
        }

        [Fact]
        public void The_citrix_and_azure_widgets_show_their_scanning_notice_without_a_license()
        {
            using (HttpClient client = G11DashboardTests.Admin(site))
            {
                client.GetStringAsync("Default.aspx").Wait();
                // Neither widget gets a settings post; the fresh instance alone shows the notice.
                string citrix = G11WidgetSettingsTests.Widget(site, client, "Widgets/CitrixOverview.aspx");
                Assert.Contains("Citrix XenServer Scanning is disabled.", client.GetStringAsync("Widgets/CitrixOverview.aspx?TabControlID=" + citrix).Result);
                string azure = G11WidgetSettingsTests.Widget(site, client, "Widgets/AzureOverview.aspx");
                Assert.Contains("Azure Scanning is disabled.", client.GetStringAsync("Widgets/AzureOverview.aspx?TabControlID=" + azure).Result);
            }
        }
    }
}
