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
    public class VMwareWorkspaceOneUemScanningTests
    {
        [Fact]
        public void WithoutLicenceTheDueTargetIsNotScanned()
        {
            string database = ServiceDatabase.Create();

            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                var config = provider.GetRequiredService<ScanConfiguration>();
                config.ConnectionString = "Data Source=" + database;
                config.ThisServer = "scan01";
                config.LicenseCache = config.BuildLicenseCache();
                DB.Instance.ConnectionString = config.ConnectionString;
                DB.Instance.IsSqlServer = config.IsSqlServer;
                ConfigInitializer.SyncAsServerSettings(config, DB.Instance.NewDbConnection());
                DB.Instance.ExecuteNonQuery("UPDATE tsysConfig SET FirstRun = 0");
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysVMwareWorkspaceOneUemScanningTargets (ScanNow) VALUES (1)");

                provider.GetRequiredService<VMwareWorkspaceOneUemScanningJob>().Execute(new JobExecutionResultEventArgs());

                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
                    Assert.Equal(System.DBNull.Value, DB.Instance.ExecuteScalar(connection, "SELECT LastScanned FROM tsysVMwareWorkspaceOneUemScanningTargets"));
                }
            }
        }
    }
}
