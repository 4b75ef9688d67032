/*
 * Runs the Workspace One UEM and Chrome OS scanning jobs once each, with a single target marked
 * ScanNow, and checks that without a licence the target's LastScanned stays null.
 */
using System.Data;
using Microsoft.Extensions.DependencyInjection;
using PrineMex;
using PrineMex.Config;
using PrineMex.DL.Infrastructure;
using PrineMex.Jobs;
using PrineMex.Utilities.Jobs;
using Xunit;

namespace Tests.Service
{
    public class ScanningTargetJobsTests
    {
        /// <summary>
        /// Starts the service database, syncs this server's settings, then sets FirstRun to 0 on
        /// every tsysConfig row before any job runs.
        /// </summary>
        private static void Start(ServiceProvider provider)
        {
            ScanConfiguration config = ServiceDatabase.Start(provider);
            ConfigInitializer.SyncAsServerSettings(config, DB.Instance.NewDbConnection());
            DB.Instance.ExecuteNonQuery("UPDATE tsysConfig SET FirstRun = 0");
        }

        private static object LastScanned(string table)
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                // Reads LastScanned from the table's first row; each test inserts exactly one
                // target row.
                return DB.Instance.ExecuteScalar(connection, $"SELECT LastScanned FROM {table}");
            }
        }

        [Fact]
        public void WithoutLicenceTheDueWorkspaceOneTargetIsNotScanned()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                Start(provider);
                // ScanNow 1 makes the target due at once, so a licensed run would have scanned and
                // stamped it.
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysVMwareWorkspaceOneUemScanningTargets (ScanNow) VALUES (1)");

                provider.GetRequiredService<VMwareWorkspaceOneUemScanningJob>().Execute(new JobExecutionResultEventArgs());

                // A null LastScanned shows the job left the target unscanned.
                Assert.Equal(System.DBNull.Value, LastScanned("tsysVMwareWorkspaceOneUemScanningTargets"));
            }
        }

        [Fact]
        public void WithoutLicenceTheDueChromeOsTargetIsNotScanned()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                Start(provider);
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysChromeOsScanningTargets (ScanNow) VALUES (1)");

                provider.GetRequiredService<ChromeOsScanningJob>().Execute(new JobExecutionResultEventArgs());

                Assert.Equal(System.DBNull.Value, LastScanned("tsysChromeOsScanningTargets"));
            }
        }
    }
}
