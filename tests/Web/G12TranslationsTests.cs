/*
 * Checks the languages table of the translations page. Row 2 can be disabled, but row 1, the
 * starting default, can't. Once row 2 is made the default it can't be disabled either, and an
 * unknown language id is refused as the default. Every change goes through the translations
 * actions endpoint, and the finally block enables all languages and makes id 1 the default again.
 */
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    [Collection("Web")]
    public class G12TranslationsTests
    {
        private const string Actions = "configuration/Translations/TranslationsActions.aspx";
        private readonly WebConsole site;

        public G12TranslationsTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_language_is_disabled_and_another_made_the_default_which_then_cant_be_disabled()
        {
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                // The checkbox column of the table posts the row id and the new enabled value,
                // here 0 for row 2.
                G12Client.Post(client, Actions, "action", "CHKlanguagestable", "row_id", "2", "enabled", "0");
                // Carriage returns are dropped so the expected markup matches with CRLF or LF line
                // ends; after German, the enabled box must be unchecked.
                Assert.Contains("<td class=\"lock\">German</td>\n                    <td><input type=\"checkbox\" title=\"enabled\" />",
                    client.GetStringAsync("configuration/Translations/Translations.aspx").Result.Replace("\r", ""));
                // Disabling row 1 is refused while it is the default.
                Assert.Contains("\"Error\":true", G12Client.Post(client, Actions, "action", "CHKlanguagestable", "row_id", "1", "enabled", "0"));

                G12Client.Post(client, Actions + "?action=setdefaultlanguage", "id", "2");
                string page = client.GetStringAsync("configuration/Translations/Translations.aspx").Result;
                Assert.Contains("value=\"2\" checked=\"checked\"", page);
                // Row 2 is now the default, so the refusal that applied to row 1 now applies to
                // it.
                Assert.Contains("\"Error\":true", G12Client.Post(client, Actions, "action", "CHKlanguagestable", "row_id", "2", "enabled", "0"));
                Assert.Contains("\"Emsg\":\"Unknown language.\"", G12Client.Post(client, Actions + "?action=setdefaultlanguage", "id", "9"));
            }
            finally
            {
                Sql.Execute(site.Database, "UPDATE tsysLanguages SET Enabled = 1, IsDefault = CASE WHEN LanguageId = 1 THEN 1 ELSE 0 END");
            }
        }
    }
}
