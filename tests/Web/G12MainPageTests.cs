/*
 * Drives the news actions of the main page settings. It adds two items with validation, edits one
 * item's text through its dialog and its title, type and enabled flag through inline table posts,
 * reorders the two and deletes both. Each step is checked through a reply, a dialog, the settings
 * page or the database. After each add the highest newsid is taken as that item's id.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    [Collection("Web")]
    public class G12MainPageTests
    {
        private const string Actions = "configuration/MainPage/MainPageActions.aspx";
        private readonly WebConsole site;

        public G12MainPageTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void News_is_added_edited_switched_off_sorted_and_deleted()
        {
            using (HttpClient client = G12Client.Admin(site))
            {
                Assert.Contains("id=\"addnewstext\"", client.GetStringAsync(Actions + "?action=addnews").Result);
                // A description of only a space is refused with the handler's message.
                Assert.Contains("\"Emsg\":\"Fill in a description.\"", G12Client.Post(client, Actions + "?action=addnews", "__VIEWSTATE", "", "type", "4", "description", " "));
                // "on" for enabled stores the first item as enabled, with type 4.
                G12Client.Post(client, Actions + "?action=addnews", "__VIEWSTATE", "", "enabled", "on", "type", "4", "description", "Printer down", "addnewstext", "Floor 2");
                string first = Convert.ToString(Sql.Scalar(site.Database, "SELECT MAX(newsid) FROM htblnews"));
                // The second item sends no enabled field and an empty text.
                string added = G12Client.Post(client, Actions + "?action=addnews", "__VIEWSTATE", "", "type", "1", "description", "Mail slow", "addnewstext", "");
                string second = Convert.ToString(Sql.Scalar(site.Database, "SELECT MAX(newsid) FROM htblnews"));
                // The reply row begins with the new id followed by the description.
                Assert.Contains("\"" + second + "\",\"Mail slow\"", added);

                // Unlike the query-string edits in the other handlers, this edit sends newsid in
                // the form.
                G12Client.Post(client, Actions + "?action=editnews", "__VIEWSTATE", "", "newsid", first, "editnewstext", "Floor 3");
                Assert.Contains(">Floor 3</textarea>", client.GetStringAsync(Actions + "?action=editnews&id=" + first).Result);
                // The plain action renames, the SELECT-prefixed one sets the type column and the
                // CHK-prefixed one turns the enabled flag off.
                G12Client.Post(client, Actions, "action", "tblnews", "newsid", first, "value", "Printer fixed");
                G12Client.Post(client, Actions, "action", "SELECTtblnews", "newsid", first, "type", "2");
                G12Client.Post(client, Actions, "action", "CHKtblnews", "newsid", first, "newsenabling", "0");
                // ids lists the items in their new order, second then first, so the page shows
                // "Mail slow" before "Printer fixed".
                G12Client.Post(client, Actions + "?action=newssort", "ids", second + "," + first);

                string page = client.GetStringAsync("configuration/MainPage/Default.aspx").Result;
                Assert.True(page.IndexOf(">Mail slow<") < page.IndexOf(">Printer fixed<"));
                // Type and flag are joined into one string, so "2|False" confirms both inline
                // edits at once.
                Assert.Equal("2|False", Convert.ToString(Sql.Scalar(site.Database, "SELECT type || '|' || CASE WHEN enabled = 1 THEN 'True' ELSE 'False' END FROM htblnews WHERE newsid = @p0", first)));

                G12Client.Post(client, Actions + "?action=deletenews", "newsid", first);
                G12Client.Post(client, Actions + "?action=deletenews", "newsid", second);
                // The whole table is counted, so zero also proves no other news was left.
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM htblnews")));
            }
        }
    }
}
