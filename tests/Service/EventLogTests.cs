/*
 * Exercises the event log scanning service against a freshly started database: the schedule job
 * that queues due computers, the scan of one asset, the conversion of event times to and from DMTF
 * strings, the filter operators, the ignore rules and the alert matching. Every test builds its
 * own service provider and runs the local Start helper first. That helper adds the last-scanned
 * events and this server's settings on top of ServiceDatabase.Start.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using Microsoft.Extensions.DependencyInjection;
using PrineMex;
using PrineMex.BL.DatabaseCache;
using PrineMex.Config;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.Domain.Scanning;
using PrineMex.Interfaces;
using PrineMex.Jobs;
using PrineMex.Queue;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.Jobs;
using Xunit;

namespace Tests.Service
{
    public class EventLogTests
    {
        /// <summary>
        /// Loads the last-scanned events, syncs the scan server settings and only then refreshes
        /// TsysAsServersCache over the same connection, so the cache is read after the sync has
        /// run.
        /// </summary>
        private static ScanConfiguration Start(ServiceProvider provider)
        {
            ScanConfiguration config = ServiceDatabase.Start(provider);
            config.InitLastScannedEvents(null, DB.Instance);
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                ConfigInitializer.SyncAsServerSettings(config, connection);
                config.TsysAsServersCache.Update(connection);
            }

            return config;
        }

        /// <summary>
        /// Returns only the first row of the result, or null when the query finds none, so a test
        /// can assert on absence without indexing into an empty Rows collection.
        /// </summary>
        private static DataRow Row(string sql)
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                DataTable table = DB.Instance.ExecuteDataset(connection, sql);
                return table.Rows.Count == 0 ? null : table.Rows[0];
            }
        }

        [Fact]
        public void ScheduleJobQueuesTheDueComputerAndStampsItsRow()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                Start(provider);
                // The target is this machine's own name, passed as a parameter, and ScanNow is set
                // so the row is due on the first pass.
                DB.Instance.ExecuteNonQuery("INSERT INTO tsyslogschedule (Servername, ScanType, ScanTarget, NetbiosDomain, ScanNow) VALUES ('scan01', 1, @target, 'WORKGROUP', 1)", DB.Instance.NewDBParameter("@target", Environment.MachineName));

                provider.GetRequiredService<EventLogScheduleJob>().Execute(new JobExecutionResultEventArgs());

                // Dequeue takes the one queued computer off the queue, so the second pass below
                // starts from an empty queue and a Count of 0 afterwards means nothing new was
                // added.
                ScanningAsset queued = provider.GetRequiredService<IComputerWaitQueue>().Dequeue();
                Assert.Equal(Environment.MachineName, queued.AssetName);
                Assert.Equal(ScanMethod.EventLogSchedule, queued.ScanMethod);
                // After the pass the row has ScanNow cleared, LastScanned set and ErrorText left
                // as an empty string rather than NULL. tsysupdate.LogSchedule gets a timestamp as
                // well.
                DataRow schedule = Row("SELECT ScanNow, LastScanned, ErrorText FROM tsyslogschedule");
                Assert.False(Convert.ToBoolean(schedule["ScanNow"]));
                Assert.NotEqual(DBNull.Value, schedule["LastScanned"]);
                Assert.Equal(string.Empty, schedule["ErrorText"]);
                Assert.NotEqual(DBNull.Value, Row("SELECT LogSchedule FROM tsysupdate")["LogSchedule"]);

                // A second pass inside the interval leaves the row and the queue alone.
                DB.Instance.ExecuteNonQuery("UPDATE tsyslogschedule SET IntervalMinutes = 60");
                provider.GetRequiredService<EventLogScheduleJob>().Execute(new JobExecutionResultEventArgs());
                Assert.Equal(0, provider.GetRequiredService<IComputerWaitQueue>().Count);
            }
        }

        [Fact]
        public void AnUnreachableAssetStoresNoEventsButStampsTheSectionsLastScan()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                Start(provider);
                // SectionLastScannedTimes starts empty, so the key 64 found afterwards can only
                // have been added by the scan.
                var asset = new ScanningAsset { AssetID = "5", AssetName = Environment.MachineName, ScanMethod = ScanMethod.EventLogSchedule, SectionLastScannedTimes = new Dictionary<int, SectionLastScan>() };
                // The Id of the "eventlog" wait-time entry is what the scan stamps: the assertions
                // below find 64 both as CFGcode in TsysLastscan for asset 5 and as the key in
                // SectionLastScannedTimes.
                asset.TblWaitTime["eventlog"] = new TsysWaitTimeCachedRow { Id = 64, WaitDays = 1 };

                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
                    provider.GetRequiredService<IEventLogScanning>().LsEventLog(asset, "EVENTLOG", connection);
                }

                // No bias is read and no tblNtlog row is written, yet the section is still stamped
                // as scanned.
                Assert.Null(asset.Bias);
                Assert.Equal(0L, Convert.ToInt64(Row("SELECT COUNT(*) AS n FROM tblNtlog")["n"]));
                Assert.Equal(64, Convert.ToInt32(Row("SELECT CFGcode FROM TsysLastscan WHERE AssetID = 5")["CFGcode"]));
                Assert.True(asset.SectionLastScannedTimes.ContainsKey(64));
            }
        }

        [Fact]
        public void EventTimesTakeTheBiasOnlyFromVistaOnAndGoBackUnshiftedIntoTheQuery()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                Start(provider);
                IEventLogScanning scanning = provider.GetRequiredService<IEventLogScanning>();

                // With the flag true, the bias string is added to the time in minutes: 08:00 plus
                // 60 gives 09:00, and 08:00 minus 300 gives 03:00. With the flag false, the time
                // is taken as written, and both the +060 offset and the bias are ignored.
                Assert.Equal(new DateTime(2024, 3, 5, 9, 0, 0), scanning.EventLogToDateTime("20240305080000.000000-000", true, "+60"));
                Assert.Equal(new DateTime(2024, 3, 5, 3, 0, 0), scanning.EventLogToDateTime("20240305080000.000000-000", true, "-300"));
                Assert.Equal(new DateTime(2024, 3, 5, 8, 0, 0), scanning.EventLogToDateTime("20240305080000.000000+060", false, "+60"));
                // A string whose minute, second, fraction and offset fields are asterisks still
                // yields 08:00, even with an empty bias.
                Assert.Equal(new DateTime(2024, 3, 5, 8, 0, 0), scanning.EventLogToDateTime("2024030508****.******+***", true, string.Empty));
                // The reverse conversion subtracts the bias when the flag is true, so 09:00 minus
                // 60 gives 08:00 with offset -000. When the flag is false it keeps 09:00 and
                // appends the bias itself as the offset. Both fill the fraction with 999999.
                Assert.Equal("20240305080000.999999-000", EventLogScanning.EventlogToDmtfDateTime(new DateTime(2024, 3, 5, 9, 0, 0), true, "+60"));
                Assert.Equal("20240305090000.999999+60", EventLogScanning.EventlogToDmtfDateTime(new DateTime(2024, 3, 5, 9, 0, 0), false, "+60"));
            }
        }

        [Fact]
        public void OperatorsCompareEqualityWithoutCaseAndContainmentWithCase()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                Start(provider);
                IEventLogScanning scanning = provider.GetRequiredService<IEventLogScanning>();

                // The text to test is the last argument and the compare value the middle one.
                // Operator 1 is equality without case, so "Disk" matches "disk" but "Disk full"
                // does not; operator 2 is its negation.
                Assert.True(scanning.CheckOperator(1, "disk", "Disk"));
                Assert.False(scanning.CheckOperator(1, "disk", "Disk full"));
                Assert.False(scanning.CheckOperator(2, "disk", "DISK"));
                Assert.True(scanning.CheckOperator(2, "disk", "Disk full"));
                // Operator 3 is containment with case: "Disk full" contains "Disk" but not "disk".
                // Operator 4 is its negation, true for "disk" and false for "full".
                Assert.False(scanning.CheckOperator(3, "disk", "Disk full"));
                Assert.True(scanning.CheckOperator(3, "Disk", "Disk full"));
                Assert.True(scanning.CheckOperator(4, "disk", "Disk full"));
                Assert.False(scanning.CheckOperator(4, "full", "Disk full"));
                // Operator 5 gives false even for two identical strings.
                Assert.False(scanning.CheckOperator(5, "Disk full", "Disk full"));
            }
        }

        [Fact]
        public void IgnoreRulesMatchTheSourceWithoutCaseAndAnyCodeOrTheirOwn()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                Start(provider);
                // A rule with event code 0 ignores any code of its source, so the Disk rule covers
                // code 51; the Tcpip rule covers only its own code 7.
                DB.Instance.ExecuteNonQuery("INSERT INTO tsyseventignore (Sourcename, Eventcode) VALUES ('Disk', 0)");
                DB.Instance.ExecuteNonQuery("INSERT INTO tsyseventignore (Sourcename, Eventcode) VALUES ('Tcpip', 7)");
                IEventLogScanning scanning = provider.GetRequiredService<IEventLogScanning>();

                // Source names are compared without case: "DISK" meets the Disk rule and "tcpip"
                // the Tcpip rule, while "Dhcp" has no rule at all.
                Assert.True(scanning.IgnoreEvent(51, "DISK"));
                Assert.True(scanning.IgnoreEvent(7, "tcpip"));
                Assert.False(scanning.IgnoreEvent(8, "Tcpip"));
                Assert.False(scanning.IgnoreEvent(7, "Dhcp"));
            }
        }

        [Fact]
        public void AnEventIsQueuedOnceForEachAlertWhoseFiltersAllPass()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                Start(provider);
                // Alert 1 has two filters, an equality without case on "disk" and a containment
                // with case of "bad block". This event meets both, and only this alert has mail
                // recipients set.
                DB.Instance.ExecuteNonQuery("INSERT INTO tsyseventalerts (Alertname, MailRecipients) VALUES ('disk errors', 'admin@example.test')");
                DB.Instance.ExecuteNonQuery("INSERT INTO tsyseventalertsDetails (AlertID, Compare, Operator, Comparevalue) VALUES (1, 5, 1, 'disk')");
                DB.Instance.ExecuteNonQuery("INSERT INTO tsyseventalertsDetails (AlertID, Compare, Operator, Comparevalue) VALUES (1, 8, 3, 'bad block')");
                // Alert 2 also requires "pc2", which this event and asset do not meet, and alert 3
                // filters on compare field 9; neither is queued.
                DB.Instance.ExecuteNonQuery("INSERT INTO tsyseventalerts (Alertname) VALUES ('other pc')");
                DB.Instance.ExecuteNonQuery("INSERT INTO tsyseventalertsDetails (AlertID, Compare, Operator, Comparevalue) VALUES (2, 5, 1, 'disk')");
                DB.Instance.ExecuteNonQuery("INSERT INTO tsyseventalertsDetails (AlertID, Compare, Operator, Comparevalue) VALUES (2, 1, 1, 'pc2')");
                DB.Instance.ExecuteNonQuery("INSERT INTO tsyseventalerts (Alertname) VALUES ('unknown field')");
                DB.Instance.ExecuteNonQuery("INSERT INTO tsyseventalertsDetails (AlertID, Compare, Operator, Comparevalue) VALUES (3, 9, 1, 'disk')");
                var asset = new ScanningAsset { AssetName = "PC1", Domain = "CORP" };
                var evAlert = new EventLogScanning.EvAlert { Eventcode = "7", Eventtype = "1", Logfile = "System", Sourcename = "Disk", User = string.Empty, Message = "The device has a bad block.", Timegenerated = new DateTime(2024, 3, 5, 9, 0, 0) };

                // CheckAlertEvent reports its matches by adding them to the
                // ConcurrentQueue<EventAlert> taken from the same provider, not through a return
                // value.
                provider.GetRequiredService<IEventLogScanning>().CheckAlertEvent(asset, evAlert);

                ConcurrentQueue<EventAlert> queue = provider.GetRequiredService<ConcurrentQueue<EventAlert>>();
                Assert.True(queue.TryDequeue(out EventAlert alert));
                Assert.Equal("disk errors", alert.Alertname);
                Assert.Equal("admin@example.test", alert.MailRecipients);
                // AssetUnique is built from the domain, a backslash and the asset name.
                Assert.Equal(@"CORP\PC1", alert.AssetUnique);
                Assert.Equal("The device has a bad block.", alert.Message);
                // The queue is empty after one dequeue, which shows the event was queued once, for
                // alert 1 alone.
                Assert.Empty(queue);
            }
        }
    }
}
