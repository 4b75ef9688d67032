/*
 * Registers reports and their queries in tsysreports and tsysDBObjects, then checks the
 * all-reports list, the one-report widget for a working, a dated and a failing query, and the
 * helpdesk report widget's settings and answer type. The finally block removes the rows by report
 * name and asset key.
 */
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The widgets that list the reports, show one report's rows and a helpdesk report.</summary>
    [Collection("Web")]
    public class G11ReportWidgetsTests
    {
        private readonly WebConsole site;

        public G11ReportWidgetsTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void The_report_widgets_list_the_reports_and_show_the_chosen_reports_rows_up_to_their_limit()
        {
            // Totals of 2, 0 and 0. The empty report gets no query row at all.
            Sql.Execute(site.Database, "INSERT INTO tsysreports (Reportquery, Reporttitle, Total) VALUES ('g11rep', 'G11 full report', 2)");
            Sql.Execute(site.Database, "INSERT INTO tsysreports (Reportquery, Reporttitle, Total) VALUES ('g11none', 'G11 empty report', 0)");
            Sql.Execute(site.Database, "INSERT INTO tsysreports (Reportquery, Reporttitle, Total) VALUES ('g11bad', 'G11 broken report', 0)");
            // The query yields one row per asset plus two constant rows, each named from G11ROW,
            // so rows exist even with no assets. Doubled quotes escape single quotes inside the
            // SQL string.
            Sql.Execute(site.Database, "INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('g11rep', 'SELECT ''G11ROW'' + CAST(AssetID AS nvarchar(10)) AS Name, AssetID, 0 AS thestate FROM tblAssets UNION ALL SELECT ''G11ROWA'', 1, 0 UNION ALL SELECT ''G11ROWB'', 2, 0')");
            // A query on a table that is not there, used for the error case.
            Sql.Execute(site.Database, "INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('g11bad', 'SELECT nothing FROM g11missing')");
            Sql.Execute(site.Database, "INSERT INTO tsysreports (Reportquery, Reporttitle, Total) VALUES ('g11date', 'G11 dated report', 1)");
            // Selects only the dated asset inserted next, so the first row's Firstseen is known.
            Sql.Execute(site.Database, "INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('g11date', 'SELECT AssetID, Firstseen FROM tblAssets WHERE AssetUnique = ''G11-DATE''')");
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Firstseen) VALUES ('G11-DATE', 'G11-DATE', -1, '2026-01-31 10:20:30')");
            try
            {
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    string all = G11WidgetSettingsTests.Widget(site, client, "Widgets/AllReports.aspx");
                    string page = client.GetStringAsync("Widgets/AllReports.aspx?TabControlID=" + all).Result;
                    // Before any post, the list still includes the report whose Total is 0.
                    Assert.Contains("G11 empty report", page);
                    // The post carries only the height. Afterward, the zero-total report is
                    // expected to be gone and the height applied.
                    G11DashboardTests.Post(client, "Widgets/AllReports.aspx?TabControlID=" + all, "__VIEWSTATE", "", "allReportsHeight", "220");
                    page = client.GetStringAsync("Widgets/AllReports.aspx?TabControlID=" + all).Result;
                    // Spaces in the title are encoded as + and the & as &amp;.
                    Assert.Contains("Report/report.aspx?det=g11rep&amp;title=G11+full+report\">G11 full report</a>", page);
                    Assert.DoesNotContain("G11 empty report", page);
                    Assert.Contains("height: 220px;", page);

                    string one = G11WidgetSettingsTests.Widget(site, client, "Widgets/onereport.aspx");
                    // TxtTop 1 limits the widget to one row, which the single G11ROW match checks.
                    G11DashboardTests.Post(client, "Widgets/onereport.aspx?TabControlID=" + one, "__VIEWSTATE", "", "report", "g11rep", "txtheight", "", "txtTop", "1");
                    page = client.GetStringAsync("Widgets/onereport.aspx?TabControlID=" + one).Result;
                    // The title is followed by a row count in parentheses.
                    Assert.Matches("G11 full report \\(\\d+\\)", page);
                    // The AssetID column turns a row into a link to the asset page.
                    Assert.Contains("asset.aspx?AssetID=", page);
                    Assert.Contains("class=\"lgr\"", page);
                    Assert.Single(System.Text.RegularExpressions.Regex.Matches(page, ">G11ROW"));
                    // a date is shown in the user's format, as the report page shows it
                    G11DashboardTests.Post(client, "Widgets/onereport.aspx?TabControlID=" + one, "__VIEWSTATE", "", "report", "g11date", "txtheight", "", "txtTop", "1");
                    Assert.Contains(">31/01/2026 10:20:30</a>", client.GetStringAsync("Widgets/onereport.aspx?TabControlID=" + one).Result);
                    // The failing query is expected to show a red error paragraph instead of rows.
                    G11DashboardTests.Post(client, "Widgets/onereport.aspx?TabControlID=" + one, "__VIEWSTATE", "", "report", "g11bad", "txtheight", "", "txtTop", "1");
                    Assert.Contains("<p style=\"color: red; margin-left: 15px\">", client.GetStringAsync("Widgets/onereport.aspx?TabControlID=" + one).Result);

                    string helpdesk = G11WidgetSettingsTests.Widget(site, client, "Widgets/HelpdeskReport.aspx");
                    // The posted report name and top value are expected in the widget's JSON
                    // address, and the name as the selected option.
                    G11DashboardTests.Post(client, "Widgets/HelpdeskReport.aspx?TabControlID=" + helpdesk, "__VIEWSTATE", "", "report", "Closed tickets", "txtheight", "300", "txtTop", "5");
                    page = client.GetStringAsync("Widgets/HelpdeskReport.aspx?TabControlID=" + helpdesk).Result;
                    Assert.Contains("ReportJson.aspx?hd=1&det=Closed tickets&top=5&HDReportWidget=true", page);
                    Assert.Contains("<option selected=\"selected\" value=\"Closed tickets\">", page);
                    // the widget's script parses the answer's text ($.parseJSON), which jQuery would hand over parsed were it JSON
                    Assert.Equal("text/html", client.PostAsync("ReportJson.aspx?hd=1&det=Closed tickets&top=5&HDReportWidget=true&page=1", new StringContent("")).Result.Content.Headers.ContentType.MediaType);
                }
            }
            finally
            {
                // Deletes by report name, including g11none, which has no query row.
                Sql.Execute(site.Database, "DELETE FROM tsysreports WHERE Reportquery IN ('g11rep', 'g11none', 'g11bad', 'g11date')");
                Sql.Execute(site.Database, "DELETE FROM tsysDBObjects WHERE DBObjName IN ('g11rep', 'g11bad', 'g11date')");
                Sql.Execute(site.Database, "DELETE FROM tblAssets WHERE AssetUnique = 'G11-DATE'");
            }
        }
    }
}
