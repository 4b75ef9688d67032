/*
 * Checks the start-up step that brings this server's row in tsysASServers and the in-memory
 * configuration into line, then the status job and the garbage-collection switch. Each database
 * test makes its own database file and takes the ScanConfiguration from a newly built service
 * provider. It points the shared DB.Instance at that file before calling
 * ConfigInitializer.SyncAsServerSettings. Later checks read the scan01 row back through Row.
 */
using System.Data;
using Microsoft.Extensions.DependencyInjection;
using PrineMex;
using PrineMex.BL;
using PrineMex.Config;
using PrineMex.DL.Infrastructure;
using PrineMex.Jobs;
using PrineMex.Utilities.Jobs;
using Xunit;

namespace Tests.Service
{
    public class StartUpTests
    {
        /// <summary>
        /// DB.Instance is shared by the whole process, so each test that uses it calls this first
        /// to point it at its own file.
        /// </summary>
        private static ScanConfiguration NewConfig(ServiceProvider provider, string database)
        {
            var config = provider.GetRequiredService<ScanConfiguration>();
            config.ConnectionString = "Data Source=" + database;
            config.ThisServer = "scan01";
            config.ServiceVersion = "1.0";
            DB.Instance.ConnectionString = config.ConnectionString;
            DB.Instance.IsSqlServer = config.IsSqlServer;
            return config;
        }

        /// <summary>
        /// Reads one column of the scan01 row as an int; the column name is put into the SQL text
        /// as given.
        /// </summary>
        private static int Row(string column)
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                return System.Convert.ToInt32(DB.Instance.ExecuteScalar(connection, $"SELECT {column} FROM tsysASServers WHERE Servername = 'scan01'"));
            }
        }

        [Fact]
        public void FirstStartWritesTheServerRowFromTheServiceCollection()
        {
            string database = ServiceDatabase.Create();

            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                ScanConfiguration config = NewConfig(provider, database);
                // The provider hands out one object for both the concrete configuration and
                // IScanConfig, so a change made through either is seen through the other.
                Assert.Same(config, provider.GetRequiredService<IScanConfig>());
                Assert.False(config.IsSqlServer);

                // With no scan01 row yet, the sync creates one; the values checked below are what
                // it writes, and it also adds an LDAP config row for the server.
                ConfigInitializer.SyncAsServerSettings(config, DB.Instance.NewDbConnection());

                Assert.Equal(15, Row("ConcurrentThreads"));
                Assert.Equal(1, Row("Mailserver"));
                Assert.Equal(2, Row("IsAssetRadarEnabled"));
                Assert.Equal("scan01", config.TsysAsServersCache.ThisServer.Servername);
                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
                    Assert.Equal(1, System.Convert.ToInt32(DB.Instance.ExecuteScalar(connection, "SELECT COUNT(*) FROM tsysLdapConfig WHERE Servername = 'scan01'")));
                }
            }
        }

        [Fact]
        public void NextStartAppliesTheStoredSettingsWithTheCompactLimits()
        {
            string database = ServiceDatabase.Create();

            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                ScanConfiguration config = NewConfig(provider, database);
                ConfigInitializer.SyncAsServerSettings(config, DB.Instance.NewDbConnection());
                // Stores values beyond the limits, to see what the next sync does with them.
                DB.Instance.ExecuteNonQuery("UPDATE tsysASServers SET ConcurrentThreads = 40, IPScanThreads = 30, MaxDeploymentThreads = 2, Listenport = 9600, Mailserver = 0");

                ConfigInitializer.SyncAsServerSettings(config, DB.Instance.NewDbConnection());

                // The stored 40 comes back as 25 and the stored 2 as 4, while 30 and 9600 pass
                // unchanged; the stored Mailserver 0 is written back as 1.
                Assert.Equal(25, config.ComputerThreads);
                Assert.Equal(30, config.IpScanThreads);
                Assert.Equal(4, config.MaxDeploymentThreads);
                Assert.Equal(9600, config.ListenPort);
                Assert.Equal(1, Row("Mailserver"));
            }
        }

        [Fact]
        public void ServiceStatusJobWritesTheHeartbeatOfThisServer()
        {
            string database = ServiceDatabase.Create();

            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                ScanConfiguration config = NewConfig(provider, database);
                ConfigInitializer.SyncAsServerSettings(config, DB.Instance.NewDbConnection());
                // Two increments give the count the job must write as TotalProcessed.
                config.IncrementTotalProcessed();
                config.IncrementTotalProcessed();

                // A new event args object is enough to run the job once, outside any scheduler.
                provider.GetRequiredService<ServiceStatusJob>().Execute(new JobExecutionResultEventArgs());

                Assert.Equal(2, Row("TotalProcessed"));
                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
                    // LastStatus, Lastupdate and ServiceLastPolled must all be filled by this one
                    // run.
                    Assert.NotEqual(System.DBNull.Value, DB.Instance.ExecuteScalar(connection, "SELECT LastStatus FROM tsysASServers WHERE Servername = 'scan01'"));
                    // the heartbeat the asset radar, scanning queue, first-run and cloud link pages read
                    Assert.NotEqual(System.DBNull.Value, DB.Instance.ExecuteScalar(connection, "SELECT Lastupdate FROM tsysASServers WHERE Servername = 'scan01'"));
                    Assert.NotEqual(System.DBNull.Value, DB.Instance.ExecuteScalar(connection, "SELECT ServiceLastPolled FROM tsysASServers WHERE Servername = 'scan01'"));
                }
            }
        }

        [Fact]
        public void NoGCCollectSettingLeavesOutTheCollectionAfterAScan()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                var config = provider.GetRequiredService<ScanConfiguration>();
                var memoryHelper = provider.GetRequiredService<PrineMex.IBL.IMemoryHelper>();
                config.NoGCCollect = true;
                // Counts only collections of the oldest generation, so a forced full collection
                // raises the count and skipping it leaves the count unchanged.
                int collections = System.GC.CollectionCount(System.GC.MaxGeneration);

                memoryHelper.ForceGarbageCollector();
                Assert.Equal(collections, System.GC.CollectionCount(System.GC.MaxGeneration));

                config.NoGCCollect = false;
                memoryHelper.ForceGarbageCollector();
                Assert.True(System.GC.CollectionCount(System.GC.MaxGeneration) > collections);
            }
        }
    }
}
