/*
 * Seeds power events for one asset around last week's Monday, then reads AssetUptime.aspx's week
 * and month calendars, in which each slot carries its state in data-stat. A slot's state comes
 * from the latest event before it, so the event two weeks earlier sets every slot until Monday
 * 8:00. uptime.aspx is then loaded to check the page that hosts the calendar.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.Web
{
    /// <summary>An asset's uptime calendar (uptime.aspx and the AssetUptime.aspx it loads) from the power events a scan stores (tblUptime).</summary>
    [Collection("Web")]
    public class G01UptimeTests
    {
        private readonly WebConsole site;

        public G01UptimeTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void The_calendar_shows_each_slot_in_the_state_of_the_last_event_and_the_time_on()
        {
            // (7 + DayOfWeek - 1) % 7 counts the days since Monday: on a Wednesday (3) it is 2,
            // and 7 more days back lands on last week's Monday, while a Sunday (0) gives 6.
            DateTime monday = DateTime.Today.AddDays(-((7 + (int)DateTime.Today.DayOfWeek - 1) % 7) - 7);   // last week's
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Lastseen) VALUES ('UPTIME-PC', 'UPTIME-PC', -1, @p0)", DateTime.Now);
            int id = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets"));
            // on from 8:00, asleep 12:00 to 13:00, off at 17:30; and off since two weeks before
            foreach (object[] ev in new[] { new object[] { monday.AddDays(-14), 2 }, new object[] { monday.AddHours(8), 1 }, new object[] { monday.AddHours(12), 3 },
                new object[] { monday.AddHours(13), 4 }, new object[] { monday.AddHours(17.5), 2 } })
                Sql.Execute(site.Database, "INSERT INTO tblUptime (AssetID, EventTime, EventType) VALUES (@p0, @p1, @p2)", id, ev[0], ev[1]);
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // lastSeen is formatted with the invariant culture, so it gives the same text
                // whatever the machine's locale.
                string calendar = "AssetUptime.aspx?AssetID=" + id + "&minpix=2&height=23&lastSeen=" + Uri.EscapeDataString(DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture));
                string week = client.GetStringAsync(calendar + "&action=week&weeksback=1").Result;
                // The first five slot states of the week are expected to follow the five events in
                // order.
                Assert.Equal("2 1 3 4 2", string.Join(" ", Regex.Matches(week, "data-stat=\"(-?\\d+)\"").Cast<Match>().Select(m => m.Groups[1].Value).Take(5)));
                Assert.Contains(">08:30</li>", week);                                   // Monday: 4 h before and 4.5 h after the sleep
                string before = client.GetStringAsync(calendar + "&action=week&weeksback=2").Result;
                // The week before holds no events, so every slot there (at least one) carries
                // state 2 from the event two weeks back.
                Assert.Matches("^(2 )*2$", string.Join(" ", Regex.Matches(before, "data-stat=\"(-?\\d+)\"").Cast<Match>().Select(m => m.Groups[1].Value)));
                // year is passed as an offset back from the current year: 0, unless last week's
                // Monday falls in the previous year.
                string month = client.GetStringAsync(calendar + "&action=month&month=" + monday.Month + "&year=" + (DateTime.Now.Year - monday.Year)).Result;
                Assert.Contains("data-stat=\"3\"", month);

                string page = client.GetStringAsync("uptime.aspx?AssetID=" + id + "&maindet=month").Result;   // executes this month's calendar
                Assert.Contains("UPTIME-PC", page);
                Assert.Contains("calendarGradientMap", page);
            }
        }
    }
}
