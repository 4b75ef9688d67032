/*
 * Checks one posted add or edit form for a scanning target and writes the target to the database.
 * Save reads the kind, confirms that it has a table, gathers the fields every kind shares, and
 * then builds a flat list of column name/value pairs for that kind. On edit the list goes to
 * ScanningTarget.Set and the answer is the list row's new cells; on add, the server name is
 * appended and a row is inserted. Every validation failure returns ConfigActions.Failed before
 * anything is written. Field falls back from the add form's name to the edit form's, and Checked
 * and Number read form values with defaults.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using LS.Enums;
using LS.Extensions;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// What the add and edit forms of a scanning target post (ScanningServerActions.aspx, actaddscanningtarget and
    /// actEditScanTarget): the add form names its fields after its controls (txtIpStart, Target, Adsi, DomNetbios, ...,
    /// enabledcheck), the edit form after the target's columns (IpStart, target, adsi, Netbiosdomain, ..., enabled).
    /// </summary>
    internal static class ScanningTargetForms
    {
        /// <summary>
        /// Monday comes first; Days[i] names the chXxx and txtXxx fields of column Day(i+1).
        /// </summary>
        private static readonly string[] Days = { "Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Sun" };

        internal static JsReturnObject Save(string server, bool edit)
        {
            HttpRequest request = ConfigActions.Request;
            // On edit the kind comes from the query string, on add from the form.
            var type = (ScanningTargetType)Convert.ToInt32(edit ? request.QueryString["type"] : request.Form["ScanningTarget"]);
            // Called only for the exception it throws when the kind has no table; its result is
            // not used.
            ScanningTarget.TableOf(type);
            string description = (request.Form["Description"] ?? "").Trim();
            // A description of 1000 characters or more is rejected.
            if (description.Length >= 1000) return ConfigActions.Failed("The allowed max. length of the description is 1000 characters.");
            bool enabled = Checked(edit ? "enabled" : "enabledcheck");
            // The NetBIOS name is stored in upper case; it is empty when neither form posts it.
            string netbios = Field("DomNetbios", "Netbiosdomain").ToUpperInvariant();
            // the add form of a Windows computer or directory computer path hides its recurring box: it always recurs
            bool recurring = Checked("chRecurring") || !edit && (type == ScanningTargetType.WindowsComputer || type == ScanningTargetType.ADComputerPath);
            int waitTime;
            // On a failed parse waitTime stays 0, so a non-number counts as not filled in when the
            // scan recurs.
            int.TryParse(request.Form["txtRecurr"], out waitTime);
            // Any value other than "Minutes" means hours.
            bool minutes = request.Form["minhourip"] == "Minutes";
            if (recurring && waitTime < 1) return ConfigActions.Failed("Fill in after how many minutes or hours the scan recurs.");
            // For example 2 hours gives 120 and 15 minutes gives 15; the value is null when the
            // scan does not recur.
            int? interval = recurring ? waitTime * (minutes ? 1 : 60) : (int?)null;

            var columns = new List<object> { "Description", description, "Enabled", enabled };
            // Built before the kind is checked, so a checked day with an invalid time makes the
            // save fail for every kind, even kinds that do not store the schedule.
            List<object> schedule = Schedule(recurring, waitTime, minutes);
            if (schedule == null) return ConfigActions.Failed("Fill in the time of each scheduled day as HH:mm.");
            string text;
            switch (type)
            {
                case ScanningTargetType.ActiveScanning:
                    text = Field("DomDNS", "DomDNS");
                    if (text == "" || netbios == "") return ConfigActions.Failed("Fill in the domain's DNS and NetBIOS name.");
                    // Missing numbers count as 0. The interval is minutes × 60 seconds; the
                    // minimum and maximum are (days × 24 + hours) × 3600, so 1 day 2 hours gives
                    // 93600.
                    columns.AddRange(new object[] { "Domainname", text, "Netbiosname", netbios, "IntervalInSeconds", Number("intervalRescanSpn") * 60,
                        "MinRescanTimeInSeconds", (Number("minDayRescanSpn") * 24 + Number("minHourRescanSpn")) * 3600,
                        "MaxRescanTimeInSeconds", (Number("maxDayRescanSpn") * 24 + Number("maxHourRescanSpn")) * 3600,
                        "OUFilters", request.Form["ous"] ?? "", "SiteFilters", request.Form["sites"] ?? "" });
                    // The list's target text, for example "corp.local (CORP)".
                    text += " (" + netbios + ")";
                    break;
                case ScanningTargetType.Workgroup:
                    text = Field("WorkgroupTxt", "workgroup");
                    if (text == "") return ConfigActions.Failed("Fill in the workgroup.");
                    columns.AddRange(new object[] { "Workgroup", text });
                    break;
                case ScanningTargetType.IPRange:
                    string start = Field("txtIpStart", "IpStart"), end = Field("txtIpend", "Ipend");
                    // A negative count from IpRange.Count rejects the range.
                    if (IpRange.Count(start, end) < 0) return ConfigActions.Failed("Fill in a start and an end IPv4 address, the end not before the start.");
                    int timeout, sshPort, sipPort;
                    // All three must parse as whole numbers, or nothing is saved.
                    if (!int.TryParse(Field("txtPingTimeout", "PingTimeout"), out timeout) || !int.TryParse(request.Form["SSHPort"], out sshPort)
                        || !int.TryParse(request.Form["SIPPort"], out sipPort))
                        return ConfigActions.Failed("The ping timeout and the SSH and SIP ports are whole numbers.");
                    columns.AddRange(new object[] { "Ipstart", start, "Ipend", end, "PingTimeout", timeout, "DontPing", Checked("chPing"), "SavePingedIP", Checked("savePingedId"),
                        "IPIgnoreWindows", Checked("chWindows"), "IPIgnoreKnownWindows", Checked("chNewWindowsOnly"), "NoSSH", Checked("chNoSSH"), "SSHPort", sshPort, "SIPPort", sipPort });
                    // Only IP ranges and asset collections store the day schedule; the schedule
                    // kinds store IntervalMinutes instead.
                    columns.AddRange(schedule);
                    text = start + " - " + end;
                    break;
                case ScanningTargetType.AssetGroup:
                case ScanningTargetType.AssetType:
                case ScanningTargetType.AssetReport:
                    // Each of the three kinds posts its choice in its own field.
                    string field = type == ScanningTargetType.AssetGroup ? "assetGroupSelect" : type == ScanningTargetType.AssetType ? "assetType" : "report";
                    text = request.Form[field] ?? "";
                    if (text == "") return ConfigActions.Failed("Choose the " + type.GetDescription().ToLowerInvariant() + " to scan.");
                    columns.AddRange(new object[]
                    {
                        "AssetGroupID", type == ScanningTargetType.AssetGroup ? (object)Convert.ToInt32(text) : null,
                        "AssetType", type == ScanningTargetType.AssetType ? (object)Convert.ToInt32(text) : null,
                        "report", type == ScanningTargetType.AssetReport ? text : null, "DNS", Checked(edit ? "chDNSg" : "DNSCheck")
                    });
                    columns.AddRange(schedule);
                    break;
                default:
                    bool computer = type == ScanningTargetType.WindowsComputer || type == ScanningTargetType.EventlogComputer;
                    text = computer ? Field("Target", "target") : Field("Adsi", "adsi");
                    if (text == "" || netbios == "") return ConfigActions.Failed(computer ? "Fill in the computer and its domain or workgroup." : "Fill in the directory path and its domain.");
                    // ScanType 1 marks a computer and 2 a path; the list reads the value back the
                    // same way.
                    columns.AddRange(new object[] { "ScanType", computer ? 1 : 2, "ScanTarget", text, "NetbiosDomain", netbios, "IntervalMinutes", interval });
                    text += " (" + netbios + ")";
                    break;
            }

            if (edit)
            {
                // The UniqueInfo comes from the query string, else from the form, and is
                // HTML-decoded before ScanningTarget parses it; Set throws if no row matches.
                new ScanningTarget(type, HttpUtility.HtmlDecode(request.QueryString["UniqueInfo"] ?? request.Form["UniqueInformation"] ?? ""), server).Set(columns.ToArray());
                // Returns the list row's cells: the HTML-encoded target and description, two empty
                // cells, the enabled flag and the kind's icon.
                return ConfigActions.Row(HttpUtility.HtmlEncode(text), HttpUtility.HtmlEncode(description), "", "", enabled ? "1" : "0", ScanningTargetTypeMethods.GetIcon(type));
            }
            // The server column is written only on insert; an edit finds the row through
            // ScanningTarget's WHERE clause.
            columns.AddRange(new object[] { "Servername", server });
            var names = new List<string>();
            var parameters = new List<System.Data.IDbDataParameter>();
            // Names come from the even positions and parameters are named by those positions, for
            // example Description with @v0 and Enabled with @v2.
            for (int i = 0; i < columns.Count; i += 2)
            {
                names.Add(columns[i].ToString());
                parameters.Add(DB.NewDBParameter("@v" + i, columns[i + 1]));
            }
            DB.ExecuteNonQuery("INSERT INTO " + ScanningTarget.TableOf(type) + " (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", parameters.Select(p => p.ParameterName)) + ")",
                parameters.ToArray());
            return new JsReturnObject();
        }

        /// <summary>
        /// The schedule's columns: the days checked (DayN, Monday first), each day's time (DayNTime, midnight where none is
        /// given), the recurrence; null where a checked day's time is no HH:mm.
        /// </summary>
        private static List<object> Schedule(bool recurring, int waitTime, bool minutes)
        {
            // The recurrence columns come first, then a day flag and a day time for each of the
            // seven days.
            var columns = new List<object> { "Recurring", recurring, "WaitTime", waitTime, "Minutes", minutes };
            for (int day = 1; day <= 7; day++)
            {
                DateTime time;
                // A day counts only when the scan does not recur and the day's box is checked, so
                // a recurring scan clears every day.
                bool on = !recurring && Checked("ch" + Days[day - 1]);
                // Accepts times such as "9:05" and "09:05".
                if (!DateTime.TryParseExact(ConfigActions.Request.Form["txt" + Days[day - 1]], new[] { "H:mm", "HH:mm" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
                {
                    if (on) return null;
                    // An unchecked day with a missing or invalid time gets midnight.
                    time = DateTime.Today;
                }
                // The time is put on today's date, so "14:30" is stored as today at 14:30.
                columns.AddRange(new object[] { "Day" + day, on, "Day" + day + "Time", DateTime.Today.Add(time.TimeOfDay) });
            }
            return columns;
        }

        private static int Number(string name)
        {
            int number;
            return int.TryParse(ConfigActions.Request.Form[name], out number) ? number : 0;
        }

        private static bool Checked(string name)
        {
            string value = ConfigActions.Request.Form[name];
            // Any other value, including a missing field, counts as unchecked.
            return value == "on" || value == "true" || value == "1";
        }

        /// <summary>The trimmed value of the add form's field, else of the edit form's.</summary>
        private static string Field(string add, string edit)
        {
            // When both names are posted, the add form's value wins; when neither is, the result
            // is "".
            return (ConfigActions.Request.Form[add] ?? ConfigActions.Request.Form[edit] ?? "").Trim();
        }
    }
}
