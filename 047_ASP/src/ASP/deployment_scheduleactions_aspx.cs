/*
 * Renders the deployment scheduling screen's fragments from one page class, choosing the fragment
 * by the action query value: the schedules table, the add/edit schedule dialog, the configurations
 * table and its auto-refreshing box, the add/edit configuration dialog, the per-server
 * last-execution list, the asset picker and two confirmation prompts. At build time five server
 * forms are added to the page in a fixed order. The page's own render delegate,
 * __Render__control1, tests action in sequence and writes one fragment, rendering a form by its
 * Controls index where that fragment needs it. Schedules, packages, configs and the current
 * schedule or config row come from inherited members, and three helpers turn stored bit masks and
 * tick counts into display text.
 */
namespace ASP {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Data;
    using System.Linq;
    using System.Globalization;
    using System.Diagnostics;
    using LS;
    
    /// <summary>
    /// Page class that is also the HTTP handler for the schedule actions URL. Schedules, Packages,
    /// Configs, CurrentSchedule, CurrentConfig, Settings, SelectedAsset(s), Execution(s) and
    /// ScanningServers are not declared here, so they come from inherited members.
    /// </summary>
    public class deployment_scheduleactions_aspx : deployment_ScheduleActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Becomes true once the first instance has built the shared dependency list, so later
        /// instances skip that work; being static, it is shared by every request in the application
        /// domain.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the wrapped file dependencies built once in the constructor and attached to each
        /// page instance in FrameworkInitialize; it is typed as object because it is only handed
        /// back to the page's own dependency methods.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// Decodes a bit mask into the one-based positions of its set bits, lowest bit first: the
        /// lowest bit becomes 1, the next 2, and so on. For example 34 is "100010" in binary, so
        /// the loop finds ones at string indexes 4 and 0 and returns [2, 6]. Zero converts to "0"
        /// and yields an empty list. A negative value converts to a 32-digit string, so the sign
        /// bit shows up as position 32. The weekday and month-day masks in this page share this
        /// numbering.
        /// </summary>
        List<int> bitIntToNumbers(int bits) {
            //Convert to binary and split the numbers
            char[] weekbits = Convert.ToString(bits,2).ToCharArray();
            List<int> weekdayNumbers = new List<int>();

            //Loop over splitted number
            for (int i = weekbits.Length - 1; i >= 0; i--) { 
                //Get the char on every iterated index
                if (weekbits[i].CompareTo('1') == 0) {
                    // Because i counts down from the last character, the position is length minus
                    // index: the last character (the least significant bit) gives 1 and the first
                    // character gives the full string length.
                    weekdayNumbers.Add(weekbits.Length - i);
                }
            }
            // The list comes out in ascending order, since the loop walks from the least
            // significant bit upward.
            return weekdayNumbers;
        }

        /// <summary>
        /// Turns a weekday mask into text such as "Mon, Fri". It decodes positions with
        /// bitIntToNumbers and maps position n to the en-US abbreviated name at index n-1, where
        /// index 0 is Sunday. So 1 is Sun, 2 is Mon and so on through 7 for Sat, which matches the
        /// value attributes of the weekday tiles in the schedule form. The culture is fixed, so the
        /// names do not follow the user's language. A mask of 0 gives an empty string, which the
        /// schedules table uses to skip its "Every" prefix.
        /// </summary>
        string WeekIntToString(int bits) {
            //Make a DateTimeFormat instance
            DateTimeFormatInfo format = new CultureInfo("en-US").DateTimeFormat;
                    
            //Abbreviation for weeknames
            string[] weekdayNames = format.AbbreviatedDayNames;

            //Get all number of the selected days
            List<int> weekdayNumbers = bitIntToNumbers(bits);

            //Create a list that will contain the strings
            List<String> result = new List<string>();

            //Loop over the selected days and add the represented string
            foreach (int day in weekdayNumbers) {
                // A set bit above the seventh gives a position beyond the seven day names, so this
                // index throws for any mask of 128 or more.
                result.Add(weekdayNames[day-1]);
            }

            //Return joined selected days
            return String.Join(", ", result.ToArray());
        }

        /// <summary>
        /// Builds a comma-separated list of ordinal day-of-month labels from a month-day mask. It
        /// uses the same lowest-bit-is-1 numbering as bitIntToNumbers, with its own copy of the
        /// loop. For example a mask of 5 (binary 101) gives positions 1 and 3 and the text "1st,
        /// 3rd"; a mask of 0 gives an empty string.
        /// </summary>
        string MonthIntToString(int bits) {
            // The mask is copied to a local and decoded below with the same loop as
            // bitIntToNumbers, so schedule editing and the table text agree that the lowest bit is
            // day 1.
            int month = bits;

            //Convert the bits to a char array
            char[] monthbits = Convert.ToString(month,2).ToCharArray();

            //Create arraylist that will hold all the days
            ArrayList numbers = new ArrayList();


            //Loop over the bits
            for (int i = monthbits.Length - 1; i >= 0; i--) { 
                //Get the char on every iterated index
                if (monthbits[i].CompareTo('1') == 0) {
                    numbers.Add((monthbits.Length - i));
                }
            }

            // The suffix rules look at the last digit but exclude 11, 12 and 13. So 1, 21 and 31
            // get "st", 2 and 22 get "nd", 3 and 23 get "rd", and 11, 12, 13 and all other numbers
            // get "th"; the labels keep the ascending order of the positions.
            ArrayList test = new ArrayList();

            //Loop over all the selected days
            foreach (int number in numbers) {

                //Convert number to string
                string strNumber = number.ToString();

                //If the last digit is a one
                if (strNumber.Substring(strNumber.Length - 1,1) == "1" && number != 11) {

                    //Add 'st' to string
                    strNumber = strNumber+"st";
                    
                //If the last digit is a two
                } else if (strNumber.Substring(strNumber.Length - 1,1) == "2" && number != 12) {

                    //Add 'nd' to string
                    strNumber = strNumber+"nd";

                //If the last digit is a three
                } else if (strNumber.Substring(strNumber.Length - 1,1) == "3" && number != 13) {

                    //Add 'rd' to string
                    strNumber = strNumber+"rd";
                } else {

                    //Add 'th' to string
                    strNumber = strNumber+"th";
                }
                test.Add(strNumber);
            }
            
            //Return joined selected days
            return String.Join(", ", test.ToArray());
        }

        /// <summary>
        /// Formats an interval stored as TimeSpan ticks (100-nanosecond units) as days, hours and
        /// minutes, dropping seconds and smaller parts. For example 954,000,000,000 ticks is 26.5
        /// hours, which TimeSpan splits into 1 day, 2 hours and 30 minutes, giving "1d, 2h, 30m".
        /// The schedules table uses it for the Interval column when the mode is Interval.
        /// </summary>
        string IntervalTicksToString(long ticks) {

            //Create timespan
            TimeSpan time = new TimeSpan(ticks);
            // Days is the uncapped whole-day count, while Hours and Minutes are the 0–23 and 0–59
            // remainders, so the three parts add up to the interval without overlap.
            double days = time.Days;
            double hours = time.Hours;
            double minutes = time.Minutes;

            // Negative ticks give negative components, each printed with its own minus sign.
            return days+"d, "+hours+"h, "+minutes+"m";
        }
        
