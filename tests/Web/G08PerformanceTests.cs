/*
 * Checks an asset's performance-counter pages: the chart for one metric, the last-scan line, and
 * the action that stores a chart interval. Scan inserts one reading per call, with asset, metric,
 * instance identifier, value and time. The tests place readings relative to DateTime.Now so that
 * some fall inside the chart's window and some outside it. The second test stores an interval of
 * 168 through PerformanceActions.aspx before reading the chart, so the order of those two requests
 * matters.
 */
using System;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    [Collection("Web")]
    public class G08PerformanceTests
    {
        private readonly WebConsole site;

        public G08PerformanceTests(WebConsole site)
        {
            this.site = site;
        }

        private int Asset(string name)
        {
            // Unlike the other classes' asset helpers, this one sets Lastseen to the database's
            // current time.
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Lastseen) VALUES (@p0, @p0, -1, GETDATE())", name);
            return Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets"));
        }

        private void Scan(int asset, long metric, string instance, double value, DateTime time)
        {
            Sql.Execute(site.Database, "INSERT INTO tblPerformanceCountersScan (AssetId, Metric, Identifier, Value, ScanDateTime) VALUES (@p0, @p1, @p2, @p3, @p4)",
                asset, metric, instance, value, time);
        }

        [Fact]
        public void A_chart_shows_each_instance_of_the_metric_in_its_interval_with_its_statistics_and_the_last_scan()
        {
            int pc = Asset("PERF01");
            const long diskFree = 32;
            Scan(pc, diskFree, "C:", 40, DateTime.Now.AddHours(-3));
            Scan(pc, diskFree, "C:", 20, DateTime.Now.AddHours(-2));
            Scan(pc, diskFree, "D:", 75, DateTime.Now.AddHours(-1));
            Scan(pc, diskFree, "E:", 5, DateTime.Now.AddDays(-3));   // older than the chart's day
            Scan(pc, 1, "Q:", 99, DateTime.Now.AddMinutes(-5));     // another metric

            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                HttpResponseMessage response = client.GetAsync("Asset/Performance/PerformanceChart.aspx?assetId=" + pc + "&performanceMetricType=" + diskFree).Result;
                string chart = response.Content.ReadAsStringAsync().Result;
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                // The default interval is 24, so the reading three days old and the reading of the
                // other metric are both left out.
                Assert.Contains("var interval = 24;", chart);
                Assert.Contains("\"Identifier\":\"C:\"", chart);
                Assert.Contains("\"Identifier\":\"D:\"", chart);
                Assert.DoesNotContain("E:", chart);
                Assert.DoesNotContain("Q:", chart);
                // C: has 40 and 20, so the minimum is 20 and the maximum is 40; with only two
                // readings the 95th percentile is the higher one, 40.
                Assert.Matches(@"C:\s*</td>\s*<td>\s*20\s*</td>\s*<td>\s*40\s*</td>\s*<td>\s*40\s*</td>", chart); // minimum, maximum, 95th percentile

                string lastScan = client.GetStringAsync("Asset/Performance/LastScan.aspx?assetId=" + pc + "&metric=" + diskFree).Result;
                // The newest reading, D: from an hour ago, sets the last scan. Only date and hour
                // are compared, because the minutes and seconds of DateTime.Now move on between
                // the insert and the check.
                Assert.Contains("Last scan attempt:&nbsp;" + DateTime.Now.AddHours(-1).ToString("dd/MM/yyyy HH"), lastScan);
            }
        }

        [Fact]
        public void Choosing_a_chart_interval_keeps_it_for_the_metric_and_a_bad_interval_answers_the_error()
        {
            int pc = Asset("PERF02");
            const long link = 256;
            // A single reading three days old is outside the default 24 hours but inside 168, so
            // it shows only once the stored interval is used.
            Scan(pc, link, "eth0", 1000, DateTime.Now.AddDays(-3));
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                string set = client.GetStringAsync("Asset/Performance/PerformanceActions.aspx?action=SetChartInterval&MetricType=" + link + "&chartInterval=168").Result;
                Assert.Contains("\"Error\":false", set);
                string chart = client.GetStringAsync("Asset/Performance/PerformanceChart.aspx?assetId=" + pc + "&performanceMetricType=" + link).Result;
                Assert.Contains("var interval = 168;", chart);
                Assert.Contains("\"Identifier\":\"eth0\"", chart);

                string bad = client.GetStringAsync("Asset/Performance/PerformanceActions.aspx?action=SetChartInterval&MetricType=" + link + "&chartInterval=week").Result;
                Assert.Contains("\"Error\":true", bad);
                // 'week' is not a number, and this is the text .NET gives when parsing an integer
                // fails.
                Assert.Contains("Input string was not in a correct format", bad);
            }
        }
    }
}
