/*
 * Besides its own two tests, supplies the helpers the other widget test classes call. Admin logs a
 * new client in, and Post sends url-encoded form fields and returns the response body. The tests
 * add, rename, reorder, move and delete tabs and widgets through the same AddTabs, EditTab and
 * WidgetHandler.ashx requests the page scripts send. Each new id is read from a response and
 * reused in later requests, and each tab created is deleted again.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.Web
{
    /// <summary>The start page's tabs and widgets, changed through the dashboard's actions as its scripts send them.</summary>
    [Collection("Web")]
    public class G11DashboardTests
    {
        private readonly WebConsole site;

        public G11DashboardTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>
        /// Fields come as name, value, name, value, and an odd count throws on the missing last
        /// value. The call blocks on .Result and returns the body whatever the status code, so
        /// callers check content, not status.
        /// </summary>
        public static string Post(HttpClient client, string url, params string[] fields)
        {
            var pairs = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < fields.Length; i += 2) pairs.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return client.PostAsync(url, new FormUrlEncodedContent(pairs)).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// Demands a 302 Found answer to the login, so a refused login fails the calling test at
        /// once.
        /// </summary>
        public static HttpClient Admin(WebConsole site)
        {
            HttpClient client = site.NewClient();
            Assert.Equal(HttpStatusCode.Found, WebConsole.LogIn(client, "admin", "admin").StatusCode);
            return client;
        }

        [Fact]
        public void A_tab_and_a_widget_added_moved_and_removed_stay_so_when_the_start_page_opens_again()
        {
            using (HttpClient client = Admin(site))
            {
                // A tab name of one space is refused like an empty one.
                Assert.Contains("\"Error\":true,\"Emsg\":\"Please enter a tab name.\"", Post(client, "AddTabs.aspx", "__VIEWSTATE", "", "txtTabs", " "));
                // The new tab's id comes back in Emsg, and every later request names the tab by
                // it.
                string tab = Regex.Match(Post(client, "AddTabs.aspx", "__VIEWSTATE", "", "txtTabs", "My tab"), "\"Error\":false,\"Emsg\":\"(\\d+)\"").Groups[1].Value;
                Assert.Contains("id=\"tabid" + tab + "\"", client.GetStringAsync("Default.aspx").Result);

                // the web note, dropped into the second column, then moved into the first and the layout made one column
                string note = (string)Sql.Scalar(site.Database, "SELECT CAST(ControlID AS nvarchar(10)) FROM tsysWebControls WHERE URL = 'Controls/note.aspx'");
                // GetWidgets, given a widget type id, a column and a tab, adds an instance. It
                // answers with pipe-separated fields: the new instance id first, then title, icon,
                // a flag and the URL.
                string[] added = Post(client, "WidgetHandler.ashx", "MethodName", "GetWidgets", "ID", note, "column", "2", "tabID", tab).Split('|');
                Assert.Equal(new[] { "Web note", "images/widgets/note.png", "false", "/Controls/note.aspx" }, new[] { added[1], added[2], added[3], added[4] });
                string widget = added[0];
                // The added widget must open column2, carrying its instance id as xml:lang.
                Assert.Matches("id=\"column2\"[^>]*><div class='dragbox drbox' xml:lang='" + widget + "'", client.GetStringAsync("Default.aspx?tabID=" + tab).Result);
                // Sort moves the widget to row 1 of column 1. SaveTemplate then applies template
                // 3, after which the page must show column1 and no column2.
                Post(client, "WidgetHandler.ashx", "MethodName", "Sort", "ID", widget, "row", "1", "column", "1");
                Post(client, "WidgetHandler.ashx", "MethodName", "SaveTemplate", "tabID", tab, "template", "3");
                string page = client.GetStringAsync("Default.aspx?tabID=" + tab).Result;
                Assert.Matches("id=\"column1\"[^>]*><div class='dragbox drbox' xml:lang='" + widget + "'", page);
                Assert.DoesNotContain("id=\"column2\"", page);
                // The page loads the note's content by script, passing the instance id as
                // TabControlID.
                Assert.Contains("$.get('/Controls/note.aspx', { TabControlID: " + widget + ",", page);

                // the note's text is its setting
                Post(client, "Controls/note.aspx?TabControlID=" + widget, "__VIEWSTATE", "", "txtnote", "call the printer man");
                Assert.Contains("call the printer man</textarea>", client.GetStringAsync("Controls/note.aspx?TabControlID=" + widget).Result);

                // Deleting by instance id must remove the widget's DragControl element from the
                // tab.
                Post(client, "WidgetHandler.ashx", "MethodName", "DeleteWidgets", "ID", widget);
                Assert.DoesNotContain("DragControl" + widget + "'", client.GetStringAsync("Default.aspx?tabID=" + tab).Result);

                // DeleteTabs answers "1" when the tab was removed.
                Assert.Equal("1", Post(client, "WidgetHandler.ashx", "MethodName", "DeleteTabs", "tabID", tab, "PageID", "0"));
                Assert.DoesNotContain("id=\"tabid" + tab + "\"", client.GetStringAsync("Default.aspx").Result);
            }
        }

        [Fact]
        public void A_tab_is_renamed_reordered_and_deleted_once()
        {
            using (HttpClient client = Admin(site))
            {
                string tab = Regex.Match(Post(client, "AddTabs.aspx", "__VIEWSTATE", "", "txtTabs", "Second"), "\"Emsg\":\"(\\d+)\"").Groups[1].Value;
                Assert.Contains("value=\"Second\"", client.GetStringAsync("EditTab.aspx?tabID=" + tab).Result);
                Assert.Contains("\"Error\":true,\"Emsg\":\"Please enter a tab name.\"", Post(client, "EditTab.aspx?tabID=" + tab, "__VIEWSTATE", "", "txtTabID", tab, "txtTabs", ""));
                Assert.Contains("\"Error\":false", Post(client, "EditTab.aspx?tabID=" + tab, "__VIEWSTATE", "", "txtTabID", tab, "txtTabs", "Renamed"));

                // The order list gives tab ids front to back. Putting the new tab before tab 1
                // must show Renamed ahead of tabid1.
                Assert.Contains("\"Error\":false", Post(client, "WidgetHandler.ashx", "MethodName", "ChangeTabOrder", "order", tab + ",1"));
                string tabs = client.GetStringAsync("Default.aspx").Result;
                Assert.True(tabs.IndexOf(">Renamed</a>") < tabs.IndexOf("id=\"tabid1\""));
                // Puts tab 1 back in front, since otherwise the new order stays on the site that
                // the classes of the "Web" collection use.
                Post(client, "WidgetHandler.ashx", "MethodName", "ChangeTabOrder", "order", "1," + tab);

                Assert.Equal("1", Post(client, "WidgetHandler.ashx", "MethodName", "DeleteTabs", "tabID", tab, "PageID", "0"));
                Assert.Equal("0", Post(client, "WidgetHandler.ashx", "MethodName", "DeleteTabs", "tabID", tab, "PageID", "0"));   // a tab that is no more stays refused
            }
        }
    }
}
