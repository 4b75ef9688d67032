/*
 * Fetches the start page with the client from G11DashboardTests.Admin, collects the src of every
 * script tag on it and requests each one, expecting an OK answer with a body that is not empty.
 */
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.Web
{
    /// <summary>The scripts that the start page loads, from the registry's packages, stubs/ and web/ (build/Web/scripts.tsv).</summary>
    [Collection("Web")]
    public class ScriptsTests
    {
        private readonly WebConsole site;

        public ScriptsTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void Every_script_of_the_start_page_answers_at_its_path()
        {
            using (HttpClient client = G11DashboardTests.Admin(site))
            {
                string page = client.GetStringAsync("Default.aspx").Result;
                // The optional leading slash is kept out of the captured group, so each path is
                // requested relative to the client's base address.
                MatchCollection scripts = Regex.Matches(page, "<script[^>]+src=\"/?([^\"]+)\"");
                // A script name the page is known to load shows the page itself came back, so the
                // loop below has something to check.
                Assert.Contains("js/jquery-3.6.0.min.js", page);
                foreach (Match script in scripts)
                {
                    // Attribute values are HTML-encoded, so a query string with &amp; has to be
                    // decoded before it is requested.
                    HttpResponseMessage response = client.GetAsync(WebUtility.HtmlDecode(script.Groups[1].Value)).Result;
                    Assert.True(response.StatusCode == HttpStatusCode.OK, script.Groups[1].Value + ": " + response.StatusCode);
                    Assert.NotEqual(0, response.Content.ReadAsByteArrayAsync().Result.Length);
                }
            }
        }
    }
}
