using System;
using System.Data;
using System.Linq;
using System.Net;
using Microsoft.Extensions.DependencyInjection;
using PrineMex;
using PrineMex.BL.DatabaseCache;
using PrineMex.Config;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.IBL;
using PrineMex.Jobs;
using PrineMex.Utilities.Jobs;
using Xunit;

namespace Tests.Service
{
    /// <summary>
    /// The jobs that run a class of the service on their schedule: directory-scan schedules, the
    /// scan queue table, the configuration refresh and the asset radar's interfaces.
    /// </summary>
    public class ScheduledJobsTests
    {
        private static ScanConfiguration Start(ServiceProvider provider)
        {
            ScanConfiguration config = ServiceStart.ScanConfig = ServiceDatabase.Start(provider);
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                ConfigInitializer.SyncAsServerSettings(config, connection);
                config.TsysAsServersCache.Update(connection);
            }

            return config;
        }

        private static DataRow Row(string sql)
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                DataTable table = DB.Instance.ExecuteDataset(connection, sql);
                return table.Rows.Count == 0 ? null : table.Rows[0];
            }
        }

        private static void Run<T>(ServiceProvider provider) where T : IJobDefinition
        {
            provider.GetRequiredService<T>().Execute(new JobExecutionResultEventArgs());
        }

        /// <summary>
        /// A due directory-path schedule is run: the directory can't be reached here, so its row
        /// is stamped with the error and no longer asked for now.
        /// </summary>
        [Fact]
        public void AdsiScheduleJobRunsTheDueScheduleAndStampsItsRow()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                Start(provider);
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysAdsischedule (Servername, ScanType, ScanTarget, NetbiosDomain, ScanNow) VALUES ('scan01', 2, 'LDAP://OU=PCs,DC=corp,DC=example', 'CORP', 1)");

                Run<AdsiScheduleJob>(provider);

                DataRow schedule = Row("SELECT ScanNow, LastScanned, ErrorText FROM tsysAdsischedule");
                Assert.False(Convert.ToBoolean(schedule["ScanNow"]));
                Assert.NotEqual(DBNull.Value, schedule["LastScanned"]);
                Assert.NotEqual("", schedule["ErrorText"].ToString());
            }
        }

        /// <summary>A schedule that the web console's scanning targets disabled is not run, though asked for now.</summary>
        [Fact]
        public void AdsiScheduleJobLeavesADisabledSchedule()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                Start(provider);
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysAdsischedule (Servername, ScanType, ScanTarget, NetbiosDomain, ScanNow, Enabled) VALUES ('scan01', 2, 'LDAP://OU=PCs,DC=corp,DC=example', 'CORP', 1, 0)");

                Run<AdsiScheduleJob>(provider);

                Assert.Equal(DBNull.Value, Row("SELECT LastScanned FROM tsysAdsischedule")["LastScanned"]);
            }
        }

        /// <summary>
        /// A new scan is written to this server's scan queue table; when the server's ClearQueue
        /// flag is set, the run clears the table and the flag, and the cached row no longer asks
        /// for it.
        /// </summary>
        [Fact]
        public void ScanProgressJobWritesTheQueuedScanAndClearsTheQueueOnce()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                ScanConfiguration config = Start(provider);
                provider.GetRequiredService<IScanProgress>().NewScan("pc7", false, ScanProgressType.Created, "10.1.2.3");

                Run<ScanProgressJob>(provider);

                Assert.Equal("10.1.2.3", Row("SELECT IPAddress FROM tsysCurrentScans WHERE target = 'pc7' AND scanserver = 'scan01'")["IPAddress"]);

                DB.Instance.ExecuteNonQuery("UPDATE tsysASServers SET ClearQueue = 1");
                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
                    config.TsysAsServersCache.Update(connection);
                }

                Run<ScanProgressJob>(provider);

                Assert.Null(Row("SELECT * FROM tsysCurrentScans"));
                Assert.False(config.TsysAsServersCache.ThisServer.ClearQueue);
            }
        }

        /// <summary>
        /// A setting changed in the database after the start reaches the cached server row, and a performance scanning,
        /// Chrome OS or Workspace One target added in the web console meanwhile reaches the cached targets.
        /// </summary>
        [Fact]
        public void ConfigRefreshJobReadsTheChangedServerSettings()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                ScanConfiguration config = Start(provider);
                Assert.Empty(config.PerformanceCounterTargetsCache.CachedItems);
                DB.Instance.ExecuteNonQuery("UPDATE tsysASServers SET EnableAssetRecognition = 1 WHERE Servername = 'scan01'");
                DB.Instance.ExecuteNonQuery("INSERT INTO tblPerformanceCounterTargets (Name, TargetGroupType) VALUES ('added later', 3)");
                Assert.Empty(config.ChromeOsScanningTargetCache.CachedItems);
                Assert.Empty(config.VMwareWorkspaceOneUemScanningTargetCache.CachedItems);
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysChromeOsScanningTargets (ScanNow) VALUES (1)");
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysVMwareWorkspaceOneUemScanningTargets (ScanNow) VALUES (1)");
                Assert.False(config.TsysAsServersCache.ThisServer.EnableAssetRecognition);

                Run<ConfigRefreshJob>(provider);

                Assert.True(config.TsysAsServersCache.ThisServer.EnableAssetRecognition);
                Assert.Equal("added later", config.PerformanceCounterTargetsCache.CachedItems.Single().Name);
                Assert.True(config.ChromeOsScanningTargetCache.CachedItems.Single().IsScanNow());
                Assert.True(config.VMwareWorkspaceOneUemScanningTargetCache.CachedItems.Single().IsScanNow());
            }
        }

        /// <summary>
        /// This server's interfaces as last read replace its rows of the asset radar's list; an
        /// interface still there keeps the Enabled that the web console set.
        /// </summary>
        [Fact]
        public void SyncNetworkInterfacesJobWritesThisServersInterfaces()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                ScanConfiguration config = Start(provider);
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysAssetRadarInterfaces (Servername, IpAddress, SubnetMask) VALUES ('scan01', '10.9.9.9', '255.0.0.0')");
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysAssetRadarInterfaces (Servername, IpAddress, SubnetMask, Enabled) VALUES ('scan01', '192.168.5.21', '255.255.0.0', 1)");
                config.LocalIpAddresses.Clear();
                config.LocalIpAddresses.Add(new Ipv4AndMask(IPAddress.Parse("192.168.5.20"), IPAddress.Parse("255.255.255.0")));
                config.LocalIpAddresses.Add(new Ipv4AndMask(IPAddress.Parse("192.168.5.21"), IPAddress.Parse("255.255.255.0")));

                Run<SyncNetworkInterfacesJob>(provider);

                using (DataTable rows = DB.Instance.ExecuteDataset("SELECT IpAddress, SubnetMask, Enabled FROM tsysAssetRadarInterfaces ORDER BY IpAddress"))
                {
                    Assert.Equal(new object[] { "192.168.5.20", "255.255.255.0", false, "192.168.5.21", "255.255.255.0", true },
                        rows.Rows.Cast<DataRow>().SelectMany(row => row.ItemArray).Select(value => value is long flag ? (object)(flag != 0) : value));
                }
            }
        }
    }
}
