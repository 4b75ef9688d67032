/*
 * Tests performance counter scanning against the service database. Each test inserts assets,
 * performance counter targets and their asset links or group filters, calls Scan on a connection,
 * and checks what IComputerWaitQueue holds. The cases are: only this server's assets are queued;
 * an enabled target is queued only after its interval has passed; dynamic group filters pick the
 * assets; and a scan stamped by WritePerformanceCounters keeps its asset out of the queue. The
 * first and last cases also read back what was written: the recorded target run, and counter rows
 * in the charts' units.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using PrineMex;
using PrineMex.BL;
using PrineMex.DL.Infrastructure;
using PrineMex.Interfaces;
using PrineMex.Queue;
using PrineMex.Utilities;
using Xunit;

namespace Tests.Service
{
    public class PerformanceCounterScanningTests
    {
        [Fact]
        public void ADueTargetQueuesItsAssetsOfThisServerOnceAndRecordsItsRun()
        {
            // Each test builds its own provider and starts the service database from it before
            // inserting rows through DB.Instance.
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                ServiceDatabase.Start(provider);
                DB.Instance.ExecuteNonQuery("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Scanserver) VALUES ('pc1', 'pc1', -1, 'scan01')");
                DB.Instance.ExecuteNonQuery("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Scanserver) VALUES ('pc2', 'pc2', -1, 'scan02')");
                DB.Instance.ExecuteNonQuery("INSERT INTO tblPerformanceCounterTargets (Name, TargetGroupType) VALUES ('all', 3)");
                // Links every asset to target 1, the only target inserted here.
                DB.Instance.ExecuteNonQuery("INSERT INTO tblPerformanceCounterTargetAssets (PerformanceCounterTargetId, AssetID) SELECT 1, AssetID FROM tblAssets");
                var scanning = provider.GetRequiredService<IPerformanceCounterScanning>();
                var queue = provider.GetRequiredService<IComputerWaitQueue>();

                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
                    scanning.Scan(connection);
                    // A second Scan straight after the first must add nothing, which the count of
                    // 1 below checks.
                    scanning.Scan(connection);

                    Assert.Equal(1, queue.Count);
                    Assert.Equal("pc1", queue.Dequeue().AssetName);
                    // The run is recorded per target and scan server, with an empty ErrorText when
                    // nothing failed.
                    Assert.Equal(string.Empty, DB.Instance.ExecuteScalar(connection, "SELECT ErrorText FROM tblPerformanceCounterTargetScans WHERE PerformanceCounterTargetId = 1 AND ScanServer = 'scan01'"));
                }
            }
        }

        [Fact]
        public void AnEnabledTargetIsDueOnceItsIntervalHasPassedSinceItsLastRunAndADisabledOneNever()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                ServiceDatabase.Start(provider);
                foreach (string name in new[] { "pc1", "pc2", "pc3" })
                    DB.Instance.ExecuteNonQuery($"INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Scanserver) VALUES ('{name}', '{name}', -1, 'scan01')");
                // as the web console saves them: every 15 minutes, enabled or switched off
                DB.Instance.ExecuteNonQuery("INSERT INTO tblPerformanceCounterTargets (Name, TargetGroupType, Interval, Enabled) VALUES ('recent', 3, 15, 1), ('due', 3, 15, 1), ('off', 3, 15, 0)");
                // Links asset n to target n, so pc1 goes with 'recent', pc2 with 'due' and pc3
                // with 'off'; this relies on both identity columns starting at 1.
                DB.Instance.ExecuteNonQuery("INSERT INTO tblPerformanceCounterTargetAssets (PerformanceCounterTargetId, AssetID) SELECT AssetID, AssetID FROM tblAssets");
                // Uses the database clock so that the last-run offsets below count from the same
                // time the scan sees.
                var now = provider.GetRequiredService<IDateTimeService>().GetDatabaseDateTime();
                // 'recent' last ran 14 minutes ago, under its 15-minute interval, and 'due' ran 16
                // minutes ago, past it. 'off' has no run at all but is disabled, so only pc2
                // should be queued.
                DB.Instance.ExecuteNonQuery("INSERT INTO tblPerformanceCounterTargetScans (PerformanceCounterTargetId, ScanServer, Lastscanned) VALUES (1, 'scan01', @recent), (2, 'scan01', @due)",
                    DB.Instance.NewDBParameter("@recent", now.AddMinutes(-14)), DB.Instance.NewDBParameter("@due", now.AddMinutes(-16)));
                var queue = provider.GetRequiredService<IComputerWaitQueue>();

                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
                    provider.GetRequiredService<IPerformanceCounterScanning>().Scan(connection);

                    Assert.Equal(1, queue.Count);
                    Assert.Equal("pc2", queue.Dequeue().AssetName);
                }
            }
        }

        [Fact]
        public void ADynamicGroupTargetQueuesTheAssetsThatMatchItsFilters()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                ServiceDatabase.Start(provider);
                foreach (string name in new[] { "pc1", "pc3" })
                    DB.Instance.ExecuteNonQuery($"INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Scanserver) VALUES ('{name}', '{name}', -1, 'scan01')");
                // Gives pc1 the Custom1 value "perf lab" and pc3 "office"; the filter value 'lab'
                // below tells the two apart.
                DB.Instance.ExecuteNonQuery("INSERT INTO tblAssetCustom (AssetID, Custom1) SELECT AssetID, CASE AssetName WHEN 'pc1' THEN 'perf lab' ELSE 'office' END FROM tblAssets");
                DB.Instance.ExecuteNonQuery("INSERT INTO tblAssetGroups (AssetGroup, Dynamic) VALUES ('lab', 1)");
                // One filter row on the newest group; the expected result has it matching pc1's
                // "perf lab" and not pc3's "office".
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysAssetGroupFilter (AssetGroupID, Compare, Operator, Comparevalue) SELECT MAX(AssetGroupID), 19, 3, 'lab' FROM tblAssetGroups");
                // as the web console stores an asset group target (TargetGroupType 1)
                DB.Instance.ExecuteNonQuery("INSERT INTO tblPerformanceCounterTargets (Name, TargetGroupType, AssetGroupId) SELECT 'lab', 1, MAX(AssetGroupID) FROM tblAssetGroups");
                var queue = provider.GetRequiredService<IComputerWaitQueue>();

                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
                    provider.GetRequiredService<IPerformanceCounterScanning>().Scan(connection);

                    Assert.Equal(1, queue.Count);
                    Assert.Equal("pc1", queue.Dequeue().AssetName);
                }
            }
        }

        /// <summary>
        /// A target's asset is queued with the target's metrics (here CPU and memory); its counters, as WMI's
        /// performance classes give them, become rows in the charts' units, and the stamped scan keeps the asset out
        /// of the queue for five minutes.
        /// </summary>
        [Fact]
        public void AQueuedAssetsCountersOfItsTargetsMetricsAreWrittenAndItsScanIsStamped()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                ServiceDatabase.Start(provider);
                DB.Instance.ExecuteNonQuery("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Scanserver) VALUES ('pc1', 'pc1', -1, 'scan01')");
                // Interval 0 makes the target due on every Scan, so only the stamped asset scan
                // can keep pc1 out of the second run.
                DB.Instance.ExecuteNonQuery("INSERT INTO tblPerformanceCounterTargets (Name, TargetGroupType, Metrics, Interval) VALUES ('cpu', 3, 512, 0)");
                DB.Instance.ExecuteNonQuery("INSERT INTO tblPerformanceCounterTargetAssets (PerformanceCounterTargetId, AssetID) VALUES (1, 1)");
                // WMI results keyed by class name, each row a property dictionary: two processor
                // instances, and one memory row whose Name is null.
                var wmi = new Dictionary<string, IEnumerable<IDictionary<string, object>>>
                {
                    ["Win32_PerfFormattedData_PerfOS_Processor"] = new[] { new Dictionary<string, object> { ["Name"] = "_Total", ["PercentProcessorTime"] = 37UL }, new Dictionary<string, object> { ["Name"] = "0", ["PercentProcessorTime"] = 12UL } },
                    ["Win32_PerfFormattedData_PerfOS_Memory"] = new[] { new Dictionary<string, object> { ["Name"] = null, ["PercentCommittedBytesInUse"] = 64U } }
                };
                var scanning = provider.GetRequiredService<IPerformanceCounterScanning>();
                var queue = provider.GetRequiredService<IComputerWaitQueue>();

                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
                    scanning.Scan(connection);
                    var asset = queue.Dequeue();
                    ((ComputerScanning)provider.GetRequiredService<IComputerScanning>()).WritePerformanceCounters(asset, wmiClass => wmi[wmiClass], connection);
                    // The target is still due (interval 0), so the empty queue below shows that
                    // the stamped scan held pc1 back.
                    scanning.Scan(connection);

                    Assert.Equal(0, queue.Count);
                    DataTable rows = DB.Instance.ExecuteDataset(connection, "SELECT Metric, Identifier, Value FROM tblPerformanceCountersScan WHERE AssetId = 1 ORDER BY Metric, Identifier");
                    // Each row reads "Metric Identifier Value": metric 1 for each processor
                    // instance, ordered "0" before "_Total", and metric 2 for memory. The memory
                    // row has an empty identifier, which matches its null Name.
                    Assert.Equal(new[] { "1 0 12", "1 _Total 37", "2  64" }, rows.Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1] + " " + r[2]).ToArray());
                }
            }
        }
    }
}
