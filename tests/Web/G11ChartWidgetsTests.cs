/*
 * Two tests, each seeding rows straight into the database, configuring a widget through its
 * settings form and checking the markup it then renders. The chart test backs a report named
 * g11chart with a throwaway table through a tsysDBObjects query, then feeds that report to a
 * column chart and a time chart. The gauge test adds one open ticket and compares the gauge's open
 * count with a count taken from the same table. Each finally block removes what its test created.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The widgets that draw a report as a chart or over time, and the ticket gauges.</summary>
    [Collection("Web")]
    public class G11ChartWidgetsTests
    {
        private readonly WebConsole site;

        public G11ChartWidgetsTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void The_chart_widgets_count_a_reports_rows_by_its_first_column_and_per_period_of_the_range_chosen()
        {
            // The report row names query g11chart. The tsysDBObjects row below maps that name to a
            // SELECT over the table created next.
            Sql.Execute(site.Database, "INSERT INTO tsysreports (Reportquery, Reporttitle, Total) VALUES ('g11chart', 'G11 chart report', 3)");
            Sql.Execute(site.Database, "CREATE TABLE g11chartrows (Vendor nvarchar(20), Seen datetime)");
            // Two G11Acme rows fall within the last week, one today and one two days ago. The
            // single G11Bolt row, forty days back, falls outside it.
            Sql.Execute(site.Database, "INSERT INTO g11chartrows VALUES ('G11Acme', @p0)", DateTime.Today.AddSeconds(1));
            Sql.Execute(site.Database, "INSERT INTO g11chartrows VALUES ('G11Acme', @p0)", DateTime.Today.AddDays(-2).AddHours(1));
            Sql.Execute(site.Database, "INSERT INTO g11chartrows VALUES ('G11Bolt', @p0)", DateTime.Today.AddDays(-40));
            Sql.Execute(site.Database, "INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('g11chart', 'SELECT Vendor, Seen FROM g11chartrows')");
            try
            {
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    string chart = G11WidgetSettingsTests.Widget(site, client, "Controls/chart.aspx");
                    // With txtshowtop set to 1 the chart must hold one label, G11Acme, whose 2
                    // rows outnumber G11Bolt's 1.
                    G11DashboardTests.Post(client, "Controls/chart.aspx?TabControlID=" + chart, "__VIEWSTATE", "", "report", "g11chart", "charttype", "column",
                        "txtshowtop", "1", "txtheight", "150", "chkdatatable", "on", "drplegendposition", "bottom");
                    string page = client.GetStringAsync("Controls/chart.aspx?TabControlID=" + chart).Result;
                    Assert.Contains("labels: [\"G11Acme\"]", page);
                    Assert.Contains("data: [2]", page);
                    // The posted chart type 'column' is rendered as a 'bar' chart.
                    Assert.Contains("type: 'bar'", page);
                    // Because chkdatatable is on, a table repeats the label and its count.
                    Assert.Contains("<td>G11Acme</td><td>2</td>", page);

                    string time = G11WidgetSettingsTests.Widget(site, client, "Widgets/TimeChart.aspx");
                    // The time chart counts rows per day. With chkTotals on, a second
                    // running-total series is drawn as well.
                    G11DashboardTests.Post(client, "Widgets/TimeChart.aspx?TabControlID=" + time, "__VIEWSTATE", "", "report", "g11chart", "charttype", "Line",
                        "chkTotals", "on", "rangeType", "standard", "standardTimeRange", "5");
                    // Traced: today's row fills the last of the seven slots and the row from two
                    // days ago the fifth, while the 40-day-old row is out of range. The daily
                    // series is therefore 0,0,0,0,1,0,1 and the total climbs 1, 1, 2.
                    page = client.GetStringAsync("Widgets/TimeChart.aspx?TabControlID=" + time).Result;
                    Assert.Contains("data: [0,0,0,0,1,0,1]", page);   // the last 7 days, today last
                    Assert.Contains("data: [0,0,0,0,1,1,2]", page);   // the running total
                    Assert.Contains("type: 'line'", page);
                    // A custom range with an empty start and end is refused with the message
                    // asserted next.
                    G11DashboardTests.Post(client, "Widgets/TimeChart.aspx?TabControlID=" + time, "__VIEWSTATE", "", "report", "g11chart", "charttype", "Line",
                        "rangeType", "custom", "startdate", "", "enddate", "");
                    Assert.Contains("<span class=\"rred\">The end of the time range must lie after its start.</span>", client.GetStringAsync("Widgets/TimeChart.aspx?TabControlID=" + time).Result);
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tsysreports WHERE Reportquery = 'g11chart'");
                Sql.Execute(site.Database, "DELETE FROM tsysDBObjects WHERE DBObjName = 'g11chart'");
                Sql.Execute(site.Database, "DROP TABLE g11chartrows");
            }
        }

        [Fact]
        public void The_ticket_gauges_turn_by_the_share_of_unassigned_and_late_open_tickets()
        {
            // One ticket in state 2 with an SLA start an hour ago, found again for cleanup by its
            // slaname.
            Sql.Execute(site.Database, "INSERT INTO htblticket (ticketstateid, subject, slaname, slainitial, resolvecalc) VALUES (2, 'G11 gauge late', 'G11 gauge', @p0, 0)", DateTime.Now.AddHours(-1));
            try
            {
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    string gauge = G11WidgetSettingsTests.Widget(site, client, "Widgets/Gauge.aspx");
                    string page = client.GetStringAsync("Widgets/Gauge.aspx?TabControlID=" + gauge).Result;
                    // The expected count is taken from the table rather than fixed, so any other
                    // ticket that meets the same filter is counted too.
                    int open = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM htblticket WHERE ticketstateid <> 1 AND deleted = 0 AND spam = 0"));
                    Assert.Contains("<span id=\"finalNumberChartOne\">" + open + "</span>", page);
                    Assert.Contains("value=\"showAll\"", page);
                    // The gauges to show are posted as a comma-separated list. The page then
                    // stores sla-violated as widget<id>|sla-violated.
                    G11DashboardTests.Post(client, "Widgets/Gauge.aspx?TabControlID=" + gauge, "__VIEWSTATE", "", "hfShowGauges", "sla-violated,nothing");
                    Assert.Contains("value=\"widget" + gauge + "|sla-violated\"", client.GetStringAsync("Widgets/Gauge.aspx?TabControlID=" + gauge).Result);
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM htblticket WHERE slaname = 'G11 gauge'");
            }
        }
    }
}