        /// <summary>
        /// Runs for each page instance. It fixes the page's app-relative path and, for the first
        /// instance only, builds the dependency list on the markup file and its code file so that a
        /// change to either is tracked. The debugger attribute makes the debugger treat this method
        /// as non-user code.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public deployment_scheduleactions_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/deployment/ScheduleActions.aspx";
            if ((deployment_scheduleactions_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/deployment/ScheduleActions.aspx";
                dependencies[1] = "~/deployment/ScheduleActions.aspx.cs";
                // GetWrappedFileDependencies turns the virtual paths into the object form that
                // AddWrappedFileDependencies expects later in FrameworkInitialize.
                deployment_scheduleactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                deployment_scheduleactions_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Creates the schedule dialog form, stores it in the inherited Form1 field and gives it
        /// the ID Form1. The confirm-button script reads the action attribute of form#Form1, so
        /// this ID must stay as it is. The form's whole content comes from __RenderForm1 through
        /// the render delegate.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.Form1 = @__ctrl;
            @__ctrl.ID = "Form1";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderForm1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the body of the add/edit schedule dialog. When action is editSchedule it fills
        /// the name, mode, interval parts and weekday tiles from CurrentSchedule; otherwise the
        /// fields start empty or at zero. The start time and month days are not filled here but by
        /// setStartTime and setCalendarDays in the page script. Names such as name, startTime,
        /// executionMode, repeatDays and repeatWeekDays are the fields this form posts.
        /// </summary>
        private void @__RenderForm1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n    ");
            // editing controls every prefilled value below; with any other action, no line of this
            // method reads CurrentSchedule.
            bool editing = (Request["action"] == "editSchedule");
            @__w.Write(@"
    <table class=""contentTbl"" id=""scheduleDialogTbl"">
        <tr>
            <td>
                Schedule name
            </td>
            <td>
                <input type=""text"" id=""schedulename"" name=""name"" class=""stylish nospecialsigns"" style=""width: 173px"" value=""");
            // The stored name is attribute-encoded because it lands inside the value attribute's
            // double quotes.
            if(editing) { Response.Write(HttpUtility.HtmlAttributeEncode( CurrentSchedule["ScheduleName"].ToString()));} 
            @__w.Write(@""" spellcheck=""false""
                    data-cy=""deployments-scheduleddeployments-addschedule-schedulename""/>
            </td>
        </tr>
        <tr>
            <td>
                Start time
            </td>
            <td>
                <div class=""timepicker"">
                    <input id=""datepicker"" name=""startTime"" style=""width: 173px"" class=""stylish"" data-cy=""deployments-scheduleddeployments-addschedule-starttime""/>
                </div>
            </td>
        </tr>
        <tr>
            <td>
                Execution
            </td>
            <td>
                <input id=""modeHdn"" type=""hidden"" name=""executionMode"" value=""");
            // The hidden executionMode field carries the mode. The select below has no name
            // attribute and so is not posted, which is why the page script copies the dropdown's
            // value into this field on load and on each change.
            if(editing) {Response.Write(HttpUtility.HtmlAttributeEncode(CurrentSchedule["ExecutionMode"].ToString())); }
            @__w.Write("\"/>\r\n                <select id=\"executionDrp\" class=\"stylish\" style=\"margin: 0px;\" data-cy=\"deployments-scheduleddeployments-addschedule-execution\">\r\n                    <option value=\"Once\" ref=\"OnceBox\" ");
            // An option is marked selected only when the stored mode string matches exactly; its
            // ref attribute names the section div that setTypeForm shows for that mode.
            if(editing && CurrentSchedule["ExecutionMode"].ToString() == "Once") {Response.Write("selected");}
            @__w.Write(">\r\n                        Once</option>\r\n                    <option value=\"Interval\" ref=\"IntervalBox\" ");
            if(editing && CurrentSchedule["ExecutionMode"].ToString() == "Interval") {Response.Write("selected");}
            @__w.Write(">\r\n                        Interval</option>\r\n                    <option value=\"Daily\" ref=\"DayBox\" ");
            if(editing && CurrentSchedule["ExecutionMode"].ToString() == "Daily") {Response.Write("selected");}
            @__w.Write(">\r\n                        Daily</option>\r\n                    <option value=\"Weekly\" ref=\"WeekBox\" ");
            if (editing && CurrentSchedule["ExecutionMode"].ToString() == "Weekly") { Response.Write("selected"); }
            @__w.Write(">\r\n                        Weekly</option>\r\n                    <option value=\"Monthly\" ref=\"MonthBox\" ");
            if (editing && CurrentSchedule["ExecutionMode"].ToString() == "Monthly") { Response.Write("selected"); }
            // Every mode section below is written on each render, and the page script shows only
            // the one named by the selected option's ref.
            @__w.Write(">\r\n                        Monthly</option>\r\n                </select>\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td colspan=\"2\">\r\n                \r\n                \r\n                \r\n                <div id=\"IntervalBox\" class=\"typeSection\">\r\n                    ");
            // The interval parts default to zero, so the spinners show 0 for new schedules and for
            // edited schedules of other modes.
            double days = 0;
            double hours = 0;
            double minutes = 0;
            // The stored Interval is a tick count. Int64.Parse throws if the column holds anything
            // but an integer string, and this runs for every edited schedule, whatever its mode.
            if (Request["action"] == "editSchedule") {
                //Get the ticks from the database
                long ticks = Int64.Parse(CurrentSchedule["Interval"].ToString());
                                        
                //Create a time span from the ticks
                TimeSpan timespan = new TimeSpan(ticks);
            
                //Put the values of the ticks in the variables
                days = timespan.Days;
                // Only the Hours and Minutes remainders are kept next to Days, so any seconds in a
                // stored interval are not shown in the form.
                hours = timespan.Hours;
                minutes = timespan.Minutes;
            }
            // The Interval section's three spinners post as repeatDays, repeatHours and
            // repeatMins. Their min of 0 keeps them non-negative on the client, and the page
            // script blocks key presses, so the values change only through the spinner arrows.
            @__w.Write(@"
                    <table style=""border-collapse: collapse"">
                        <tr>
                            <td style=""vertical-align: top"">
                                <span style=""vertical-align: top; display: inline-block"">Repeat every </span>
                            </td>
                            <td>
                                <div style=""display: inline-block; margin-left: 35px; background: rgb(243, 243, 243); border-radius: 3px; box-shadow: 1px 1px 3px; padding: 10px; border: 1px solid #999999;"">
                                    <table style=""margin-left: -3px"">
                                        <tr>
                                            <td><input id=""Text1"" name=""repeatDays"" class=""spinner"" min=""0"" value=""");
            // The computed parts are written only when the stored mode is Interval. For Daily,
            // Weekly and Monthly the same Interval column holds the hourly repeat that
            // setDailyIntervals reads, so it must not show up here as days, hours and minutes.
            if (editing && CurrentSchedule["ExecutionMode"].ToString() == "Interval") { Response.Write(days); }else { Response.Write(0);}
            @__w.Write("\" />\r\n                                            <span>day(s)</span> </td>\r\n                                        </tr>\r\n                                        <tr>\r\n                                            <td><input id=\"Text2\" name=\"repeatHours\" class=\"spinner\" min=\"0\" value=\"");
            if (editing && CurrentSchedule["ExecutionMode"].ToString() == "Interval") { Response.Write(hours); } else { Response.Write(0); }
            @__w.Write("\" />\r\n                                            <span>hour(s)</span> </td>\r\n                                        </tr>\r\n                                        <tr>\r\n                                            <td><input id=\"Text3\" name=\"repeatMins\" class=\"spinner\" min=\"0\" value=\"");
            if (editing && CurrentSchedule["ExecutionMode"].ToString() == "Interval") { Response.Write(minutes); } else { Response.Write(0); }
            // The Daily, Weekly and Monthly sections each offer Once or Every N hours, with the
            // same choices of 1, 2, 3, 4, 6, 8 and 12. setDailyIntervals later picks the radio and
            // option from the hours part of the stored interval, so the stored hours are expected
            // to be one of these values.
            @__w.Write("\" />\r\n                                            <span>minute(s)</span> </td>\r\n                                        </tr>\r\n                                    </table>\r\n                                </div>\r\n                            </td>\r\n                        </tr>\r\n                    </table>\r\n                </div>\r\n                \r\n                \r\n                \r\n                <div id=\"DayBox\" class=\"typeSection\">\r\n                    <table class=\"fullWidth\" style=\"margin-left: -3px\">\r\n                        <tr>\r\n                            <td style=\"width: 120px; padding-right: 30px;\">\r\n                                <div style=\"margin: 10px 10px 10px 118px; background: rgb(243, 243, 243); width: 145px; border-radius: 3px; box-shadow: 1px 1px 3px; padding: 10px; border: 1px solid #999999;\">\r\n                                    <div>\r\n                                        <div>\r\n                                        <input type=\"radio\" id=\"DailyOnce\" name=\"DayExecuteTimes\" value=\"once\" class=\"onceRbtn executeTimes dayInterval\" checked/><label for=\"DailyOnce\">Once</label>\r\n                                        </div>\r\n                                        <div class=\"lijntje\" style=\"margin: 5px 0\"></div>\r\n                                        <div>\r\n                                        <input type=\"radio\" id=\"DailyMultiple\" name=\"DayExecuteTimes\" value=\"multiple\" class=\"multiRbtn executeTimes dayInterval\" ref=\"DayInterval\"/><label for=\"DailyMultiple\">Every</label>\r\n                                        <select id=\"DailyMultipleSelect\" name=\"DayInterval\" class=\"stylish\">\r\n                                            <option value=\"1\">Hour</option>\r\n                                            <option value=\"2\">2 Hours</option>\r\n                                            <option value=\"3\">3 Hours</option>\r\n                                            <option value=\"4\">4 Hours</option>\r\n                                            <option value=\"6\">6 Hours</option>\r\n                                            <option value=\"8\">8 Hours</option>\r\n                                            <option value=\"12\">12 Hours</option>\r\n                                        </select>\r\n                                        </div>\r\n                                    </div>\r\n                                </div>\r\n                            </td>\r\n                        </tr>\r\n                    </table>\r\n                </div>\r\n                \r\n                \r\n\r\n                <div id=\"WeekBox\" class=\"typeSection\">\r\n                    <table class=\"fullWidth\" style=\"margin-left: -3px\">\r\n                        <tr>\r\n                            <td colspan=\"3\">\r\n                                <div style=\"background: rgb(230, 230, 230); padding: 15px; box-shadow: 1px 1px 5px; border-radius: 3px; display: inline-block;\">\r\n                                    <div style=\"margin-bottom: 10px; background: rgb(243, 243, 243); width: 297px; border-radius: 3px; box-shadow: 1px 1px 3px; padding: 10px; border: 1px solid #999999;\">\r\n                                        <div>\r\n                                            <div>\r\n                                            <input type=\"radio\" id=\"WeekOnce\" name=\"WeekExecuteTimes\" value=\"once\" class=\"onceRbtn executeTimes weekInterval\" checked/><label for=\"WeekOnce\">Once</label>\r\n                                            </div>\r\n                                            <div class=\"lijntje\" style=\"margin: 5px 0\"></div>\r\n                                            <div>\r\n                                            <input type=\"radio\" id=\"WeekMultiple\" name=\"WeekExecuteTimes\" value=\"multiple\" class=\"multiRbtn executeTimes weekInterval\" ref=\"WeekInterval\"/><label for=\"WeekMultiple\">Every</label>\r\n                                            <select id=\"WeekMultipleSelect\" name=\"WeekInterval\" class=\"stylish\">\r\n                                                <option value=\"1\">Hour</option>\r\n                                                <option value=\"2\">2 Hours</option>\r\n                                                <option value=\"3\">3 Hours</option>\r\n                                                <option value=\"4\">4 Hours</option>\r\n                                                <option value=\"6\">6 Hours</option>\r\n                                                <option value=\"8\">8 Hours</option>\r\n                                                <option value=\"12\">12 Hours</option>\r\n                                            </select>\r\n                                            </div>\r\n                                        </div>\r\n                                    </div>\r\n                                    <input type=\"hidden\" id=\"weekDaysHdn\" name=\"repeatWeekDays\" />\r\n                                    <div id=\"weekdayPicker\">\r\n                                        ");
            // Starts empty, so the tile checks below find nothing for a new schedule.
            List<int> selectedWeekdays = new List<int>();
            // WeekDays holds a mask in the bitIntToNumbers numbering, so the decoded list holds 1
            // for Sunday through 7 for Saturday; int.Parse throws on a non-integer value.
            if (Request["action"] == "editSchedule") {
                //Gets the number represented by the bits in the database
                selectedWeekdays = bitIntToNumbers(int.Parse(CurrentSchedule["WeekDays"].ToString()));
            }
            // Each tile's inner value attribute is the day position that getWeekdays collects on
            // the client, and the selectedDay class marks the stored days. The tiles run from
            // Monday to Saturday with Sunday last, while their values keep the numbering in which
            // Sunday is 1.
            @__w.Write("\r\n                                        <div class=\"day ");
            if(editing && selectedWeekdays.Contains(2)) {Response.Write("selectedDay");}
            @__w.Write("\">\r\n                                            <div class=\"verySmallGeneralMargin centeredText\" value=\"2\">Mon</div>\r\n                                        </div>\r\n                                        <div class=\"day ");
            if(editing && selectedWeekdays.Contains(3)) {Response.Write("selectedDay");}
            @__w.Write("\">\r\n                                            <div class=\"verySmallGeneralMargin centeredText\" value=\"3\">Tue</div>\r\n                                        </div>\r\n                                        <div class=\"day ");
            if(editing && selectedWeekdays.Contains(4)) {Response.Write("selectedDay");}
            @__w.Write("\">\r\n                                            <div class=\"verySmallGeneralMargin centeredText\" value=\"4\">Wed</div>\r\n                                        </div>\r\n                                        <div class=\"day ");
            if(editing && selectedWeekdays.Contains(5)) {Response.Write("selectedDay");}
            @__w.Write("\">\r\n                                            <div class=\"verySmallGeneralMargin centeredText\" value=\"5\">Thu</div>\r\n                                        </div>\r\n                                        <div class=\"day ");
            if(editing && selectedWeekdays.Contains(6)) {Response.Write("selectedDay");}
            @__w.Write("\">\r\n                                            <div class=\"verySmallGeneralMargin centeredText\" value=\"6\">Fri</div>\r\n                                        </div>\r\n                                        <div class=\"day ");
            if(editing && selectedWeekdays.Contains(7)) {Response.Write("selectedDay");}
            @__w.Write("\">\r\n                                            <div class=\"verySmallGeneralMargin centeredText\" value=\"7\">Sat</div>\r\n                                        </div>\r\n                                        <div class=\"day ");
            // Sunday's tile comes last but uses position 1, the lowest mask bit.
            if(editing && selectedWeekdays.Contains(1)) {Response.Write("selectedDay");}
            // The month section writes an empty day picker. The chosen days are kept as plain
            // numbers in the hidden repeatDays field, which the client fills from the calendar
            // selection and setCalendarDays seeds when editing.
            @__w.Write("\">\r\n                                            <div class=\"verySmallGeneralMargin centeredText\" value=\"1\">Sun</div>\r\n                                        </div>\r\n                                    </div>\r\n                                </div>\r\n                            </td>\r\n                        </tr>\r\n                        \r\n                        \r\n                    </table>\r\n                </div>\r\n                \r\n                \r\n\r\n                <div id=\"MonthBox\" class=\"typeSection\">\r\n                <table class=\"fullWidth\" style=\"margin-left: -3px\">\r\n                        <tr>\r\n                            <td style=\"width: 120px; padding-right: 30px;\">\r\n                                <div style=\"background: rgb(230, 230, 230); padding: 15px; box-shadow: 1px 1px 5px; border-radius: 3px; width: 256px;\">\r\n                                    <div style=\"margin: 10px 10px 10px 0; background: rgb(243, 243, 243); width: 232px; border-radius: 3px; box-shadow: 1px 1px 3px; padding: 10px; border: 1px solid #999999;\">\r\n                                        <div>\r\n                                            <div>\r\n                                            <input type=\"radio\" id=\"MonthOnce\" name=\"MonthExecuteTimes\" value=\"once\" class=\"onceRbtn executeTimes monthInterval\" checked/><label for=\"MonthOnce\">Once</label>\r\n                                            </div>\r\n                                            <div class=\"lijntje\" style=\"margin: 5px 0\"></div>\r\n                                            <div>\r\n                                            <input type=\"radio\" id=\"MonthMultiple\" name=\"MonthExecuteTimes\" value=\"multiple\" class=\"multiRbtn executeTimes monthInterval\" ref=\"MonthInterval\"/><label for=\"MonthMultiple\">Every</label>\r\n                                            <select id=\"MonthMultipleSelect\" name=\"MonthInterval\" class=\"stylish\">\r\n                                                <option value=\"1\">Hour</option>\r\n                                                <option value=\"2\">2 Hours</option>\r\n                                                <option value=\"3\">3 Hours</option>\r\n                                                <option value=\"4\">4 Hours</option>\r\n                                                <option value=\"6\">6 Hours</option>\r\n                                                <option value=\"8\">8 Hours</option>\r\n                                                <option value=\"12\">12 Hours</option>\r\n                                            </select>\r\n                                            </div>\r\n                                        </div>\r\n                                    </div>\r\n                                        <input type=\"hidden\" id=\"daysHdn\" name=\"repeatDays\" />\r\n                                        <div id=\"dayPicker\" class=\"timepicker\" >\r\n                                            <div id=\"dayPickerHeader\">Days</div>\r\n                                        </div>\r\n                                </div>\r\n                            </td>\r\n                        </tr>\r\n                    </table>                    \r\n                </div>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n    ");
        }
        
        /// <summary>
        /// Creates the configuration dialog form without an ID and routes its content to
        /// __Render__control2. It is the second child added to the page, so the add/edit
        /// configuration branch renders it as Controls[1].
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControl__control2() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control2));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the add/edit deployment configuration fields, shaped by the source query value.
        /// With no source, or one not tested here, all sections show. With package, the execution
        /// plan becomes a hidden visible=true field and the package a hidden field. With asset,
        /// assets, report or group, the plan is hidden the same way, the package dropdown stays and
        /// the targets become hidden fields. With config, both IDs are hidden fields and only the
        /// wake-on-LAN, retry and run mode rows remain. editing is true only for editConfig.
        /// </summary>
        private void @__Render__control2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n                ");
            bool editing = (Request["action"] == "editConfig");
            @__w.Write("\r\n\r\n                <table class=\"contentTbl\" style=\"white-space: nowrap; \">\r\n                        ");
            // The execution plan choice appears only for a source not tested here. The Schedule
            // radio is checked unless an edited config deploys after scanning, and in that case
            // the schedule dropdown is written disabled, so only one plan starts active.
            if (Request["source"] != "package" && Request["source"] != "asset" 
                && Request["source"] != "report" && Request["source"] != "group" 
                && Request["source"] != "assets" && Request["source"] != "config") {
                // The Schedule radio posts executionPlan 0, and the After scanning radio below
                // posts 1.
                @__w.Write("\r\n                            <tr>\r\n                            <td style=\"width:50px;\">Execution plan</td>\r\n                            <td colspan=\"3\">\r\n                                <input type=\"radio\" name=\"executionPlan\" id=\"scheduleRbtn\" value=\"0\" ");
                if(!editing || !(Boolean)CurrentConfig["DeployAfterScan"]){ Response.Write("checked"); } 
                @__w.Write("/>\r\n                                <span><label for=\"scheduleRbtn\">Schedule</label></span>\r\n                                <select id=\"scheduleDrp\" name=\"schedule\" ref=\"scheduleRbtn\" style=\"width: 291px;\" class=\"stylish\" ");
                if(editing&&(Boolean)CurrentConfig["DeployAfterScan"]){Response.Write("disabled");}
                @__w.Write(">\r\n                                    ");
                // The options list every schedule, and the stored ScheduleID is compared as a
                // string, so an empty ScheduleID matches no option.
                foreach(DataRow schedule in Schedules.Rows){ 
                    @__w.Write("  \r\n                                        <option value=\"");
                    // Option values are schedule IDs, HTML-encoded like every data value written
                    // in this list.
                    __w.Write(HttpUtility.HtmlEncode(schedule["ScheduleID"]));
                    @__w.Write("\" ");
                    if(editing&& schedule["ScheduleID"].ToString() == CurrentConfig["ScheduleID"].ToString()){Response.Write("selected");}
                    @__w.Write(">");
                    __w.Write(HttpUtility.HtmlEncode( schedule["ScheduleName"]));
                    @__w.Write("</option>\r\n                                    ");
                } 
                @__w.Write(" \r\n                                </select>\r\n                            </td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td></td>\r\n                                <td colspan=\"3\">\r\n                                    <input type=\"radio\" name=\"executionPlan\" id=\"afterScanningRbtn\" value=\"1\" ");
                // This condition is the exact complement of the Schedule radio's, so exactly one
                // of the two plan radios is written checked.
                if(editing && (Boolean)CurrentConfig["DeployAfterScan"]){Response.Write("checked");}
                @__w.Write(" data-cy=\"deployments-scheduleddeployments-deploymentconfiguration-executionplan-afterscanning\"/>\r\n                                    <span><label for=\"afterScanningRbtn\">After scanning</label></span><img class=\"info\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/unknown16.png\" style=\"cursor: help; margin-left:10px;\" title=\"The deployment will be executed after scanning the selected assets. This way you are sure the assets are online when deploying since an asset can not be scanned when it\'s offline.\"/>\r\n                                </td>\r\n                            </tr>\r\n                        ");
            } else if(Request["source"] != "config") { 
                @__w.Write("\r\n                            <input type=\"hidden\" name=\"visible\" value=\"true\"/>\r\n                        ");
            }
            
            // The package dropdown is shown unless the package is already fixed by the package or
            // config source.
            if(Request["source"] != "package" && Request["source"] != "config") { 
                @__w.Write("\r\n                        <tr>\r\n                            <td style=\"padding-right: 20px; width:50px;\">Package</td>\r\n                            <td colspan=\"3\">\r\n                                <select id=\"packageDrp\" name=\"package\" style=\"width: 375px;\" class=\"stylish\" data-cy=\"deployments-scheduleddeployments-deploymentconfiguration-package\">\r\n                                    ");
                // Each package option is selected by string comparison with the stored PackageID,
                // and a package whose Enabled column reads False is greyed. The edit confirm
                // script does not look at that style: it looks for the word disabled in the option
                // text, which this loop writes from PackageName alone.
                foreach (DataRow package in Packages.Rows) {
                    @__w.Write(" \r\n                                    <option value=\"");
                    __w.Write(HttpUtility.HtmlEncode( package["PackageID"]));
                    @__w.Write("\"\r\n                                            ");
                    if(editing && package["PackageID"].ToString() == CurrentConfig["PackageID"].ToString()) {
                        Response.Write("selected");
                    }
                    if (package["Enabled"].ToString() == "False") {Response.Write(" style='color: grey'");}
                    @__w.Write("\r\n                                            >\r\n                                        ");
                    __w.Write(HttpUtility.HtmlEncode( package["PackageName"]));
                    @__w.Write("\r\n                                    </option>\r\n                                    ");
                } 
                @__w.Write(" \r\n                                </select>\r\n                            </td>\r\n                        </tr>\r\n                        ");
            } else if(Request["source"] == "config") { 
                // The config source carries both the package and the config being run, copied from
                // the packageID and configID query values into HTML-encoded hidden fields.
                @__w.Write("\r\n                            <input type=\"hidden\" name=\"package\" value=\"");
                __w.Write(HttpUtility.HtmlEncode(Request["packageID"]));
                @__w.Write("\"/>\r\n                            <input type=\"hidden\" name=\"config\" value=\"");
                __w.Write(HttpUtility.HtmlEncode(Request["configID"]));
                @__w.Write("\"/>\r\n                        ");
            } else { 
                // Reached only for the package source: the packageID query value becomes the
                // posted package value.
                @__w.Write("\r\n                            <input type=\"hidden\" name=\"package\" value=\"");
                __w.Write(HttpUtility.HtmlEncode( Request["packageID"]));
                @__w.Write("\"/>\r\n                        ");
            }
            
            // The deploy-on choices are shown unless the target is already fixed by an asset,
            // assets, report, group or config source. The radio values match LinkType, with 0 for
            // report, 1 for group and 2 for selection, the same codes the configurations table
            // decodes.
            if(Request["source"] != "asset" && Request["source"] != "report" && Request["source"] != "group" 
                && Request["source"] != "assets" && Request["source"] != "config") { 
                // The group radio is always written checked. When an edited config has LinkType 0
                // or 2, the report or selection radio is written checked as well, and a browser
                // keeps the last checked radio of a group, so the stored type wins.
                @__w.Write("\r\n                        <tr>\r\n                            <td style=\"width:50px; white-space: nowrap\">Deploy on</td>\r\n                            <td><input type=\"radio\" id=\"assetGroupRbtn\" data-testid=\"radio-assetGroupRbtn\" name=\"assetType\" ref=\"assetGroupDrp\" value=\"1\" checked/><label for=\"assetGroupRbtn\" style=\"margin-right:47px; padding-left: 3px;\">Group</label></td>\r\n                            <td><input type=\"radio\" id=\"reportRbtn\" data-testid=\"radio-reportRbtn\" name=\"assetType\" ref=\"reportDrp\" value=\"0\" ");
                if(editing && int.Parse(CurrentConfig["linkType"].ToString()) == 0){ Response.Write("checked");} 
                @__w.Write(" data-cy=\"deployments-scheduleddeployments-deploymentconfiguration-deployon-report\"/><label for=\"reportRbtn\" style=\"margin-right:44px; padding-left: 3px;\">Report</label></td>\r\n                            <td><input type=\"radio\" id=\"assetsRbtn\" data-testid=\"radio-assetsRbtn\" name=\"assetType\" ref=\"assetsbox\" value=\"2\" ");
                if(editing && int.Parse(CurrentConfig["linkType"].ToString()) == 2){ Response.Write("checked");} 
                // All three selectors start hidden with display none; the configuration script
                // then shows the one for the stored link type, or the group dropdown for a new
                // config.
                @__w.Write(" data-cy=\"deployments-scheduleddeployments-deploymentconfiguration-deployon-selection\"/><label for=\"assetsRbtn\" style=\"padding-left: 3px;\">Selection</label></td>\r\n                        </tr>\r\n                        <tr>\r\n                            <td style=\"width:50px;\"></td>\r\n                            <td colspan=\"3\">\r\n                                <select id=\"assetGroupDrp\" name=\"assetGroup\" data-testid=\"radio-assetGroupDrp\" style=\"width: 375px; display: none;height:24px;margin-bottom:5px;\" class=\"assetSelector stylish\">\r\n                                ");
                // Groups are matched to the stored config by AssetGroupID compared as strings, and
                // the option text is the group name.
                foreach(DataRow assetGroup in AssetGroups.Rows){
                    @__w.Write("      \r\n                                    <option value=\"");
                    __w.Write(HttpUtility.HtmlEncode( assetGroup["AssetGroupID"]));
                    @__w.Write("\" ");
                    if(editing&&assetGroup["AssetGroupID"].ToString() == CurrentConfig["AssetGroupID"].ToString()) { Response.Write("selected");}
                    @__w.Write(">");
                    __w.Write(HttpUtility.HtmlEncode( assetGroup["AssetGroup"]));
                    @__w.Write("</option>\r\n                                ");
                } 
                @__w.Write(" \r\n                                </select>\r\n                                <select id=\"reportDrp\" name=\"report\" data-testid=\"radio-reportDrp\" style=\"width: 375px; display: none; height:24px;margin-bottom:5px;\" class=\"assetSelector stylish\">\r\n                                    ");
                // Reports are identified by their Reportquery text rather than an ID, so the
                // posted report value is that query text, and the stored one is preselected by
                // exact string match.
                foreach(DataRow report in Reports.Rows){
                    @__w.Write("\r\n                                        <option value=\"");
                    __w.Write(HttpUtility.HtmlEncode( report["Reportquery"].ToString()));
                    @__w.Write("\" ");
                    if(editing&&report["Reportquery"].ToString() == CurrentConfig["Reportquery"].ToString()){Response.Write("selected");}
                    @__w.Write(">");
                    __w.Write(HttpUtility.HtmlEncode( report["ReportName"]));
                    @__w.Write("</option>\r\n                                    ");
                }
                @__w.Write("\r\n                                </select>\r\n                                <div class=\"assetSelector\" style=\"display: none;\" id=\"assetsbox\" >\r\n                                    <input type=\"hidden\" name=\"assets\" id=\"selectedAssetIds\" ");
                // For a selection config, the hidden assets field gets the stored asset IDs joined
                // by commas. For IDs 4 and 9 the builder holds "4,9," and TrimEnd strips the
                // trailing comma and any spaces, giving "4,9".
                if(editing && int.Parse(CurrentConfig["LinkType"].ToString()) == 2){
                    StringBuilder appendixAssets = new StringBuilder();
                    foreach(DataRow assetrow in SelectedAsset.Rows){
                        appendixAssets.Append(assetrow["AssetID"].ToString() + ",");
                    }
                    Response.Write("value=\"" + appendixAssets.ToString().TrimEnd(new char[]{' ', ','}) + "\"");
                }
                @__w.Write(" />\r\n                                    <input type=\"hidden\" id=\"selectedAssets\" ");
                // The second hidden field carries the same assets as a JSON object keyed
                // asset_<id> with the names as values. The asset picker reads it with JSON.parse
                // to pre-check rows.
                if (editing && int.Parse(CurrentConfig["LinkType"].ToString()) == 2) {
                    StringBuilder selectedAssetsList = new StringBuilder();
                    selectedAssetsList.Append("{");
                    foreach (DataRow assetrow in SelectedAsset.Rows) {
                        selectedAssetsList.Append("\"asset_" + assetrow["AssetID"] + "\" : \""+HttpUtility.HtmlAttributeEncode(assetrow["AssetName"].ToString())+"\", ");
                    }
                    // The final ", " is dropped only when at least one asset was appended; with no
                    // rows the result is {}, so JSON.parse still succeeds.
                    if (SelectedAsset.Rows.Count != 0) {
                        selectedAssetsList.Length -= 2;
                    }
                    selectedAssetsList.Append("}");
                    // The value is wrapped in single quotes because the JSON itself uses double
                    // quotes; the names were attribute-encoded when appended, so quote characters
                    // in them are escaped.
                    Response.Write("value='" + selectedAssetsList + "'");
                }
                @__w.Write(" />\r\n                                    <a class=\"btn\" id=\"addAssetsBtn\" data-testid=\"button-addAssetsBtn\" style=\"margin-bottom: 5px;\"><img class=\"icon\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/plus.png\"/>Select Assets</a>\r\n                                    <div style=\"max-height: 109px; overflow:auto; border: 1px solid silver; box-shadow: 1px 1px 3px; width: 298px;display: none\" id=\"selectedAssetsBox\">\r\n                                        <table class=\"oddEvenTable\" style=\"width: 100%\" id=\"selectedAssetsTbl\">\r\n                                            ");
                // Lists the stored selection so it shows before the picker is opened; the box
                // itself is made visible by the script for LinkType 2.
                if(editing && int.Parse(CurrentConfig["LinkType"].ToString()) == 2){
                    foreach (DataRow assetrow in SelectedAsset.Rows) {
                        @__w.Write("\r\n                                                    <tr ");
                        // Marks the row selected when SelectedAsset holds exactly one row with
                        // this AssetID. The filter expression is built by concatenating the ID, so
                        // it expects AssetID to be numeric.
                        if (SelectedAsset != null && SelectedAsset.Select("AssetID = " + assetrow["AssetID"]).Count() == 1) { Response.Write("class=\"selected\""); }
                        @__w.Write(">\r\n                                                    <td style=\"display:none\">");
                        __w.Write(HttpUtility.HtmlEncode(assetrow["AssetID"]));
                        @__w.Write("</td><td style=\"width: 16px\"><img src=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("images/windows16.png\" /></td><td>");
                        // The column is named assetName here and AssetName above. DataRow lookup
                        // by name ignores case when no two columns differ only by case, so both
                        // reach the same column.
                        __w.Write(HttpUtility.HtmlEncode(assetrow["assetName"]));
                        @__w.Write("</td>\r\n                                                    </tr>\r\n                                                ");
                    }
                }
                @__w.Write("\r\n                                        </table>\r\n                                    </div>\r\n                                </div>\r\n                            </td>\r\n                        </tr>\r\n                        ");
            } else if(Request["source"] != "config") { 
                // For asset, assets, report or group sources, the target comes from the query
                // string into hidden fields, paired with the matching assetType code so the post
                // carries the same fields as a choice made in the dialog.
                if(Request["source"] == "asset" || Request["source"] == "assets") {
                    @__w.Write("\r\n                                <input type=\"hidden\" name=\"assets\" value=\"");
                    // For asset and assets, the AssetID query value is posted as the assets list,
                    // with type 2, the selection code.
                    __w.Write(HttpUtility.HtmlEncode(Request["AssetID"]));
                    @__w.Write("\"/>\r\n                                <input type=\"hidden\" name=\"assetType\" value=\"2\"/>\r\n                            ");
                } else if(Request["source"] == "report") { 
                    @__w.Write("\r\n                                <input type=\"hidden\" name=\"report\" value=\"");
                    __w.Write(HttpUtility.HtmlEncode( Request["Report"]));
                    @__w.Write("\"/>\r\n                                <input type=\"hidden\" name=\"assetType\" value=\"0\"/>\r\n                            ");
                } else if(Request["source"] == "group") { 
                    @__w.Write("\r\n                                <input type=\"hidden\" name=\"assetGroup\" value=\"");
                    __w.Write(HttpUtility.HtmlEncode( Request["GroupID"]));
                    @__w.Write("\"/>\r\n                                <input type=\"hidden\" name=\"assetType\" value=\"1\"/>\r\n                            ");
                }
            }
            // The wake-on-LAN, boot time, retry and run mode rows are written for every source.
            @__w.Write("\r\n\r\n                        <tr><td>\r\n                            <label for=\"WOLChk\">\r\n                                <span>Wake on lan</span>\r\n                                <img class=\"info\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            // WOLChk has ref scheduleRbtn, so radioButtonSwap disables it when After scanning is
            // chosen; the boot time spinner is tied to the same radio.
            @__w.Write("images/unknown16.png\" style=\"cursor: help;\" align=\"absbottom\" title=\"When \'Wake On Lan\' is checked the selected assets will be turned on before deploying.\"/>\r\n                            </label></td><td colspan=\"3\"><input type=\"checkbox\" id=\"WOLChk\" name=\"WakeOnLan\" ref=\"scheduleRbtn\" ");
            // Boolean.Parse needs WOL as True or False text; a null column turns into an empty
            // string and throws here.
            if (editing && Boolean.Parse(CurrentConfig["WOL"].ToString())){ Response.Write("checked");}
            @__w.Write("/></td></tr>\r\n                        <tr>\r\n                            <td style=\"padding-top: 15px; white-space: normal\">\r\n                                <span>Estimated boot time per asset</span>\r\n                                <img class=\"info\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/unknown16.png\" style=\"cursor: help;\" align=\"absbottom\" title=\"This is the estimated time that the selected assets will need to boot. When this time has elapsed the deployment will start.\"/></td>\r\n                            <td colspan=\"3\">\r\n                                <div id=\"estimatedBootTime\">\r\n                                    <input id=\"bootTimeSpn\" class=\"numeric\" ref=\"scheduleRbtn\" max=\"30\" min=\"0\" name=\"WakeOnLanTime\" ");
            // Boot time defaults to 5 minutes for new configs and for edited ones with no stored
            // value; the spinner's limits are 0 to 30.
            if(editing && CurrentConfig["WOLTime"] != DBNull.Value){ Response.Write("value='"+CurrentConfig["WOLTime"]+"'"); }else{Response.Write("value='5'");} 
            @__w.Write("/>\r\n                                    <p>&nbsp;minutes</p>\r\n                                </div>\r\n                            </td>\r\n                        </tr>\r\n                        <tr>\r\n                            <td>When computer offline</td>\r\n                            <td colspan=\"3\">\r\n                                <input type=\"radio\" name=\"retry\" value=\"0\" id=\"dontRetryRbtn\" data-testid=\"radio-dontRetryRbtn\" ");
            // Retry is off for new configs and for edited ones with no RetryDate. The encoded
            // strings here are fixed words without special characters, so encoding leaves them
            // unchanged.
            __w.Write(HttpUtility.HtmlEncode((!editing || CurrentConfig["RetryDate"] == DBNull.Value ? "checked" : "")));
            @__w.Write("/>\r\n                                <span><label for=\"dontRetryRbtn\">Don\'t retry</label></span>\r\n                            </td>\r\n                        </tr>\r\n                        <tr>\r\n                            <td></td>\r\n                            <td colspan=\"3\">\r\n                                <input type=\"radio\" name=\"retry\" id=\"retryDuringRbtn\" data-testid=\"radio-retryDuringRbtn\" value=\"1\"  ");
            // This condition is the complement of the one above, so exactly one retry radio is
            // checked; the retry select below is enabled only in this same case.
            __w.Write(HttpUtility.HtmlEncode((editing && CurrentConfig["RetryDate"] != DBNull.Value ? "checked" : "")));
            @__w.Write(" data-cy=\"deployments-scheduleddeployments-deploymentconfiguration-whencomputeroffline-retryduring\"/>\r\n                                <span><label for=\"retryDuringRbtn\">Retry during </label></span>\r\n                                <select name=\"retryTime\" class=\"disabled\" ref=\"retryDuringRbtn\" ");
            __w.Write(HttpUtility.HtmlEncode((editing && CurrentConfig["RetryDate"] != DBNull.Value ? "" : "disabled")));
            @__w.Write(">\r\n                                    <option value=\"1\" ");
            // The RetryTime options are hour counts (1, 3, 6, 12, 24, 48, 72, and 168 for one
            // week), each selected by exact string match with the stored value.
            __w.Write(HttpUtility.HtmlEncode((editing && CurrentConfig["RetryTime"].ToString() == "1" ? "selected" : "")));
            @__w.Write(">1 hour</option>\r\n                                    <option value=\"3\" ");
            __w.Write(HttpUtility.HtmlEncode((editing && CurrentConfig["RetryTime"].ToString() == "3" ? "selected" : "")));
            @__w.Write(">3 hours</option>\r\n                                    <option value=\"6\" ");
            __w.Write(HttpUtility.HtmlEncode((editing && CurrentConfig["RetryTime"].ToString() == "6" ? "selected" : "")));
            @__w.Write(">6 hours</option>\r\n                                    <option value=\"12\" ");
            __w.Write(HttpUtility.HtmlEncode((editing && CurrentConfig["RetryTime"].ToString() == "12" ? "selected" : "")));
            @__w.Write(">12 hours</option>\r\n                                    <option value=\"24\" ");
            __w.Write(HttpUtility.HtmlEncode((editing && CurrentConfig["RetryTime"].ToString() == "24" ? "selected" : "")));
            @__w.Write(">1 day</option>\r\n                                    <option value=\"48\" ");
            __w.Write(HttpUtility.HtmlEncode((editing && CurrentConfig["RetryTime"].ToString() == "48" ? "selected" : "")));
            @__w.Write(">2 day</option>\r\n                                    <option value=\"72\" ");
            __w.Write(HttpUtility.HtmlEncode((editing && CurrentConfig["RetryTime"].ToString() == "72" ? "selected" : "")));
            @__w.Write(">3 days</option>\r\n                                    <option value=\"168\" ");
            __w.Write(HttpUtility.HtmlEncode((editing && CurrentConfig["RetryTime"].ToString() == "168" ? "selected" : "")));
            @__w.Write(">1 week</option>\r\n                                </select>\r\n                            </td>\r\n                        </tr>\r\n                        <tr class=\"runModeRow\">\r\n                            <td><span>Run mode</span>\r\n                                <img class=\"info\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/unknown16.png\" style=\"cursor: help;\" align=\"absbottom\" title=\"To deploy a package on an asset, the deploying server will need access to the selected asset(s). The server can either schedule the task to be deployed under the Windows system account, with a predefined Windows scanning credential or with the currently logged on user.\"/>\r\n                            </td>\r\n                            <td colspan=\"3\" id=\"runModeTd\">\r\n                                <input type=\"radio\" name=\"runMode\" id=\"runModenr1\" data-testid=\"radio-runMode-runModenr1\" value=\"1\" \r\n                                    ");
            // The run mode radios are 1 for system account, 2 for scanning credentials and 3 for
            // the logged-on user. An edited config uses its RunMode and a new one the
            // DeploymentRunMode setting. int.Parse throws if either is not an integer, and a value
            // outside 1–3 leaves all three unchecked.
            if(editing) {
                if(int.Parse(CurrentConfig["RunMode"].ToString()) == 1) {Response.Write("checked");}
            } else {
                if(int.Parse(Settings["DeploymentRunMode"].ToString()) == 1) {Response.Write("checked");}
            }
            @__w.Write("/>\r\n                                <span><label for=\"runModenr1\">System account</label></span>\r\n                            </td>\r\n                        </tr>\r\n                        <tr class=\"runModeRow\">\r\n                            <td></td>\r\n                            <td colspan=\"2\">\r\n                                <input type=\"radio\" name=\"runMode\" id=\"runModenr2\" data-testid=\"radio-runMode-runModenr2\" value=\"2\" ");
            if(editing) {
                if(int.Parse(CurrentConfig["RunMode"].ToString()) == 2) {Response.Write("checked");}
            } else {
                if(int.Parse(Settings["DeploymentRunMode"].ToString())  == 2) {Response.Write("checked");}
            }
            @__w.Write(" data-cy=\"deployments-scheduleddeployments-deploymentconfiguration-runmode-scanningcredentials\"/>\r\n                                <span><label for=\"runModenr2\">Scanning credentials</label></span>\r\n                            </td>\r\n                        </tr>\r\n                        <tr class=\"runModeRow\">\r\n                            <td></td>\r\n                            <td colspan=\"2\">\r\n                                <input type=\"radio\" name=\"runMode\" id=\"runModenr3\" data-testid=\"radio-runMode-runModenr3\" value=\"3\" ");
            if(editing) {
                if(int.Parse(CurrentConfig["RunMode"].ToString()) == 3) {Response.Write("checked");}
            } else {
                if(int.Parse(Settings["DeploymentRunMode"].ToString()) == 3) {Response.Write("checked");}
            }
            @__w.Write("/>\r\n                                <span><label for=\"runModenr3\">Currently logged on</label></span>\r\n                            </td>\r\n                        </tr>\r\n                </table>\r\n            ");
        }
        
        /// <summary>
        /// A bare form with no render delegate and no ID, so it renders with the standard form
        /// output; the asset picker branch writes it as Controls[2], ahead of its table.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControl__control3() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            return @__ctrl;
        }
        
        /// <summary>
        /// Form whose content is the schedule-change confirmation from __Render__control4; the
        /// confirmschedulechange branch renders it as Controls[3].
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControl__control4() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control4));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the confirmation shown before an edited schedule is saved: the schedule's name,
        /// its NextExecution value as stored, and the packages in Packages, which the text calls
        /// the enabled ones using this schedule. Each value taken from data is HTML-encoded before
        /// it is written.
        /// </summary>
        private void @__Render__control4(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("The schedule \"");
            __w.Write(HttpUtility.HtmlEncode(CurrentSchedule["ScheduleName"]));
            @__w.Write("\" will occur next during this moment:\r\n        <p>");
            __w.Write(HttpUtility.HtmlEncode(CurrentSchedule["NextExecution"]));
            @__w.Write("</p>\r\n        ");
            // The package heading and list appear only when Packages has at least one row;
            // otherwise the prompt goes straight to the question.
            if (Packages.Rows.Count > 0) { 
                @__w.Write("\r\n            <br/><br/>This schedule is used by these enabled deployment packages:\r\n            <ul>\r\n                ");
                foreach (DataRow package in Packages.Rows) { 
                    @__w.Write("\r\n                    <li>");
                    Response.Write(HttpUtility.HtmlEncode(package["PackageName"]));
                    @__w.Write("</li>\r\n                ");
                } 
                @__w.Write("\r\n            </ul>\r\n        ");
            } 
            @__w.Write("\r\n        <br/>Are you sure you want to update this schedule?\r\n    ");
        }
        
        /// <summary>
        /// Form for the disabled-package warning; the confirmdisabledpackageselect branch renders
        /// it as Controls[4].
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControl__control5() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control5));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the warning that the chosen package is disabled and that the configuration will
        /// deploy nothing until it is enabled. The name comes from the packageName query value,
        /// which the edit script sends with the " (Disabled)" suffix removed.
        /// </summary>
        private void @__Render__control5(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n        The package \'");
            __w.Write(HttpUtility.HtmlEncode( Request["packageName"]));
            @__w.Write("\' is disabled.<br/>\r\n        During the next occurrence of this deployment configuration, nothing will be<br/>\r\n        deployed until you manually enable the package.<br/><br/>\r\n        Do you want to continue updating this deployment configuration with a disabled package?\r\n    ");
        }
        
        /// <summary>
        /// Builds the page: UTF-8 response, no view state, no event validation, then the culture,
        /// then five forms added as parsed children in a fixed order that gives them Controls
        /// indexes 0 to 4. __Render__control1 renders them by those indexes, so inserting or
        /// reordering a form here shifts every fragment. The page's render delegate is set last, so
        /// the page writes only what __Render__control1 writes, and the forms appear only where it
        /// calls RenderControl.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(deployment_scheduleactions_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            // With view state off, the page keeps no state between requests in a hidden field;
            // dialog values travel only as the named form fields the render methods write.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // InitializeCulture runs before any form is built, so formatting during build and
            // render uses the culture it sets.
            this.InitializeCulture();
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl1 = @__BuildControlForm1();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = @__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl2);
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl3 = @__BuildControl__control3();
            @__parser.AddParsedSubObject(@__ctrl3);
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl4 = @__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl4);
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl5 = @__BuildControl__control5();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Top-level dispatcher for the page output. It compares the action query value with each
        /// supported action in turn and returns as soon as one branch writes its fragment. The
        /// schedule, config, asset and confirmation dialogs write only on the first, non-postback
        /// request and fall through on a postback. The last five checks call ToLower on action, so
        /// a request that reaches them needs an action value. parameterContainer is the page, whose
        /// Controls hold the five forms.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // loadSchedules writes the schedules table and its script. The table script renders
            // the edit link into column 7, and the link reads the schedule ID from the row's third
            // cell, the hidden ScheduleID column.
            if (Request["action"] == "loadSchedules") { 
                @__w.Write("\r\n\r\n\r\n\r\n\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        \r\n        window.tables[\"scheduleTbl\"] = MakeConfigtablesArray(\"#scheduleTbl\", \"ScheduleActions.aspx\", {\r\n            \"aoColumnDefs\": [\r\n                {\r\n                    \"mdata\": \"\",\r\n                    \"mRender\": function () {\r\n                    var temp = $(\"<div/>\");\r\n                    var link = $(\"<a/>\", { href: \'#\'}).addClass(\"editSchedule\");\r\n                    var img = $(\"<img />\", { src: \'");
                @__w.Write(LS.General.PathPrefix());
                // The edit link opens this page's editSchedule action in a dialog. The reply is
                // parsed as JSON; when its Error flag is set, Emsg is shown above the buttons and
                // returning false keeps the dialog open.
                @__w.Write("images/edit.png\'}).addClass(\"left icon2\");\r\n                    img.appendTo(link);\r\n                    link.appendTo(temp);\r\n                    return temp.html();\r\n                }, \"aTargets\": [7]\r\n            }]\r\n        }, \"\", undefined, {cascadeCallback: function () {\r\n            $(\"#configBox\").load(\"ScheduleActions.aspx?action=loadConfigs\");\r\n        }})[\"scheduleTbl\"];\r\n        \r\n        $(\"#schedulesLink\").addClass(\"active\");\r\n    });\r\n\r\n    $(document).on(\'click\', \'.editSchedule\', function (event) {\r\n        event.preventDefault();\r\n        var scheduleId = $(this).parents().eq(1).children().eq(2).text();\r\n        StandardDialog(\"");
                @__w.Write(LS.General.PathPrefix());
                // After a successful save, both the schedules box and the configurations box
                // reload, since configurations show schedule names and next execution times.
                @__w.Write("deployment/ScheduleActions.aspx?action=editSchedule&scheduleID=\" + scheduleId, \"Edit schedule\", function (data) {\r\n            var r = $.parseJSON(data);\r\n            if (r.Error) {\r\n                $(\".ui-dialog-buttonpane .verror\").remove();\r\n                $(\".ui-dialog-buttonpane\").prepend(\"<div style=\'float: left;\' class=\'verror\' data-cy=\'errormessage\'>  <span class=\'rred\'>Error while saving:<br /> \" + r.Emsg + \"</span><br></div>\");\r\n                return false;\r\n            }\r\n\r\n            $(\"#scheduleContent\").load(\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("deployment/ScheduleActions.aspx?action=loadSchedules\");\r\n            $(\"#configBox\").load(\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("deployment/ScheduleActions.aspx?action=loadConfigs\");\r\n            return true;\r\n        });\r\n    });\r\n</script>\r\n    <div>\r\n        <a rel=\"scheduleTbl\" class=\"AddForm btn\" data-testid=\"button-AddForm\" title=\"Add schedule\" href=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("deployment/ScheduleActions.aspx?action=addSchedule\" data-cy=\"deployments-scheduleddeployments-newschedule\">\r\n            <img class=\"icon\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/plus.png\" />New schedule </a>\r\n    </div>\r\n    <table id=\"scheduleTbl\" class=\"configtable smallTopMargin\" data-cy=\"deployments-scheduleddeployments-schedules\">\r\n        <thead>\r\n            <tr class=\"tableHeader\">\r\n                <th>\r\n                </th>\r\n                <th>\r\n                    Schedule name\r\n                </th>\r\n                <th class=\"dummy\">\r\n                </th>\r\n                <th>\r\n                    Start time\r\n                </th>\r\n                <th>\r\n                    Execution mode\r\n                </th>\r\n                <th>\r\n                    Execution\r\n                </th>\r\n                <th>\r\n                    Interval\r\n                </th>\r\n                <th>\r\n                </th>\r\n                <th>\r\n                </th>\r\n            </tr>\r\n        </thead>\r\n        <tbody>\r\n            ");
                // One row per schedule, with nine cells in header order; the third cell holds the
                // ScheduleID that the edit handler reads.
                foreach (DataRow schedule in Schedules.Rows){ 
                    @__w.Write("\r\n            <tr>\r\n                <td>\r\n                    <img src=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("images/clock_yellow.png\" />\r\n                </td>\r\n                <td axis=\"Name\">");
                    __w.Write(HttpUtility.HtmlEncode(schedule["ScheduleName"]));
                    @__w.Write("</td>\r\n                <td class=\"dummy\" axis=\"ScheduleID\">");
                    __w.Write(HttpUtility.HtmlEncode( schedule["ScheduleID"]));
                    @__w.Write("</td>\r\n                <td axis=\"StartTime\" class=\"lock\">");
                    // StartTime is cast to DateTime, so the column must not be null, and it is
                    // formatted with the current user's pattern.
                    __w.Write(HttpUtility.HtmlEncode(((DateTime) schedule["StartTime"]).ToString(LS.User.Current().DateTimeFormat)));
                    @__w.Write("</td>\r\n                <td axis=\"ExecutionMode\" class=\"lock\">");
                    __w.Write(HttpUtility.HtmlEncode(schedule["ExecutionMode"]));
                    @__w.Write("</td>\r\n                <td axis=\"Execution\" class=\"lock\">\r\n                    ");
                    // The Execution cell sums up the mode. Weekly and Monthly list their days from
                    // the stored masks, for example "Every Mon, Fri" or "Every 1st, 3rd", and
                    // write nothing when the mask is empty. Daily writes Everyday, and Interval
                    // and Once show only the date part of the start time.
                    if(schedule["ExecutionMode"].ToString() == "Weekly") {

                        string weekdays = WeekIntToString( int.Parse(schedule["WeekDays"].ToString()));
                            
                        if (weekdays != "") {
                            Response.Write("Every " + weekdays);
                        }
                            
                    } else if(schedule["ExecutionMode"].ToString() == "Daily") {

                        Response.Write("Everyday");

                    } else if(schedule["ExecutionMode"].ToString() == "Monthly") {

                        string months = MonthIntToString( int.Parse(schedule["MonthDays"].ToString()));

                        if (months != "") {
                            Response.Write("Every " + months);
                        }
                            
                    } else if(schedule["ExecutionMode"].ToString() == "Interval") {
                                                                         
                        // The date part is the text before the first space of the formatted value,
                        // so a pattern that puts the time first, or has spaces inside the date,
                        // shows only its first piece.
                        Response.Write("Starts on " + ((DateTime) schedule["StartTime"]).ToString(LS.User.Current().DateTimeFormat).Split(' ')[0]);

                    } else if(schedule["ExecutionMode"].ToString() == "Once") {

                        Response.Write("On " + ((DateTime) schedule["StartTime"]).ToString(LS.User.Current().DateTimeFormat).Split(' ')[0]);

                    }
                    @__w.Write("\r\n                </td>\r\n                <td axis=\"Interval\" class=\"lock\">\r\n                    ");
                    // The Interval cell shows None for Once, for a stored 0, and for other modes
                    // whose hours remainder is zero. For Daily, Weekly and Monthly only the Hours
                    // remainder counts: 144,000,000,000 ticks is 4 hours and gives "Every 4
                    // hours", while an interval of exactly 24 hours has remainder 0 and shows
                    // None. Interval mode uses the full days, hours and minutes text.
                    if (schedule["ExecutionMode"].ToString() != "Once" && schedule["Interval"].ToString() != "0") {
                        if (schedule["ExecutionMode"].ToString() != "Interval") {
                            long ticks = long.Parse(schedule["Interval"].ToString());
                            TimeSpan ts = new TimeSpan(ticks);
                            int hours = ts.Hours;
                            if (hours != 0) {
                                Response.Write("Every "+hours+" hours");
                            } else {
                                Response.Write("None");
                            }
                        } else {
                            string Interval = IntervalTicksToString(long.Parse(schedule["Interval"].ToString()));
                            Response.Write("Every "+Interval);
                        }
                    } else {
                        Response.Write("None");
                    }
                    @__w.Write("\r\n                </td>\r\n                <td>\r\n                </td>\r\n                <td>\r\n                    <a href=\"#\" rel=\"delSchedule\" class=\"table-action-deletelink\">\r\n                        <img src=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("images/delete16.png\" class=\"left icon2\" /></a>\r\n                </td>\r\n            </tr>\r\n            ");
                } 
                // The trailing row carries class dummy and no data, with the same nine cells as
                // the real rows.
                @__w.Write("\r\n            <tr class=\"dummy\">\r\n                <td>\r\n                    <img src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/clock_yellow.png\" />\r\n                </td>\r\n                <td axis=\"Name\"></td>\r\n                <td class=\"dummy\" axis=\"ScheduleID\"></td>\r\n                <td axis=\"StartTime\" class=\"lock\"></td>\r\n                <td axis=\"ExecutionMode\" class=\"lock\"></td>\r\n                <td axis=\"Execution\" class=\"lock\"></td>\r\n                <td axis=\"Interval\" class=\"lock\"></td>\r\n                <td></td>\r\n                <td>\r\n                    <a href=\"#\" rel=\"delSchedule\" class=\"table-action-deletelink\">\r\n                        <img src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/delete16.png\" class=\"left icon2\" /></a>\r\n                </td>\r\n            </tr>\r\n        </tbody>\r\n    </table>\r\n");
                // Returning here stops any later branch from writing into the same response.
                return;
            } 

            // add/editSchedule: on the first request, writes the scheduling scripts and then Form1
            // inside scheduleDialogContent. Editing adds script functions that prefill the client
            // widgets from CurrentSchedule and swaps the OK button for a confirm button.
            if (Request["action"] == "addSchedule" || Request["action"] == "editSchedule") {
                if (!IsPostBack) {
                    // The multi-dates picker script is loaded first, because initMonthDayPicker
                    // and setCalendarDays call multiDatesPicker.
                    @__w.Write("\r\n    <script type=\"text/javascript\" src=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("js/jquery-ui.multidatespicker.js\"></script>\r\n    <script type=\"text/javascript\">\r\n        \r\n        $(document).ready(function () {\r\n\r\n            initDatePicker();\r\n            initMonthDayPicker();\r\n         \r\n            ");
                    // These calls are written only when editing, because setWeekdays,
                    // setDailyIntervals, setCalendarDays and setStartTime are defined only in the
                    // editing block further down; for a new schedule the browser would find no
                    // such functions.
                    if (Request["action"] == "editSchedule") { 
                        @__w.Write("\r\n            setWeekdays();          //Set weekdayHdn values\r\n            setDailyIntervals();    //Set interval radiobuttons\r\n            setCalendarDays();      //Set days in calender\r\n            setStartTime();         //Set startDate\r\n            replaceOkButtonByConfirmButton();\r\n            ");
                    } else { 
                        // A new schedule starts with all Once radios checked and the interval
                        // inputs disabled.
                        @__w.Write("\r\n            setLinkedRadioButtons($(\".onceRbtn\")); \r\n            $(\'input[name=\"interval\"]\').prop(\'disabled\', true);\r\n            $(\'input[name=\"interval\"]\').addClass(\"disabled\");\r\n            ");
                    } 
                    // The confirm handler builds a query from the form fields and opens the
                    // confirmschedulechange prompt. It takes the schedule ID as the second
                    // &-separated part of Form1's action, for example scheduleID=7 from
                    // ...?action=editSchedule&scheduleID=7, so the dialog URL must keep that
                    // parameter order. The Once radios travel as the text true or false.
                    @__w.Write("\r\n\r\n            $(\".spinner\").spinner();\r\n            $(\".spinner\").numeric();\r\n            $(\".spinner\").bind(\"keydown\", function (event) {\r\n                event.preventDefault();\r\n            });\r\n\r\n            $(\'#datepicker\').bind(\"paste\", function (e) {\r\n                    e.preventDefault();\r\n            });\r\n            \r\n            $(\"#modeHdn\").val($(\"#executionDrp\").val());\r\n        \r\n            setTypeForm($(\"#executionDrp\").find(\":selected\").attr(\"ref\"), $(\".typeSection\"));\r\n        });\r\n\r\n        $(\".day\").on(\"click\", function () {\r\n            setWeekDay($(this));\r\n            $(\"#weekDaysHdn\").val(getWeekdays().toString());\r\n        });\r\n\r\n        $(\"#executionDrp\").on(\'change\', function () {\r\n            setTypeForm($(\"#executionDrp option:selected\").attr(\"ref\"), $(\".typeSection\"));\r\n            $(\"#modeHdn\").val($(this).val());\r\n        });\r\n    \r\n        $(document).on(\"change\", \'input.executeTimes\', function() {\r\n            setLinkedRadioButtons($(this));\r\n        });\r\n\r\n        $(document).off(\'click\', \'#confirmschedulechangebutton\');\r\n        $(document).on(\'click\', \'#confirmschedulechangebutton\', function () {\r\n            var scheduleIdParam = $(\'form#Form1\').attr(\'action\').slice($(\'form#Form1\').attr(\'action\').indexOf(\'?\') + 1).split(\'&\')[1];\r\n            var scheduleName = encodeURIComponent(document.getElementById(\'schedulename\').value);\r\n            var startTime = encodeURIComponent(document.getElementById(\'datepicker\').value);\r\n            var mode = encodeURIComponent(document.getElementById(\'modeHdn\').value);\r\n            var intervalDays = encodeURIComponent(document.getElementById(\'Text1\').value);\r\n            var intervalHours = encodeURIComponent(document.getElementById(\'Text2\').value);\r\n            var intervalMinutes = encodeURIComponent(document.getElementById(\'Text3\').value);\r\n            var dailyOnce = encodeURIComponent(document.getElementById(\'DailyOnce\').checked);\r\n            var dailyMultipleSelect = encodeURIComponent(document.getElementById(\'DailyMultipleSelect\').value);\r\n            var weeklyOnce = encodeURIComponent(document.getElementById(\'WeekOnce\').checked);\r\n            var weeklyMultipleSelect = encodeURIComponent(document.getElementById(\'WeekMultipleSelect\').value);\r\n            var repeatWeekDays = encodeURIComponent(document.getElementById(\'weekDaysHdn\').value);\r\n            var monthOnce = encodeURIComponent(document.getElementById(\'MonthOnce\').checked);\r\n            var monthMultipleSelect = encodeURIComponent(document.getElementById(\'MonthMultipleSelect\').value);\r\n            var repeatDays = encodeURIComponent(document.getElementById(\'daysHdn\').value);\r\n            var url = \"&name=\" + scheduleName + \"&start=\" + startTime + \"&mode=\" + mode + \"&intd=\" + intervalDays + \"&inth=\" + intervalHours + \"&intm=\" + intervalMinutes + \"&d=\" + dailyOnce + \"&ds=\" + dailyMultipleSelect + \"&w=\" + weeklyOnce + \"&ws=\" + weeklyMultipleSelect + \"&rwd=\" + repeatWeekDays + \"&m=\" + monthOnce + \"&ms=\" + monthMultipleSelect + \"&rd=\" + repeatDays;\r\n\r\n            StandardAppendDialog(\"");
                    @__w.Write(LS.General.PathPrefix());
                    // Before binding, the script removes any earlier document-level click handler
                    // for the confirm button, so loading the dialog again does not stack handlers.
                    // The prompt's callback triggers the hidden OK button, handing the save to the
                    // dialog's normal path.
                    @__w.Write("deployment/ScheduleActions.aspx?action=confirmschedulechange&\" + scheduleIdParam + url, \"Next occurrence of this schedule\", function (data) {\r\n                $(\".ui-dialog-buttonset #dialogOK\").trigger(\'click\');\r\n                return true;\r\n            });\r\n        });\r\n\r\n\r\n        ");
                    if (Request["action"] == "editSchedule") { 
                        @__w.Write("\r\n        function setStartTime() {\r\n            $(\'#datepicker\').datepicker({ dateFormat: \'");
                        // The picker's date format and first weekday come from the current user's
                        // settings and are written into the script unencoded.
                        __w.Write(LS.User.Current().JDateFormat);
                        @__w.Write("\', firstDay: \'");
                        __w.Write(LS.User.Current().Firstdayofweek);
                        @__w.Write("\' });\r\n            var date = new moment(\"");
                        // The stored start time is formatted with the user's .NET pattern and
                        // parsed again in the browser with the moment format returned by
                        // GetJMoment, then shown in that same format.
                        @__w.Write(((DateTime) CurrentSchedule["StartTime"]).ToString(LS.User.Current().DateTimeFormat));
                        @__w.Write("\", \"");
                        @__w.Write(LS.User.Current().GetJMoment(LS.Enums.DateTimeFormats.DateTime));
                        @__w.Write("\");\r\n            $(\'#datepicker\').val(date.format(\"");
                        __w.Write(LS.User.Current().GetJMoment(LS.Enums.DateTimeFormats.DateTime));
                        @__w.Write("\"));\r\n            $(\"#ui-datepicker-div\").addClass(\"timepicker\");         //Class for styling \r\n        }\r\n\r\n        function setWeekdays() {\r\n            ");
                        // setWeekdays seeds the hidden weekday field with the stored positions
                        // joined by " ,", for example "2 ,6" for Monday and Friday; a later tile
                        // click replaces it with the client's plain comma list, such as "2,6".
                        List<int> weekdayNumbers = new List<int>();

                        int bits = int.Parse(CurrentSchedule["WeekDays"].ToString());
                        weekdayNumbers = bitIntToNumbers(bits);
                        @__w.Write("\r\n            \r\n            $(\"#weekDaysHdn\").val(\"");
                        __w.Write(HttpUtility.HtmlEncode(string.Join<int>(" ,", weekdayNumbers.ToArray())));
                        @__w.Write("\");\r\n        }\r\n        \r\n        function setDailyIntervals() {\r\n            ");
                        //Get the ticks from the database
                        long ticks = Int64.Parse(CurrentSchedule["Interval"].ToString());
                                        
                        //Create a time span from the ticks
                        TimeSpan timespan = new TimeSpan(ticks);
                        // The radios and selects are chosen from the Hours remainder of the stored
                        // interval. A value of 0 selects the Once radios; any other value selects
                        // the Every radio of the stored mode and sets its select to that hour
                        // count, while the other modes keep Once.
                        int hours = timespan.Hours;
                        @__w.Write("\r\n            switch (\"");
                        // The mode string is written into a JavaScript switch; any mode other than
                        // Daily, Weekly and Monthly falls to the default, which sets the Once
                        // radios.
                        __w.Write(HttpUtility.HtmlEncode(CurrentSchedule["ExecutionMode"]));
                        @__w.Write("\") {\r\n            case \"Daily\":\r\n                ");
                        if (hours == 0) { 
                            @__w.Write("\r\n                setLinkedRadioButtons($(\".onceRbtn\")); \r\n                ");
                        } else { 
                            @__w.Write("\r\n                setLinkedRadioButtons($(\".multiRbtn[ref=\'DayInterval\'], .onceRbtn:not(.dayInterval)\"));\r\n                $(\"select[name=\'DayInterval\']\").val(");
                            __w.Write(HttpUtility.HtmlEncode(hours));
                            @__w.Write(");\r\n                ");
                        } 
                        @__w.Write("\r\n                break;\r\n            case \"Weekly\":\r\n                ");
                        if (hours == 0) {
                            @__w.Write("\r\n                setLinkedRadioButtons($(\".onceRbtn\")); \r\n                ");
                        } else {
                            @__w.Write("\r\n                setLinkedRadioButtons($(\".multiRbtn[ref=\'WeekInterval\'], .onceRbtn:not(.weekInterval)\"));\r\n                $(\"select[name=\'WeekInterval\']\").val(");
                            __w.Write(HttpUtility.HtmlEncode(hours));
                            @__w.Write(");\r\n                ");
                        } 
                        @__w.Write("\r\n                break;\r\n            case \"Monthly\":\r\n                ");
                        if (hours == 0) {
                            @__w.Write("\r\n                setLinkedRadioButtons($(\".onceRbtn\")); \r\n                ");
                        } else {
                            @__w.Write("\r\n                setLinkedRadioButtons($(\".multiRbtn[ref=\'MonthInterval\'], .onceRbtn:not(.monthInterval)\"));\r\n                $(\"select[name=\'MonthInterval\']\").val(");
                            __w.Write(HttpUtility.HtmlEncode(hours));
                            @__w.Write(");\r\n                ");
                        } 
                        @__w.Write("\r\n                break;\r\n            default:\r\n                setLinkedRadioButtons($(\".onceRbtn\"));  \r\n            }  \r\n        }\r\n        \r\n        function setCalendarDays() {\r\n            var days = new Array();\r\n            ");
                        // setCalendarDays marks each stored month day on the picker by building a
                        // Date in a fixed month and year whose day of the month is the number. It
                        // fills the hidden days field with the same numbers joined by " ,", and
                        // addDates is called only when at least one day exists.
                        int monthBits = int.Parse(CurrentSchedule["MonthDays"].ToString());
                        List<int> monthNumbers = bitIntToNumbers(monthBits);

                        foreach (int number in monthNumbers) {
                            @__w.Write("\r\n            days.push(new Date(\'01/\'+");
                            __w.Write(HttpUtility.HtmlEncode(number));
                            @__w.Write("+\'/2015\'));\r\n            ");
                        }
                        @__w.Write("\r\n            \r\n            $(\"#daysHdn\").val(\"");
                        __w.Write(HttpUtility.HtmlEncode(string.Join<int>(" ,", monthNumbers.ToArray())));
                        @__w.Write("\");\r\n            \r\n            if(days.length != 0){\r\n                $(\'#dayPicker\').multiDatesPicker(\'addDates\', days);\r\n            }\r\n        }\r\n        \r\n        ");
                    } 
                    // initDatePicker turns the user's .NET pattern into the date picker's: yyyy
                    // becomes yy, MM becomes mm, and the pattern is split at its first space into
                    // date and time parts, so a pattern without a space leaves the time format
                    // undefined. The field starts at the same time tomorrow, in server time.
                    @__w.Write("\r\n    \r\n        function initDatePicker() {\r\n            var format = \"");
                    __w.Write(LS.User.Current().DateTimeFormat);
                    @__w.Write("\";\r\n            var dateFormat = format.replace(\"yyyy\", \"yy\");\r\n            dateFormat = dateFormat.replace(\"MM\", \"mm\");\r\n            dateFormat = dateFormat.split(\' \')[0];\r\n            var timeFormat = format.split(\' \')[1];\r\n\r\n            $(\"#datepicker\").datetimepicker({\r\n                dateFormat: dateFormat,\r\n                timeFormat: timeFormat,\r\n                ampm: true,\r\n                firstDay: \'");
                    __w.Write(LS.User.Current().Firstdayofweek);
                    @__w.Write("\',\r\n                stepSecond: 1\r\n            });\r\n            var date = new moment(\"");
                    __w.Write(DateTime.Now.AddDays(1).ToString(LS.User.Current().DateTimeFormat));
                    @__w.Write("\", \"");
                    @__w.Write(LS.User.Current().GetJMoment(LS.Enums.DateTimeFormats.DateTime));
                    @__w.Write("\");\r\n            $(\'#datepicker\').val(date.format(\"");
                    __w.Write(LS.User.Current().GetJMoment(LS.Enums.DateTimeFormats.DateTime));
                    // initMonthDayPicker keeps only the day of the month of each picked date in
                    // the hidden days field, so the month shown on the calendar has no effect.
                    // getWeekdays reads the value attribute of each selected tile's child, giving
                    // positions where Sunday is 1.
                    @__w.Write("\"));\r\n        }\r\n    \r\n        function initMonthDayPicker() {\r\n            $(\"#dayPicker\").multiDatesPicker(\r\n            {   defaultDate: \'03/01/2015\',\r\n                onSelect: function () {\r\n                    var dates = $(\'#dayPicker\').multiDatesPicker(\'getDates\', \'object\');\r\n                    var days = new Array();\r\n                    $.each(dates, function () {\r\n                        var temp = new Date(this);\r\n                        var day = temp.getDate();\r\n                        days.push(day);\r\n                    });\r\n                    $(\"#daysHdn\").val(days.toString());\r\n                }\r\n            });\r\n        }\r\n\r\n        function setWeekDay(dayElement) {\r\n            if (dayElement.is(\".selectedDay\")) {\r\n                dayElement.removeClass(\"selectedDay\");\r\n            } else {\r\n                dayElement.addClass(\"selectedDay\");\r\n            }\r\n        }\r\n\r\n        function getWeekdays() {\r\n            var days = new Array();\r\n            $.each($(\".selectedDay\").children(), function () {\r\n                days.push($(this).attr(\"value\"));\r\n            });\r\n            return days;\r\n        }\r\n\r\n        function replaceOkButtonByConfirmButton() {\r\n            $(\".ui-dialog-buttonset #dialogOK\").hide();\r\n            $(\'.ui-dialog-buttonset #dialogOK\').after(\'<button type=\"button\" id=\"confirmschedulechangebutton\" class=\"ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only\" role=\"button\" aria-disabled=\"false\">Ok</button>\');\r\n        }\r\n    </script>\r\n<div class=\"smallGeneralMargin\" id=\"scheduleDialogContent\">\r\n    ");
                    // Form1 is the page's first child, so Controls[0] writes the schedule fields
                    // from __RenderForm1 inside the dialog content div.
                    parameterContainer.Controls[0].RenderControl(__w); 
                    @__w.Write("\r\n</div>\r\n");
                    return;
                }
            } 

            // loadConfigServers writes a configBox that its script reloads with the loadConfigs
            // fragment every 30 seconds, and fills it at once by executing this same page with
            // action loadConfigs; Server.Execute writes that output into the current response.
            if (Request["action"] == "loadConfigServers") { 
                @__w.Write("\r\n    <script type=\"text/javascript\">\r\n        $(document).ready(function () {\r\n            window.setInterval(function () {\r\n                $(\"#configBox\").load(\"ScheduleActions.aspx?action=loadConfigs\");\r\n            }, 30000);\r\n        });\r\n    </script>\r\n    <div id=\"configBox\">");
                Server.Execute("ScheduleActions.aspx?action=loadConfigs");
                @__w.Write("</div>\r\n    ");
                return;
            } 

            // loadConfigs writes the deployment configurations table. The table script renders the
            // Enable checkbox into column 15 from the hidden Enabled text in column 16, and the
            // Deploy now, edit and delete links into columns 18, 19 and 20. The handlers read the
            // package ID from cell 1 and the config ID from cell 3, so the cell order below must
            // not change.
            if (Request["action"] == "loadConfigs") { 
                @__w.Write("\r\n            <script type=\"text/javascript\">\r\n                $(document).ready(function () {\r\n\r\n                    window.tables[\"configTbl\"] = MakeConfigtablesArray(\"#configTbl\", \"ScheduleActions.aspx\", {\r\n                        \"aoColumnDefs\": [\r\n                            {\r\n                                \"mRender\": function (data, type, full) {\r\n                                    var temp = $(\"<div/>\");\r\n                                    var checkbox = $(\"<input/>\", {type:\"checkbox\"});\r\n                                    checkbox.attr(\"title\", \"enabled\");\r\n                                    checkbox.addClass(\"enabled\");\r\n                                    if(full[16] == \"True\") {\r\n                                        checkbox.attr(\"checked\", \"checked\");\r\n                                    }\r\n                                    checkbox.appendTo(temp);\r\n                                    return temp.html();  \r\n                                }, \"aTargets\": [15]\r\n                            },\r\n                            {\r\n                                \"mRender\": function (data, type, full) {\r\n                                    var enabled = full[16] == \"True\";\r\n                                    var temp = $(\"<div/>\");\r\n                                    var link = $(\"<a/>\", { title: \"Deploy now\", href: \"#\" }).addClass(\'executeNow btn scannow scanbtn\');\r\n                                    if (!enabled) link.addClass(\'disabledBtn\');\r\n                                    var img = $(\"<img/>\", { src: \'");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/action.png\'});\r\n                                    link.css(\"width\",\"85px\");\r\n                                    img.css(\"width\",\"10px\");\r\n                                    img.appendTo(link);\r\n                                    link.append(\"Deploy now\");\r\n                                    link.appendTo(temp);\r\n                                    return temp.html();\r\n                                }, \"aTargets\": [18]\r\n                            },\r\n                            { \"mRender\": function () {\r\n                                    var temp = $(\"<div/>\");\r\n                                    var link = $(\"<a/>\", { href: \'#\'}).addClass(\'editConfig\');\r\n                                    var img = $(\"<img/>\", { src: \'");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/edit.png\'}).addClass(\'left icon2\');\r\n                                    img.appendTo(link);\r\n                                    link.appendTo(temp);\r\n                                    return temp.html();\r\n                                }, \"aTargets\": [19]\r\n                            },\r\n                            {\r\n                                \"mRender\": function() {\r\n                                    var temp = $(\"<div/>\");\r\n                                    var link = $(\"<a/>\", { href: \'#\', rel: \'delConfig\'}).addClass(\'table-action-deletelink\');\r\n                                    var img = $(\"<img/>\", { src: \'");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/delete16.png\'}).addClass(\'left icon2\');\r\n                                    img.appendTo(link);\r\n                                    link.appendTo(temp);\r\n                                    return temp.html();\r\n                                }, \"aTargets\": [20]\r\n                            }\r\n                        ],\r\n                        \"shareFilledIn\" : \"");
                // IsShareFilledIn is written as text and lower-cased in the browser; Deploy now
                // opens the deploy dialog only when it reads true, and otherwise shows a warning
                // that links to the package share page.
                __w.Write(HttpUtility.HtmlEncode( LS.CF.DeploymentActions.IsShareFilledIn()));
                @__w.Write("\".toLowerCase()\r\n                    },\"\",function() {\r\n                        $(\"#configBox\").load(\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("deployment/ScheduleActions.aspx?action=loadConfigs\");\r\n                    })[\"configTbl\"];\r\n                    \r\n                    \r\n                    $(document).on(\'click\', \'.executeNow\', function (event) {\r\n                        event.preventDefault();\r\n                        if(!$(this).is(\".disabledBtn\")) {\r\n                            if (\"");
                __w.Write(LS.CF.DeploymentActions.IsShareFilledIn());
                @__w.Write("\".toLowerCase() == \"true\") {\r\n                                var row = $(this).parents().eq(1);\r\n                                var configID = row.children().eq(3).text();\r\n                                var packageID = row.children().eq(1).text();\r\n                                var runMode = row.children().eq(16).text();\r\n                                executeNow(configID, packageID, runMode);\r\n                            } else {\r\n                                CustomAlert(\"Provide an account with read-execute rights only on the shared folder.<br/>Using an administrator account is a severe security risk!<br/>This password will be accessible to all users. Click <a href=\'");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("deployment/packageshares.aspx\'>here</a> to enter the details.\", \"Warning\", \"warning\");\r\n                            }\r\n                        }\r\n                    });\r\n\r\n                    $(\'.editConfig\').on(\'click\', function (event) {\r\n                        event.preventDefault();\r\n                        var configId = $(this).parents().eq(1).children().eq(3).text();\r\n                        StandardDialog(\"");
                @__w.Write(LS.General.PathPrefix());
                // Editing a config uses the same JSON reply pattern as schedules: Error keeps the
                // dialog open with Emsg shown, and success reloads the configurations box.
                @__w.Write("deployment/ScheduleActions.aspx?action=editConfig&configID=\" + configId, \"Edit Package Configuration\", function (data) {\r\n                            var r = $.parseJSON(data);\r\n                            if (r.Error) {\r\n                                $(\".ui-dialog-buttonpane .verror\").remove();\r\n                                $(\".ui-dialog-buttonpane\").prepend(\"<div style=\'float: left;\' class=\'verror\' data-cy=\'errormessage\'>  <span class=\'rred\'>Error while saving:<br /> \" + r.Emsg + \"</span><br></div>\");\r\n                                return false;\r\n                            }\r\n\r\n                            $(\"#configBox\").load(\"");
                @__w.Write(LS.General.PathPrefix());
                // Toggling Enable changes the row styling and icon on the client only. It picks
                // the stopwatch or magnifier icon by comparing the Execution plan cell with the
                // text After Scanning, which the server writes there for after-scan configs.
                @__w.Write("deployment/ScheduleActions.aspx?action=loadConfigs\");\r\n                            return true;\r\n                        });\r\n                    });\r\n\r\n                    $(\".enabled\").on(\"change\", function() {\r\n                        var row = $(this).parents().eq(1);\r\n                        var executionPlan = row.children().eq(6).html();\r\n                        var img = row.children().eq(0).find(\"img\");\r\n                        var deployNowBtn = row.find(\".executeNow\");\r\n                        if ($(this).is(\":checked\")) {\r\n                            row.removeClass(\"disabledRow\");\r\n                            deployNowBtn.removeClass(\"disabledBtn\");\r\n                            if (executionPlan != \"After Scanning\") {\r\n                                img.attr(\"src\", \"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/stopwatch.png\");\r\n                            }else{\r\n                                img.attr(\"src\", \"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/magnifier.png\");\r\n                            }\r\n                        }else {\r\n                            row.addClass(\"disabledRow\");\r\n                            deployNowBtn.addClass(\"disabledBtn\");\r\n                            if(executionPlan != \"After Scanning\"){\r\n                                img.attr(\"src\", \"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/stopwatch_disabled.png\");\r\n                            }else{\r\n                                img.attr(\"src\", \"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/noMagnifier.png\");\r\n                            }\r\n                        }\r\n                    });\r\n                    \r\n                    $(\".showLastExecuted\").on(\"click\", function(e) {\r\n                        e.preventDefault();\r\n                        var id = $(this).parents().eq(1).children().eq(3).html();\r\n                        Standardpopup(\"");
                @__w.Write(LS.General.PathPrefix());
                // The last-executed list opens in a popup from this page's showLastExecuted
                // action, using the config ID from the row's cell 3.
                @__w.Write("deployment/ScheduleActions.aspx?action=showLastExecuted&configID=\"+id,\"Last Executed\", undefined,\"350px\");\r\n                    });\r\n\r\n                });\r\n\r\n                function executeNow(configId, packageID, runMode) {\r\n                    if(!$(this).is(\".disabledBtn\")) {\r\n                        if(\"");
                __w.Write(HttpUtility.HtmlEncode( LS.CF.DeploymentActions.IsShareFilledIn()));
                @__w.Write("\".toLowerCase() == \"true\"){\r\n                            StandardDialog(\"");
                @__w.Write(LS.General.PathPrefix());
                // executeNow opens this page's addConfig action with source config and the row's
                // package and config IDs, so that dialog shows only the wake-on-LAN, retry and run
                // mode rows. The runMod value it sends decides there whether the run mode rows are
                // hidden.
                @__w.Write("deployment/ScheduleActions.aspx?action=addConfig&source=config&packageID=\" + packageID + \"&configID=\" + configId + \"&runMod=\" + runMode, \"Deploy\", function (data) {\r\n                                var r = $.parseJSON(data);\r\n                                if (r.Error) {\r\n                                    $(\".ui-dialog-buttonpane .verror\").remove();\r\n                                    $(\".ui-dialog-buttonpane\").prepend(\"<div style=\'float: left;\' class=\'verror\' data-cy=\'errormessage\'>  <span class=\'rred\'>Error while saving:<br /> \" + r.Emsg + \"</span><br></div>\");\r\n                                    return false;\r\n                                } else {\r\n                                    return true;\r\n                                }\r\n                            },undefined,undefined,\"Are you sure you want to deploy this package?\");\r\n                        }else{\r\n                            CustomAlert(\"Provide an account with read-execute rights only on the shared folder.<br/>Using an administrator account is a severe security risk!<br/>This password will be accessible to all users. Click <a href=\'");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("deployment/packageshares.aspx\'>here</a> to enter the details.\",\"Warning\",\"warning\");\r\n                        }\r\n                    }\r\n                }\r\n        \r\n            </script>\r\n            <div>\r\n                <a rel=\"configTbl\" class=\"AddForm btn addConfig\" title=\"Add deployment configuration\" href=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("deployment/ScheduleActions.aspx?action=addConfig\" data-cy=\"deployments-scheduleddeployments-newdeploymentconfiguration\">\r\n                    <img class=\"icon\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/plus.png\" />New deployment configuration \r\n                </a>\r\n            </div>\r\n            <table id=\"configTbl\" class=\"configtable smallTopMargin\" data-cy=\"deployments-scheduleddeployments-configurations\">\r\n                <thead>\r\n                    <tr class=\"tableHeader\">\r\n                        <th></th>\r\n                        <th class=\"dummy\"></th>\r\n                        <th>Package</th>\r\n                        <th class=\"dummy\"></th>\r\n                        <th>Assets</th>\r\n                        <th>Destination</th>\r\n                        <th>Execution plan</th>\r\n                        <th>Next execution</th>\r\n                        <th>Wake on Lan</th>\r\n                        <th>Boot time</th>\r\n                        <th>Last execution</th>\r\n                        <th>Creator</th>\r\n                        <th>Creation date</th>\r\n                        <th>Last modifier</th>\r\n                        <th>Modification date</th>\r\n                        <th>Enable</th>\r\n                        <th class=\"dummy\"></th>\r\n                        <th class=\"dummy\"></th>\r\n                        <th></th>\r\n                        <th></th>\r\n                        <th></th>\r\n                    </tr>\r\n                </thead>\r\n                <tbody>\r\n                    ");
                // One row per config; a disabled config gets class disabledRow. The icon in cell 0
                // follows two flags: an enabled scheduled config shows a stopwatch, an enabled
                // after-scan config a magnifier, and disabled configs the greyed version of each.
                foreach (DataRow config in Configs.Rows){
                    @__w.Write("\r\n                    <tr ");
                    if (!Boolean.Parse(config["Enabled"].ToString())) {Response.Write("class=\"disabledRow\"");}
                    @__w.Write(">\r\n                        <td>");
                    if(((Boolean)config["Enabled"])) {
                        if (!((Boolean) config["DeployAfterScan"])) {
                            @__w.Write("<img src=\"");
                            @__w.Write(LS.General.PathPrefix());
                            @__w.Write("images/stopwatch.png\" />");
                        }else{
                            @__w.Write("<img src=\"");
                            @__w.Write(LS.General.PathPrefix());
                            @__w.Write("images/magnifier.png\" />");
                        }
                    }else{
                        if (!((Boolean) config["DeployAfterScan"])) {
                            @__w.Write("<img src=\"");
                            @__w.Write(LS.General.PathPrefix());
                            @__w.Write("images/stopwatch_disabled.png\" />");
                        }else{
                            @__w.Write("<img src=\"");
                            @__w.Write(LS.General.PathPrefix());
                            @__w.Write("images/noMagnifier.png\" />");
                        }
                    }
                    @__w.Write("</td>\r\n                        <td class=\"dummy\" axis=\"PackageID\" >");
                    __w.Write(HttpUtility.HtmlEncode( config["PackageID"]));
                    @__w.Write("</td>\r\n                        <td axis=\"Package\" class=\"lock\" style=\"max-width: 250px;text-overflow: ellipsis; overflow: hidden\" data-cy=\"deployments-scheduleddeployments-configurations-package\">");
                    __w.Write(HttpUtility.HtmlEncode( config["PackageName"]));
                    @__w.Write("</td>\r\n                        <td axis=\"ID\" class=\"dummy\" >");
                    __w.Write(HttpUtility.HtmlEncode( config["ConfigID"]));
                    @__w.Write("</td>\r\n                        ");
                    // The Assets cell names the target by LinkType: the report title for 0, the
                    // group name for 1, and for 2 the names from SelectedAssets for this ConfigID
                    // joined by ", "; any other LinkType leaves it empty. The text is written both
                    // as the span title, so a value cut off by the ellipsis shows in full on
                    // hover, and as the content.
                    string reporttitle = "";
                    if ((int)config["LinkType"] == 0) {
                        reporttitle = config["Reporttitle"].ToString();
                    } else if ((int)config["LinkType"] == 1) {
                        reporttitle = config["AssetGroup"].ToString();
                    } else if ((int)config["LinkType"] == 2) {
                        // The lookup key is the ConfigID parsed to int.
                        reporttitle = String.Join(", ", SelectedAssets[int.Parse(config["ConfigID"].ToString())]);
                    }
                    @__w.Write("\r\n                        <td class=\"lock\" style=\"max-width: 200px; overflow: hidden; text-overflow: ellipsis;\"><span title=\"");
                    __w.Write(HttpUtility.HtmlEncode(reporttitle));
                    @__w.Write("\">");
                    __w.Write(HttpUtility.HtmlEncode(reporttitle));
                    @__w.Write("</span></td>\r\n                        <td axis=\"AssetCollection\" class=\"lock\">");
                    // Destination spells out the LinkType code as Report, Group or Selection,
                    // matching the assetType radio values in the config dialog.
                    if((int)config["LinkType"] == 0) {Response.Write( "Report");
                    } else if((int)config["LinkType"] == 1) {Response.Write( "Group");
                    } else if((int)config["LinkType"] == 2) {Response.Write( "Selection");
                    }
                    @__w.Write("</td>\r\n                        <td axis=\"Schedule\" class=\"lock\">");
                    // For after-scan configs, both the Execution plan and Next execution cells
                    // read After Scanning. Otherwise NextExecution is cast to DateTime, so a
                    // scheduled config needs a non-null value there.
                    if(!((Boolean)config["DeployAfterScan"]))
                    {Response.Write(HttpUtility.HtmlEncode( config["ScheduleName"])); }
                    else 
                    {Response.Write("After Scanning");}
                    @__w.Write("</td>\r\n                        <td axis=\"NextExecution\" class=\"lock\">");
                    if(!((Boolean)config["DeployAfterScan"])) { Response.Write(HttpUtility.HtmlEncode(((DateTime) config["NextExecution"]).ToString(LS.User.Current().DateTimeFormat))); }
                    else {Response.Write("After Scanning");}
                    @__w.Write("</td>\r\n                        <td axis=\"WakeOnLan\" class=\"lock\">");
                    // WOL is lower-cased before the comparison, so both True and true give Yes.
                    __w.Write(HttpUtility.HtmlEncode(config["WOL"].ToString().ToLower() == "true" ? "Yes" : "No")); 
                    @__w.Write("</td>\r\n                        <td axis=\"WakeOnLanTime\" class=\"lock\">");
                    // A null WOLTime writes an empty string and skips the min unit.
                    __w.Write(HttpUtility.HtmlEncode(config["WOLTime"])); 
                    @__w.Write(" ");
                    if(config["WOLTime"] != DBNull.Value){ Response.Write("min"); }
                    @__w.Write("</td>\r\n                        <td class=\"lock\">");
                    // Last execution depends on how many scanning servers exist. With one, it
                    // shows the time recorded for this config in Execution, or, when that time is
                    // DateTime.MinValue, a No entry in logs link to that server's deployment log
                    // report. With several, a Show List link opens the per-server list; with none,
                    // the cell reads Error.
                    if (ScanningServers.Rows.Count == 1) {
                        if (Execution[config["ConfigID"].ToString()] != DateTime.MinValue) {
                            Response.Write(HttpUtility.HtmlEncode(Execution[config["ConfigID"].ToString()].ToString(LS.User.Current().DateTimeFormat)));
                        } else {
                            object target = ScanningServers.Rows[0][0];
                            Response.Write("<a href='" + LS.General.PathPrefix() + "Report/report.aspx?det=web50deploymentLogs&title=Installer+Logs%3a+" + target + "&@Servername=" + target + "'>No entry in logs</a>");
                        }
                    } else if (ScanningServers.Rows.Count > 1) {
                        Response.Write("<a style='color:#0084B4' class='showLastExecuted' href='#'><img src='"+LS.General.PathPrefix()+"images/list.png' style='display: inline-block;margin:0px 3px;'/><span style='vertical-align: bottom;'>Show List</span></a>");
                    } else {
                        Response.Write("Error");
                    }
                    @__w.Write("\r\n                        </td>\r\n                        <td axis=\"Creator\" class=\"lock\" >");
                    __w.Write(HttpUtility.HtmlEncode( config["Creator"]));
                    @__w.Write("</td>\r\n                        <td axis=\"CreationDate\" class=\"lock\" >");
                    __w.Write(HttpUtility.HtmlEncode(((DateTime) config["CreationDate"]).ToString(LS.User.Current().DateTimeFormat)));
                    @__w.Write("</td>\r\n                        <td axis=\"Modifier\" class=\"lock\" >");
                    __w.Write(HttpUtility.HtmlEncode(config["Modifier"].ToString()));
                    @__w.Write("</td>\r\n                        <td axis=\"ModificationDate\" class=\"lock\" >");
                    // A null ModificationDate turns into an empty string, so the cast runs only
                    // for a stored date.
                    if (config["ModificationDate"].ToString() != "") {Response.Write(HttpUtility.HtmlEncode(((DateTime) config["ModificationDate"]).ToString(LS.User.Current().DateTimeFormat)));}
                    @__w.Write("</td>\r\n                        <td></td>\r\n                        <td class=\"dummy\">");
                    // The hidden Enabled and RunMode cells carry raw values for the table script,
                    // which compares Enabled with the text True.
                    __w.Write(HttpUtility.HtmlEncode(config["Enabled"]));
                    @__w.Write("</td>\r\n                        <td class=\"dummy\">");
                    __w.Write(HttpUtility.HtmlEncode(config["RunMode"]));
                    @__w.Write("</td>\r\n                        <td></td>\r\n                        <td></td>\r\n                        <td></td>\r\n                    </tr>\r\n                    ");
                }
                // The trailing dummy row has all 21 cells of a real row but no data.
                @__w.Write("\r\n                    <tr class=\"dummy\">\r\n                        <td></td>\r\n                        <td class=\"dummy\" axis=\"PackageID\"></td>\r\n                        <td axis=\"Package\" class=\"lock\"></td>\r\n                        <td class=\"dummy\" axis=\"ID\"></td>\r\n                        <td class=\"lock\" style=\"max-width: 200px; overflow: hidden; text-overflow: ellipsis;\"></td>\r\n                        <td axis=\"AssetCollection\" class=\"lock\"></td>\r\n                        <td axis=\"Schedule\" class=\"lock\"></td>\r\n                        <td axis=\"NextExecution\" class=\"lock\"></td>\r\n                        <td axis=\"WakeOnLan\" class=\"lock\"></td>\r\n                        <td axis=\"WakeOnLanTime\" class=\"lock\"></td>\r\n                        <td class=\"lock\"></td>\r\n                        <td axis=\"Creator\" class=\"lock\" ></td>\r\n                        <td axis=\"CreationDate\" class=\"lock\" ></td>\r\n                        <td axis=\"Modifier\" class=\"lock\" ></td>\r\n                        <td axis=\"ModificationDate\" class=\"lock\" ></td>\r\n                        <td></td>\r\n                        <td class=\"dummy\"></td>\r\n                        <td class=\"dummy\"></td>\r\n                        <td></td>\r\n                        <td></td>\r\n                        <td></td>\r\n                    </tr>\r\n                </tbody>\r\n            </table>\r\n    \r\n           ");
                return;
            } 

            // add/editConfig: on the first request, writes the configuration dialog's script and
            // styles, then the fields from __Render__control2 through Controls[1]. The script's
            // starting state follows the server's values: boot time is enabled only for an edited
            // config with wake-on-LAN on, and the visible asset selector follows the stored
            // LinkType, or is the group dropdown for a new config.
            if (Request["action"] == "addConfig" || Request["action"] == "editConfig") { //Add config or edit config
                if (!IsPostBack) { 
                    // Every CurrentConfig read in this script sits behind editing, so a new config
                    // never reads it.
                    bool editing = (Request["action"] == "editConfig"); 
                    @__w.Write("\r\n        <script type=\"text/javascript\">\r\n            $(document).ready(function() {\r\n                $(\".numeric\").numeric();\r\n                $(\".numeric\").spinner();\r\n                \r\n                ");
                    if (!editing || (editing && !Boolean.Parse(CurrentConfig["WOL"].ToString()))) { 
                        @__w.Write("\r\n                $(\"#bootTimeSpn\").spinner(\"disable\");\r\n                ");
                    } 
                    if (!editing) {
                        @__w.Write("\r\n                $(\"#assetGroupDrp\").show();\r\n                ");
                    } else if (editing) {
                        if (CurrentConfig["LinkType"].ToString() == "0") {
                            @__w.Write("\r\n                $(\"#reportDrp\").show();\r\n                ");
                        } else if (CurrentConfig["LinkType"].ToString() == "1") {
                            @__w.Write("\r\n                $(\"#assetGroupDrp\").show();\r\n                ");
                        } else if (CurrentConfig["LinkType"].ToString() == "2") {
                            @__w.Write("\r\n                $(\"#assetsbox\").show();\r\n                $(\"#selectedAssetsBox\").show();\r\n                ");
                        }
                    }
                    // The run mode rows are hidden whenever the package's run mode value is
                    // anything but -1. For package and config sources the value comes from the
                    // RunMod query parameter, and an unparsable value keeps the rows. Otherwise
                    // the first package row is used, which is the dropdown's first option.
                    // Changing the package asks DeploymentActions.aspx for GetPackageRunMode and
                    // applies the same -1 rule.
                    if (Request["source"] == "package" || Request["source"] == "config") {
                        int nr;
                        if (int.TryParse(Request["RunMod"], out nr))
                        {
                            if (nr != -1)
                            {
                                @__w.Write("\r\n                $(\".runModeRow\").hide();\r\n                ");
                            }
                        }
                    }else if(Packages.Rows.Count != 0 && int.Parse(Packages.Rows[0]["RunMode"].ToString()) != -1){ 
                        @__w.Write("\r\n                $(\".runModeRow\").hide();\r\n                ");
                    }
                    // The info icons get tooltips that show their title text.
                    @__w.Write("\r\n                $(\".info\").tooltip();\r\n\r\n                ");
                    // Editing swaps the OK button for one that first checks whether a disabled
                    // package was chosen.
                    if (editing) { 
                        @__w.Write("\r\n                    replaceOkButtonByWarningButton();\r\n                ");
                    }
                    @__w.Write("\r\n            });\r\n            \r\n            var ready = true;\r\n            \r\n            $(\"#addAssetsBtn\").on(\'click\', function () {\r\n                StandardAppendDialog(\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("deployment/ScheduleActions.aspx?action=addassets&selectedAssets&assettype=");
                    __w.Write(HttpUtility.HtmlEncode(-1));
                    // The asset picker opens with assettype -1. On OK, its tempSelectedAssets JSON
                    // replaces the selectedAssets field and the table is rebuilt, and the keys,
                    // with their asset_ prefix stripped, become the comma list in
                    // selectedAssetIds; keys asset_4 and asset_9 give "4,9". An empty selection
                    // clears the list and hides the box.
                    @__w.Write("\", \"Add Assets\", function(parameters) {\r\n                    var selectedAssetTbl = $(\"#selectedAssetsTbl\");\r\n                    selectedAssetTbl.empty();\r\n                    $(\"#selectedAssets\").val($(\"#tempSelectedAssets\").val());\r\n                    var selectedAssets = $(\"#tempSelectedAssets\").val() != \"\" ? JSON.parse($(\"#tempSelectedAssets\").val()) : new Object();\r\n                    if(Object.keys(selectedAssets).length != 0){\r\n                        var assetIDs = new Array();\r\n                        $.each(Object.keys(selectedAssets),function () {\r\n                            assetIDs.push(this.toString().replace(\"asset_\",\"\"));\r\n                            selectedAssetTbl.append(\"<tr><td style=\'display:none\'>\"+this+\"</td><td style=\'width:16px\'><img src=\'");
                    @__w.Write(LS.General.PathPrefix());
                    // ready stays true, so changing the assetType radio hides the visible selector
                    // and shows the one named by the radio's ref; if no selector is visible,
                    // nothing changes.
                    @__w.Write("images/windows16.png\' class=\'icon\'></td><td class=\'selected\'>\"+selectedAssets[this]+\"</td></tr>\");\r\n                        });\r\n                        $(\"#selectedAssetIds\").val(assetIDs.join(\",\"));\r\n                        $(\"#selectedAssetsBox\").show();\r\n                    }else{\r\n                        $(\"#selectedAssetIds\").val(\"\");\r\n                        $(\"#selectedAssetsBox\").hide();\r\n                    }\r\n                }); \r\n            });\r\n\r\n            $(\'input[name=\"assetType\"]\').on(\'change\', function () {\r\n                var fieldname = $(this).attr(\"ref\");\r\n                \r\n                if(ready) {\r\n                    var visibles = $(\".assetSelector\").filter(function () {\r\n                        if ($(this).css(\"display\") != \"none\") {\r\n                            return true;\r\n                        } else {\r\n                            return false;\r\n                        }\r\n                    });\r\n                    \r\n                    if(visibles.length != 0) {\r\n                        visibles.hide();\r\n                        $(\"#\" + fieldname).show(); \r\n                    }\r\n                }\r\n            });\r\n            \r\n            $(\'#packageDrp\').on(\'change\', function () {\r\n                $.post(\"");
                    @__w.Write(LS.General.PathPrefix());
                    // The document-level handler for the disabled-package button is removed before
                    // it is bound again, so reopening the dialog keeps a single handler; for a new
                    // config the bound handler has an empty body.
                    @__w.Write("deployment/DeploymentActions.aspx?action=GetPackageRunMode&PackageID=\"+$(this).val(),function(result) {\r\n                    if(result != \"-1\") {\r\n                        $(\".runModeRow\").hide();\r\n                    }else {\r\n                        $(\".runModeRow\").show();\r\n                    }\r\n                });\r\n            });\r\n\r\n            $(\"#WOLChk\").on(\'change\',function () {\r\n                if ($(this).is(\":checked\")) {\r\n                    $(\"#bootTimeSpn\").spinner(\"enable\");\r\n                } else {\r\n                    $(\"#bootTimeSpn\").spinner(\"disable\");\r\n                }\r\n            });\r\n            \r\n            $(\"[name=\'retry\']\").on(\"change\", radioButtonSwap);\r\n            \r\n            $(\"[name=\'executionPlan\']\").on(\"change\", radioButtonSwap);\r\n\r\n            $(document).off(\'click\', \'#confirmdisabledpackageselectbutton\');\r\n            $(document).on(\'click\', \'#confirmdisabledpackageselectbutton\', function (event) {\r\n                ");
                    if (editing) { 
                        // When editing, the check looks at the selected option's text: if it
                        // contains disabled in any case, the warning prompt opens with the name
                        // minus " (Disabled)" and, when accepted, triggers the hidden OK.
                        // Otherwise the original OK button is shown again and clicked.
                        @__w.Write("\r\n                    event.preventDefault();\r\n                    var selectedPackageName = $(\'#packageDrp :selected\').text().trim();\r\n                    if (selectedPackageName.toLocaleLowerCase().includes(\'disabled\')) {\r\n                        var packageName = selectedPackageName.replace(\' (Disabled)\', \'\');\r\n                        StandardAppendDialog(\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("deployment/ScheduleActions.aspx?action=confirmdisabledpackageselect&packageName=\" + encodeURIComponent(packageName),\r\n                            \"Disabled package selected\", function(data) {\r\n                                $(\".ui-dialog-buttonset #dialogOK\").trigger(\'click\');\r\n                                return true;\r\n                            });\r\n                    } else {\r\n                        $(\".ui-dialog-buttonset #dialogOK\").show();\r\n                        $(\".ui-dialog-buttonset #confirmdisabledpackageselectbutton\").hide();\r\n                        $(\".ui-dialog-buttonset #dialogOK\").trigger(\'click\');\r\n                    }\r\n                ");
                    } 
                    // radioButtonSwap disables, greys and unchecks every element whose ref names
                    // any radio in the clicked group, then re-enables the elements tied to the
                    // clicked radio. This is why the schedule select, the wake-on-LAN checkbox and
                    // the retry select carry ref attributes.
                    @__w.Write("\r\n            });\r\n\r\n            function radioButtonSwap() {\r\n                var clickedRbtnId = $(this).attr(\"id\");\r\n                var buttonGroup = $(\"input[name=\'\" + $(this).attr(\"name\") + \"\']\");\r\n                $.each(buttonGroup, function () {\r\n                    var id = $(this).attr(\"id\");\r\n                    $(\"[ref=\'\" + id + \"\']\").prop(\'disabled\', true);\r\n                    $(\"[ref=\'\" + id + \"\']\").addClass(\"disabled\");\r\n                    $(\"[ref=\'\" + id  + \"\']\").prop(\"checked\",false);\r\n                    $.each($(\"[ref=\'\" + id + \"\']\"),function () {\r\n                        if($(this).is(\".numeric\")) {\r\n                            $(this).spinner(\"disable\");\r\n                        }\r\n                    });\r\n                });\r\n\r\n                $(this).prop(\'checked\', true);\r\n                \r\n                if(!$(this).is(\".numeric\")) {\r\n                    $(\"[ref=\'\" + clickedRbtnId + \"\']\").prop(\'disabled\', false);\r\n                    $(\"[ref=\'\" + clickedRbtnId + \"\']\").removeClass(\"disabled\");\r\n                }\r\n            }\r\n\r\n            function replaceOkButtonByWarningButton() {\r\n                $(\".ui-dialog-buttonset #dialogOK\").hide();\r\n                $(\'.ui-dialog-buttonset #dialogOK\').after(\'<button type=\"button\" id=\"confirmdisabledpackageselectbutton\" class=\"ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only\" role=\"button\" aria-disabled=\"false\">Ok</button>\');\r\n            }\r\n        </script>\r\n        <style type=\"text/css\">\r\n            #estimatedBootTime span {\r\n                float: left;\r\n            }\r\n            #estimatedBootTime #bootTimeSpn {\r\n                max-width: 30px;\r\n            }\r\n            #estimatedBootTime p {\r\n                float: left;\r\n                margin: 0px;\r\n                padding-top: 3px;\r\n                padding-left: 3px;\r\n            }\r\n            #estimatedBootTime img {\r\n                float: left;\r\n                cursor: help;\r\n                margin-left: 10px;\r\n                padding-top: 3px;\r\n            }\r\n            #runModeTd #runModenr1 {\r\n                float: left;\r\n            }\r\n            #runModeTd span {\r\n                float: left;\r\n                padding-top: 3px;\r\n                margin-left: 4px;\r\n            }\r\n            #runModeTd img {\r\n                float: left;\r\n                cursor: help;\r\n                margin-left: 10px;\r\n                padding-top: 3px;\r\n            }\r\n        </style>\r\n        <div class=\"smallGeneralMargin\" id=\"ConfigDialogContent\">\r\n            ");
                    // The configuration form is the page's second child, so Controls[1] writes its
                    // fields inside ConfigDialogContent.
                    parameterContainer.Controls[1].RenderControl(__w); 
                    @__w.Write("\r\n        </div>  \r\n    ");
                    return;
                } //End Not ispostback
            } 

            // showlastexecuted writes one row per scanning server in Executions, showing the last
            // execution time or, for DateTime.MinValue, a link to that server's deployment log
            // report. The action is compared in lower case, so any casing of the name matches.
            if(Request["action"].ToLower() == "showlastexecuted") { 
                @__w.Write("\r\n    <form>\r\n        <table style=\"border-collapse: collapse; width:100%\">\r\n            ");
                foreach(string scanningServer in Executions.Keys){
                    @__w.Write("\r\n                <tr><td style=\"border-bottom: 1px dashed rgb(214, 214, 214); padding: 3px\">");
                    __w.Write(HttpUtility.HtmlEncode(scanningServer));
                    @__w.Write("</td>\r\n                    <td style=\"border-bottom: 1px dashed rgb(214, 214, 214); padding: 3px\">\r\n                        ");
                    if (Executions[scanningServer] == DateTime.MinValue) {
                        Response.Write("<a href='" + LS.General.PathPrefix() + "Report/report.aspx?det=web50deploymentLogs&title=Installer+Logs%3a+" + scanningServer + "&@Servername=" + scanningServer + "'>No entry in logs</a>");
                    } else {
                        Response.Write(Executions[scanningServer].ToString(LS.User.Current().DateTimeFormat));
                    }
                    @__w.Write("\r\n                    </td></tr>    \r\n            ");
                }
                @__w.Write("\r\n        </table>\r\n    </form>\r\n    ");
                return;
            } 

            // addassets: on the first request, writes the picker's script and styles, the bare
            // form from Controls[2], and a table whose rows are loaded from this page's
            // getassetslist action with the assettype query value.
            if (Request["action"].ToLower() == "addassets" ) {
                if (!IsPostBack)
                {
                    // The asset type list is split on commas. With more than one type, a picked
                    // row is stored as the image path from its last slash, joined to the asset
                    // name by five pipe characters; with the single type -1 sent by the config
                    // dialog, each value is just the name.
                    @__w.Write("\r\n    <script type=\"text/javascript\">\r\n        $(\'#addassettable\').dataTable().fnDestroy();\r\n        var assetTypesArray = \"");
                    __w.Write(HttpUtility.HtmlEncode(Request["assettype"]));
                    @__w.Write("\".split(\',\');\r\n        var assetTypes = assetTypesArray.length > 0 ? \"&\" : \"\";\r\n\r\n        for(var i = 0; i < assetTypesArray.length; i++) {\r\n            // Trim the excess whitespace.\r\n            assetTypesArray[i] = assetTypesArray[i].replace(/^\\s*/, \"\").replace(/\\s*$/, \"\");\r\n            // Add additional code here, such as:\r\n            assetTypes += \"assettype=\" + assetTypesArray[1];\r\n        }\r\n\r\n        var table = $(\'#addassettable\').dataTable({\r\n            \"bSortCellsTop\": true,\r\n            \"bProcessing\": true,\r\n            \"bServerSide\": true,\r\n            \"sAjaxSource\": \"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("deployment/ScheduleActions.aspx?action=getassetslist&assettype=");
                    __w.Write(HttpUtility.HtmlEncode(Request["assettype"]));
                    // The selection lives in the tempSelectedAssets JSON, keyed by row id. The
                    // first draw copies it from the config dialog's selectedAssets field, and each
                    // draw re-checks the matching rows. A click toggles one row, and a shift-click
                    // gives the rows between it and the last clicked one the same state. Typing or
                    // pasting < or > in the search box is blocked, with an error shown in the
                    // dialog's button pane.
                    @__w.Write("\",\r\n            \"bScrollInfinite\": true,\r\n            \"bScrollCollapse\": true,\r\n            \"width\": 720,\r\n            \"bAutoWidth\": false, //speed boost\r\n            \"bDeferRender\": true, //speed boost\r\n            \"sScrollY\": $(\"#tblassetwrap\").height() - 55,\r\n            \"iDisplayLength\": 80,\r\n            \"fnDrawCallback\": function (oSettings) {\r\n                var addassettable = $(\"#addassettable\");\r\n                var selectedAssetsStr = $(\"#tempSelectedAssets\").val();\r\n                var selectedAssets = selectedAssetsStr != \"\" ? JSON.parse(selectedAssetsStr) : new Object();\r\n                if (Object.keys(selectedAssets).length != 0) {\r\n                    $.each(Object.keys(selectedAssets), function () {\r\n                        var assetRow = addassettable.find(\"#\" + this);\r\n                        assetRow.children().first().find(\"input\").prop(\"checked\", true);\r\n                        assetRow.addClass(\"selectedrow\");\r\n                    });\r\n                }\r\n            },\r\n            \"fnInfoCallback\": function (oSettings, iStart, iEnd, iMax, iTotal) {\r\n                window.itotal = iTotal;\r\n                $(\"#ui-dialog-title-DialogLoader\").html(\"Add Assets (\" + iTotal + \")\");\r\n\r\n                return \"Results: \" + iTotal;\r\n            },\r\n            \"fnInitComplete\": function (oSettings, json) {\r\n                $(\"#search_1\").focus();\r\n                var selectedAssetsStr = $(\"#selectedAssets\").val();\r\n                var selectedAssets = selectedAssetsStr != \"\" ? JSON.parse(selectedAssetsStr) : new Object();\r\n                var addassettable = $(\"#addassettable\");\r\n                if (Object.keys(selectedAssets).length != 0) {\r\n                    $.each(Object.keys(selectedAssets), function () {\r\n                        var assetRow = addassettable.find(\"#\" + this);\r\n                        assetRow.children().first().find(\"input\").prop(\"checked\", true);\r\n                        assetRow.addClass(\"selectedrow\");\r\n                    });\r\n                }\r\n                $(\"#tempSelectedAssets\").val(JSON.stringify(selectedAssets));\r\n\r\n                var lastChecked;\r\n                $(document).off(\"click\", \"#addassettable.selecttable tbody tr\");\r\n                $(document).on(\"click\", \"#addassettable.selecttable tbody tr\", function (event) {\r\n                    if ($(this).children(\":first\").hasClass(\"dataTables_empty\")) return false;\r\n                    var id;\r\n                    var check = !$(this).is(\".selectedrow\");\r\n                    var clickedname;\r\n                    var row;\r\n\r\n                    id = $(this).attr(\"id\");\r\n                    if (check) {\r\n                        $(this).addClass(\"selectedrow\");\r\n                        $(this).find(\'.chksoft\').prop(\'checked\', true);\r\n                        if (assetTypesArray.length > 1) {\r\n                            var imgSrc = $(this).find(\"td:nth-child(2) img\").attr(\'src\');\r\n                            selectedAssets[id] = imgSrc.substring(imgSrc.lastIndexOf(\'/\')) + \'|||||\' + $(this).find(\"td:nth-child(2)\").text().trim();\r\n                        } else {\r\n                            selectedAssets[id] = $(this).find(\"td:nth-child(2)\").text().trim();\r\n                        }\r\n                    }\r\n                    else {\r\n                        $(this).removeClass(\"selectedrow\");\r\n                        $(this).find(\'.chksoft\').prop(\'checked\', false);\r\n                        delete selectedAssets[id];\r\n                    }\r\n\r\n                    if (event.shiftKey) {\r\n                        var index = $(this).index();\r\n                        if (lastChecked) {\r\n                            var lastCheckedIndex = lastChecked.index();\r\n                            if (index > lastCheckedIndex) {\r\n                                for (var i = lastCheckedIndex; i < index; i++) {\r\n                                    row = $(\'#addassettable.selecttable tbody tr:nth-child(\' + (i + 1) + \')\');\r\n                                    id = row.attr(\"id\");\r\n                                    if (check) {\r\n                                        row.addClass(\"selectedrow\");\r\n                                        row.find(\'.chksoft\').prop(\'checked\', true);\r\n                                        if (assetTypesArray.length > 1) {\r\n                                            var imgSrc = $(this).find(\"td:nth-child(2) img\").attr(\'src\');\r\n                                            selectedAssets[id] = imgSrc.substring(imgSrc.lastIndexOf(\'/\')) + \'|||||\' + row.find(\"td:nth-child(2)\").text().trim();\r\n                                        } else {\r\n                                            selectedAssets[id] = row.find(\"td:nth-child(2)\").text().trim();\r\n                                        }\r\n                                    }\r\n                                    else {\r\n                                        row.removeClass(\"selectedrow\");\r\n                                        row.find(\'.chksoft\').prop(\'checked\', false);\r\n                                        delete selectedAssets[id];\r\n                                    }\r\n                                }\r\n                            } else if (index < lastCheckedIndex) {\r\n                                for (var i = lastCheckedIndex; i > index; i--) {\r\n                                    row = $(\'#addassettable.selecttable tbody tr:nth-child(\' + (i + 1) + \')\');\r\n                                    id = row.attr(\"id\");\r\n                                    if (check) {\r\n                                        row.addClass(\"selectedrow\");\r\n                                        row.find(\'.chksoft\').prop(\'checked\', true);\r\n                                        if (assetTypesArray.length > 1) {\r\n                                            var imgSrc = $(this).find(\"td:nth-child(2) img\").attr(\'src\');\r\n                                            selectedAssets[id] = imgSrc.substring(imgSrc.lastIndexOf(\'/\')) + \'|||||\' + row.find(\"td:nth-child(2)\").text().trim();\r\n                                        } else {\r\n                                            selectedAssets[id] = row.find(\"td:nth-child(2)\").text().trim();\r\n                                        }\r\n                                    }\r\n                                    else {\r\n                                        row.removeClass(\"selectedrow\");\r\n                                        row.find(\'.chksoft\').prop(\'checked\', false);\r\n                                        delete selectedAssets[id];\r\n                                    }\r\n                                }\r\n                            }\r\n                        }\r\n                    }\r\n                    lastChecked = $(this);\r\n                    var assetHidden = $(\"#tempSelectedAssets\");\r\n                    assetHidden.val(JSON.stringify(selectedAssets));\r\n                });\r\n            },\r\n            \"aoColumns\": [\r\n                { \"sWidth\": \"20px\" },\r\n                { \"sWidth\": \"300px\" }\r\n            ]\r\n        });\r\n      \r\n        $(\".colsearch\").on(\"keyup\", function (event) {\r\n            table.fnFilter(this.value);\r\n        });   \r\n\r\n        //Allow paste if the data doesn\'t contain a \'<\' or a \'>\'\r\n        $(\".colsearch\").on(\"paste\", function (event) {\r\n            $(this).parents(\'.appendDialog\').siblings(\".ui-dialog-buttonpane\").find(\'.verror\').remove();\r\n\r\n            if (event.originalEvent.clipboardData.getData(\'Text\').indexOf(\'>\') >= 0 || event.originalEvent.clipboardData.getData(\'Text\').indexOf(\'<\') >= 0) {\r\n                appendError(this, event);\r\n            }\r\n        }); \r\n\r\n        //Block \'<\' or a \'>\'\r\n        $(\".colsearch\").on(\"keypress\", function (event) {\r\n            $(this).parents(\'.appendDialog\').siblings(\".ui-dialog-buttonpane\").find(\'.verror\').remove();\r\n            if (event.key == \'>\' || event.key == \'<\') {\r\n                appendError(this, event);\r\n            }\r\n        });\r\n\r\n        function appendError(location, event) {\r\n            $(location).parents(\'.appendDialog\').siblings(\".ui-dialog-buttonpane\").prepend(\r\n                \"<div style=\'float: left;\' class=\'verror\' data-cy=\'errormessage\'> <span class=\'rred\'>* \" + \"");
                    // The fixed message is HTML-encoded before it goes into the script string, so
                    // its quotes and angle brackets arrive as entities.
                    __w.Write(HttpUtility.HtmlEncode("'<' and '>' are not allowed."));
                    @__w.Write("\" + \"</span><br/></div>\");\r\n            event.preventDefault();\r\n        }\r\n    </script>\r\n  <style type=\"text/css\">\r\n      \r\n      .dataTables_filter {\r\n          display: none;\r\n      }\r\n      \r\n      #DialogLoader {\r\n          padding: 0px;\r\n        \r\n      }\r\n      #addassettable td {\r\n          overflow: hidden;\r\n          white-space: nowrap;\r\n          text-overflow: ellipsis;\r\n      }\r\n      #addassettable {\r\n          table-layout: fixed;\r\n      }\r\n      .alignRight {\r\n          text-align: right;\r\n      }\r\n      \r\n      .focusedElement:focus {\r\n          outline: none;\r\n      }\r\n  </style>\r\n  ");
                    // Controls[2] is the bare form from __BuildControl__control3.
                    parameterContainer.Controls[2].RenderControl(__w);  
                    @__w.Write("\r\n    <div id=\"tblassetwrap\" style=\"height: 376px; width: 350px;max-width: 350px;\">\r\n        <input type=\"hidden\" id=\"tempSelectedAssets\"/>\r\n        <table id=\"addassettable\" class=\"selecttable\" style=\"width: 100%\">\r\n            <thead>\r\n                <tr>\r\n                    <th class=\"focusedElement\"></th>\r\n                    <th>Assets</th>\r\n                </tr>\r\n                <tr>\r\n                    <th></th>\r\n                    <th style=\"padding-right: 4px\"><input type=\"text\" id=\"search_1\" class=\"colsearch\" data-testid=\"input-colsearch-search_1\" style=\"width: 100%\" /></th>\r\n                </tr>\r\n            </thead>\r\n            <tbody></tbody>\r\n       </table>\r\n    </div>\r\n");
                    return;
                }
            }

            // confirmschedulechange relabels the buttons of the second dialog button set on the
            // page to Yes and No, then writes the prompt text from Controls[3].
            if (Request["action"].ToLower() == "confirmschedulechange") { 
                if (!IsPostBack) { 
                    @__w.Write("\r\n    <script type=\"text/javascript\">\r\n        $(document).ready(function () {\r\n            $(\'.ui-dialog-buttonset\')[1].children[0].children[0].innerText = \'Yes\';\r\n            $(\'.ui-dialog-buttonset\')[1].children[1].children[0].innerText = \'No\';\r\n        });\r\n    </script>\r\n    ");
                    parameterContainer.Controls[3].RenderControl(__w); 
                    @__w.Write("\r\n");
                    return; 
                }
            } 

            // confirmdisabledpackageselect relabels the buttons the same way for the
            // disabled-package prompt and writes its text from Controls[4].
            if (Request["action"].ToLower() == "confirmdisabledpackageselect") { 
                if (!IsPostBack) { 
                    @__w.Write("\r\n    <script type=\"text/javascript\">\r\n        $(document).ready(function () {\r\n            $(\'.ui-dialog-buttonset\')[1].children[0].children[0].innerText = \'Yes\';\r\n            $(\'.ui-dialog-buttonset\')[1].children[1].children[0].innerText = \'No\';\r\n        });\r\n    </script>\r\n    ");
                    parameterContainer.Controls[4].RenderControl(__w); 
                    @__w.Write("\r\n");
                    return; 
                } 
            } //End request 
        }
        
        /// <summary>
        /// The page framework calls this before processing the request. It builds the control tree
        /// and attaches the shared file dependencies first, then turns on request validation.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(deployment_scheduleactions_aspx.@__fileDependencies);
            // ValidateInput makes the form, query string and cookie values be checked when they
            // are first read, which includes the Request lookups in the render methods.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 581302381;
        }
        
        /// <summary>
        /// Hands the request to the base class's processing, which runs initialization and then the
        /// render through __Render__control1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
