/*
 * Tests the warranty lookup. Start makes a new database with one scan server that has warranty
 * scanning enabled and one asset of the given maker and serial number, then refreshes the
 * configuration's server and wait-time caches. Asset wraps that database asset as a Windows
 * ScanningAsset from the factory. The tests pass it to IWarrantyScanning.AddAssetIfNeeded and
 * check the queue. One of them also runs WarrantyScanJob, then waits for the lookup result to be
 * written. Scalar opens its own connection for every query.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Threading;
using Microsoft.Extensions.DependencyInjection;
using PrineMex;
using PrineMex.Config;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain.Scanning;
using PrineMex.Interfaces;
using PrineMex.Jobs;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.Jobs;
using Xunit;

namespace Tests.Service
{
    public class WarrantyTests
    {
        /// <summary>
        /// This server with warranty scanning on, its wait times read, on a new database with one
        /// asset of the given maker and serial number.
        /// </summary>
        private static ScanConfiguration Start(ServiceProvider provider, string manufacturer, string serial)
        {
            ScanConfiguration config = ServiceStart.ScanConfig = ServiceDatabase.Start(provider);
            // The server is named 'scan01', the name the stored configuration uses for this
            // server.
            DB.Instance.ExecuteNonQuery("INSERT INTO tsysASServers (Servername, enableWarrantyScanning) VALUES ('scan01', 1)");
            DB.Instance.ExecuteNonQuery("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('laptop7', 'laptop7', -1)");
            // INSERT ... SELECT adds one custom row for each asset. That is a single row here,
            // because Start inserted just one asset.
            DB.Instance.ExecuteNonQuery("INSERT INTO tblAssetCustom (AssetID, Manufacturer, Serialnumber) SELECT AssetID, @m, @s FROM tblAssets",
                DB.Instance.NewDBParameter("@m", manufacturer), DB.Instance.NewDBParameter("@s", serial));
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                // Both caches are refreshed after the inserts. Without this, the configuration
                // would not see the server row just added or its wait times.
                config.TsysAsServersCache.Update(connection);
                config.TsysWaitTime.Update(connection);
            }

            return config;
        }

        private static ScanningAsset Asset(ServiceProvider provider)
        {
            var asset = provider.GetRequiredService<Ralvorix.Scanning.IAssetFactory>().Create();
            // Rows[0] is the only asset Start inserted.
            asset.AssetID = DB.Instance.ExecuteDataset("SELECT AssetID FROM tblAssets").Rows[0][0].ToString();
            asset.AssetType = AssetTypes.Windows;
            return asset;
        }

        private static object Scalar(string sql)
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                DB.Instance.OpenConn(connection);
                return DB.Instance.ExecuteScalar(connection, sql);
            }
        }

        /// <summary>
        /// An asset of a supported maker is queued, taken from the queue by the warranty job, looked up
        /// at its maker's site (which can't be reached) and the failure stored as its warranty error.
        /// </summary>
        [Fact]
        public void AQueuedLenovoAssetIsLookedUpAndTheUnreachableSiteStoredAsItsError()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                Start(provider, "LENOVO", "PF1ABC23");
                var warranty = provider.GetRequiredService<IWarrantyScanning>();

                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
                    DB.Instance.OpenConn(connection);
                    warranty.AddAssetIfNeeded(Asset(provider), connection);
                    // The same asset is offered twice. The count of 1 below shows that the second
                    // call does not queue a duplicate.
                    warranty.AddAssetIfNeeded(Asset(provider), connection);
                }

                Assert.Equal(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM tsysWarrantyQueue")));

                // Running the job empties the queue, as the next assertion shows.
                provider.GetRequiredService<WarrantyScanJob>().Execute(new JobExecutionResultEventArgs());

                Assert.Equal(0, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM tsysWarrantyQueue")));
                var watch = Stopwatch.StartNew();
                // The last-scan row appears only once the lookup has finished. The loop polls it
                // every 100 ms for at most 20 seconds before the assertions read it.
                while (Scalar("SELECT CFGcode FROM TsysLastscan") == null && watch.Elapsed < TimeSpan.FromSeconds(20))
                {
                    Thread.Sleep(100);
                }

                Assert.Equal("The remote name could not be resolved", Scalar("SELECT Error FROM tblWarranty"));
                Assert.Equal(69, Convert.ToInt32(Scalar("SELECT CFGcode FROM TsysLastscan")));
                // The failed lookup sets no success time, so the column stays DBNull.
                Assert.Equal(DBNull.Value, Scalar("SELECT LastWarrantySuccess FROM tblWarranty"));
            }
        }

        /// <summary>
        /// No lookup is queued for a maker without a warranty site, for a virtual machine's serial
        /// number, nor for a warranty found within the wait time (30 days); one found longer ago is.
        /// </summary>
        [Theory]
        [InlineData("Acme", "PF1ABC23", null, 0)]
        [InlineData("Lenovo", "VMware-42 1a", null, 0)]
        [InlineData("Lenovo", "PF1ABC23", -10, 0)]
        [InlineData("Lenovo", "PF1ABC23", -40, 1)]
        public void OnlyASupportedAssetWhoseWarrantyIsDueIsQueued(string manufacturer, string serial, int? successDaysAgo, int queued)
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                Start(provider, manufacturer, serial);
                // Null means no earlier warranty row. Otherwise, the last try and the last success
                // are both set to that many days before now: -10 falls within the 30-day wait and
                // -40 falls beyond it.
                if (successDaysAgo != null)
                {
                    DateTime success = DateTime.Now.AddDays(successDaysAgo.Value);
                    DB.Instance.ExecuteNonQuery("INSERT INTO tblWarranty (AssetID, LastWarrantyTry, LastWarrantySuccess) SELECT AssetID, @t, @t FROM tblAssets",
                        DB.Instance.NewDBParameter("@t", success));
                }

                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
                    DB.Instance.OpenConn(connection);
                    provider.GetRequiredService<IWarrantyScanning>().AddAssetIfNeeded(Asset(provider), connection);
                }

                Assert.Equal(queued, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM tsysWarrantyQueue")));
            }
        }
    }
}
