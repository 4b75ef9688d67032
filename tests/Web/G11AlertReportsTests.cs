/*
 * Drives the report dashboard settings over HTTP as an admin. It seeds two report rows, creates a
 * page, adds both reports to it and moves them between priority boxes. It then points an alert
 * report widget at the page and checks what the widget renders. Each step reads an id from a
 * response and feeds it into later URLs: the page id comes from the JSON Emsg and the report ids
 * from the details markup. The steps must therefore run in this order, and the page is deleted at
 * the end.
 */
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.Web
{
    /// <summary>The alert report dashboard: its pages and their reports configured, and the widget that counts them.</summary>
    [Collection("Web")]
    public class G11AlertReportsTests
    {
        private readonly WebConsole site;

        public G11AlertReportsTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_page_with_reports_by_priority_is_configured_and_the_alert_report_widget_counts_each_report()
        {
            const string actions = "configuration/Reports/Dashboardactions.aspx";
            // Two report rows to offer. Their query names are what the add-report dialog lists as
            // item ids.
            Sql.Execute(site.Database, "INSERT INTO tsysreports (Reportquery, Reporttitle, Total) VALUES ('web50chassis', 'G11 chassis', 0)");
            Sql.Execute(site.Database, "INSERT INTO tsysreports (Reportquery, Reporttitle, Total) VALUES ('web50g11missing', 'G11 missing', 0)");
            using (HttpClient client = G11DashboardTests.Admin(site))
            {
                Assert.Contains("id=\"pagename\"", client.GetStringAsync(actions + "?action=addpage").Result);
                // A name of a single space counts as no name and is refused with a JSON error.
                Assert.Contains("\"Error\":true,\"Emsg\":\"Please enter a page name.\"", G11DashboardTests.Post(client, actions + "?action=addpage", "__VIEWSTATE", "", "pagename", " ", "pageimage", ""));
                // On success the new page's id comes back as digits in Emsg. If the match fails
                // this is an empty string and every later URL names no page.
                string page = Regex.Match(G11DashboardTests.Post(client, actions + "?action=addpage", "__VIEWSTATE", "", "pagename", "G11 page", "pageimage", ""), "\"Emsg\":\"(\\d+)\"").Groups[1].Value;
                Assert.Contains(">G11 page</span>", client.GetStringAsync("configuration/Reports/Default.aspx").Result);

                Assert.Contains("<li id=\"web50chassis\">G11 chassis</li>", client.GetStringAsync(actions + "?action=addreport&id=" + page + "&priority=1").Result);
                // The chosen reports go as a JSON array of query names, both at priority 1.
                G11DashboardTests.Post(client, actions + "?action=addreport&id=" + page + "&priority=1", "__VIEWSTATE", "", "selected", "[\"web50chassis\",\"web50g11missing\"]");
                string details = client.GetStringAsync(actions + "?action=showdashboarddetails&id=" + page).Result;
                // Each listed report's li id has the form "<id>_<n>". Only the first number is
                // captured, and it names the report in the saveprior posts below.
                string chassis = Regex.Match(details, "<li id=\"(\\d+)_\\d+\">\\s*<span class=\"sorttext\">G11 chassis").Groups[1].Value;
                string missing = Regex.Match(details, "<li id=\"(\\d+)_\\d+\">\\s*<span class=\"sorttext\">G11 missing").Groups[1].Value;
                // the missing report first, the chassis report made informational
                G11DashboardTests.Post(client, actions + "?action=saveprior&id=sort1_" + page, missing + "[]", missing);
                G11DashboardTests.Post(client, actions + "?action=saveprior&id=sort3_" + page, chassis + "[]", chassis);
                // Newlines are removed first because '.' in this pattern does not cross them. The
                // match then needs the missing report inside the sort1 box and, after it, the
                // chassis report inside the sort3 box.
                Assert.Matches("id=\"sort1_" + page + "\".*?<li id=\"" + missing + "_.*?id=\"sort3_" + page + "\".*?<li id=\"" + chassis + "_",
                    client.GetStringAsync(actions + "?action=showdashboarddetails&id=" + page).Result.Replace("\n", ""));

                string widget = G11WidgetSettingsTests.Widget(site, client, "DashBoard.aspx");
                G11DashboardTests.Post(client, "DashBoard.aspx?TabControlID=" + widget, "__VIEWSTATE", "", "SelectPage", page);
                // Collapsing every run of whitespace to one space puts the widget on a single
                // line, so the '.*' in the pattern below can span it.
                string shown = Regex.Replace(client.GetStringAsync("DashBoard.aspx?TabControlID=" + widget).Result, "\\s+", " ");
                Assert.Contains("<option selected=\"selected\" value=\"" + page + "\">G11 page</option>", shown);
                // The missing report must show as an error line under High priority, and the
                // chassis report under Informational with a row count in parentheses.
                Assert.Matches("High priority.*##ERROR: Cannot open report G11 missing.*Informational.*G11 chassis ?</a> ?<span class=\"lg\">\\(\\d+\\)", shown);

                // A refresh interval of 0 is answered with Error true.
                Assert.Contains("\"Error\":true", G11DashboardTests.Post(client, actions + "?action=saverefresh", "refresh", "0"));
                // Deleting the page must also take it off the configuration list, which is checked
                // next.
                Assert.Contains("\"Error\":false", G11DashboardTests.Post(client, actions + "?action=deletepage", "id", page));
                Assert.DoesNotContain("G11 page", client.GetStringAsync("configuration/Reports/Default.aspx").Result);
            }
        }
    }
}
