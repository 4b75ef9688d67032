/*
 * Posts licence keys to the licence action page and checks the flag that says whether a key is
 * stored. The finally block sets LicenseKey back to NULL after the test writes a key directly.
 */
using System.Collections.Generic;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The licence dialogs' actions (licenseActions.aspx): a key is never taken, and whether one is stored.</summary>
    [Collection("Web")]
    public class G01LicenseActionsTests
    {
        private readonly WebConsole site;

        public G01LicenseActionsTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>
        /// Sends action and license as form fields and returns the raw answer body, whatever its
        /// status.
        /// </summary>
        private static string Post(HttpClient client, string action, string license)
        {
            return client.PostAsync("licenseActions.aspx", new FormUrlEncodedContent(new[] { new KeyValuePair<string, string>("action", action), new KeyValuePair<string, string>("license", license) }))
                .Result.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void A_key_is_refused_and_not_stored_and_a_stored_key_counts_as_filled_in()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // StartsWith leaves room for further fields after Emsg.
                Assert.StartsWith("{\"Error\":true,\"Emsg\":\"This license key is not valid.\"", Post(client, "isvalidlicense", "ABCD-EFGH"));
                Assert.StartsWith("{\"Error\":true,\"Emsg\":\"This license key is not valid.\"", Post(client, "savelicense", "ABCD-EFGH"));
                // A key of one space counts as blank, so the answer asks for a key rather than
                // calling it invalid.
                Assert.StartsWith("{\"Error\":true,\"Emsg\":\"Enter a license key.\"", Post(client, "savelicense", " "));
                // Expects no key to be stored when the test starts, and none after the refused
                // saves above.
                Assert.Equal("false", client.GetStringAsync("licenseActions.aspx?action=islicensefilledin").Result);
                try
                {
                    // A plain value written straight to the database is enough for the flag to
                    // read true.
                    Sql.Execute(site.Database, "UPDATE tsysConfig SET LicenseKey = 'stored'");
                    Assert.Equal("true", client.GetStringAsync("licenseActions.aspx?action=islicensefilledin").Result);
                }
                finally
                {
                    Sql.Execute(site.Database, "UPDATE tsysConfig SET LicenseKey = NULL");
                }
            }
        }
    }
}
