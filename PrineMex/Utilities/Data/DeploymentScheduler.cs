/*
 * Turns saved package deployments into DeploymentPackage entries on the scan config's deployment
 * list. anp finds the schedules due on the database clock, puts their enabled configs on a static
 * queue and writes each schedule's next run. aoi empties that queue, adds the configs meant to run
 * at once, queues one deployment per target asset through Queue, then deletes the run-at-once
 * configs. The queue is the only state the two share, so what anp enqueues is deployed on aoi's
 * next call. NextExecution does the schedule arithmetic for anp.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using PrineMex.BL;
using PrineMex.DL;
using PrineMex.Domain.Deployment;
using PrineMex.Domain.Scanning;
using PrineMex.Utilities.Strings;
using Ralvorix.Scanning;

namespace PrineMex.Utilities.Data
{
    /// <summary>
    /// The deployments that the web console saves: anp takes the deployments (tsysPackageScheduleConfigs) of the
    /// schedules that are due (tsysPackageSchedules.NextExecution) and moves each schedule on to its next run; aoi
    /// turns those and the deployments to run at once (no schedule, not after scanning; done once, then removed)
    /// into a deployment of their package (tsysPackages, the commands of its tsysPackageSteps) to each of their assets
    /// (a report's, an asset group's or those selected, tsysPackageScheduleAssets) for the deployer.
    /// </summary>
    public static class DeploymentScheduler
    {
        /// <summary>
        /// Config ids that anp found due and aoi has not yet taken; a ConcurrentQueue lets the two
        /// run on different threads. An id enqueued twice is deployed twice.
        /// </summary>
        private static readonly ConcurrentQueue<int> DueDeployments = new ConcurrentQueue<int>();

        public static Task anp(IDB db, IScanConfig conf, IDateTimeService dateTimeService)
        {
            // Due is judged on the database clock, the same clock that NextExecution values are
            // written against.
            DateTime now = dateTimeService.GetDatabaseDateTime();
            using (IDbConnection connection = db.NewDbConnection())
            {
                foreach (DataRow schedule in db.ExecuteDataset(connection, "SELECT * FROM tsysPackageSchedules WHERE NextExecution <= @now", db.NewDBParameter("@now", now)).Rows)
                {
                    // Only enabled configs not tied to a scan are enqueued; the schedule is moved
                    // on even when it has none.
                    foreach (DataRow config in db.ExecuteDataset(connection, "SELECT ConfigID FROM tsysPackageScheduleConfigs WHERE ScheduleID = @id AND Enabled = 1 AND DeployAfterScan = 0",
                        db.NewDBParameter("@id", schedule["ScheduleID"])).Rows)
                        DueDeployments.Enqueue(Convert.ToInt32(config["ConfigID"]));
                    string mode = schedule["ExecutionMode"].ToString();
                    // A "Once" schedule gets NULL, which NextExecution <= @now never matches, so
                    // it runs a single time. Others are worked out from one second past now, so
                    // the new value is later than now and the schedule is not picked again on this
                    // clock.
                    object next = mode == "Once" ? DBNull.Value : (object)NextExecution(Convert.ToDateTime(schedule["StartTime"]), mode, Convert.ToInt64(schedule["Interval"]),
                        Convert.ToInt32(schedule["WeekDays"]), Convert.ToInt32(schedule["MonthDays"]), now.AddSeconds(1));
                    db.ExecuteNonQuery(connection, "UPDATE tsysPackageSchedules SET NextExecution = @next WHERE ScheduleID = @id", db.NewDBParameter("@next", next), db.NewDBParameter("@id", schedule["ScheduleID"]));
                }
            }

            return Task.CompletedTask;
        }

        public static Task aoi(IDB db, IScanConfig conf, IDateTimeService dateTimeService, IAssetFactory assetFactory)
        {
            using (IDbConnection connection = db.NewDbConnection())
            {
                var configs = new List<int>();
                while (DueDeployments.TryDequeue(out int due)) configs.Add(due);
                // Read once, so the same rows drive both the deployments and the deletion below.
                DataTable once = db.ExecuteDataset(connection, "SELECT ConfigID FROM tsysPackageScheduleConfigs WHERE ScheduleID IS NULL AND DeployAfterScan = 0 AND Enabled = 1");
                configs.AddRange(once.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["ConfigID"])));
                foreach (int id in configs)
                {
                    DataTable rows = db.ExecuteDataset(connection, "SELECT c.*, p.PackageName, p.Timeout, p.Rescan, p.ShutDown, p.ShutDownTime, p.RunMode AS PackageRunMode, s.ScheduleName " +
                        "FROM tsysPackageScheduleConfigs c INNER JOIN tsysPackages p ON p.PackageID = c.PackageID LEFT JOIN tsysPackageSchedules s ON s.ScheduleID = c.ScheduleID " +
                        "WHERE c.ConfigID = @id AND p.Enabled = 1", db.NewDBParameter("@id", id));
                    // A config whose package is disabled or gone gives no row and is skipped.
                    if (rows.Rows.Count == 1) Queue(db, connection, conf, assetFactory, rows.Rows[0]);
                }

                // Each run-at-once config read above is deleted, its assets before its row,
                // whether or not a deployment was queued; one saved after that read stays for the
                // next call.
                foreach (DataRow row in once.Rows)
                {
                    db.ExecuteNonQuery(connection, "DELETE FROM tsysPackageScheduleAssets WHERE ConfigID = @id", db.NewDBParameter("@id", row["ConfigID"]));
                    db.ExecuteNonQuery(connection, "DELETE FROM tsysPackageScheduleConfigs WHERE ConfigID = @id", db.NewDBParameter("@id", row["ConfigID"]));
                }
            }

            return Task.CompletedTask;
        }

        /// <summary>A deployment of the package to each asset of the deployment, with the share and the Windows credential that reach it.</summary>
        private static void Queue(IDB db, IDbConnection connection, IScanConfig conf, IAssetFactory assetFactory, DataRow config)
        {
            var id = db.NewDBParameter("@id", config["ConfigID"]);
            string assets;
            HashSet<string> group = null;
            switch (Convert.ToInt32(config["LinkType"]))
            {
                case 0:
                    // Only a name equal to a stored Reportquery is used, and it becomes the source
                    // of the asset query; a missing one comes back null, Convert.ToString makes it
                    // empty, and nothing is deployed.
                    string report = Convert.ToString(db.ExecuteScalar(connection, "SELECT Reportquery FROM tsysreports WHERE Reportquery = @report", db.NewDBParameter("@report", config["Reportquery"])));
                    if (report == string.Empty) return;
                    assets = "SELECT AssetID FROM " + report;
                    break;
                case 1:
                    // Group members come from DynamicGroupRepository as a set of AssetID strings;
                    // all assets are read and filtered against it below.
                    group = new HashSet<string>(new DynamicGroupRepository().Querybuilder(Convert.ToInt32(config["AssetGroupID"]), null, connection).Rows.Cast<DataRow>().Select(r => r["AssetID"].ToString()));
                    assets = "SELECT AssetID FROM tblAssets";
                    break;
                default:
                    // Any other LinkType uses the assets picked for this config; @id is passed to
                    // the query below in every case but referenced only here.
                    assets = "SELECT AssetID FROM tsysPackageScheduleAssets WHERE ConfigID = @id";
                    break;
            }

            // Step numbers key the commands, so each must be unique in the package, as
            // ToDictionary throws on a repeat.
            var commands = db.ExecuteDataset(connection, "SELECT StepNumber, Command FROM tsysPackageSteps WHERE PackageID = @package ORDER BY StepNumber", db.NewDBParameter("@package", config["PackageID"]))
                .Rows.Cast<DataRow>().ToDictionary(r => Convert.ToInt32(r["StepNumber"]), r => r["Command"].ToString());
            // The share with the lowest ShareID serves every deployment; with no share the path
            // and user are empty.
            DataTable share = db.ExecuteDataset(connection, "SELECT TOP 1 Path, Username FROM tsysPackageShares ORDER BY ShareID");
            // A package RunMode of -1 defers to the config's: package -1 with config 2 gives 2,
            // package 1 gives 1 whatever the config holds.
            int runMode = Convert.ToInt32(config["PackageRunMode"]) == -1 ? Convert.ToInt32(config["RunMode"]) : Convert.ToInt32(config["PackageRunMode"]);
            DataTable targets = db.ExecuteDataset(connection, "SELECT AssetID, AssetName, IPAddress, Domain FROM tblAssets WHERE AssetID IN (" + assets + ")", id);
            // With no group every asset passes; with one, only its members.
            foreach (DataRow asset in targets.Rows.Cast<DataRow>().Where(r => group?.Contains(r["AssetID"].ToString()) ?? true))
            {
                ScanningAsset target = assetFactory.Create();
                target.AssetID = asset["AssetID"].ToString();
                target.AssetName = asset["AssetName"].ToString();
                target.IpAddress = asset["IPAddress"].ToString();
                // The address is preferred; the name is used where the asset has none.
                target.ScanDestination = target.IpAddress != string.Empty ? target.IpAddress : target.AssetName;
                // Only Credtype 1 credentials, which Stored maps to Windows, are considered;
                // MappingType DESC puts an address mapping (4) ahead of a domain one (1), then
                // Priority decides. With none, user, password and name stay empty.
                DataTable credential = db.ExecuteDataset(connection, "SELECT TOP 1 c.Credname, c.Username, c.Password FROM tsysCredentialMappings m INNER JOIN tsysCredentials c ON c.CredID = m.CredID " +
                    "WHERE c.Credtype = 1 AND ((m.MappingType = 1 AND m.Target = @domain) OR (m.MappingType = 4 AND m.Target = @ip)) ORDER BY m.MappingType DESC, m.Priority",
                    db.NewDBParameter("@domain", asset["Domain"].ToString()), db.NewDBParameter("@ip", target.IpAddress));
                var deployment = new DeploymentPackage
                {
                    PackageID = Convert.ToInt32(config["PackageID"]),
                    PackageName = config["PackageName"].ToString(),
                    Guid = Guid.NewGuid().ToString(),
                    ThisScanningAsset = target,
                    SharePath = share.Rows.Count > 0 ? share.Rows[0]["Path"].ToString() : string.Empty,
                    ShareUserName = share.Rows.Count > 0 ? share.Rows[0]["Username"].ToString() : string.Empty,
                    UserName = credential.Rows.Count > 0 ? credential.Rows[0]["Username"].ToString() : string.Empty,
                    Password = MyStrings.StringToSecureString(credential.Rows.Count > 0 ? credential.Rows[0]["Password"] as string ?? string.Empty : string.Empty),
                    CredShowName = credential.Rows.Count > 0 ? credential.Rows[0]["Credname"].ToString() : string.Empty,
                    Timeout = Convert.ToInt32(config["Timeout"]),
                    StepCount = commands.Count,
                    CommandDic = commands,
                    IsVisible = true,
                    PackageScheduleID = Convert.ToInt32(config["ConfigID"]),
                    ScheduleName = config["ScheduleName"] == DBNull.Value ? "Deploy now" : config["ScheduleName"].ToString(),
                    Executor = config["Creator"].ToString(),
                    Destination = target.ScanDestination,
                    ExecutionMode = runMode,
                    Rescan = Convert.ToBoolean(config["Rescan"]),
                    ShutDown = Convert.ToInt32(config["ShutDown"]),
                    ShutDownTime = Convert.ToInt32(config["ShutDownTime"])
                };
                // The list is shared, so each add is made under its lock.
                lock (conf.PackageDeploymentQueues.PackageScheduleListLock)
                {
                    conf.PackageDeploymentQueues.PackageScheduleList.Add(deployment);
                }
            }
        }

        /// <summary>The first run of a schedule at or after <paramref name="now"/>, as the web console works it out when the schedule is saved.</summary>
        internal static DateTime NextExecution(DateTime start, string mode, long interval, int weekDays, int monthDays, DateTime now)
        {
            // An Interval schedule whose start is still ahead runs first at its start.
            if (start >= now && mode == "Interval") return start;
            // Rounds the elapsed time up to whole intervals. Example: start 08:00, interval one
            // hour, now 10:30:01: 2 h 30 min 1 s / 1 h = 2, the remainder is not zero, so 3 h are
            // added, giving 11:00. A run landing exactly on now is kept, since the remainder is
            // then zero.
            if (mode == "Interval") return start.AddTicks((now - start).Ticks / interval * interval + ((now - start).Ticks % interval == 0 ? 0 : interval));
            // Days are tried from the later of the start's date and now's date, one by one, until
            // one yields a time.
            for (DateTime day = start.Date > now.Date ? start.Date : now.Date; ; day = day.AddDays(1))
            {
                // Weekly tests bit DayOfWeek of weekDays (Sunday bit 0, Monday bit 1); Monthly
                // tests bit Day - 1 of monthDays (the 1st bit 0, the 31st bit 30); Daily runs
                // every day.
                bool runs = mode == "Daily" || (mode == "Weekly" && (weekDays & (1 << (int)day.DayOfWeek)) != 0) || (mode == "Monthly" && (monthDays & (1 << (day.Day - 1))) != 0);
                if (!runs) continue;
                // Within a day, runs begin at the start's time of day and repeat every interval
                // until midnight. Example: Daily, 09:00, interval four hours, now 14:00: 09:00 and
                // 13:00 are past, so 17:00 is returned.
                for (DateTime time = day + start.TimeOfDay; time.Date == day; time = time.AddTicks(interval))
                {
                    // Requiring time >= start keeps out runs earlier than the start on the start's
                    // own date.
                    if (time >= now && time >= start) return time;
                    // An interval of zero or less gives one run per day, at the start's time of
                    // day.
                    if (interval <= 0) break;
                }
            }
        }
    }
}
