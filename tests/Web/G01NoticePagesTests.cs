/*
 * Reads the notice pages directly and matches their wording. The second test follows one session
 * through sign-in and through the certificate page.
 */
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The notice pages that other pages execute or send to: editions, browser, certificate, and the sign-in check of a cached page.</summary>
    [Collection("Web")]
    public class G01NoticePagesTests
    {
        private readonly WebConsole site;

        public G01NoticePagesTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void The_edition_notices_name_the_edition_that_lacks_the_feature()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                Assert.Contains("NOT available in the Freeware version", client.GetStringAsync("incfreeware.aspx").Result);
                Assert.Contains("not available in the Free or Standard version", client.GetStringAsync("incstandard.aspx").Result);
                Assert.Contains("Freeware version", client.GetStringAsync("IncLicense.aspx?req=11").Result); // asked for another edition than this one's
                // With req=0 the page renders without the licence notice div.
                Assert.DoesNotContain("inclicensediv", client.GetStringAsync("IncLicense.aspx?req=0").Result);
                Assert.Contains("Browser not supported", client.GetStringAsync("BrowserNotSupported.aspx").Result);
            }
        }

        [Fact]
        public void The_cached_page_check_tells_a_signed_in_session_and_the_certificate_page_ends_it()
        {
            using (HttpClient client = site.NewClient())
            {
                // Before sign-in the check answers 1. The body is trimmed because whitespace may
                // surround the digit.
                Assert.Equal("1", client.GetStringAsync("cachedpagecheck.aspx").Result.Trim());
                WebConsole.LogIn(client, "admin", "admin");
                Assert.Equal("0", client.GetStringAsync("cachedpagecheck.aspx").Result.Trim());
                // Opening this page ends the session, so the check below is back to 1 without a
                // sign-out.
                Assert.Contains("Invalid Certificate!", client.GetStringAsync("InvalidCertificate.aspx").Result);
                Assert.Equal("1", client.GetStringAsync("cachedpagecheck.aspx").Result.Trim());
            }
        }
    }
}
