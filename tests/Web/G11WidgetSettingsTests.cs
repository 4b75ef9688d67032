/*
 * Drives start-page widgets over HTTP. Widget creates a new tab and places one widget on it; the
 * tests then post each widget's edit form, reload it and check that the saved settings show. It
 * also exercises widgetactions.aspx, which reads RSS feeds and lists table columns, and the
 * widgets configuration page, where a custom widget is added, offered on Default.aspx and deleted.
 * Widget is public static so that G11VirtualizationWidgetsTests places its widgets the same way.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.Web
{
    /// <summary>The widgets whose settings are saved through their edit panels, the widgets' actions and the widgets configuration.</summary>
    [Collection("Web")]
    public class G11WidgetSettingsTests
    {
        private readonly WebConsole site;

        public G11WidgetSettingsTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>A widget of the page <paramref name="url"/> on a new tab of the admin; answers its id.</summary>
        public static string Widget(WebConsole site, HttpClient client, string url)
        {
            // AddTabs.aspx answers JSON whose Emsg holds the new tab's id as a digit string, which
            // the regex pulls out. Each call makes its own tab, so widgets from different calls
            // never share one.
            string tab = Regex.Match(G11DashboardTests.Post(client, "AddTabs.aspx", "__VIEWSTATE", "", "txtTabs", "Tab of " + url), "\"Emsg\":\"(\\d+)\"").Groups[1].Value;
            // tsysWebControls maps each widget page URL to its ControlID.
            object control = Sql.Scalar(site.Database, "SELECT ControlID FROM tsysWebControls WHERE URL = @p0", url);
            // GetWidgets puts that control in column 1 of the tab. The text before the first '|'
            // of its answer is the new widget's id, the TabControlID sent with every later request
            // for that widget.
            return G11DashboardTests.Post(client, "WidgetHandler.ashx", "MethodName", "GetWidgets", "ID", control.ToString(), "column", "1", "tabID", tab).Split('|')[0];
        }

        [Fact]
        public void Each_widgets_settings_are_saved_through_its_edit_panel_and_shown_when_it_loads_again()
        {
            using (HttpClient client = G11DashboardTests.Admin(site))
            {
                // The Number form's field names carry the widget id as a suffix (numbertitle plus
                // the id, and so on), keeping fields of several widgets apart.
                string number = Widget(site, client, "Widgets/Number.aspx");
                // A ChassisTypes value of 99 gives the widget a known number to show.
                Sql.Execute(site.Database, "INSERT INTO tblSystemEnclosure (AssetID, ChassisTypes) VALUES (-11, 99)");
                G11DashboardTests.Post(client, "Widgets/Number.aspx?TabControlID=" + number, "__VIEWSTATE", "", "numbertitle" + number, "Highest chassis", "isreport" + number, "0",
                    "tablename" + number, "tblSystemEnclosure", "columnname" + number, "ChassisTypes", "columnagg" + number, "3");
                string page = client.GetStringAsync("Widgets/Number.aspx?TabControlID=" + number).Result;
                // 99 is the value just inserted, shown in bold; the title and the column passed to
                // SetWidgetColumns echo the posted settings.
                Assert.Contains("<b>99</b>", page);
                Assert.Contains("numberWidgetTitle\">Highest chassis<", page);
                Assert.Contains("SetWidgetColumns('" + number + "', 'ChassisTypes')", page);

                string bookmarks = Widget(site, client, "Widgets/bookmarks.aspx");
                // Two bookmarks are posted, but the second has an empty title and link.
                G11DashboardTests.Post(client, "Widgets/bookmarks.aspx?TabControlID=" + bookmarks, "__VIEWSTATE", "", "nrBookmarks", "2", "title1", "Intranet", "link1", "http://intranet.invalid/", "title2", "", "link2", "");
                page = client.GetStringAsync("Widgets/bookmarks.aspx?TabControlID=" + bookmarks).Result;
                Assert.Contains("href=\"http://intranet.invalid/\"", page);
                // The saved count is 1, so the blank pair was dropped on save.
                Assert.Contains("name=\"nrBookmarks\" value=\"1\"", page);

                string frame = Widget(site, client, "Widgets/Iframe.aspx");
                // Indexed by DayOfWeek, where Sunday is 0. On a Wednesday (3) the post fills
                // wedURL, so today's field gets the today URL whichever day the test runs.
                string[] days = { "sunURL", "monURL", "tueURL", "wedURL", "thuURL", "friURL", "satURL" };
                G11DashboardTests.Post(client, "Widgets/Iframe.aspx?TabControlID=" + frame, "__VIEWSTATE", "", "siteURL", "http://every.invalid/", "siteHeight", "250", "siteTitle", "Intranet",
                    "dailyURL" + frame, "on", days[(int)DateTime.Today.DayOfWeek], "http://today.invalid/");
                page = client.GetStringAsync("Widgets/Iframe.aspx?TabControlID=" + frame).Result;
                Assert.Contains("src=\"http://today.invalid/\"", page);   // the day's own page where daily pages are chosen
                Assert.Contains("height:250px", page);

                // A unique temp file holds an RSS 2.0 feed that is read through a file URL; the
                // Guid in N format is 32 hex digits with no hyphens. The description holds HTML
                // escaped as &lt;b&gt;.
                string feedFile = Path.Combine(Path.GetTempPath(), "g11-feed-" + Guid.NewGuid().ToString("N") + ".xml");
                File.WriteAllText(feedFile, "<rss version=\"2.0\"><channel><title>Site news</title><item><title>Scanner updated</title><link>http://news.invalid/1</link>"
                    + "<description>New &lt;b&gt;version&lt;/b&gt;</description><pubDate>Mon, 01 Jan 2024 10:00:00 GMT</pubDate></item></channel></rss>");
                try
                {
                    string rss = Widget(site, client, "Widgets/RSS.aspx");
                    G11DashboardTests.Post(client, "Widgets/RSS.aspx?TabControlID=" + rss, "__VIEWSTATE", "", "FeedUrl", "file://" + feedFile, "FeedCount", "5", "layout", "2", "refresh", "30");
                    page = client.GetStringAsync("Widgets/RSS.aspx?TabControlID=" + rss).Result;
                    // Both sides are lowercased so that the percent escapes match whatever hex
                    // case the page writes.
                    Assert.Contains("readrssfeed&url=" + Uri.EscapeDataString("file://" + feedFile).ToLowerInvariant(), page.ToLowerInvariant());
                    string feed = client.GetStringAsync("Widgets/widgetactions.aspx?action=readRSSFeed&url=" + Uri.EscapeDataString("file://" + feedFile)).Result;
                    // The feed comes back as JSON, and the escaped description is decoded once to
                    // New <b>version</b>.
                    Assert.Contains("\"Title\":\"Site news\",\"Items\":[{\"Title\":\"Scanner updated\",\"Url\":\"http://news.invalid/1\",\"Description\":\"New <b>version</b>\"", feed);
                }
                finally
                {
                    // Runs even when an assertion fails, so no feed file is left behind.
                    File.Delete(feedFile);
                }
                // A feed that cannot be read answers with Error true in its JSON.
                Assert.Contains("\"Error\":true", client.GetStringAsync("Widgets/widgetactions.aspx?action=readRSSFeed&url=" + Uri.EscapeDataString("file:///nonexistent/feed.xml")).Result);
                // getcolumns lists the table's columns in order, while an unknown table name
                // answers Table not found.
                Assert.Contains("\"Columns\":[\"AssetID\",\"ChassisTypes\",\"Manufacturer\"]", G11DashboardTests.Post(client, "Widgets/widgetactions.aspx", "action", "getcolumns", "table", "tblSystemEnclosure"));
                Assert.Contains("\"Error\":true,\"Emsg\":\"Table not found.\"", G11DashboardTests.Post(client, "Widgets/widgetactions.aspx", "action", "getcolumns", "table", "htblusers"));
            }
        }

        [Fact]
        public void A_custom_widget_is_added_offered_on_the_start_page_and_deleted_from_the_widgets_configuration()
        {
            using (HttpClient client = G11DashboardTests.Admin(site))
            {
                // The configuration page lists the built-in widgets, Bookmarks among them.
                Assert.Contains("Bookmarks", client.GetStringAsync("configuration/Widgets/Default.aspx").Result);
                Assert.Contains("\"Error\":true,\"Emsg\":\"Please enter a name.\"", G11DashboardTests.Post(client, "configuration/Widgets/WidgetActions.aspx?action=addwidget", "name", "", "url", "x.aspx", "icon", ""));
                string added = G11DashboardTests.Post(client, "configuration/Widgets/WidgetActions.aspx?action=addwidget", "name", "G11 custom", "url", "custom/g11.aspx", "icon", "images/widgets/rss.png");
                // The new widget's id is the first number of the first AddedRows row.
                string id = Regex.Match(added, "\"AddedRows\":\\[\\[(\\d+),").Groups[1].Value;
                Assert.Contains(">G11 custom</td>", client.GetStringAsync("configuration/Widgets/Default.aspx").Result);
                // The start page writes the name after a newline and fixed indentation, matched as
                // written.
                Assert.Contains(">\n                                        G11 custom</a>", client.GetStringAsync("Default.aspx").Result);

                // Deleting a built-in widget, found by its URL, is refused; only the custom one
                // added above can go.
                Assert.Contains("\"Error\":true,\"Emsg\":\"Only a custom widget can be deleted.\"",
                    G11DashboardTests.Post(client, "configuration/Widgets/WidgetActions.aspx?action=deletewidget", "id", Sql.Scalar(site.Database, "SELECT ControlID FROM tsysWebControls WHERE URL = 'Widgets/bookmarks.aspx'").ToString()));
                Assert.Contains("\"Error\":false", G11DashboardTests.Post(client, "configuration/Widgets/WidgetActions.aspx?action=deletewidget", "id", id));
                Assert.DoesNotContain("G11 custom", client.GetStringAsync("configuration/Widgets/Default.aspx").Result);
            }
        }

        [Fact]
        public void The_rss_widget_reads_its_feed_as_soon_as_it_is_shown()
        {
            using (HttpClient client = G11DashboardTests.Admin(site))
            {
                string rss = Widget(site, client, "Widgets/RSS.aspx");
                string page = client.GetStringAsync("Widgets/RSS.aspx?TabControlID=" + rss).Result;
                // The page defines Getdata plus the widget id and calls it in its ready handler,
                // so the feed is read on first display. In the regex, \s* allows any line break or
                // indentation before the call.
                Assert.Contains("function Getdata" + rss + "()", page);
                Assert.Matches("ready\\(function \\(\\) \\{\\s*Getdata" + rss + "\\(\\);", page);   // the function that the page writes
            }
        }
    }
}
