using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using PrineMex.BL;
using PrineMex.BL.DatabaseCache;
using PrineMex.Domain;
using PrineMex.IBL.Helper;
using PrineMex.Logging;
using PrineMex.Queue;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.IpAddresses;
using Ralvorix.Scanning;

namespace PrineMex.Utilities.Data
{
    /// <summary>
    /// The IP-range scan dispatch; cif pauses it while the scan queue is cleared, cig resumes it.
    /// </summary>
    public static class IpMasterRunner
    {
        public static bool Paused { get; private set; }

        public static void cif(IScanConfig scanConfig, IDB db)
        {
            Paused = true;
        }

        public static void cig()
        {
            Paused = false;
        }

        /// <summary>
        /// Once the first run is over, puts every address of this server's due IP ranges
        /// (tsysIPScanRanges) into the IP wait queue with the range's scan options, leaving out
        /// excluded addresses, and marks each range scanned. A pause stops the run before the
        /// range it interrupts is marked, so that range is queued again on a later run.
        /// </summary>
        public static async Task RunScanProcess(IScanConfig scanConfig, IDB db, IDateTimeService dateTimeService, IAssetFactory assetFactory, IFirstRunHelper firstRunHelper)
        {
            await firstRunHelper.WaitForFirstRun();
            var queue = DiContainer.GetInstance<IIpWaitQueue>();
            DateTime now = dateTimeService.GetDatabaseDateTime();

            using (IDbConnection connection = db.NewDbConnection())
            {
                DataTable ranges = db.ExecuteDataset(connection, "SELECT * FROM tsysIPScanRanges WHERE Servername = @servername", db.NewDBParameter("@servername", scanConfig.ThisServer));
                List<TsysIPExcludeCachedRow> exclusions = null;

                foreach (DataRow range in ranges.Rows.Cast<DataRow>().Where(row => IsDue(row, now)))
                {
                    exclusions ??= scanConfig.TsysIPExclude.GetData().ToList();
                    string description = range["Ipstart"] + "-" + range["Ipend"];
                    Logger.LogSection(LogSection.IPScan, LogLevel.Info, $"Queueing IP range {description}");

                    if (!QueueRange(range, description, exclusions, queue))
                    {
                        Logger.LogSection(LogSection.IPScan, LogLevel.Info, $"IP range scanning paused in {description}");
                        return;
                    }

                    db.ExecuteNonQuery(connection, "UPDATE tsysIPScanRanges SET LastScanned = @now, ScanNow = 0 WHERE IprangeID = @id",
                        db.NewDBParameter("@now", now), db.NewDBParameter("@id", range["IprangeID"]));
                }
            }
        }

        /// <summary>
        /// A range is due when it is enabled and either ScanNow is set, or, when Recurring, its
        /// WaitTime (in minutes when Minutes is set, else in hours) has passed since LastScanned,
        /// or else today's day is checked (Day1 Monday to Day7 Sunday) and today's DayNTime has
        /// come since LastScanned.
        /// </summary>
        private static bool IsDue(DataRow range, DateTime now)
        {
            if (!Utils.FixDbNull<bool>(range["Enabled"]))
            {
                return false;
            }

            if (Utils.FixDbNull<bool>(range["ScanNow"]))
            {
                return true;
            }

            DateTime? lastScanned = range["LastScanned"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(range["LastScanned"]);
            if (Utils.FixDbNull<bool>(range["Recurring"]))
            {
                int waitTime = Utils.FixDbNull<int>(range["WaitTime"]);
                TimeSpan interval = Utils.FixDbNull<bool>(range["Minutes"]) ? TimeSpan.FromMinutes(waitTime) : TimeSpan.FromHours(waitTime);
                return lastScanned == null || lastScanned + interval <= now;
            }

            int day = ((int)now.DayOfWeek + 6) % 7 + 1;
            if (!Utils.FixDbNull<bool>(range["Day" + day]))
            {
                return false;
            }

            DateTime scanTime = now.Date + Utils.FixDbNull<DateTime>(range["Day" + day + "Time"]).TimeOfDay;
            return scanTime <= now && (lastScanned == null || lastScanned < scanTime);
        }

        /// <summary>
        /// Queues the range's addresses from Ipstart to Ipend, each also in the scanning queue (tsysCurrentScans), where
        /// DispatchJob marks it waiting when it takes it; false when a pause stopped it.
        /// </summary>
        private static bool QueueRange(DataRow range, string description, List<TsysIPExcludeCachedRow> exclusions, IIpWaitQueue queue)
        {
            long? start = IpTools.IPtoIPnumeric(range["Ipstart"].ToString().Trim());
            long? end = IpTools.IPtoIPnumeric(range["Ipend"].ToString().Trim());

            for (long number = start ?? 1; number <= (end ?? 0); number++)
            {
                string address = ((uint)number).NumberToIPAddress();
                if (exclusions.Any(exclusion => exclusion.InRange(address)))
                {
                    continue;
                }

                lock (queue.LockObject)
                {
                    if (Paused)
                    {
                        return false;
                    }

                    queue.Enqueue(new IpAddressToScan
                    {
                        IPToPing = address,
                        Dontping = Utils.FixDbNull<bool>(range["DontPing"]),
                        PingTimeOut = Utils.FixDbNull<int>(range["PingTimeout"]),
                        SavePingedIP = Utils.FixDbNull<bool>(range["SavePingedIP"]),
                        IPIgnoreWindows = Utils.FixDbNull<bool>(range["IPIgnoreWindows"]),
                        IPIgnoreKnownWindows = Utils.FixDbNull<bool>(range["IPIgnoreKnownWindows"]),
                        NoSsh = Utils.FixDbNull<bool>(range["NoSSH"]),
                        SshPort = Utils.FixDbNull<int>(range["SSHPort"]),
                        SipPort = Utils.FixDbNull<int>(range["SIPPort"]),
                        ScanMethod = ScanMethod.Normal,
                        ScanMethodDescription = description
                    });
                    DiContainer.GetInstance<PrineMex.Helper.IScanProgressManager>().NewScan(address, false, ScanProgressType.Created, address);
                }
            }

            return true;
        }
    }
}
