/*
 * Exercises the knowledge base over HTTP as a logged-in admin: the options pages and their
 * actions, the article form with its attachment, translations, search and category settings. Post
 * is the shared form helper, used by the calendar tests as well; it asserts status 200 and returns
 * the body, so a test can check the action's JSON answer and then the database rows behind it.
 * Most tests look up the newest row with MAX to find what they just created and delete their
 * categories or articles at the end. Several checks rely on rows that are already there, such as
 * categories 1 and 2 and article 1.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The knowledge base's pages and actions (G03): the options master and its forms, the knowledge base page.</summary>
    [Collection("Web")]
    public class G03KnowledgebaseTests
    {
        /// <summary>
        /// Prefix of the options pages and of their actions page.
        /// </summary>
        private const string Options = "Knowledgebase/KnowledgebaseOptions/";
        private readonly WebConsole site;

        public G03KnowledgebaseTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>
        /// fields holds alternating names and values; an odd count makes fields[i + 1] run past the
        /// end, and no fields posts an empty form.
        /// </summary>
        public static string Post(HttpClient client, string url, params string[] fields)
        {
            var form = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < fields.Length; i += 2) form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            HttpResponseMessage response = client.PostAsync(url, new FormUrlEncodedContent(form)).Result;
            // Anything but 200 fails the calling test before its body is read.
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return response.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void A_category_and_an_article_saved_through_their_forms_show_in_the_knowledge_base_with_the_attachment_until_the_category_is_deleted()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // A GET of the action returns the empty category form.
                Assert.Contains("id=\"Form1\"", client.GetStringAsync(Options + "KnowledgebaseActions.aspx?action=addkbcategory").Result);
                Assert.Contains("\"Error\":false", Post(client, Options + "KnowledgebaseActions.aspx?action=addkbcategory", "title", "Network", "color", "#FF0000"));
                // The category just added is the highest kbcatid.
                int category = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(kbcatid) FROM htblknowledgebasecategories"));

                // Multipart, because the article carries a file: three bytes named steps.bin in
                // the kbfiles part.
                var article = new MultipartFormDataContent
                {
                    { new StringContent("Reset the router"), "\"title\"" }, { new StringContent("Unplug it for <b>ten</b> seconds"), "\"text\"" },
                    { new StringContent(category.ToString()), "\"category\"" }, { new ByteArrayContent(new byte[] { 1, 2, 3 }), "\"kbfiles\"", "\"steps.bin\"" }
                };
                // The article goes to the knowledge base page's own action, not the options
                // page's.
                string saved = client.PostAsync("Knowledgebase/KnowledgebasePageActions.aspx?action=addknowledge", article).Result.Content.ReadAsStringAsync().Result;
                int kbid = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(kbid) FROM htblknowledgebase"));
                // The answer holds the new article's title and id.
                Assert.Contains("[[\"Reset the router\"," + kbid + "]]", saved);

                string start = client.GetStringAsync("Knowledgebase/Default.aspx").Result;
                // The start page links both the category and the article.
                Assert.Contains("Knowledgebase/Default.aspx?catid=" + category + "\" class=\"catlink\">", start);
                Assert.Contains("Knowledgebase/Default.aspx?kbid=" + kbid + "\" class=\"kblink\">Reset the router", start);
                // The article text is shown with its HTML tags intact.
                string page = client.GetStringAsync("Knowledgebase/Default.aspx?kbid=" + kbid).Result;
                Assert.Contains("Unplug it for <b>ten</b> seconds", page);
                // The attachment's uid is found through the article's newest attachment row and
                // its file row.
                string uid = (string)Sql.Scalar(site.Database, "SELECT uid FROM htblfiles WHERE fileid = (SELECT MAX(fileid) FROM htblknowledgebaseattachments WHERE kbid = @p0)", kbid);
                // In the page's HTML the & of the link is encoded as &amp;.
                Assert.Contains("getattachment&amp;fileuid=" + uid, page);
                // Downloading by uid returns exactly the uploaded bytes.
                Assert.Equal(new byte[] { 1, 2, 3 }, client.GetByteArrayAsync("Knowledgebase/KnowledgebasePageActions.aspx?action=getattachment&fileuid=" + uid).Result);

                // Here the action is sent in the form body instead of the query.
                Post(client, Options + "KnowledgebaseActions.aspx", "action", "delCat", "categoryid", category.ToString());
                Assert.DoesNotContain("Reset the router", client.GetStringAsync("Knowledgebase/Default.aspx").Result);
                // Deleting the category also removes its article.
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM htblknowledgebase WHERE kbid = @p0", kbid)));
            }
        }

        [Fact]
        public void An_article_translated_from_the_options_page_keeps_its_title_and_text_in_each_language()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // A new article in category 1, posted through the options actions.
                Post(client, Options + "KnowledgebaseActions.aspx?action=addkbarticle&id=1", "title", "Toner", "kbtext", "<p>Shake it</p>", "catid", "1");
                string kbid = Sql.Scalar(site.Database, "SELECT MAX(kbid) FROM htblknowledgebase").ToString();
                string url = "configuration/HdConfigActions.aspx?action=altertextlanguages&type=kb&id=" + kbid;
                // The translation form for this article.
                Assert.Contains("id=\"altertextlanguagesfrm\"", client.GetStringAsync(url).Result);
                // Each language posts its title as langN and its text as langNx; the answer
                // carries the language-1 title.
                Assert.Contains("\"AddedRows\":[[\"Toner cartridge\",\"\",\"|||\"]]", Post(client, url, "__VIEWSTATE", "",
                    "lang1", "Toner cartridge", "lang1x", "<p>Shake it gently</p>", "lang2", "Tonerkartusche", "lang2x", "<p>Sanft schütteln</p>", "id", kbid, "type", "kb"));
                // The language-1 text replaces the article's own text.
                Assert.Equal("<p>Shake it gently</p>", Sql.Scalar(site.Database, "SELECT message FROM htblknowledgebase WHERE kbid = @p0", kbid));
                // Other languages go to the language table.
                Assert.Equal("Tonerkartusche", Sql.Scalar(site.Database, "SELECT name FROM htblknowledgebaseLang WHERE kbid = @p0 AND [language] = 2", kbid));
                Post(client, Options + "KnowledgebaseActions.aspx", "action", "delkbarticle", "kbid", kbid);
            }
        }

        [Fact]
        public void A_form_without_a_title_answers_with_its_message_and_saves_nothing()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // The article count before, to prove the three rejected forms store nothing.
                object before = Sql.Scalar(site.Database, "SELECT COUNT(*) FROM htblknowledgebase");
                // All three posts run while the array is built, before any answer is checked.
                foreach (string answer in new[]
                {
                    Post(client, Options + "KnowledgebaseActions.aspx?action=addkbcategory", "title", " ", "color", "#000000"),
                    Post(client, Options + "KnowledgebaseActions.aspx?action=addkbarticle&id=1", "title", "", "kbtext", "x", "catid", "1"),
                    Post(client, "Knowledgebase/KnowledgebasePageActions.aspx?action=addknowledge", "title", "", "text", "x", "category", "1")
                })
                    Assert.Contains("\"Error\":true,\"Emsg\":\"The title can't be empty\"", answer);
                // Only the article table is compared.
                Assert.Equal(before, Sql.Scalar(site.Database, "SELECT COUNT(*) FROM htblknowledgebase"));
            }
        }

        [Fact]
        public void A_search_finds_the_articles_that_hold_every_word_and_marks_them()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // FormUrlEncodedContent encodes the % itself, so the server receives the text
                // paper%20JAM.
                Post(client, "Knowledgebase/KnowledgebasePageActions.aspx?action=setkbsearch", "search", "paper%20JAM");
                string results = client.GetStringAsync("Knowledgebase/Default.aspx?srch=1").Result;
                // Both words match regardless of case and each is wrapped in a highlight span.
                Assert.Contains("class=\"kblink\"><span class=\"highlight\">Paper</span> <span class=\"highlight\">jam</span>", results);
                // The preview answers [id, title] pairs in JSON, with article 1 "Paper jam"
                // matched on "paper" alone.
                Assert.Contains("[[1,\"<span class=\\\"highlight\\\">Paper</span> jam\"]]",
                    Post(client, "Knowledgebase/KnowledgebasePageActions.aspx?action=kbsearchpreview", "search", "paper"));
                // No article holds both "paper" and "printer", so the preview is empty.
                Assert.Contains("\"AddedRows\":[]", Post(client, "Knowledgebase/KnowledgebasePageActions.aspx?action=kbsearchpreview", "search", "paper printer"));
            }
        }

        [Fact]
        public void The_options_pages_open_in_their_master_and_its_actions_store_colour_order_and_team_permissions()
        {
            // A team of its own, so the permission check targets a known teamid.
            Sql.Execute(site.Database, "INSERT INTO htblteams (teamname) VALUES ('Field')");
            int team = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(teamid) FROM htblteams"));
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // Both options pages render the master's link back to the options start page.
                foreach (string page in new[] { "Default.aspx", "ImportKnowledgebase.aspx" })
                    Assert.Contains("Knowledgebase/KnowledgebaseOptions/Default.aspx\" id=\"kboptions\">", client.GetStringAsync(Options + page).Result);

                Post(client, Options + "KnowledgebaseActions.aspx?action=changekbcolor&id=2", "color", "#123456");
                // Sorting "2,1" puts category 2 first, with sortorder 0.
                Post(client, Options + "KnowledgebaseActions.aspx?action=catsort", "ids", "2,1");
                // Team permissions are posted as JSON mapping the teamid to "11".
                Post(client, Options + "KnowledgebaseActions.aspx?action=kbteampermissions", "id", "2", "teams", "{\"" + team + "\":\"11\"}");
                Assert.Equal("#123456", Sql.Scalar(site.Database, "SELECT color FROM htblknowledgebasecategories WHERE kbcatid = 2"));
                Assert.Equal(0L, Convert.ToInt64(Sql.Scalar(site.Database, "SELECT sortorder FROM htblknowledgebasecategories WHERE kbcatid = 2")));
                // The category form then shows the team's edit access as checked.
                Assert.Contains("class=\"teameditaccess\" type=\"checkbox\" checked=\"checked\"",
                    client.GetStringAsync(Options + "KnowledgebaseActions.aspx?action=getkbcategory&id=2").Result);
                // Restores the order "1,2".
                Post(client, Options + "KnowledgebaseActions.aspx?action=catsort", "ids", "1,2");

                Post(client, Options + "KnowledgebaseActions.aspx?action=addkbcategory", "title", "Desks", "color", "#000000");
                string desks = Sql.Scalar(site.Database, "SELECT MAX(kbcatid) FROM htblknowledgebasecategories").ToString();
                // The answer HTML-encodes the new name, while the database stores it as typed.
                Assert.Contains("\"AddedRows\":[[\"Desks &amp; chairs\"]]", Post(client, Options + "KnowledgebaseActions.aspx",   // renamed in the table, as its script posts the cell
                    "value", "Desks & chairs", "categoryid", desks, "originalvalue", "Desks", "action", "editcategories"));
                Assert.Equal("Desks & chairs", Sql.Scalar(site.Database, "SELECT name FROM htblknowledgebasecategories WHERE kbcatid = @p0", desks));
                // Removes the category this test added.
                Post(client, Options + "KnowledgebaseActions.aspx", "categoryid", desks, "action", "delCat");
            }
        }
    }
}
