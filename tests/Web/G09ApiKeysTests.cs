/*
 * Takes one helpdesk API key through its whole life: it loads the add form, posts a new key, edits
 * it, checks the listing page and deletes it, all on an admin client from G12Client. The key's id
 * is read from tsysApiKeys after the add. The delete sits in a finally block, so the key goes even
 * when an edit or listing assertion fails, and a count afterwards confirms the row is gone.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>configuration/Api/ (G09): the helpdesk API page's keys and what its ApiActions.aspx forms post.</summary>
    [Collection("Web")]
    public class G09ApiKeysTests
    {
        /// <summary>
        /// The prefix ends in action=, so each call appends only the action name.
        /// </summary>
        private const string Actions = "configuration/Api/ApiActions.aspx?action=";
        private readonly WebConsole site;

        public G09ApiKeysTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_key_is_added_edited_listed_and_deleted()
        {
            using (HttpClient client = G12Client.Admin(site))
            {
                Assert.Contains("id=\"apikey\" name=\"apikey\"", client.GetStringAsync(Actions + "addapikey").Result);
                // The add answer is JSON whose AddedRows begins with the description and the key.
                Assert.Contains("\"AddedRows\":[[\"G09 key\",\"k-1\",", G12Client.Post(client, Actions + "addapikey", "description", "G09 key", "apikey", "k-1"));
                // The new key is taken to be the one with the highest keyid.
                string id = Sql.Scalar(site.Database, "SELECT MAX(keyid) FROM tsysApiKeys").ToString();
                try
                {
                    Assert.Contains("value=\"G09 key\"", client.GetStringAsync(Actions + "editapikey&id=" + id).Result);
                    // The edit answer carries the & unescaped, while the HTML page below has to
                    // encode it as &amp;.
                    Assert.Contains("[[\"G09 key & co\",\"k-2\"]]", G12Client.Post(client, Actions + "editapikey&id=" + id, "description", "G09 key & co", "apikey", "k-2"));
                    string page = client.GetStringAsync("configuration/Api/HelpdeskApi.aspx").Result;
                    Assert.Contains("<td class=\"lock\">G09 key &amp; co</td>", page);
                    // The id sits in a hidden dummy cell marked axis="keyid".
                    Assert.Contains("<td class=\"dummy lock\" axis=\"keyid\">" + id + "</td>", page);
                }
                finally
                {
                    // The delete posts action and keyid as form fields to the page without a query
                    // string.
                    G12Client.Post(client, "configuration/Api/ApiActions.aspx", "keyid", id, "action", "deleteapikey");
                }
                // COUNT(*) is converted to long so it can be compared with 0L.
                Assert.Equal(0L, Convert.ToInt64(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysApiKeys WHERE keyid = " + id)));
            }
        }
    }
}
