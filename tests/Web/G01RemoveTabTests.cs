/*
 * Seeds a global dashboard tab holding one widget and removes it through RemoveTab.aspx. It then
 * checks that the answer redirects to the start page and that both the tab row and its widget rows
 * are gone.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>RemoveTab.aspx: a dashboard tab deleted, with its widgets, then the start page.</summary>
    [Collection("Web")]
    public class G01RemoveTabTests
    {
        private readonly WebConsole site;

        public G01RemoveTabTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_tab_is_removed_with_its_widgets()
        {
            Sql.Execute(site.Database, "INSERT INTO tsysWebTabs (TabName, GlobalTabs, TabOrder, HelpdeskTab) VALUES ('G01 removed tab', 1, 99, 0)");
            int tab = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(tabid) FROM tsysWebTabs"));
            // Places the widget with the lowest ControlID on the tab, so tsysWebControls must hold
            // at least one control.
            Sql.Execute(site.Database, "INSERT INTO tsysWebTabControls (tabid, ControlID, col, row) SELECT @p0, MIN(ControlID), 1, 1 FROM tsysWebControls", tab);
            using (HttpClient client = G12Client.Admin(site))
            {
                HttpResponseMessage answer = client.GetAsync("RemoveTab.aspx?ID=" + tab).Result;
                // The Location header is read off the answer itself, so the client must hand back
                // the redirect rather than follow it.
                Assert.EndsWith("/Default.aspx", answer.Headers.Location.ToString());
            }

            Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysWebTabs WHERE tabid = @p0", tab)));
            Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysWebTabControls WHERE tabid = @p0", tab)));
        }
    }
}
