/*
 * Adds a knowledge base category and drives its language dialog through one URL: GET shows the
 * stored name as the first language, POST saves translations, and a blank name is refused. The
 * finally block deletes the language rows before the category they belong to.
 */
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    [Collection("Web")]
    public class G12HdConfigActionsTests
    {
        private readonly WebConsole site;

        public G12HdConfigActionsTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_knowledge_base_categorys_names_are_translated_and_an_empty_name_is_refused()
        {
            Sql.Execute(site.Database, "INSERT INTO htblknowledgebasecategories (name) VALUES ('G12 HowTo')");
            // The cast to int needs the highest kbcatid to come back as an Int32.
            int id = (int)Sql.Scalar(site.Database, "SELECT MAX(kbcatid) FROM htblknowledgebasecategories");
            // The same URL serves the dialog on GET and saves it on POST.
            string url = "configuration/HdConfigActions.aspx?action=alteritemlanguages&type=kbcategory&id=" + id;
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                Assert.Contains("name=\"lang1\" value=\"G12 HowTo\"", client.GetStringAsync(url).Result);
                // AddedRows carries the refreshed table row: the first language's text and an
                // empty second cell.
                Assert.Contains("\"AddedRows\":[[\"G12 Guide\",\"\"]]", G12Client.Post(client, url, "__VIEWSTATE", "", "lang1", "G12 Guide", "lang2", "G12 Anleitung"));
                string dialog = client.GetStringAsync(url).Result;
                Assert.Contains("name=\"lang1\" value=\"G12 Guide\"", dialog);
                Assert.Contains("name=\"lang2\" value=\"G12 Anleitung\"", dialog);
                // A first-language name of only a space is refused with the handler's message.
                Assert.Contains("\"Emsg\":\"The name can't be empty.\"", G12Client.Post(client, url, "__VIEWSTATE", "", "lang1", " "));
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM htblknowledgebasecategoriesLang WHERE kbcatid = @p0", id);
                Sql.Execute(site.Database, "DELETE FROM htblknowledgebasecategories WHERE kbcatid = @p0", id);
            }
        }
    }
}
