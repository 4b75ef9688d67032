/*
 * Runs the IP range scheduler against a freshly started database and checks which addresses land
 * in the IP wait queue. Ranges belong to server scan01 unless another is given. The scheduler runs
 * either through IpMasterJob or through Run, which calls IpMasterRunner.RunScanProcess directly
 * with a clock fixed at Wednesday noon, so due times can be traced exactly. Queued drains the
 * queue into a list in dequeue order, and Range reads back the single range row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using PrineMex;
using PrineMex.BL;
using PrineMex.DL.Infrastructure;
using PrineMex.IBL.Helper;
using PrineMex.Jobs;
using PrineMex.Queue;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;
using PrineMex.Utilities.Jobs;
using Ralvorix.Scanning;
using Xunit;

namespace Tests.Service
{
    public class IpMasterTests
    {
        /// <summary>
        /// The database clock stopped at Wednesday 2026-12-16 12:00.
        /// </summary>
        private class WednesdayNoon : IDateTimeService
        {
            public DateTime GetDatabaseDateTime() => new DateTime(2026, 12, 16, 12, 0, 0);
            /// <summary>
            /// UTC and database time are the same fixed instant and both time differences are zero,
            /// so no offset shifts the due times away from 12:00.
            /// </summary>
            public DateTime GetUtcDateTime() => GetDatabaseDateTime();
            public void Reset() { }
            public double GetCurrentServiceAndUtcTimeDifference() => 0;
            public double GetDatabaseAndUtcTimeDifference() => 0;
        }

        private static ServiceProvider Start()
        {
            ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create());
            ServiceDatabase.Start(provider);
            DB.Instance.ExecuteNonQuery("UPDATE tsysConfig SET FirstRun = 0");
            return provider;
        }

        private static void AddRange(string start, string end, string columns = "", string values = "", string server = "scan01")
        {
            // columns and values each start with a comma and are spliced into the SQL text, while
            // server, start and end go in as parameters. For example, ", ScanNow" and ", 1" give
            // INSERT INTO tsysIPScanRanges (Servername, Ipstart, Ipend, ScanNow) VALUES (@server,
            // @start, @end, 1).
            DB.Instance.ExecuteNonQuery($"INSERT INTO tsysIPScanRanges (Servername, Ipstart, Ipend{columns}) VALUES (@server, @start, @end{values})",
                DB.Instance.NewDBParameter("@server", server), DB.Instance.NewDBParameter("@start", start), DB.Instance.NewDBParameter("@end", end));
        }

        private static void Run(ServiceProvider provider)
        {
            // Blocks on the returned task, so the queue is filled before Run returns.
            IpMasterRunner.RunScanProcess(provider.GetRequiredService<IScanConfig>(), provider.GetRequiredService<IDB>(), new WednesdayNoon(),
                provider.GetRequiredService<IAssetFactory>(), provider.GetRequiredService<IFirstRunHelper>()).GetAwaiter().GetResult();
        }

        private static List<string> Queued(ServiceProvider provider)
        {
            var queue = provider.GetRequiredService<IIpWaitQueue>();
            var addresses = new List<string>();
            // Dequeuing until Count is zero leaves the queue empty, so a second call in the same
            // test returns only what was queued in between.
            while (queue.Count > 0)
            {
                addresses.Add(queue.Dequeue().IPToPing);
            }

            return addresses;
        }

        private static DataRow Range()
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                // Reads the first row only; each test that calls it adds a single range.
                return DB.Instance.ExecuteDataset(connection, "SELECT ScanNow, LastScanned FROM tsysIPScanRanges").Rows[0];
            }
        }

        /// <summary>
        /// A queued address stands in the scanning queue that the web console shows (tsysCurrentScans).
        /// </summary>
        [Fact]
        public void AQueuedAddressIsWrittenToTheScanningQueue()
        {
            using (ServiceProvider provider = Start())
            {
                // an address that no other test queues: the scanning queue's maps are static
                AddRange("127.0.0.31", "127.0.0.31", ", ScanNow", ", 1");
                // The server row lets TsysAsServersCache find scan01 once it is refreshed below,
                // before ScanProgressJob writes the queued addresses to tsysCurrentScans.
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysASServers (Servername) VALUES ('scan01')");

                provider.GetRequiredService<IpMasterJob>().Execute(new JobExecutionResultEventArgs());
                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
                    provider.GetRequiredService<IScanConfig>().TsysAsServersCache.Update(connection);
                    provider.GetRequiredService<ScanProgressJob>().Execute(new JobExecutionResultEventArgs());
                    Assert.Contains("127.0.0.31", DB.Instance.ExecuteDataset(connection, "SELECT target FROM tsysCurrentScans WHERE scanserver = 'scan01'").Rows.Cast<DataRow>().Select(row => row[0]));
                }
            }
        }

        [Fact]
        public void IpMasterJobQueuesTheAddressOfARangeMarkedScanNowAndMarksItScanned()
        {
            using (ServiceProvider provider = Start())
            {
                // The range's SSH port travels into the queued entry, as the assertion on SshPort
                // shows.
                AddRange("127.0.0.1", "127.0.0.1", ", ScanNow, SSHPort", ", 1, 2222");

                provider.GetRequiredService<IpMasterJob>().Execute(new JobExecutionResultEventArgs());

                var queue = provider.GetRequiredService<IIpWaitQueue>();
                Assert.Equal(1, queue.Count);
                var queued = queue.Dequeue();
                Assert.Equal("127.0.0.1", queued.IPToPing);
                Assert.Equal(2222, queued.SshPort);
                // The job clears ScanNow and stamps LastScanned on the range it queued.
                Assert.False(Convert.ToBoolean(Range()["ScanNow"]));
                Assert.NotEqual(DBNull.Value, Range()["LastScanned"]);
            }
        }

        [Fact]
        public void OnlyEnabledRangesOfThisServerWhoseRecurrenceOrTodaysTimeHasComeAreQueued()
        {
            using (ServiceProvider provider = Start())
            {
                // Recurring every 60 minutes: last scanned 2 hours ago is due, 10 minutes ago is not.
                AddRange("127.0.0.2", "127.0.0.2", ", Recurring, Minutes, WaitTime, LastScanned", ", 1, 1, 60, '2026-12-16 10:00:00'");
                AddRange("127.0.0.3", "127.0.0.3", ", Recurring, Minutes, WaitTime, LastScanned", ", 1, 1, 60, '2026-12-16 11:50:00'");
                // Recurring every 2 hours (Minutes unset): last scanned 90 minutes ago is not due.
                AddRange("127.0.0.4", "127.0.0.4", ", Recurring, WaitTime, LastScanned", ", 1, 2, '2026-12-16 10:30:00'");
                // Wednesday (Day3) at 11:00, last scanned the day before: due; at 13:00: not yet.
                AddRange("127.0.0.5", "127.0.0.5", ", Day3, Day3Time, LastScanned", ", 1, '2026-01-01 11:00:00', '2026-12-15 11:00:00'");
                AddRange("127.0.0.6", "127.0.0.6", ", Day3, Day3Time", ", 1, '2026-01-01 13:00:00'");
                // Scanned after today's 11:00 already; a Tuesday schedule is not today's.
                AddRange("127.0.0.7", "127.0.0.7", ", Day3, Day3Time, LastScanned", ", 1, '2026-01-01 11:00:00', '2026-12-16 11:01:00'");
                AddRange("127.0.0.8", "127.0.0.8", ", Day2, Day2Time", ", 1, '2026-01-01 08:00:00'");
                // ScanNow on a disabled range, and on a range of another server.
                AddRange("127.0.0.9", "127.0.0.9", ", ScanNow, Enabled", ", 1, 0");
                AddRange("127.0.0.10", "127.0.0.10", ", ScanNow", ", 1", "scan02");

                Run(provider);

                // Comparing whole sequences also checks that each address is queued once and that
                // .2 comes before .5.
                Assert.Equal(new[] { "127.0.0.2", "127.0.0.5" }, Queued(provider));
            }
        }

        [Fact]
        public void AddressesOfTheRangeThatThisServerExcludesAloneOrByRangeAreLeftOut()
        {
            using (ServiceProvider provider = Start())
            {
                AddRange("127.0.0.1", "127.0.0.6", ", ScanNow", ", 1");
                // An exclusion may be a from-to range or a single address, and it applies only to
                // the server named in its row. Here .2 to .3 and .5 are left out, while .6,
                // excluded only for scan02, is still queued.
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysIPExclude (IPAddress, ServerName) VALUES ('127.0.0.2-127.0.0.3', 'scan01')");
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysIPExclude (IPAddress, ServerName) VALUES ('127.0.0.5', 'scan01')");
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysIPExclude (IPAddress, ServerName) VALUES ('127.0.0.6', 'scan02')");

                Run(provider);

                Assert.Equal(new[] { "127.0.0.1", "127.0.0.4", "127.0.0.6" }, Queued(provider));
            }
        }

        [Fact]
        public void WhilePausedNothingIsQueuedAndTheRangeStaysDueUntilResumed()
        {
            using (ServiceProvider provider = Start())
            {
                AddRange("127.0.0.1", "127.0.0.1", ", ScanNow", ", 1");
                // Run is made between cif and cig. The finally makes sure cig is called even if
                // Run throws, so the later Run in this test never starts from the state cif left.
                IpMasterRunner.cif(provider.GetRequiredService<IScanConfig>(), provider.GetRequiredService<IDB>());
                try
                {
                    Run(provider);
                }
                finally
                {
                    IpMasterRunner.cig();
                }

                // Nothing is queued and ScanNow stays set, so the range is still due.
                Assert.Empty(Queued(provider));
                Assert.True(Convert.ToBoolean(Range()["ScanNow"]));

                // The next Run after cig queues the same range.
                Run(provider);

                Assert.Equal(new[] { "127.0.0.1" }, Queued(provider));
            }
        }
    }
}
