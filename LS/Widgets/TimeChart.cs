/*
 * Builds the time chart's data from a report. The posted settings are saved, or the stored ones
 * are loaded, and then applied to the model's controls. Range turns the chosen preset or dates
 * into a time span, and Periods splits that span into equal periods. The rows of the chosen report
 * are counted per period by their first DateTime column. The output is array strings: one tick
 * label per period, one series of counts, and an average series and a running total series when
 * those boxes are on, each with a legend entry in the same order. A failing step sets model.Error
 * and returns before any series is added.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using System.Xml.Linq;
using LS.Enums;
using LS.Models.ViewModels.Widgets;

namespace LS.Widgets
{
    /// <summary>
    /// The time chart widget: the rows of a report of tsysreports counted per period (hours within two days, days
    /// within two months, else months) of a time range, by the report's first date column; with, if asked, the
    /// average per period and the running total as lines of their own. Its settings: the report, the chart type, the
    /// lines, the legend and its place, the height and the range (a preset of <see cref="TimeRange"/> or own dates).
    /// </summary>
    public static class TimeChart
    {
        public static void Load(TimeChartViewModel model)
        {
            var page = (BaseControl)HttpContext.Current.CurrentHandler;
            HttpRequest request = HttpContext.Current.Request;
            model.WidgetForm.Action = page.FormAction;
            Chart.Reports(model.Report);
            // Set as the default before the stored state is read.
            model.Charttype.SelectedValue = "Column";
            if (page.IsSaveState())
            {
                // Checkboxes are stored as whether they were posted at all, since an unchecked box
                // posts nothing. A custom range is stored as "0". Its dates, written in the user's
                // format, are stored through Date as yyyy-MM-dd, or as empty.
                page.State = new XElement("state", new XElement("report", request[model.Report.UniqueID] ?? ""), new XElement("type", request[model.Charttype.UniqueID] ?? ""),
                    new XElement("averages", request[model.ChkAverages.UniqueID] != null), new XElement("totals", request[model.ChkTotals.UniqueID] != null),
                    new XElement("legend", request[model.ChkShowlegend.UniqueID] != null), new XElement("position", request[model.Drplegendposition.UniqueID] ?? ""),
                    new XElement("height", request[model.Txtheight.UniqueID] ?? ""),
                    new XElement("range", request["rangeType"] == "custom" ? "0" : request["standardTimeRange"] ?? ""),
                    new XElement("start", Date(request["startdate"])), new XElement("end", Date(request["enddate"])));
                page.SaveState();
            }
            else
                page.LoadState();
            XElement state = page.State;
            if (state != null)
            {
                Chart.Select(model.Report, (string)state.Element("report"));
                Chart.Select(model.Charttype, (string)state.Element("type"));
                Chart.Select(model.Drplegendposition, (string)state.Element("position"));
                model.ChkAverages.Checked = (bool)state.Element("averages");
                model.ChkTotals.Checked = (bool)state.Element("totals");
                model.ChkShowlegend.Checked = (bool)state.Element("legend");
                int number;
                // Height and range are taken only when they parse and are valid; otherwise the
                // model's own values stay.
                if (int.TryParse((string)state.Element("height"), out number) && number > 0) model.Height = number.ToString();
                if (int.TryParse((string)state.Element("range"), out number) && Enum.IsDefined(typeof(TimeRange), number)) model.TimeRange = (TimeRange)number;
                // On a failed parse TryParse writes DateTime.MinValue into the model, so an empty
                // start is caught by the check after Range.
                DateTime.TryParse((string)state.Element("start"), CultureInfo.InvariantCulture, DateTimeStyles.None, out model.Startdate);
                DateTime.TryParse((string)state.Element("end"), CultureInfo.InvariantCulture, DateTimeStyles.None, out model.Enddate);
            }
            model.Txtheight.Text = model.Height;
            model.ChartTypeSelected = model.Charttype.SelectedValue.ToLowerInvariant();
            model.Showlegend = model.ChkShowlegend.Checked;
            model.LegendPosition = model.Drplegendposition.SelectedValue;
            // SelectedItem is null when the list has no reports, and no title or data can be built
            // then.
            if (model.Report.SelectedItem == null)
            {
                model.Error = Tr.Do("There are no reports.");
                return;
            }
            model.Title = model.Report.SelectedItem.Text;

            DateTime from, to;
            // Presets are measured from the time of this request.
            Range(model.TimeRange, model.Startdate, model.Enddate, DateTime.Now, out from, out to);
            // from equal to MinValue catches own dates with no start. to <= from catches an end
            // before the start; a start on the 10th and an end on the 9th give to = the 10th at
            // 00:00, which equals from.
            if (to <= from || from == DateTime.MinValue)
            {
                model.Error = Tr.Do("The end of the time range must lie after its start.");
                return;
            }
            DataTable rows;
            try
            {
                rows = DB.ExecuteObject(model.Report.SelectedValue, true);
            }
            catch (Exception ex)
            {
                // A failing report shows its message as the widget's error instead of throwing.
                model.Error = ex.Message;
                return;
            }
            // Only the first DateTime column, in column order, is counted.
            DataColumn column = rows.Columns.Cast<DataColumn>().FirstOrDefault(c => c.DataType == typeof(DateTime));
            if (column == null)
            {
                model.Error = Tr.Do("The report has no date column.");
                return;
            }
            Func<DateTime, DateTime> period;
            string format;
            List<DateTime> periods = Periods(from, to, out period, out format);
            // Rows with a null date or a date outside [from, to) are dropped. The rest are keyed
            // by the same period function that made the periods list, so their keys match its
            // entries.
            Dictionary<DateTime, int> counts = rows.Rows.Cast<DataRow>().Where(row => row[column] != DBNull.Value)
                .Select(row => (DateTime)row[column]).Where(d => d >= from && d < to).GroupBy(period).ToDictionary(g => g.Key, g => g.Count());
            // A period with no rows gets 0, so each series has exactly one value per tick.
            List<int> values = periods.Select(d => counts.ContainsKey(d) ? counts[d] : 0).ToList();
            model.TicksList = new StringBuilder("[" + string.Join(",", periods.Select(d => "'" + d.ToString(format, CultureInfo.InvariantCulture) + "'")) + "]");
            model.DataList.Add(Array(values.Select(v => (double)v)));
            model.LegendList.Add(model.Title);
            if (model.ChkAverages.Checked)
            {
                // The average is taken over all periods, including empty ones; counts 2, 0, 4 give
                // 2 in every period.
                double average = values.Count == 0 ? 0 : values.Average();
                model.DataList.Add(Array(values.Select(v => average)));
                model.LegendList.Add(Tr.Do("Average"));
            }
            if (model.ChkTotals.Checked)
            {
                int total = 0;
                // total is captured and raised as each value is projected, so counts 2, 0, 4 give
                // 2, 2, 6.
                model.DataList.Add(Array(values.Select(v => (double)(total += v))));
                model.LegendList.Add(Tr.Do("Total"));
            }
        }

        /// <summary>The periods of [from, to) that a chart counts in (hours within two days, days within two months, else
        /// months); <paramref name="period"/> gives a time's period, <paramref name="format"/> labels them.</summary>
        internal static List<DateTime> Periods(DateTime from, DateTime to, out Func<DateTime, DateTime> period, out string format)
        {
            Func<DateTime, DateTime> next;
            // A span of up to 2 days is counted in hours and up to 62 days in days. Last7Days at
            // 15:00 on the 10th spans from the 4th at 00:00, 6 days 15 hours, which gives the 7
            // days from the 4th to the 10th.
            if (to - from <= TimeSpan.FromDays(2)) { period = d => d.Date.AddHours(d.Hour); next = d => d.AddHours(1); format = "HH:00"; }
            else if (to - from <= TimeSpan.FromDays(62)) { period = d => d.Date; next = d => d.AddDays(1); format = "dd/MM"; }
            else { period = d => new DateTime(d.Year, d.Month, 1); next = d => d.AddMonths(1); format = "MM/yyyy"; }
            var periods = new List<DateTime>();
            // The first period starts at from's own period, which can be before from: 14:30 starts
            // at 14:00. Periods are added while their start lies before to, so the last one can
            // run past to.
            for (DateTime d = period(from); d < to; d = next(d)) periods.Add(d);
            return periods;
        }

        /// <summary>The time range [from, to) of a preset <paramref name="range"/>, or of own dates (start to end, both whole days), as of <paramref name="now"/>.</summary>
        internal static void Range(TimeRange range, DateTime start, DateTime end, DateTime now, out DateTime from, out DateTime to)
        {
            DateTime today = now.Date;
            // Presets that end today run only to the current time, not to the end of the day.
            to = now;
            switch (range)
            {
                case TimeRange.Last24Hours: from = now.AddHours(-24); break;
                case TimeRange.Today: from = today; break;
                case TimeRange.Yesterday: from = today.AddDays(-1); to = today; break;
                // Goes back to the user's first day of the week; the +7 keeps the remainder from
                // going negative. With today a Tuesday (2) and Firstdayofweek 1, it goes 1 day
                // back; with Firstdayofweek 3, (2 - 3 + 7) % 7 = 6 days back.
                case TimeRange.ThisWeek: from = today.AddDays(-(((int)today.DayOfWeek - User.Current().Firstdayofweek + 7) % 7)); break;
                case TimeRange.Last7Days: from = today.AddDays(-6); break;
                case TimeRange.ThisMonth: from = new DateTime(today.Year, today.Month, 1); break;
                // Today counts as one of the 30 days, so 29 days are added back; Last7Days goes 6
                // back for the same reason.
                case TimeRange.Last30Days: from = today.AddDays(-29); break;
                case TimeRange.ThisYear: from = new DateTime(today.Year, 1, 1); break;
                // Gives the current month plus the 11 before it; on 15 March, from is 1 April of
                // the previous year.
                case TimeRange.Last12Months: from = new DateTime(today.Year, today.Month, 1).AddMonths(-11); break;
                case TimeRange.PreviousYear: from = new DateTime(today.Year - 1, 1, 1); to = new DateTime(today.Year, 1, 1); break;
                case TimeRange.Last5Years: from = new DateTime(today.Year - 4, 1, 1); break;
                // Own dates: the day after end is used, so the whole end day counts; an end on the
                // 9th gives to = the 10th at 00:00.
                default: from = start; to = end.AddDays(1); break;
            }
        }

        /// <summary>A date that the user wrote in his date format, kept invariantly; empty where it is none.</summary>
        internal static string Date(string value)
        {
            DateTime date;
            // A null value or one that doesn't fit the user's format exactly is stored as "",
            // which Load then reads as MinValue.
            return DateTime.TryParseExact(value ?? "", User.Current().DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date.ToString("yyyy-MM-dd") : "";
        }

        private static string Array(IEnumerable<double> values)
        {
            // Values are rounded to two decimals and written invariantly, so the decimal sign is
            // always "."; 2.666 becomes 2.67.
            return "[" + string.Join(",", values.Select(v => Math.Round(v, 2).ToString(CultureInfo.InvariantCulture))) + "]";
        }
    }
}
