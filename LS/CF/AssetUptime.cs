using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;

namespace LS.CF
{
    /// <summary>
    /// AssetUptime.aspx, the calendar of uptime.aspx: an asset's power events (tblUptime.EventType: 1 power on, 2 power
    /// off, 3 start sleep, 4 end sleep, 5 unexpected shutdown, as the scan stores them) over a week (<c>action=week</c>,
    /// <c>weeksback</c> weeks before this one) or a month (<c>month</c>, <c>year</c> years back). Each day is cut in slots of
    /// <paramref name="minutesPerPixel"/> minutes holding the last event type before it (-1: none known, or past the
    /// asset's last scan); the events themselves are listed by their day and slot ("day" + "slot"), or, where the range
    /// holds none, the start of this week stands alone in the list.
    /// </summary>
    public static class AssetUptime
    {
        public static void Load(object sender, EventArgs e, ref int[,] DsUptimeData, ref int[] DsMinutesOn, ref List<KeyValuePair<string, DateTime>> DsDateList,
            int minutesPerPixel, string lastseen, ref int[] averageDaysOn, ref int weekdays, ref int weekdaysontotal, ref bool daysbefore)
        {
            HttpRequest request = HttpContext.Current.Request;
            DateTime start;
            int days;
            if (request["action"] == "week")
            {
                int.TryParse(request["weeksback"], out int weeksBack);
                start = General.StartOfWeek(DateTime.Now, DayOfWeek.Monday).AddDays(-7 * weeksBack);
                days = 7;
            }
            else
            {
                int.TryParse(request["year"], out int yearsBack);
                start = new DateTime(DateTime.Now.Year - yearsBack, int.Parse(request["month"]), 1);
                days = DateTime.DaysInMonth(start.Year, start.Month);
            }
            DateTime end = start.AddDays(days);
            DateTime known = DateTime.TryParse(lastseen, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime seen) && seen < DateTime.Now ? seen : DateTime.Now;
            DataRow[] events = DB.ExecuteDataset("SELECT EventTime, EventType FROM tblUptime WHERE AssetID = @assetId AND EventTime < @end AND EventTime IS NOT NULL ORDER BY EventTime",
                DB.NewDBParameter("@assetId", request["AssetID"]), DB.NewDBParameter("@end", end)).Rows.Cast<DataRow>().ToArray();
            daysbefore = events.Any(x => (DateTime)x["EventTime"] < start);

            int slots = 1440 / minutesPerPixel;
            DsUptimeData = new int[days, slots];
            DsMinutesOn = new int[days];
            DsDateList = new List<KeyValuePair<string, DateTime>>();
            int next = 0, state = -1;
            for (int i = 0; i < days; i++)
            {
                for (int j = 0; j < slots; j++)
                {
                    DateTime slot = start.AddDays(i).AddMinutes(j * minutesPerPixel);
                    while (next < events.Length && (DateTime)events[next]["EventTime"] < slot.AddMinutes(minutesPerPixel))
                    {
                        state = Convert.ToInt32(events[next]["EventType"]);
                        DateTime time = (DateTime)events[next]["EventTime"];
                        if (time >= start) DsDateList.Add(new KeyValuePair<string, DateTime>(i.ToString(CultureInfo.InvariantCulture) + j.ToString(CultureInfo.InvariantCulture), time));
                        next++;
                    }
                    DsUptimeData[i, j] = slot > known ? -1 : state;
                    if (DsUptimeData[i, j] == 1 || DsUptimeData[i, j] == 4) DsMinutesOn[i] += minutesPerPixel;
                }
            }
            if (DsDateList.Count == 0) DsDateList.Add(new KeyValuePair<string, DateTime>("", General.StartOfWeek(DateTime.Now, DayOfWeek.Monday)));

            // the weekdays of the range until today, and the minutes the asset was on in them
            weekdays = 0;
            weekdaysontotal = 0;
            for (int i = 0; i < days && start.AddDays(i) <= DateTime.Now; i++)
            {
                if (start.AddDays(i).DayOfWeek == DayOfWeek.Saturday || start.AddDays(i).DayOfWeek == DayOfWeek.Sunday) continue;
                weekdays++;
                weekdaysontotal += DsMinutesOn[i];
            }
        }
    }
}
