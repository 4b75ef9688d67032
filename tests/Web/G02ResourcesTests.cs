/*
 * Requests the generated stylesheets and scripts as an administrator and checks that each answers
 * 200 with the expected media type and a telltale fragment. Answers holds that shared check, so a
 * failure names the path and its status. One test also cross-checks markup against a stylesheet:
 * it collects the class names that style.aspx hides with display: none and requires every required
 * field of a non-Windows credential type to sit in a row carrying one of them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.Web
{
    /// <summary>The style and script generators of 058_ASP and 070_ASP (G02), as the pages and masters load them.</summary>
    [Collection("Web")]
    public class G02ResourcesTests
    {
        /// <summary>
        /// The shared console the admin clients are built from.
        /// </summary>
        private readonly WebConsole site;

        public G02ResourcesTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>
        /// Fetches path and asserts, in this order, status 200 (with the path and status in the
        /// message), the exact media type, and that the body contains text.
        /// </summary>
        private static void Answers(HttpClient client, string path, string type, string text)
        {
            HttpResponseMessage response = client.GetAsync(path).Result;
            Assert.True(response.StatusCode == HttpStatusCode.OK, path + ": " + response.StatusCode);
            Assert.Equal(type, response.Content.Headers.ContentType.MediaType);
            Assert.Contains(text, response.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void The_style_generators_answer_as_stylesheets()
        {
            using (HttpClient client = G11DashboardTests.Admin(site))
            {
                // "{" is the least any stylesheet holds, so each generator in this list is only
                // checked for being CSS at all.
                foreach (string style in new[] { "Client.master", "Knowledgebase", "Navigation", "NewTicket", "WebsiteAccessGroups", "firstrun-admincredentials", "helpdesk.master", "ticket" })
                    Answers(client, "css/" + style + ".css.aspx", "text/css", "{");
                // These two are checked for a selector of their own.
                Answers(client, "css/report.css.aspx", "text/css", "#reptable");
                Answers(client, "css/style.aspx", "text/css", ".display-none");
            }
        }

        [Fact]
        public void A_windows_credential_leaves_the_other_types_required_fields_in_rows_that_the_stylesheet_hides()
        {
            using (HttpClient client = G11DashboardTests.Admin(site))
            {
                // jQuery Validation skips what isn't displayed (display: none), not what is only invisible
                var hidden = new HashSet<string>(Regex.Matches(client.GetStringAsync("css/style.aspx").Result, @"([^{}]*)\{\s*display:\s*none;").Cast<Match>()
                    .SelectMany(rule => Regex.Matches(rule.Groups[1].Value, @"\.([\w-]+)").Cast<Match>().Select(name => name.Groups[1].Value)));
                // The form for adding a credential, as the credentials page loads it.
                string form = client.GetStringAsync("Scanning/Credentials/credentialsactions.aspx?action=addcred").Result;
                // the row of each required field: a Windows credential's name, login and password, the other types' hidden
                List<string> rows = Regex.Matches(form, "<(input|textarea)[^>]* class=\"required").Cast<Match>().Select(field => form.Substring(0, field.Index))
                    .Select(before => before.Substring(before.LastIndexOf("<tr"))).Select(row => row.Substring(0, row.IndexOf('>'))).ToList();
                // At least one row of another credential type must be in the list, so the loop
                // below never passes with nothing to check.
                Assert.Contains(rows, row => row.Contains("certificateThumbprintRow"));
                // The Windows rows (name, login, password) stay visible; every other row's class
                // list must contain a class the stylesheet hides, or jQuery Validation would
                // demand its field.
                foreach (string row in rows.Where(row => !Regex.IsMatch(row, "id=\"(namerow|loginrow|passwordRow)\"")))
                    Assert.True(Regex.Match(row, "class=\"([^\"]*)\"").Groups[1].Value.Split(' ').Any(hidden.Contains), row);
            }
        }

        [Fact]
        public void The_script_generators_answer_as_scripts_with_what_the_page_passes()
        {
            using (HttpClient client = G11DashboardTests.Admin(site))
            {
                // "function" is the least a script holds, so these are only checked for being
                // JavaScript.
                foreach (string script in new[] { "Client.master", "WebsiteAccessGroups", "ConfigTable", "helpdesk.master", "ticket" })
                    Answers(client, "js/" + script + ".js.aspx", "text/javascript", "function");
                // The tickets script depends on the query it is loaded with, so it is requested
                // with the parameters a page passes.
                Answers(client, "js/Tickets.js.aspx?lang=en&aa=1&agent=1&assignself=1&otheragentstates=1&dt=", "text/javascript", "window.searchsort");
                // a translated text inside a single-quoted script string keeps its quote escaped
                Answers(client, "js/ticket.js.aspx?access=1&tid=1&lang=English", "text/javascript", "htmlEncode('Users will be able to see agent\\'s names");
            }
        }
    }
}
