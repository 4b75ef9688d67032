/*
 * Loads one configuration page as an administrator and checks the shared configuration frame
 * around it: left navigation, an installation settings link, a hidden feature entry and where the
 * content sits. It also checks the server log pop-up, which should appear only when more than one
 * scanning server is registered. For that it adds a second server row and removes it in a finally
 * block.
 */
using System;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    [Collection("Web")]
    public class G12ConfigMasterTests
    {
        private readonly WebConsole site;

        public G12ConfigMasterTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_configuration_page_opens_inside_the_configuration_navigation_with_a_server_popup_for_each_scanning_server()
        {
            using (HttpClient client = site.NewClient())
            {
                // Logs in with its own steps instead of G12Client.Admin, on a client it creates
                // directly.
                WebConsole.LogIn(client, "admin", "admin");
                HttpResponseMessage response = client.GetAsync("configuration/HubLinkOverview/Default.aspx").Result;
                string page = response.Content.ReadAsStringAsync().Result;
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                Assert.Contains("<div id=\"navigationLeft\">", page);
                Assert.Contains("<span>Installation settings</span>", page);
                Assert.Contains("href=\"/Configuration/ServerOptions\" id=\"serveroptions\"", page);
                Assert.DoesNotContain("Integrations &amp; API", page);      // its feature toggle is off
                // one scanning server: no pop-up (other tests may have added servers)
                Assert.Equal(Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysASServers")) > 1, page.Contains("serverlogstblleft"));
                // The content area must open before the page's own title.
                Assert.True(page.IndexOf("id=\"contentSite\"") < page.IndexOf(">Discovery Hub Links</div>"));

                // The server name contains a space, so its log link below must carry it
                // query-encoded as "SCAN+2".
                Sql.Execute(site.Database, "INSERT INTO tsysASServers (Servername, Version, Lastupdate) VALUES ('SCAN 2', '1', GETDATE())");
                try
                {
                    page = client.GetStringAsync("configuration/HubLinkOverview/Default.aspx").Result;
                    Assert.Contains("data-target=\"serverlogstblleft\"", page);
                    Assert.Contains("<a href=\"/Configuration/ServerLog/Default.aspx?server=SCAN+2\">", page);
                }
                finally
                {
                    Sql.Execute(site.Database, "DELETE FROM tsysASServers WHERE Servername = 'SCAN 2'");
                }
            }
        }
    }
}
