/*
 * Checks three configuration requests: the integration summary opens inside the navigation with
 * its cloud banner, the platform page answers with a redirect to the cloud link page, and the icon
 * list includes action.gif.
 */
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    [Collection("Web")]
    public class G12IntegrationsTests
    {
        private readonly WebConsole site;

        public G12IntegrationsTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void The_integrations_page_opens_with_the_cloud_banner_and_the_platform_page_sends_on_to_the_cloud_link()
        {
            using (HttpClient client = G12Client.Admin(site))
            {
                string page = client.GetStringAsync("configuration/Integrations/IntegrationSummary.aspx").Result;
                Assert.Contains("<div id=\"navigationLeft\">", page);
                Assert.Contains("<p class=\"integrationCloudBanner\">", page);
                HttpResponseMessage platform = client.GetAsync("configuration/ITAssetDataPlatform/Default.aspx").Result;
                // Location must be set, so the platform page has to answer with a redirect;
                // EndsWith accepts either an absolute or a relative target.
                Assert.EndsWith("/configuration/LinkWithCloudSite/Default.aspx", platform.Headers.Location.OriginalString);
                // The icon list is JSON, so the name appears quoted.
                Assert.Contains("\"action.gif\"", client.GetStringAsync("configuration/GetIcons.aspx").Result);
            }
        }
    }
}
