/*
 * Renders an asset uptime calendar as raw HTML, either as a seven-day week view (when the "action"
 * query value is "week") or as a month view. The constructor records the page's file dependencies
 * once per type in static fields. FrameworkInitialize builds the control tree, which sets the
 * encoding, turns off view state and event validation, and registers the render delegate; it then
 * adds the dependencies and turns on input validation. The render method reads inherited state:
 * the DsUptimeData day-by-slot status grid, the DsDateList key/timestamp entries, the per-day
 * DsMinutesOn, minutesPerPixel, heightCalendarrows, weekdays, weekdaysontotal and daysbefore. From
 * these it writes one striped row per day, then totals and averages.
 */
#pragma warning disable 1591

namespace ASP {
    using System;
    
    
    /// <summary>
    ///assetuptime_aspx 的继承类
    ///</summary>
    public class assetuptime_aspx : global::AssetUptime, System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Static, so it is shared by every instance of the page type. It becomes true after the
        /// first construction so the dependency list is built only once.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the result of GetWrappedFileDependencies for the markup and code-behind paths.
        /// FrameworkInitialize attaches it to every instance.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Sets the app-relative path on every instance. Only the first construction of the type
        /// fills the static dependency fields; later constructions skip that block.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public assetuptime_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/AssetUptime.aspx";
            if ((global::ASP.assetuptime_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/AssetUptime.aspx";
                dependencies[1] = "~/AssetUptime.aspx.cs";
                global::ASP.assetuptime_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.assetuptime_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Configures the page itself: UTF-8 response encoding, no view state, no event validation,
        /// and culture initialisation. It then points rendering at __Render__control1, so all page
        /// output comes from that method.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.assetuptime_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Reads the request values "action", "month", "year" and "weeksback", and the inherited
        /// data, and writes the whole calendar to the writer. Control flows from the header,
        /// through one row per day, to the totals block.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Only the exact value "week" selects the week view. Any other value, or a missing
            // one, selects the month view, and the month view then needs a parseable "month" value
            // or int.Parse throws.
            bool isWeek = (this.Request["action"] == "week");
            // The hidden marker is written only in the week view, and only when all seven daily
            // minute counts are zero, the first grid cell is -1 and daysbefore is true.
            // DsMinutesOn therefore needs at least seven elements here.
            if ((isWeek && this.DsMinutesOn[0] == 0 && this.DsMinutesOn[1] == 0 && this.DsMinutesOn[2] == 0 && this.DsMinutesOn[3] == 0 && this.DsMinutesOn[4] == 0 && this.DsMinutesOn[5] == 0 && this.DsMinutesOn[6] == 0 && this.DsUptimeData[0, 0] == -1 && this.daysbefore)) {
                @__w.Write("\n            <input type=\"hidden\" id=\"showdaysbefore\" value=\"1\"/>\n        ");
            }
            // An empty DsDateList skips all drawing and falls through to the "No data" messages at
            // the end.
            if ((this.DsDateList.Count > 0)) {
                // clock and day describe the start of the current segment, and nextClock and
                // nextDay describe the next list entry. A "?" value means unknown. The next values
                // are seeded from the first list entry.
                string clock = "?";
                string nextClock = this.DsDateList[0].Value.ToString("HH:mm");
                string day = "?";
                string nextDay = this.DsDateList[0].Value.Day.ToString(System.Globalization.CultureInfo.InvariantCulture);
                int totalMinutesOn = 0;
                int mapWidth = 0;
                // Fixed map width in pixels for each supported scale from 1 to 5 minutes per
                // pixel. Any other scale leaves the width at 0.
                switch (this.minutesPerPixel) {
                    case 1:
                        mapWidth = 1630;
                        break;
                    case 2:
                        mapWidth = 895;
                        break;
                    case 3:
                        mapWidth = 645;
                        break;
                    case 4:
                        mapWidth = 530;
                        break;
                    case 5:
                        mapWidth = 455;
                        break;
                }
                int totalsLeft = 0;
                // Horizontal position of the totals text. For every scale the week value is 21
                // pixels larger, which is the same gap as between the week and month gridline
                // origins, 100 and 79.
                switch (this.minutesPerPixel) {
                    case 1:
                        totalsLeft = isWeek ? 1550 : 1529;
                        break;
                    case 2:
                        totalsLeft = isWeek ? 830 : 809;
                        break;
                    case 3:
                        totalsLeft = isWeek ? 590 : 569;
                        break;
                    case 4:
                        totalsLeft = isWeek ? 470 : 449;
                        break;
                    case 5:
                        totalsLeft = isWeek ? 398 : 377;
                        break;
                }
                int days, hours, minutes;
                // Month view only: writes the month title, the loading image, the browse links and
                // the two-hour ruler, and opens the divs that are closed after the totals.
                if (!isWeek) {
                    @__w.Write("\n            <div id=\"uptimeWeekData\">\n                     \n                <p id=\"calendarYear\">");
                    // The year comes from the first list entry and the month from the "month"
                    // request value. A missing or non-numeric month makes int.Parse throw, and a
                    // value outside 1–12 makes the DateTime constructor throw.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(new System.DateTime(int.Parse(this.DsDateList[0].Value.ToString("yyyy")), int.Parse(this.Request["month"]), 1, 0, 0, 0).ToString("MMMM yyyy")));
                    @__w.Write("</p>\n\n                <img style=\"position: absolute; top: -11px; left: 20px; padding: 2px 6px;\" id=\"calendarWeekLoader\" src=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("images/loading.gif\"/>\n\n                <div id=\"calendarWeekBrowse\">                     \n                    ");
                    // The previous-month link appears only when daysbefore is set or the first
                    // grid cell is not -1. The next-month link is always written.
                    if (this.daysbefore || this.DsUptimeData[0, 0] != -1) {
                        @__w.Write("\n                        <a href=\"#\" id=\"previousMonth\" class=\"btn\" style=\"position: absolute; top: -7px; left: 2px; padding: 2px 6px; color: #0084B4;\" title=\"Previous month\"><img width=\"12\" height=\"12\" align=\"middle\" src=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("css\\images\\back_enabled.png\"></a>\n                    ");
                    }
                    @__w.Write(" \n                    <a href=\"#\" id=\"nextMonth\" class=\"btn\" style=\"position: absolute; top: -7px; left: 58px; padding: 2px 6px; color: #0084B4;\" title=\"Next month\"><img width=\"12\" height=\"12\" align=\"middle\" src=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("css\\images\\forward_enabled.png\"></a>\n                </div>  \n                        \n                <ul id=\"calendarWeekHours\" style=\"width: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)mapWidth));
                    @__w.Write("\">         \n                    <li style=\"width: ");
                    // Each ruler cell spans two hours, which is 120 minutes, or
                    // 120/minutesPerPixel pixels, with small per-cell pixel adjustments. For
                    // example, at scale 2 the base is 60, so this first cell is 59px and the 22:00
                    // cell is 65px. Integer division makes scale 3 give 40, scale 4 give 30 and
                    // scale 5 give 24.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)(120 / this.minutesPerPixel - 1)));
                    @__w.Write("px\"><p>2<sup>00</sup></p></li>\n                        <li style=\"width: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)(120 / this.minutesPerPixel)));
                    @__w.Write("px\"><p>4<sup>00</sup></p></li>\n                        <li style=\"width: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)(120 / this.minutesPerPixel)));
                    @__w.Write("px\"><p>6<sup>00</sup></p></li>\n                        <li style=\"width: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)(120 / this.minutesPerPixel - 2)));
                    @__w.Write("px\"><p>8<sup>00</sup></p></li>\n                        <li style=\"width: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)(120 / this.minutesPerPixel)));
                    @__w.Write("px\"><p>10<sup>00</sup></p></li>\n                        <li style=\"width: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)(120 / this.minutesPerPixel - 1)));
                    @__w.Write("px\"><p>12<sup>00</sup></p></li>\n                        <li style=\"width: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)(120 / this.minutesPerPixel)));
                    @__w.Write("px\"><p>14<sup>00</sup></p></li>\n                        <li style=\"width: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)(120 / this.minutesPerPixel - 1)));
                    @__w.Write("px\"><p>16<sup>00</sup></p></li>\n                        <li style=\"width: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)(120 / this.minutesPerPixel + 1)));
                    @__w.Write("px\"><p>18<sup>00</sup></p></li>\n                        <li style=\"width: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)(120 / this.minutesPerPixel)));
                    @__w.Write("px\"><p>20<sup>00</sup></p></li>\n                        <li style=\"width: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)(120 / this.minutesPerPixel + 5)));
                    @__w.Write("px\"><p>22<sup>00</sup></p></li>\n                        <li><p style=\"padding: 4px; margin-top: -4px;\">Asset on</p></li>\n                </ul>\n        \n                <div id=\"calendarWeekLoadingData\">\n        ");
                }
                // Counts consecutive grey segments across the whole render. It is not reset per
                // row. From the second grey segment in a row onward, the time attributes are
                // written as "?".
                int greyCount = 0;
                System.DateTime startDate;
                // In the month view the start is the first of the requested month in the current
                // year. In the week view it is this week's Monday moved back weeksback×7 days; for
                // example, weeksback=2 gives the Monday 14 days before this week's Monday.
                if (!isWeek) {
                    startDate = new System.DateTime(System.DateTime.Now.Year, int.Parse(this.Request["month"]), 1, 0, 0, 0);
                }
                else {
                    System.DateTime startOfWeek = LS.General.StartOfWeek(System.DateTime.Now, DayOfWeek.Monday);
                    startDate = startOfWeek.Add(new System.TimeSpan(0, 0, 0, 0)).Subtract(new System.TimeSpan((this.Request["weeksback"] != null ? int.Parse(this.Request["weeksback"]) : 0) * 7, 0, 0, 0));
                }
                // When the first list entry falls on a later day than the first shown day, the
                // next time is unknown at the start. It is restored inside the row loop once that
                // day is reached.
                if (startDate.Day != this.DsDateList[0].Value.Day) {
                    nextClock = "?";
                }
                // The week view always draws 7 rows, so DsUptimeData needs at least 7 rows. The
                // month view draws one row per grid row.
                for (int i = 0; i < (isWeek ? 7 : this.DsUptimeData.GetLength(0)); i++) {
                    // Per-row state. otherDay becomes 1 once a segment's following entry lies on
                    // another day and stays 1 for the rest of the row. width counts the slots
                    // merged into the open segment. first stays true until a segment that starts
                    // after slot 0 opens.
                    int otherDay = 0;
                    int width = 1;
                    bool first = true;
                    int yearOffset = 0;
                    // int.TryParse leaves 0 when "year" is missing or invalid, which means the
                    // current year.
                    try {
                        int.TryParse(this.Request["year"], out yearOffset);
                    }
                    catch {
                    }
                    @__w.Write("             \n        <ul id=\"");
                    // Week rows use id calendarGradientMap and month rows use
                    // calendarWeekGradientMap, the same ids used by the matching totals blocks
                    // below.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(isWeek ? "calendarGradientMap" : "calendarWeekGradientMap"));
                    @__w.Write("\" style=\"width: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)mapWidth));
                    @__w.Write("px; height: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)this.heightCalendarrows));
                    @__w.Write("px\">\n            ");
                    System.DateTime date;
                    // For the month view the row date is day i+1 in (current year − yearOffset). A
                    // row index past the month's length makes the DateTime constructor throw. For
                    // the week view the date is Monday plus i days, shifted back by weeksback
                    // weeks.
                    if (!isWeek) {
                        date = new System.DateTime(System.DateTime.Now.Year - yearOffset, int.Parse(this.Request["month"]), i + 1, 0, 0, 0);
                    }
                    else {
                        System.DateTime startOfWeek = LS.General.StartOfWeek(System.DateTime.Now, DayOfWeek.Monday);
                        date = startOfWeek.Add(new System.TimeSpan(i, 0, 0, 0)).Subtract(new System.TimeSpan((this.Request["weeksback"] != null ? int.Parse(this.Request["weeksback"]) : 0) * 7, 0, 0, 0));
                    }
                    // Restores the next time once the row has moved past the start day and reached
                    // the first entry's day. Only day-of-month numbers are compared.
                    if (nextClock == "?" && date.Day > startDate.Day) {
                        if (date.Day >= this.DsDateList[0].Value.Day) {
                            nextClock = this.DsDateList[0].Value.ToString("HH:mm");
                        }
                    }
                    // The label's top padding scales with the row height; for example, a height of
                    // 40 gives 40/4−3 = 7px.
                    @__w.Write("\n            <li>\n                <div>\n                    <p style=\"padding-top: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)(this.heightCalendarrows / 4 - 3)));
                    @__w.Write("px; width: 20px; float: left;\">");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(date.ToString("ddd")));
                    @__w.Write(",</p> \n                    <p style=\"width: 10px; float: left; padding-top: 2px;\">");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(date.ToString("dd")));
                    @__w.Write("</p> \n                    ");
                    // Week rows also show month and year, because a week can span two months.
                    if (isWeek) {
                        @__w.Write("\n                        <p style=\"width: 15px; float: left;\">");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(date.ToString("MMM")));
                        @__w.Write("</p> \n                        <p style=\"width: 15px; float: left;\">");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(date.ToString("yyyy")));
                        @__w.Write("</p>\n                    ");
                    }
                    @__w.Write("\n                </div>\n            </li>\n        ");
                    string image = "";
                    bool found = false;
                    // One slot per pixel: 1440 minutes divided by the scale; for example, scale 2
                    // gives 720 slots.
                    for (int j = 0; j < 1440 / this.minutesPerPixel; j++) {
                        found = false;
                        // Linear search for the key formed by concatenating the row and slot
                        // numbers as text. Every slot scans the whole list.
                        for (int n = 0; n < this.DsDateList.Count; n++) {
                            if (this.DsDateList[n].Key == i.ToString(System.Globalization.CultureInfo.InvariantCulture) + j.ToString(System.Globalization.CultureInfo.InvariantCulture)) {
                                found = true;
                                clock = this.DsDateList[n].Value.ToString("HH:mm");
                                day = this.DsDateList[n].Value.Day.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                // The last entry has no successor, so the next time and day become
                                // "?".
                                if (n == this.DsDateList.Count - 1) {
                                    nextClock = "?";
                                    nextDay = "?";
                                    break;
                                }
                                nextClock = this.DsDateList[n + 1].Value.ToString("HH:mm");
                                nextDay = this.DsDateList[n + 1].Value.Day.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                if (this.DsDateList[n].Value.Day != this.DsDateList[n + 1].Value.Day) {
                                    otherDay = 1;
                                }
                                break;
                            }
                        }
                        // A slot without a key on a day after the last entry's day marks the next
                        // time as unknown.
                        if (!found) {
                            if (date.Day > this.DsDateList[this.DsDateList.Count - 1].Value.Day) {
                                nextClock = "?";
                            }
                        }
                        // A segment opens at slot 0 and at every slot whose key is in the list,
                        // and the other slots only widen it. For example, with keys at slots 0 and
                        // 5: slot 0 opens an li, slots 1–4 raise width to 5, and slot 5 writes the
                        // 5px image, closes that li and opens a new one.
                        if (found || j == 0) {
                            if (j != 0) {
                                first = false;
                                @__w.Write(" \n                        <img class=\"calendarColor\" width=\"");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode((object)width));
                                @__w.Write("\" height=\"");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode((object)this.heightCalendarrows));
                                @__w.Write("\" style=\"float: left;\" src=\"");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("images/");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(image));
                                @__w.Write("\"/></li> \n                    ");
                            }
                            width = 1;
                            // If the first entry's timestamp text equals the start of the current
                            // week, every segment is grey. Otherwise the colour follows the status
                            // at the segment's first slot: 1 and 4 give green, 2 blue, 3 pink, 5
                            // red, and any other value (such as -1) grey.
                            if (this.DsDateList[0].Value.ToString(System.Globalization.CultureInfo.InvariantCulture) == LS.General.StartOfWeek(System.DateTime.Now, DayOfWeek.Monday).ToString(System.Globalization.CultureInfo.InvariantCulture)) {
                                image = "grey_gradient.png";
                                greyCount++;
                            }
                            else {
                                switch (this.DsUptimeData[i, j]) {
                                    case 1:
                                        image = "green_gradient.png";
                                        greyCount = 0;
                                        break;
                                    case 2:
                                        image = "blue_gradient.png";
                                        greyCount = 0;
                                        break;
                                    case 3:
                                        image = "pink_gradient.png";
                                        greyCount = 0;
                                        break;
                                    case 4:
                                        image = "green_gradient.png";
                                        greyCount = 0;
                                        break;
                                    case 5:
                                        image = "red_gradient.png";
                                        greyCount = 0;
                                        break;
                                    default:
                                        image = "grey_gradient.png";
                                        greyCount++;
                                        break;
                                }
                            }
                            // data-date1 is "?" for the row's first segment or when greyCount is 2
                            // or more. data-date2 is "?" only on the greyCount condition.
                            @__w.Write("\n                    <li data-stat=\"");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode((object)this.DsUptimeData[i, j]));
                            @__w.Write("\" data-date1=\"");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(greyCount < 2 && !first ? clock : "?"));
                            @__w.Write("\" data-date2=\"");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(greyCount < 2 ? nextClock : "?"));
                            @__w.Write("\" data-day1=\"");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(day));
                            @__w.Write("\" data-day2=\"");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(nextDay));
                            @__w.Write("\" data-otherday=\"");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode((object)otherDay));
                            @__w.Write("\">                          \n                ");
                        }
                        else {
                            width++;
                        }
                        // The last slot closes the row's final segment. openEnd survives only when
                        // the next time is unknown and the view is the current week (weeksback
                        // missing or 0) or the requested month equals the current month number.
                        if (j == 1440 / this.minutesPerPixel - 1) {
                            bool openEnd = false;
                            if (nextClock == "?") {
                                openEnd = true;
                                if (!isWeek || (this.Request["weeksback"] != null && int.Parse(this.Request["weeksback"]) != 0)) {
                                    if (isWeek || (this.Request["month"] != null && int.Parse(this.Request["month"]) != System.DateTime.Now.Month)) {
                                        openEnd = false;
                                    }
                                }
                            }
                            // An open end splits the final segment. A 1px image closes the current
                            // li, and a new li with an unknown end and day values of 0 holds the
                            // remaining width−1 pixels, which is 0px when the segment started on
                            // this slot.
                            if (openEnd) {
                                @__w.Write("\n                        <img class=\"calendarColor\" width=\"1\" height=\"");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode((object)this.heightCalendarrows));
                                @__w.Write("\" style=\"float: left;\" src=\"");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("images/");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(image));
                                @__w.Write("\"/></li>\n                        <li data-stat=\"");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode((object)this.DsUptimeData[i, j]));
                                @__w.Write("\" data-date1=\"");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(greyCount < 2 ? clock : "?"));
                                @__w.Write("\" data-date2=\"?\" data-day1=\"0\" data-day2=\"0\" data-otherday=\"");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode((object)otherDay));
                                @__w.Write("\">\n                            <img class=\"calendarColor\" width=\"");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode((object)(width - 1)));
                                @__w.Write("\" height=\"");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode((object)this.heightCalendarrows));
                                @__w.Write("\" style=\"float: left;\" src=\"");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("images/");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(image));
                                @__w.Write("\"/>\n                        </li>\n                    ");
                            }
                            else {
                                @__w.Write("\n                        <img class=\"calendarColor\" width=\"");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode((object)width));
                                @__w.Write("\" height=\"");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode((object)this.heightCalendarrows));
                                @__w.Write("\" style=\"float: left;\" src=\"");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("images/");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(image));
                                @__w.Write("\"/></li>");
                            }
                        }
                    }
                    // Hourly gridlines every 60/scale pixels, from 0 up to the full day inclusive.
                    // For example, scale 4 gives a step of 15 and lines at 0 to 360, 25 lines in
                    // all for each supported scale. They are offset by 100 in the week view and 79
                    // in the month view to clear the row label.
                    for (int line = 0; line < 1440 / this.minutesPerPixel + 1; line += 60 / this.minutesPerPixel) {
                        @__w.Write("\n            <li style = \"position: absolute; left: ");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode((object)(line + (isWeek ? 100 : 79))));
                        @__w.Write("px;\"  class=\"calendarBlackline\"><img height=\"");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode((object)this.heightCalendarrows));
                        @__w.Write("\" width=\"1\" src=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("images/grey_line.png\"/></li>\n        ");
                    }
                    // Adds the day's minutes to the total that the summary block uses.
                    totalMinutesOn += this.DsMinutesOn[i];
                    // Minute counts from 1440 to 1499 show as 24:00, because a DateTime cannot
                    // hold hour 24. Smaller counts are formatted as hours and minutes; for
                    // example, 135 gives 02:15.
                    if (Math.Floor(this.DsMinutesOn[i] / 60D) == 24D) {
                        @__w.Write("\n                <li class=\"assetOn\">24:00</li>\n            ");
                    }
                    else {
                        System.DateTime onTime = new System.DateTime(2000, 1, 1, (int)Math.Floor(this.DsMinutesOn[i] / 60D), (int)Math.Round(this.DsMinutesOn[i] % 60D), 0);
                        @__w.Write("\n        <li class=\"assetOn\">");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(onTime.ToString("HH:mm")));
                        @__w.Write("</li>\n        ");
                    }
                    @__w.Write("\n        </ul>\n    ");
                }
                // The week summary shows the total on-time as days, hours and minutes, the average
                // over 7 days, and the average over weekdays.
                if (isWeek) {
                    @__w.Write("                 \n        <ul id=\"calendarGradientMap\" style=\"width: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)mapWidth));
                    @__w.Write("px; position: relative;\">\n            <li><div style=\"padding-left: 10px;\">Asset on total</div></li>\n            ");
                    // Example: 3000 minutes gives 3000/60 = 50 and 50/24 floored to 2 days. The
                    // remainder of 120 minutes gives 2 hours and 0 minutes, so the text is "2d 2h
                    // 0m".
                    days = (int)(Math.Floor(totalMinutesOn / 60 / 24D));
                    hours = (int)(Math.Floor((totalMinutesOn - days * 60 * 24) / 60D));
                    minutes = (int)(Math.Floor((double)(totalMinutesOn - days * 60 * 24 - hours * 60)));
                    @__w.Write("\n            <li style=\"position: absolute; left: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)totalsLeft));
                    @__w.Write("px; top: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)(this.heightCalendarrows / 10)));
                    @__w.Write("px; font-size: 9px;\">");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)days));
                    @__w.Write("d ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)hours));
                    @__w.Write("h ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)minutes));
                    @__w.Write("m</li>\n        </ul>\n        <ul id=\"calendarGradientMap\" style=\"width: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)mapWidth));
                    @__w.Write("px; position: relative; border-top: none;\">\n            <li><div style=\"padding-left: 10px;padding-bottom: 2px; width: 120px;\">Daily average on this week</div></li>\n            ");
                    // Integer division by 7 comes first; for example, 3000/7 = 428 minutes, which
                    // shows as 07:08.
                    hours = (int)(Math.Floor(totalMinutesOn / 7 / 60D));
                    minutes = (int)(Math.Floor((double)(totalMinutesOn / 7 - hours * 60)));
                    @__w.Write("\n            <li style=\"position: absolute; left: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)totalsLeft));
                    @__w.Write("px; top: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)(this.heightCalendarrows / 10)));
                    @__w.Write("px; font-size: 9px;\">");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((hours < 10 ? "0" + hours.ToString(System.Globalization.CultureInfo.InvariantCulture) : hours.ToString(System.Globalization.CultureInfo.InvariantCulture))));
                    @__w.Write(":");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((minutes < 10 ? "0" + minutes.ToString(System.Globalization.CultureInfo.InvariantCulture) : minutes.ToString(System.Globalization.CultureInfo.InvariantCulture))));
                    @__w.Write("</li>\n        </ul>\n        <ul id=\"calendarGradientMap\" class=\"last-child\" style=\"width: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)mapWidth));
                    @__w.Write("px; position: relative; border-top: none;\">\n            <li><div style=\"padding-left: 10px; padding-bottom: 2px; width: 170px;\">Daily average weekdays on this week</div></li>\n            ");
                    // Averages weekdaysontotal over weekdays; the divisor's count is also written
                    // out in data-wd.
                    hours = (int)(Math.Floor(this.weekdaysontotal / this.weekdays / 60D));
                    minutes = (int)(Math.Floor((double)(this.weekdaysontotal / this.weekdays - hours * 60)));
                    @__w.Write("\n            <li data-wd=\"");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)this.weekdays));
                    @__w.Write("\" style=\"position: absolute; left: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)totalsLeft));
                    @__w.Write("px; top: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)(this.heightCalendarrows / 10)));
                    @__w.Write("px; font-size: 9px;\">");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((hours < 10 ? "0" + hours.ToString(System.Globalization.CultureInfo.InvariantCulture) : hours.ToString(System.Globalization.CultureInfo.InvariantCulture))));
                    @__w.Write(":");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((minutes < 10 ? "0" + minutes.ToString(System.Globalization.CultureInfo.InvariantCulture) : minutes.ToString(System.Globalization.CultureInfo.InvariantCulture))));
                    @__w.Write("</li>\n        </ul>\n        ");
                }
                else {
                    // Replaces a zero weekdays value with 1 before the month weekday average
                    // divides by it. This overwrites the inherited field.
                    this.weekdays = this.weekdays == 0 ? 1 : this.weekdays;
                    @__w.Write("\n                    <ul id=\"calendarWeekGradientMap\" style=\"position: relative; width: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)mapWidth));
                    @__w.Write("px; padding-top: 2px; padding-bottom: 2px;\">\n                        <li><div style=\"padding-left: 10px;\">Asset on total</div></li>\n                        ");
                    days = (int)(Math.Floor(totalMinutesOn / 60 / 24D));
                    hours = (int)(Math.Floor((totalMinutesOn - days * 60 * 24) / 60D));
                    minutes = (int)(Math.Floor((double)(totalMinutesOn - days * 60 * 24 - hours * 60)));
                    @__w.Write("\n                        <li style=\"position: absolute; left: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)totalsLeft));
                    @__w.Write("px; top: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)(this.heightCalendarrows / 10)));
                    @__w.Write("px; font-size: 9px;\">");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)days));
                    @__w.Write("d ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)hours));
                    @__w.Write("h ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)minutes));
                    @__w.Write("m</li>\n                    </ul>\n                    <ul id=\"calendarWeekGradientMap\" style=\"position: relative; border-top: none; width: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)mapWidth));
                    @__w.Write("px; padding-top: 2px; padding-bottom: 2px;\">\n                        <li><div style=\"padding-left: 10px; width: 120px;\">Daily average on this month</div></li>\n                        ");
                    // The month daily average divides the total by the number of grid rows, using
                    // integer division.
                    hours = (int)(Math.Floor((double)(totalMinutesOn / this.DsUptimeData.GetLength(0) / 60)));
                    minutes = (int)(Math.Floor((double)(totalMinutesOn / this.DsUptimeData.GetLength(0) - hours * 60)));
                    @__w.Write("\n                        <li style=\"position: absolute; left: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)totalsLeft));
                    @__w.Write("px; top: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)(this.heightCalendarrows / 10)));
                    @__w.Write("px; font-size: 9px;\">");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((hours < 10 ? "0" + hours.ToString(System.Globalization.CultureInfo.InvariantCulture) : hours.ToString(System.Globalization.CultureInfo.InvariantCulture))));
                    @__w.Write(":");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((minutes < 10 ? "0" + minutes.ToString(System.Globalization.CultureInfo.InvariantCulture) : minutes.ToString(System.Globalization.CultureInfo.InvariantCulture))));
                    @__w.Write("</li>\n                    </ul>\n                    <ul id=\"calendarWeekGradientMap\" class=\"last-child\" style=\"position: relative; border-top: none; width: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)mapWidth));
                    @__w.Write("px; padding-top: 2px; padding-bottom: 2px;\">\n                        <li><div style=\"padding-left: 10px; width: 170px;\">Daily average weekdays on this month</div></li>\n                        ");
                    hours = (int)(Math.Floor((double)(this.weekdaysontotal / this.weekdays / 60)));
                    minutes = (int)(Math.Floor((double)(this.weekdaysontotal / this.weekdays - hours * 60)));
                    @__w.Write("\n                        <li style=\"position: absolute; left: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)totalsLeft));
                    @__w.Write("px; top: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((object)(this.heightCalendarrows / 10)));
                    @__w.Write("px; font-size: 9px;\">");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((hours < 10 ? "0" + hours.ToString(System.Globalization.CultureInfo.InvariantCulture) : hours.ToString(System.Globalization.CultureInfo.InvariantCulture))));
                    @__w.Write(":");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((minutes < 10 ? "0" + minutes.ToString(System.Globalization.CultureInfo.InvariantCulture) : minutes.ToString(System.Globalization.CultureInfo.InvariantCulture))));
                    @__w.Write("</li>\n                    </ul>\n        ");
                }
                // Closes the two divs opened by the month header.
                if (!isWeek) {
                    @__w.Write("\n            </div>\n            </div>\n        ");
                }
            }
            else {
                // Shown when DsDateList is empty; the wording depends on the view.
                if (isWeek) {
                    @__w.Write("No data to display for this week yet. ");
                }
                else {
                    @__w.Write("\n             No data to display for this month yet.  \n        ");
                }
            }
        }
        
        /// <summary>
        /// Order matters here. The base setup runs first, then the control tree registers the
        /// render delegate, then the dependencies are attached, and finally request validation is
        /// turned on, so request collections are validated when they are read later.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.assetuptime_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed constant for this page type.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -1228603443;
        }
        
        /// <summary>
        /// Defers the whole request to the base page handling.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
