/*
 * Serves the deployment schedules page: Load reads every lookup table and the schedule or
 * deployment being edited, then acts on ConfigActions.Action. The confirmschedulechange action
 * builds an unsaved schedule row to preview its next run, and getassetslist writes a page of
 * assets as JSON. The remaining actions run only on POST and save or delete through
 * ConfigActions.Answer. SaveSchedule and the preview both fill the row with Read, which gets the
 * next run from NextExecution. SaveConfig first settles which assets a deployment covers and then
 * rewrites its row and its selection rows; Id, Number and Bits turn unusable form values into 0.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using LS.WS.Exclude;
using Newtonsoft.Json;

namespace LS.CF
{
    /// <summary>
    /// The deployment schedules and deployments (ScheduleActions.aspx). A schedule (tsysPackageSchedules) runs Once,
    /// at an Interval (ticks), Daily, Weekly (WeekDays: bit n-1 for day n, 1 Sunday to 7 Saturday) or Monthly
    /// (MonthDays: bit n-1 for day n), and for the three last again every Interval hours of its day; NextExecution is
    /// its next run from now. A deployment (tsysPackageScheduleConfigs) puts a package on a schedule, after scanning or
    /// at once (no schedule), for the assets of a report (LinkType 0), a group (1) or a selection (2,
    /// tsysPackageScheduleAssets); its ConfigID is what the scanning service logs as PackageScheduleID.
    /// </summary>
    public static class ScheduleActions
    {
        /// <summary>
        /// Read rejects any mode not listed here, and NextExecution branches on these exact
        /// spellings, so a new mode needs both places changed.
        /// </summary>
        private static readonly string[] Modes = { "Once", "Interval", "Daily", "Weekly", "Monthly" };

        /// <summary>
        /// All the out values are filled by the read queries before any action is looked at, so
        /// they hold data even when an action returns early.
        /// </summary>
        public static void Load(out DataTable schedules, out DataTable packages, out DataTable assetGroups, out DataTable reports, out DataTable selectedAsset, out DataTable configs,
            out DataTable scanningServers, out DataRow currentSchedule, out DataRow currentConfig, out DataRow settings, out Dictionary<int, List<string>> selectedAssets,
            out Dictionary<string, DateTime> execution, out Dictionary<string, DateTime> executions)
        {
            HttpRequest request = ConfigActions.Request;
            string action = ConfigActions.Action;
            schedules = DB.ExecuteDataset("SELECT * FROM tsysPackageSchedules ORDER BY ScheduleName");
            packages = DB.ExecuteDataset("SELECT PackageID, PackageName, Enabled, RunMode FROM tsysPackages ORDER BY PackageName");
            assetGroups = DB.ExecuteDataset("SELECT AssetGroupID, AssetGroup FROM tblAssetGroups ORDER BY AssetGroup");
            reports = DB.ExecuteDataset("SELECT Reportquery, Reporttitle AS ReportName FROM tsysreports ORDER BY Reporttitle");
            settings = DB.ExecuteDataset("SELECT TOP 1 DeploymentRunMode FROM tsysConfig").Rows[0];
            scanningServers = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername");
            // Id gives 0 for a missing or non-numeric scheduleID, and First then yields null when
            // no row matches.
            currentSchedule = First(DB.ExecuteDataset("SELECT * FROM tsysPackageSchedules WHERE ScheduleID = @id", DB.NewDBParameter("@id", Id(request["scheduleID"]))));
            currentConfig = First(DB.ExecuteDataset("SELECT * FROM tsysPackageScheduleConfigs WHERE ConfigID = @id", DB.NewDBParameter("@id", Id(request["configID"]))));
            selectedAsset = DB.ExecuteDataset("SELECT a.AssetID, a.AssetName FROM tsysPackageScheduleAssets s INNER JOIN tblAssets a ON a.AssetID = s.AssetID WHERE s.ConfigID = @id ORDER BY a.AssetName",
                DB.NewDBParameter("@id", Id(request["configID"])));
            // Only deployments on a schedule or deployed after scanning are listed; for those with
            // no schedule, the next execution shown is their creation date.
            configs = DB.ExecuteDataset("SELECT c.*, p.PackageName, s.ScheduleName, ISNULL(s.NextExecution, c.CreationDate) AS NextExecution, r.Reporttitle, g.AssetGroup " +
                "FROM tsysPackageScheduleConfigs c INNER JOIN tsysPackages p ON p.PackageID = c.PackageID LEFT JOIN tsysPackageSchedules s ON s.ScheduleID = c.ScheduleID " +
                "LEFT JOIN tsysreports r ON r.Reportquery = c.Reportquery LEFT JOIN tblAssetGroups g ON g.AssetGroupID = c.AssetGroupID " +
                "WHERE c.ScheduleID IS NOT NULL OR c.DeployAfterScan = 1 ORDER BY p.PackageName");
            // Both dictionaries are keyed per listed deployment; each deployment costs two more
            // queries, one for its asset names and one for its last log time.
            selectedAssets = new Dictionary<int, List<string>>();
            execution = new Dictionary<string, DateTime>();
            foreach (DataRow config in configs.Rows)
            {
                int id = Convert.ToInt32(config["ConfigID"]);
                selectedAssets[id] = DB.ExecuteDataset("SELECT a.AssetName FROM tsysPackageScheduleAssets s INNER JOIN tblAssets a ON a.AssetID = s.AssetID WHERE s.ConfigID = @id ORDER BY a.AssetName",
                    DB.NewDBParameter("@id", id)).Rows.Cast<DataRow>().Select(r => r["AssetName"].ToString()).ToList();
                // DateTime.MinValue marks a deployment that has never been logged.
                execution[id.ToString()] = LastExecuted(id, null);
            }
            // For the deployment in configID, this holds the last log time on each scanning
            // server; with no configID, deployment 0 is looked up.
            executions = scanningServers.Rows.Cast<DataRow>().ToDictionary(r => r["Servername"].ToString(), r => LastExecuted(Id(request["configID"]), r["Servername"].ToString()));
            // The preview takes its values under other names than the saved form: a d, w or m of
            // "true" means once a day, anything else means repeated.
            if (action == "confirmschedulechange")
            {
                // The schedule as the edit dialog holds it, before it is saved: its next run and the packages on it.
                DataTable changed = schedules.Clone();
                // Clone copies the schema, AutoIncrement on ScheduleID included; switching it off
                // keeps NewRow from generating an ID for a row that is never saved.
                changed.Columns["ScheduleID"].AutoIncrement = false;
                string error;
                DataRow row = changed.NewRow();
                // A value that Read rejects leaves currentSchedule null, and the message is
                // dropped.
                if (Read(row, request["name"], request["start"], request["mode"], new[] { request["intd"], request["inth"], request["intm"] }, request["d"] == "true" ? "once" : "multiple", request["ds"],
                    request["w"] == "true" ? "once" : "multiple", request["ws"], request["rwd"], request["m"] == "true" ? "once" : "multiple", request["ms"], request["rd"], out error))
                    currentSchedule = row;
                else currentSchedule = null;
                // packages now holds only the names of packages deployed on the saved schedule,
                // not the full package list.
                packages = DB.ExecuteDataset("SELECT DISTINCT p.PackageName FROM tsysPackageScheduleConfigs c INNER JOIN tsysPackages p ON p.PackageID = c.PackageID WHERE c.ScheduleID = @id",
                    DB.NewDBParameter("@id", Id(request["scheduleID"])));
                return;
            }
            if (action == "getassetslist")
            {
                // AssetsList writes the response itself, so Load stops here.
                AssetsList(request);
                return;
            }
            // Anything that changes data needs a POST; a GET with such an action only loads the
            // page.
            if (request.HttpMethod != "POST") return;
            switch (action)
            {
                case "addSchedule":
                case "editSchedule":
                    // scheduleID is read from the query or the form; an add passes null, which
                    // makes SaveSchedule insert.
                    ConfigActions.Answer(() => SaveSchedule(action == "editSchedule" ? (int?)Id(request["scheduleID"]) : null, request.Form));
                    break;
                case "delSchedule":
                    ConfigActions.Answer(() =>
                    {
                        var id = DB.NewDBParameter("@id", Id(request.Form["ScheduleID"]));
                        // Rows are removed from the child tables first: the selected assets of the
                        // schedule's deployments, then those deployments, then the schedule, so no
                        // row is left pointing at a removed one.
                        DB.ExecuteNonQuery("DELETE FROM tsysPackageScheduleAssets WHERE ConfigID IN (SELECT ConfigID FROM tsysPackageScheduleConfigs WHERE ScheduleID = @id)", id);
                        DB.ExecuteNonQuery("DELETE FROM tsysPackageScheduleConfigs WHERE ScheduleID = @id", id);
                        return ConfigActions.Delete("tsysPackageSchedules", "ScheduleID", Id(request.Form["ScheduleID"]));
                    });
                    break;
                case "addConfig":
                case "editConfig":
                    ConfigActions.Answer(() => SaveConfig(action == "editConfig" ? (int?)Id(request["configID"]) : null, request.Form));
                    break;
                case "delConfig":
                    ConfigActions.Answer(() =>
                    {
                        // The selection rows go before their deployment; only the second Delete
                        // decides the answer.
                        ConfigActions.Delete("tsysPackageScheduleAssets", "ConfigID", Id(request.Form["ID"]));
                        return ConfigActions.Delete("tsysPackageScheduleConfigs", "ConfigID", Id(request.Form["ID"]));
                    });
                    break;
                case "scheduleTbl":
                    // A blank name is refused; otherwise the trimmed name is saved.
                    ConfigActions.Answer(() => string.IsNullOrWhiteSpace(request.Form["value"]) ? ConfigActions.Failed("Fill in the name of the schedule.")
                        : ConfigActions.Update("tsysPackageSchedules", "ScheduleName", request.Form["value"].Trim(), "ScheduleID", Id(request.Form["ScheduleID"])));
                    break;
                case "CHKconfigTbl":
                    // Only "1" enables the deployment; any other value disables it.
                    ConfigActions.Answer(() => ConfigActions.Update("tsysPackageScheduleConfigs", "Enabled", request.Form["enabled"] == "1", "ConfigID", Id(request.Form["ID"])));
                    break;
            }
        }

        /// <summary>
        /// Saves a schedule after Read checks it; an add answers with the new table row, an edit
        /// with an empty answer.
        /// </summary>
        private static JsReturnObject SaveSchedule(int? id, NameValueCollection form)
        {
            // The query serves only for its columns: NewRow gives a row with the schedule's schema
            // for Read to fill.
            DataTable table = DB.ExecuteDataset("SELECT * FROM tsysPackageSchedules WHERE ScheduleID = @id", DB.NewDBParameter("@id", id ?? 0));
            DataRow row = table.NewRow();
            // The first posted repeatDays value is taken as the interval's days and the last as
            // the month days; with a single value, both take it.
            string[] repeatDays = form.GetValues("repeatDays") ?? new string[0];
            string error;
            if (!Read(row, form["name"], form["startTime"], form["executionMode"], new[] { repeatDays.FirstOrDefault(), form["repeatHours"], form["repeatMins"] }, form["DayExecuteTimes"], form["DayInterval"],
                form["WeekExecuteTimes"], form["WeekInterval"], form["repeatWeekDays"], form["MonthExecuteTimes"], form["MonthInterval"], repeatDays.LastOrDefault(), out error))
                return ConfigActions.Failed(error);
            // The parameters come from the filled row, so the database gets the trimmed name, the
            // parsed start and the computed bits and ticks.
            var values = new[] { DB.NewDBParameter("@name", row["ScheduleName"]), DB.NewDBParameter("@start", row["StartTime"]), DB.NewDBParameter("@mode", row["ExecutionMode"]),
                DB.NewDBParameter("@interval", row["Interval"]), DB.NewDBParameter("@week", row["WeekDays"]), DB.NewDBParameter("@month", row["MonthDays"]),
                DB.NewDBParameter("@next", row["NextExecution"]), DB.NewDBParameter("@id", id ?? 0) };
            if (id == null)
            {
                // The ID sent back is the largest ScheduleID read right after the insert.
                DB.ExecuteNonQuery("INSERT INTO tsysPackageSchedules (ScheduleName, StartTime, ExecutionMode, Interval, WeekDays, MonthDays, NextExecution) VALUES (@name, @start, @mode, @interval, @week, @month, @next)", values);
                // the new row of the schedules' table (Configtable adds its icon and delete link; the execution and interval show when the list loads)
                return ConfigActions.Row(HttpUtility.HtmlEncode(row["ScheduleName"]), DB.ExecuteScalar("SELECT MAX(ScheduleID) FROM tsysPackageSchedules").ToString(),
                    ((DateTime)row["StartTime"]).ToString(User.Current().DateTimeFormat), row["ExecutionMode"], "", "", "");
            }
            else
                DB.ExecuteNonQuery("UPDATE tsysPackageSchedules SET ScheduleName = @name, StartTime = @start, ExecutionMode = @mode, Interval = @interval, WeekDays = @week, MonthDays = @month, NextExecution = @next WHERE ScheduleID = @id", values);
            // An edit returns an empty answer; the page updates its row itself.
            return new JsReturnObject();
        }

        /// <summary>
        /// Fills a schedule row from the dialog's values and works out its next run; false with the message where a
        /// value is missing or wrong.
        /// </summary>
        internal static bool Read(DataRow row, string name, string start, string mode, string[] interval, string dayTimes, string dayInterval, string weekTimes, string weekInterval,
            string weekDays, string monthTimes, string monthInterval, string monthDays, out string error)
        {
            // Checks stop at the first failure, in the order name, start time, mode.
            DateTime startTime = DateTime.MinValue;
            error = null;
            // The start time is tried in the user's date-time format, then in date plus time
            // without seconds (for example "HH:mm:ss" becomes "HH:mm"), and only then with a
            // culture-dependent TryParse.
            if (string.IsNullOrWhiteSpace(name)) error = "Fill in the name of the schedule.";
            else if (!DateTime.TryParseExact(start ?? "", new[] { User.Current().DateTimeFormat, User.Current().DateFormat + " " + User.Current().TimeFormat.Replace(":ss", "") }, CultureInfo.InvariantCulture, DateTimeStyles.None, out startTime) && !DateTime.TryParse(start ?? "", out startTime))
                error = "The start time is no date and time.";
            else if (!Modes.Contains(mode)) error = "Select how the schedule runs.";
            if (error != null) return false;
            long ticks = 0;
            // The day bits are worked out and stored for every mode, even though only Weekly and
            // Monthly read them.
            int week = Bits(weekDays), month = Bits(monthDays);
            // The interval is days, hours and minutes, each clamped at 0: "1", "2", "30" gives
            // 26.5 hours in ticks.
            if (mode == "Interval")
                ticks = new TimeSpan(Number(interval[0]), Number(interval[1]), Number(interval[2]), 0).Ticks;
            else if (mode != "Once")
            {
                string times = mode == "Daily" ? dayTimes : mode == "Weekly" ? weekTimes : monthTimes;
                // "multiple" repeats every so many hours within a run day; any other value leaves
                // ticks 0, meaning one run a day at the start time.
                if (times == "multiple") ticks = TimeSpan.FromHours(Number(mode == "Daily" ? dayInterval : mode == "Weekly" ? weekInterval : monthInterval)).Ticks;
            }
            // An Interval of zero is refused, but a repeat of 0 hours for Daily, Weekly or Monthly
            // is allowed and becomes one run a day.
            if (mode == "Interval" && ticks <= 0) error = "Fill in how often the schedule repeats.";
            else if (mode == "Weekly" && week == 0) error = "Select the days of the week.";
            else if (mode == "Monthly" && month == 0) error = "Select the days of the month.";
            if (error != null) return false;
            row["ScheduleName"] = name.Trim();
            row["StartTime"] = startTime;
            row["ExecutionMode"] = mode;
            row["Interval"] = ticks;
            row["WeekDays"] = week;
            row["MonthDays"] = month;
            // The next run is computed from the moment of reading, so it is current when the row
            // is saved.
            row["NextExecution"] = NextExecution(startTime, mode, ticks, week, month, DateTime.Now);
            return true;
        }

        /// <summary>The first run at or after <paramref name="now"/> (the start itself for a schedule that runs once).</summary>
        internal static DateTime NextExecution(DateTime start, string mode, long interval, int weekDays, int monthDays, DateTime now)
        {
            // A Once schedule keeps its start even when it lies in the past; an Interval whose
            // start is still ahead returns that start.
            if (mode == "Once" || start >= now && mode == "Interval") return start;
            // The elapsed time is rounded up to a whole number of intervals: for a start at 08:00,
            // 1-hour steps and now at 10:20, two steps plus the remainder gives 11:00, while now
            // at exactly 10:00 gives 10:00.
            if (mode == "Interval") return start.AddTicks((now - start).Ticks / interval * interval + ((now - start).Ticks % interval == 0 ? 0 : interval));
            // The loop has no exit condition; it ends on the first run day with a time not before
            // now. Read guarantees at least one day bit for Weekly and Monthly, and every day from
            // 1 to 31 occurs in some month.
            for (DateTime day = start.Date > now.Date ? start.Date : now.Date; ; day = day.AddDays(1))
            {
                // DayOfWeek counts Sunday as 0, so bit 0 is Sunday: WeekDays 34 (bits 1 and 5)
                // runs on Monday and Friday, and a Monthly day uses bit Day-1.
                bool runs = mode == "Daily" || (mode == "Weekly" && (weekDays & (1 << (int)day.DayOfWeek)) != 0) || (mode == "Monthly" && (monthDays & (1 << (day.Day - 1))) != 0);
                if (!runs) continue;
                // A run day's times start at the start's time of day and step by the interval
                // while the date stays the same: from 09:00 in 4-hour steps they are 09, 13, 17
                // and 21.
                for (DateTime time = day + start.TimeOfDay; time.Date == day; time = time.AddTicks(interval))
                {
                    // A time must be neither before now nor before the start, which skips earlier
                    // slots today and slots on the start day before the start time.
                    if (time >= now && time >= start) return time;
                    // With no interval only the first time of the day is tried; AddTicks(0) would
                    // otherwise never move forward.
                    if (interval <= 0) break;
                }
            }
        }

        /// <summary>
        /// Saves a deployment: it settles where the assets come from, checks the choices, writes
        /// the row and then replaces its selected assets.
        /// </summary>
        private static JsReturnObject SaveConfig(int? id, NameValueCollection form)
        {
            if (form["config"] != null)
            {
                // Deploy now (source=config) posts the package and its run options only: it deploys once, on the assets of the deployment it is started from
                DataRow from = DB.ExecuteDataset("SELECT * FROM tsysPackageScheduleConfigs WHERE ConfigID = @id", DB.NewDBParameter("@id", Id(form["config"]))).Rows.Cast<DataRow>().FirstOrDefault();
                if (from == null) return ConfigActions.Failed("The deployment doesn't exist (anymore).");
                // Plan "2" means neither scheduled nor after scanning, so the copy stores no
                // schedule and takes over the source's link type, report, group and selected asset
                // IDs.
                form = new NameValueCollection(form) { { "executionPlan", "2" }, { "assetType", from["LinkType"].ToString() }, { "report", from["Reportquery"].ToString() }, { "assetGroup", from["AssetGroupID"].ToString() },
                    { "assets", string.Join(",", DB.ExecuteDataset("SELECT AssetID FROM tsysPackageScheduleAssets WHERE ConfigID = @id", DB.NewDBParameter("@id", from["ConfigID"])).Rows.Cast<DataRow>().Select(r => r["AssetID"])) } };
            }
            // From a report's or a group's page: the rows that it shows (its @-parameters and column filters applied) are the assets deployed on
            NameValueCollection query = ConfigActions.Request.QueryString;
            // An absent filters value deserializes to null, which becomes an empty dictionary.
            Dictionary<string, string> filters = JsonConvert.DeserializeObject<Dictionary<string, string>>(query["filters"] ?? "") ?? new Dictionary<string, string>();
            // The posted link is replaced by the listed assets only when there are report
            // parameters or at least one non-empty column filter.
            if (!string.IsNullOrEmpty(query["params"]) || filters.Values.Any(v => !string.IsNullOrEmpty(v)))
            {
                bool group = query["source"] == "group";
                // For a group, a dynamic group is listed through "dynamicGroup" and a static one
                // through "web50getassetgroups"; for a report, the posted report query is used.
                string det = !group ? form["report"] : Convert.ToBoolean(DB.ExecuteScalar("SELECT Dynamic FROM tblAssetGroups WHERE AssetGroupID = @id", DB.NewDBParameter("@id", Id(form["assetGroup"])))) ? "dynamicGroup" : "web50getassetgroups";
                // Parameters are split on ";-;", each at its first '=', URL-encoded and joined
                // with '&': "@a=1;-;@b=x=y" becomes "%40a=1&%40b=x%3dy".
                string parameters = group ? "@assetgroupid=" + Id(form["assetGroup"]) : string.Join("&", (query["params"] ?? "").Split(new[] { ";-;" }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(p => p.Split(new[] { '=' }, 2)).Select(p => HttpUtility.UrlEncode(p[0]) + "=" + HttpUtility.UrlEncode(p.Length > 1 ? p[1] : "")));
                // The parameters are passed as the query string of a stand-alone request, with an
                // empty orderby added.
                DataView rows = WS.Reportaspx.Rows(det, new HttpRequest("", "http://localhost/", parameters + "&orderby="), filters);
                if (rows == null || !rows.Table.Columns.Contains("AssetID")) return ConfigActions.Failed("The report lists no assets.");
                form = new NameValueCollection(form);
                // The deployment becomes a selection of exactly the AssetIDs that were listed.
                form.Set("assetType", "2");
                form.Set("assets", string.Join(",", rows.Cast<DataRowView>().Select(r => r["AssetID"])));
            }
            // A missing assetType defaults to 1, an asset group, and a missing runMode reads as 0.
            int package = Id(form["package"]), linkType = Id((form.GetValues("assetType") ?? new[] { "1" })[0]), runMode = Id(form["runMode"]);
            if (package == 0) return ConfigActions.Failed("Select a package.");
            bool afterScan = form["executionPlan"] == "1";
            // Plan "0" is scheduled and "1" runs after scanning; any other plan stores no
            // schedule, so the 0 check applies only to scheduled deployments.
            int? schedule = form["executionPlan"] == "0" ? Id(form["schedule"]) : (int?)null;
            if (schedule == 0) return ConfigActions.Failed("Select a schedule.");
            // Asset IDs may be separated by commas or spaces; values that don't parse or are not
            // positive are dropped.
            List<int> assets = (form["assets"] ?? "").Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(Id).Where(a => a > 0).ToList();
            // Only the source that belongs to the chosen link type is required.
            if (linkType == 0 && string.IsNullOrEmpty(form["report"])) return ConfigActions.Failed("Select a report.");
            if (linkType == 1 && Id(form["assetGroup"]) == 0) return ConfigActions.Failed("Select an asset group.");
            if (linkType == 2 && assets.Count == 0) return ConfigActions.Failed("Select the assets.");
            // The wake-on-LAN time is parsed only when WakeOnLan is posted, and defaults to 5
            // minutes.
            int wolTime = 5;
            if (form["WakeOnLan"] != null && !int.TryParse(form["WakeOnLanTime"], out wolTime)) return ConfigActions.Failed("The wake on LAN time is a number of minutes.");
            // Only the field of the chosen link type is stored, and the others become NULL; a
            // retry is stamped with the current time, and a run mode of 0 is saved as 1.
            var values = new[] { DB.NewDBParameter("@package", package), DB.NewDBParameter("@schedule", (object)schedule ?? DBNull.Value), DB.NewDBParameter("@after", afterScan),
                DB.NewDBParameter("@link", linkType), DB.NewDBParameter("@report", linkType == 0 ? (object)form["report"] : DBNull.Value),
                DB.NewDBParameter("@group", linkType == 1 ? (object)Id(form["assetGroup"]) : DBNull.Value), DB.NewDBParameter("@wol", form["WakeOnLan"] != null),
                DB.NewDBParameter("@woltime", form["WakeOnLan"] != null ? (object)wolTime : DBNull.Value), DB.NewDBParameter("@retrydate", form["retry"] == "1" ? (object)DateTime.Now : DBNull.Value),
                DB.NewDBParameter("@retrytime", form["retry"] == "1" ? (object)Id(form["retryTime"]) : DBNull.Value), DB.NewDBParameter("@runmode", runMode == 0 ? 1 : runMode),
                DB.NewDBParameter("@user", User.Current().UserName), DB.NewDBParameter("@id", id ?? 0) };
            bool added = id == null;
            if (added)
            {
                DB.ExecuteNonQuery("INSERT INTO tsysPackageScheduleConfigs (PackageID, ScheduleID, DeployAfterScan, LinkType, Reportquery, AssetGroupID, WOL, WOLTime, RetryDate, RetryTime, RunMode, Creator) " +
                    "VALUES (@package, @schedule, @after, @link, @report, @group, @wol, @woltime, @retrydate, @retrytime, @runmode, @user)", values);
                // The new ConfigID is taken as the largest one right after the insert, because the
                // asset rows below need it.
                id = Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(ConfigID) FROM tsysPackageScheduleConfigs"));
            }
            else
                DB.ExecuteNonQuery("UPDATE tsysPackageScheduleConfigs SET PackageID = @package, ScheduleID = @schedule, DeployAfterScan = @after, LinkType = @link, Reportquery = @report, AssetGroupID = @group, " +
                    "WOL = @wol, WOLTime = @woltime, RetryDate = @retrydate, RetryTime = @retrytime, RunMode = @runmode, Modifier = @user, ModificationDate = GETDATE() WHERE ConfigID = @id", values);
            // The selection rows are always cleared and are written back only for a selection, so
            // switching to a report or group drops the old asset list.
            DB.ExecuteNonQuery("DELETE FROM tsysPackageScheduleAssets WHERE ConfigID = @id", DB.NewDBParameter("@id", id));
            foreach (int asset in linkType == 2 ? assets : new List<int>())
                DB.ExecuteNonQuery("INSERT INTO tsysPackageScheduleAssets (ConfigID, AssetID) VALUES (@id, @asset)", DB.NewDBParameter("@id", id), DB.NewDBParameter("@asset", asset));
            // a new deployment's row of the deployments' table (ConfigTable adds its icon and delete link; the list loads again after it)
            JsReturnObject answer = added ? ConfigActions.Row(package, HttpUtility.HtmlEncode(DB.ExecuteScalar("SELECT PackageName FROM tsysPackages WHERE PackageID = @package", DB.NewDBParameter("@package", package))),
                id, "", "", "", "", "", "", "", HttpUtility.HtmlEncode(User.Current().UserName), DateTime.Now.ToString(User.Current().DateTimeFormat), "", "", "", "True", runMode, "", "") : new JsReturnObject();
            // The ID is returned for both an add and an edit.
            answer.ReturnValue = id.ToString();
            return answer;
        }

        /// <summary>The assets that a selection can take (of the asset types asked for, if any), a page at a time for the dialog's server-side table.</summary>
        private static void AssetsList(HttpRequest request)
        {
            // An empty assettype gives no types, which means every type; a type that doesn't parse
            // becomes 0.
            List<int> types = (request["assettype"] ?? "").Split(',').Select(t => t.Trim()).Where(t => t != "").Select(Id).ToList();
            // The search is a SQL LIKE, so % and _ in sSearch act as wildcards; the type filter is
            // applied afterwards in memory.
            DataTable assets = DB.ExecuteDataset("SELECT a.AssetID, a.AssetName, a.Assettype, t.AssetTypeIcon16 FROM tblAssets a LEFT OUTER JOIN tsysAssetTypes t ON t.AssetType = a.Assettype WHERE a.AssetName LIKE @search ORDER BY a.AssetName", DB.NewDBParameter("@search", "%" + (request["sSearch"] ?? "") + "%"));
            List<DataRow> found = assets.Rows.Cast<DataRow>().Where(r => types.Count == 0 || types.Contains(Convert.ToInt32(r["Assettype"]))).ToList();
            // A length that is missing, 0 or negative gives pages of 25 rows.
            int start = Id(request["iDisplayStart"]), length = Id(request["iDisplayLength"]);
            // Each row's ID is "asset_" plus its AssetID, and the type icon is shown only when
            // more than one type was asked for.
            var rows = found.Skip(start).Take(length > 0 ? length : 25).Select(r => new Dictionary<string, object> { { "DT_RowId", "asset_" + r["AssetID"] },
                { "0", "<input type=\"checkbox\"/>" }, { "1", (types.Count > 1 ? "<img src=\"" + General.PathPrefix() + "images/" + HttpUtility.HtmlAttributeEncode(r["AssetTypeIcon16"].ToString()) + "\" width=\"16\" height=\"16\"/> " : "")
                    + HttpUtility.HtmlEncode(r["AssetName"].ToString()) } }).ToList();
            // Clearing the response first leaves only the JSON in it; sEcho is sent back, and both
            // totals are the filtered count.
            HttpContext.Current.Response.Clear();
            HttpContext.Current.Response.Write(JsonConvert.SerializeObject(new { sEcho = request["sEcho"], iTotalRecords = found.Count, iTotalDisplayRecords = found.Count, aaData = rows }));
        }

        /// <summary>
        /// Gives the newest log time of a deployment, on one server or on all of them when server
        /// is null, and DateTime.MinValue when none is logged.
        /// </summary>
        private static DateTime LastExecuted(int config, string server)
        {
            object last = DB.ExecuteScalar("SELECT MAX(Added) FROM tsysPackageLogs WHERE PackageScheduleID = @id AND (@server IS NULL OR Servername = @server)",
                DB.NewDBParameter("@id", config), DB.NewDBParameter("@server", (object)server ?? DBNull.Value));
            return last == null || last == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(last);
        }

        private static int Bits(string numbers)
        {
            // Sets bit n-1 for each number from 1 to 31 and drops the rest: "2, 6" gives 2 | 32 =
            // 34.
            return (numbers ?? "").Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(Id).Where(n => n > 0 && n <= 31).Aggregate(0, (bits, n) => bits | 1 << (n - 1));
        }

        private static int Number(string value)
        {
            // A negative or unparseable value becomes 0.
            return Math.Max(Id(value), 0);
        }

        private static int Id(string value)
        {
            int id;
            // Any text that isn't an integer, null included, becomes 0.
            return int.TryParse(value, out id) ? id : 0;
        }

        private static DataRow First(DataTable table)
        {
            // Returns null for an empty table, so callers test for null rather than catch an
            // exception.
            return table.Rows.Count > 0 ? table.Rows[0] : null;
        }
    }
}
