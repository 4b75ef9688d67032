/*
 * Logs in as the built-in admin and checks the knowledge base menu of the start page and the edit
 * form of article 1, both built from data the site wrote when it started. Spaces and line breaks
 * are stripped from the menu text, so the expected markup is written without them, e.g. Agents
 * only becomes Agentsonly.
 */
using System.Net;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    [Collection("Web")]
    public class KnowledgebaseTests
    {
        private readonly WebConsole site;

        public KnowledgebaseTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void The_navigation_bar_lists_the_categories_open_to_users_and_an_article_opens_for_editing()
        {
            // the categories and article that the site's start wrote (WebConsole.KnowledgeBase)
            using (HttpClient client = site.NewClient())
            {
                // A successful login answers with a redirect, Found (302).
                Assert.Equal(HttpStatusCode.Found, WebConsole.LogIn(client, "admin", "admin").StatusCode);

                HttpResponseMessage start = client.GetAsync("Default.aspx").Result;
                string menu = start.Content.ReadAsStringAsync().Result.Replace("\n", "").Replace(" ", "");
                Assert.Equal(HttpStatusCode.OK, start.StatusCode);
                Assert.Contains("id=\"kbCategoriesMenu\"><divclass=\"navbar-link\"><ahref=\"/Knowledgebase/Default.aspx?catid=1\">", menu);
                // The Printers category counts 1 article, the one that is opened below.
                Assert.Contains("<td>Printers</td><tdclass=\"navigation-amount\">1</td>", menu);
                Assert.Contains("<td>Agentsonly</td>", menu);   // the admin is an agent (htblagents): he sees the agents' categories too

                // The edit action returns the article's form, filled with its title and body and
                // with its category selected.
                string form = client.GetStringAsync("Knowledgebase/KnowledgebasePageActions.aspx?action=editkbarticle&kbid=1").Result;
                Assert.Contains("id=\"addkbfrm2\"", form);
                Assert.Contains("value=\"Paper jam\"", form);
                Assert.Contains(">Open the tray</textarea>", form);
                Assert.Contains("<option value=\"1\" selected=\"selected\">Printers</option>", form);
            }
        }
    }
}
