using System.Net;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The style and script generators of 058_ASP and 070_ASP (G02), as the pages and masters load them.</summary>
    [Collection("Web")]
    public class G02ResourcesTests
    {
        private readonly WebConsole site;

        public G02ResourcesTests(WebConsole site)
        {
            this.site = site;
        }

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
                foreach (string style in new[] { "Client.master", "Knowledgebase", "Navigation", "NewTicket", "WebsiteAccessGroups", "firstrun-admincredentials", "helpdesk.master", "ticket" })
                    Answers(client, "css/" + style + ".css.aspx", "text/css", "{");
                Answers(client, "css/report.css.aspx", "text/css", "#reptable");
            }
        }

        [Fact]
        public void The_script_generators_answer_as_scripts_with_what_the_page_passes()
        {
            using (HttpClient client = G11DashboardTests.Admin(site))
            {
                foreach (string script in new[] { "Client.master", "WebsiteAccessGroups", "ConfigTable", "helpdesk.master", "ticket" })
                    Answers(client, "js/" + script + ".js.aspx", "text/javascript", "function");
                Answers(client, "js/Tickets.js.aspx?lang=en&aa=1&agent=1&assignself=1&otheragentstates=1&dt=", "text/javascript", "window.searchsort");
                // a translated text inside a single-quoted script string keeps its quote escaped
                Answers(client, "js/ticket.js.aspx?access=1&tid=1&lang=English", "text/javascript", "htmlEncode('Users will be able to see agent\\'s names");
            }
        }
    }
}
