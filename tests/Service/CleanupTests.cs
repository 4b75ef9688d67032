using System;
using System.Data;
using System.Diagnostics;
using System.Threading;
using Microsoft.Extensions.DependencyInjection;
using PrineMex;
using PrineMex.Config;
using PrineMex.DL.Infrastructure;
using PrineMex.Jobs;
using PrineMex.Utilities.Jobs;
using Xunit;

namespace Tests.Service
{
    public class CleanupTests
    {
        private static int Count(string sql)
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                return Convert.ToInt32(DB.Instance.ExecuteScalar(connection, sql));
            }
        }

        private static void Sql(string sql, params object[] values)
        {
            var parameters = new IDbDataParameter[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                parameters[i] = DB.Instance.NewDBParameter("@p" + i, values[i]);
            }

            DB.Instance.ExecuteNonQuery(sql, parameters);
        }

        /// <summary>
        /// Server scan01 with the given cleanup settings (tsysASServers columns), read as the start reads them.
        /// </summary>
        private static ScanConfiguration Start(ServiceProvider provider, string settings)
        {
            ScanConfiguration config = ServiceStart.ScanConfig = ServiceDatabase.Start(provider);
            Sql("INSERT INTO tsysASServers (Servername) VALUES ('scan01')");
            Sql("UPDATE tsysASServers SET " + settings);
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                config.TsysConfig.Update(connection);
                config.TsysAsServersCache.Update(connection);
            }

            return config;
        }

        /// <summary>
        /// An asset of scan01 first and last seen the given days ago, with its custom row.
        /// </summary>
        private static int Asset(string name, int daysAgo, bool preventCleanup = false, string type = "0")
        {
            DateTime seen = DateTime.Now.AddDays(-daysAgo);
            Sql("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Domain, IPAddress, Scanserver, Firstseen, Lastseen, LastIPScan) VALUES (@p0, @p0, " + type + ", 'CORP', '10.0.0.1', 'scan01', @p1, @p1, @p1)", name, seen);
            int id = Count("SELECT MAX(AssetID) FROM tblAssets");
            Sql("INSERT INTO tblAssetCustom (AssetID, State, PreventCleanup) VALUES (@p0, 1, @p1)", id, preventCleanup);
            return id;
        }

        /// <summary>
        /// Runs the cleanup job until its first cycle has saved its state, then stops it (the job
        /// loops for as long as the service runs).
        /// </summary>
        private static void RunFirstCycle(ServiceProvider provider)
        {
            var job = new Thread(() => provider.GetRequiredService<CleanUpJob>().Execute(new JobExecutionResultEventArgs())) { IsBackground = true };
            job.Start();
            var watch = Stopwatch.StartNew();
            while (Count("SELECT COUNT(*) FROM tsysCleanupConfiguration WHERE LastCleanup IS NOT NULL") == 0 && watch.Elapsed < TimeSpan.FromSeconds(60))
            {
                Thread.Sleep(200);
            }

            job.Abort();
            Assert.True(watch.Elapsed < TimeSpan.FromSeconds(60), "the cleanup cycle didn't end");
        }

        /// <summary>
        /// The old scan history, section history, the asset not seen for longer than the settings
        /// allow and the unused unique records of the tables chosen go; the recent ones, the asset
        /// that may not be cleaned up, approved software, the unique records of the tables not
        /// chosen and the directory users of a domain that can't be reached stay.
        /// </summary>
        [Fact]
        public void CleanUpJobRemovesWhatItsSettingsSayAndKeepsTheRest()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                Start(provider, "ScanHistoryDays = 30, DELHIST = 1, DELHISTDAYS = 30, DELCOMP = 1, DELCOMPDAYS = 60, RMDIUSER = 1, RMADUSER = 1, UniTableCleanupDays = 1, CleanSoftwareUnis = 1, CleanFeatureUnis = 1");
                int old = Asset("old-pc", 100), kept = Asset("kept-pc", 100, true), recent = Asset("new-pc", 10);
                foreach (int daysAgo in new[] { 40, 5 })
                {
                    Sql("INSERT INTO tblScanHistory (AssetID, ScanMethod, ScanTime) VALUES (@p0, 1, @p1)", recent, DateTime.Now.AddDays(-daysAgo));
                    Sql("INSERT INTO tblSoftwareHist (AssetID, softid, Action, Lastchanged) VALUES (@p0, 1, 1, @p1)", recent, DateTime.Now.AddDays(-daysAgo));
                }

                Sql("INSERT INTO tblMacOSInfo (AssetID) VALUES (@p0)", old);
                Sql("INSERT INTO tblSoftwareUni (SoftID, softwareName, Approved) VALUES (10, 'Old tool', 0), (11, 'Approved tool', 1)");
                Sql("INSERT INTO tblFeatureUni (featuniid, featureName) VALUES (20, 'Old feature'), (21, 'Used feature')");
                Sql("INSERT INTO tblfeature (AssetID, featUniId) VALUES (@p0, 21)", recent);
                Sql("INSERT INTO tblSharesUni (Name, hash) VALUES ('Old share', 'h')");
                Sql("INSERT INTO tblADObjects (sAMAccountName, Domain) VALUES ('jdoe', 'CORP')");
                Sql("INSERT INTO tblADusers (ADObjectID, Username, Userdomain) SELECT MAX(ADObjectID), 'jdoe', 'CORP' FROM tblADObjects");

                RunFirstCycle(provider);

                Assert.Equal(1, Count("SELECT COUNT(*) FROM tblScanHistory"));
                Assert.Equal(1, Count("SELECT COUNT(*) FROM tblSoftwareHist"));
                Assert.Equal(0, Count($"SELECT COUNT(*) FROM tblAssets WHERE AssetID = {old}"));
                Assert.Equal(0, Count($"SELECT COUNT(*) FROM tblMacOSInfo WHERE AssetID = {old}"));
                Assert.Equal(2, Count($"SELECT COUNT(*) FROM tblAssets WHERE AssetID IN ({kept}, {recent})"));
                Assert.Equal(1, Count("SELECT COUNT(*) FROM tblADusers"));
                Assert.Equal(11, Count("SELECT SUM(SoftID) FROM tblSoftwareUni WHERE SoftID >= 10"));
                Assert.Equal(21, Count("SELECT SUM(featuniid) FROM tblFeatureUni"));
                Assert.Equal(1, Count("SELECT COUNT(*) FROM tblSharesUni"));
                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
                    DataRow states = DB.Instance.ExecuteDataset(connection, "SELECT * FROM tsysCleanupConfiguration").Rows[0];
                    foreach (DataColumn column in states.Table.Columns)
                    {
                        if (column.ColumnName != "Servername" && column.ColumnName != "LastCleanup")
                        {
                            Assert.True(Convert.ToInt32(states[column]) != 2 && Convert.ToInt32(states[column]) != 5, column.ColumnName + " failed");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An asset unseen for longer than the days is set non-active and kept; one that may not
        /// be cleaned up stays active.
        /// </summary>
        [Fact]
        public void AnUnusedAssetIsSetNonActiveUnlessItMayNotBeCleanedUp()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                Start(provider, "NACOMP = 1, NACOMPDAYS = 30");
                int idle = Asset("idle-pc", 40), kept = Asset("kept-pc", 40, true);

                RunFirstCycle(provider);

                Assert.Equal(2, Count($"SELECT State FROM tblAssetCustom WHERE AssetID = {idle}"));
                Assert.Equal(1, Count($"SELECT State FROM tblAssetCustom WHERE AssetID = {kept}"));
                Assert.Equal(2, Count("SELECT COUNT(*) FROM tblAssets"));
            }
        }
    }
}
