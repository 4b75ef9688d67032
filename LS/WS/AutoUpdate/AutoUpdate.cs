/*
 * Reads and writes the auto-update settings and lists the updates the service found and installed.
 * Config reads the single settings row, and Actions reloads it before answering. getnextoccurrence
 * returns the formatted next start of the chosen window. changemaintenanceperiod, on postback
 * only, validates the same days and time through NextOccurrence, then updates the row or inserts
 * one when none exists. The found versions are sorted by their parsed version number, and the
 * installation history is filtered and paged in memory.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using LS.CF;
using LS.Enums;
using LS.Models.AutoUpdate;
using LS.Models.ViewModels.AutoUpdate;
using LS.WS.Exclude;

namespace LS.WS.AutoUpdate
{
    /// <summary>
    /// The auto-update page (configuration, Auto update) and its actions: the maintenance window shown and saved
    /// (changemaintenanceperiod, its dialog posted back) and the next time it opens (getnextoccurrence). The scanning
    /// service downloads and installs the updates and writes what it found (tsysAutoUpdateVersions) and did
    /// (tsysAutoUpdateHistory); the web console reads them.
    /// </summary>
    public static class AutoUpdate
    {
        public static AutoUpdateViewModel Load()
        {
            return new AutoUpdateViewModel { Config = Config() };
        }

        /// <summary>The settings' one row; the defaults where the service has written none yet.</summary>
        public static AutoUpdateConfig Config()
        {
            // When the table has no rows, this new config is returned unchanged, so callers get
            // its defaults.
            var config = new AutoUpdateConfig();
            DataTable table = DB.ExecuteDataset("SELECT TOP 1 Days, TimeFrameStart, Installing, TriggeredByUser FROM tsysAutoUpdateConfig");
            if (table.Rows.Count == 0) return config;
            DataRow row = table.Rows[0];
            config.Days = row["Days"].ToString();
            // TimeFrameStart is set only when the column is not NULL; otherwise the config's
            // default stays.
            if (row["TimeFrameStart"] != DBNull.Value) config.AvailableUpdateInstallationTimeFrameStart = Convert.ToDateTime(row["TimeFrameStart"]);
            config.IsAutoUpdateInstalling = Convert.ToBoolean(row["Installing"]);
            config.IsAutoUpdateTriggeredByUser = Convert.ToBoolean(row["TriggeredByUser"]);
            return config;
        }

        public static void Actions(ref AutoUpdateConfig config)
        {
            // config is filled from the database before any action runs.
            config = Config();
            HttpRequest request = ConfigActions.Request;
            // days is taken whole from the "days" field, or built from checkboxes day0 to day6,
            // where a present box gives '1'. For example, day0 and day3 checked give "1001000".
            // NextOccurrence reads index 0 as Sunday.
            string days = request.Form["days"] ?? string.Concat(Enumerable.Range(0, 7).Select(d => request.Form["day" + d] != null ? '1' : '0'));
            // The time may be posted as "time" or as "autoUpdateTime".
            string time = request.Form["time"] ?? request.Form["autoUpdateTime"];
            switch (ConfigActions.Action.ToLowerInvariant())
            {
                case "getnextoccurrence":
                    ConfigActions.Answer(() =>
                    {
                        DateTime? next = NextOccurrence(days, time);
                        // A missing day or an unreadable time fails with the message. Otherwise
                        // the next start is answered in the current user's date-time format.
                        if (next == null) return ConfigActions.Failed("Choose at least one day and a time (HH:mm).");
                        return new JsReturnObject { ReturnValue = next.Value.ToString(User.Current().DateTimeFormat) };
                    });
                    break;
                case "changemaintenanceperiod":
                    // A request that is not a postback saves nothing here.
                    if (!((Page)HttpContext.Current.Handler).IsPostBack) break;
                    ConfigActions.Answer(() =>
                    {
                        // NextOccurrence serves as the check. It gives null for a days string that
                        // is not seven characters containing a '1', or for a null or unparsable
                        // time, so ParseExact below gets a time that parses.
                        if (NextOccurrence(days, time) == null) return ConfigActions.Failed("Choose at least one day and a time (HH:mm).");
                        // Only the time of day is meaningful; it is stored on today's date, so
                        // "02:30" becomes today at 02:30.
                        var start = DateTime.Today.Add(TimeSpan.ParseExact(time.Trim(), "hh\\:mm", CultureInfo.InvariantCulture));
                        var values = new[] { DB.NewDBParameter("@days", days), DB.NewDBParameter("@start", start) };
                        // The update runs first. When it changes no row, because the table is
                        // empty, a row is inserted with Type 0.
                        if (DB.ExecuteNonQuery("UPDATE tsysAutoUpdateConfig SET Days = @days, TimeFrameStart = @start", values) == 0)
                            DB.ExecuteNonQuery("INSERT INTO tsysAutoUpdateConfig (Type, Days, TimeFrameStart) VALUES (0, @days, @start)",
                                DB.NewDBParameter("@days", days), DB.NewDBParameter("@start", start));
                        return new JsReturnObject();
                    });
                    break;
            }
        }

        /// <summary>The next start of the window of <paramref name="days"/> (Sunday first, '1' a day it opens) at <paramref name="time"/>; null where either is wrong.</summary>
        private static DateTime? NextOccurrence(string days, string time)
        {
            TimeSpan at;
            if (days == null || days.Length != 7 || !days.Contains('1') || !TimeSpan.TryParseExact((time ?? "").Trim(), "hh\\:mm", CultureInfo.InvariantCulture, out at)) return null;
            DateTime now = DateTime.Now;
            // Days 0 through 7 are tried, so a window whose only day is today, with its time
            // already passed, is found a week on. For example, on a Monday at 10:00 with days
            // "0100000" and time 09:00, i = 0 is in the past and i = 7 gives next Monday at 09:00.
            for (int i = 0; i <= 7; i++)
            {
                DateTime candidate = now.Date.AddDays(i).Add(at);
                // DayOfWeek casts to 0 for Sunday through 6 for Saturday, which is the index into
                // days.
                if (candidate > now && days[(int)candidate.DayOfWeek] == '1') return candidate;
            }
            return null;
        }
    }

    /// <summary>The updates that the scanning service found, newest first (tsysAutoUpdateVersions).</summary>
    public static class AutoUpdatesFoundPage
    {
        public static void Load(ref System.Collections.Generic.List<AutoUpdateVersion> updates, ref AutoUpdateConfig config)
        {
            config = AutoUpdate.Config();
            // Versions are sorted as System.Version values, so "10.0" comes before "9.5". A
            // version that does not parse sorts as 0.0, at the end.
            updates = DB.ExecuteDataset("SELECT Version, DownloadTimestamp, Status FROM tsysAutoUpdateVersions").Rows.Cast<DataRow>()
                .Select(row => new AutoUpdateVersion
                {
                    Version = row["Version"].ToString(),
                    DownloadTimestamp = row["DownloadTimestamp"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(row["DownloadTimestamp"]),
                    Status = row["Status"].ToString().GetDescription()
                })
                .OrderByDescending(u => { Version v; return Version.TryParse(u.Version, out v) ? v : new Version(); }).ToList();
        }
    }

    /// <summary>The installed updates (tsysAutoUpdateHistory), newest first, filtered (filter1 server, filter2 version, filter3 description, filter5 status) ten a page.</summary>
    public static class AutoUpdateHistoryPage
    {
        public static AutoUpdateHistoryViewModel Load(System.Collections.Generic.List<string> hiddenStatuses)
        {
            HttpRequest request = HttpContext.Current.Request;
            var model = new AutoUpdateHistoryViewModel();
            AutoUpdateHistoryFilter filter = model.Filter;
            filter.ScanServer = request["filter1"] ?? "";
            filter.Version = request["filter2"] ?? "";
            filter.Description = request["filter3"] ?? "";
            filter.Status = request["filter5"] ?? "";
            // selected and page stay 0 when missing or not numbers. page counts from 0.
            int.TryParse(request["selected"], out filter.Selected);
            int.TryParse(request["page"], out filter.Page);
            // Logs whose status is in hiddenStatuses are dropped first, so they count neither in
            // Any nor in the server list.
            var logs = DB.ExecuteDataset("SELECT Description, Version, InstallationDate, ScanServer, Status FROM tsysAutoUpdateHistory ORDER BY InstallationDate DESC").Rows.Cast<DataRow>()
                .Select(row => new AutoUpdateLog
                {
                    Description = row["Description"].ToString(),
                    Version = row["Version"].ToString(),
                    InstallationDate = Convert.ToDateTime(row["InstallationDate"]),
                    ScanServer = row["ScanServer"].ToString(),
                    Status = row["Status"].ToString()
                }).Where(log => !hiddenStatuses.Contains(log.Status)).ToList();
            model.Any = logs.Count > 0;
            // The server list is built from all shown logs before filtering, with duplicates that
            // differ only in case merged. This keeps every server in the list whatever filter is
            // chosen.
            model.Servers = logs.Select(log => log.ScanServer).Distinct(StringComparer.InvariantCultureIgnoreCase).OrderBy(s => s).ToList();
            // Server and status must match in full, with server ignoring case. Version and
            // description are case-insensitive substring matches. An empty filter matches every
            // log.
            logs = logs.Where(log => (filter.ScanServer == "" || string.Equals(log.ScanServer, filter.ScanServer, StringComparison.InvariantCultureIgnoreCase))
                && log.Version.IndexOf(filter.Version, StringComparison.InvariantCultureIgnoreCase) >= 0
                && log.Description.IndexOf(filter.Description, StringComparison.InvariantCultureIgnoreCase) >= 0
                && (filter.Status == "" || log.Status == filter.Status)).ToList();
            model.Amount = logs.Count;
            // Ten logs a page: page 2 skips 20 logs and takes logs 21 to 30. Amount keeps the
            // filtered total.
            model.History = logs.Skip(filter.Page * 10).Take(10).ToList();
            return model;
        }
    }
}
