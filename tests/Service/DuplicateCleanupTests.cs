using System;
using System.Data;
using Microsoft.Extensions.DependencyInjection;
using PrineMex;
using PrineMex.DL.Infrastructure;
using PrineMex.IBL.DatabaseCleaning;
using PrineMex.Utilities.Jobs;
using Service.Jobs;
using Xunit;

namespace Tests.Service
{
    public class DuplicateCleanupTests
    {
        private static int Count(string sql)
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                return Convert.ToInt32(DB.Instance.ExecuteScalar(connection, sql));
            }
        }

        /// <summary>
        /// Asset 1 holds software 10 version 1.0 three times, version 2.0 once, a history entry
        /// twice and a Mac application twice; asset 2 holds software 10 version 1.0 once.
        /// </summary>
        private static void AddSoftware()
        {
            foreach (string row in new[] { "1, 10, '1.0'", "1, 10, '1.0'", "1, 10, '1.0'", "1, 10, '2.0'", "2, 10, '1.0'" })
            {
                DB.Instance.ExecuteNonQuery($"INSERT INTO tblSoftware (AssetID, softID, softwareVersion) VALUES ({row})");
            }

            for (int i = 0; i < 2; i++)
            {
                DB.Instance.ExecuteNonQuery("INSERT INTO tblSoftwareHist (AssetID, softid, softwareVersion, Installdate, Action, Lastchanged) VALUES (1, 10, '1.0', '20240101', 1, '2024-01-02 10:00:00')");
                DB.Instance.ExecuteNonQuery("INSERT INTO tblMacApplications (AssetID, softID, Version) VALUES (1, 11, '5')");
            }

            DB.Instance.ExecuteNonQuery("INSERT INTO tblSoftwareHist (AssetID, softid, softwareVersion, Installdate, Action, Lastchanged) VALUES (1, 10, '1.0', '20240101', 2, '2024-02-02 10:00:00')");
        }

        /// <summary>
        /// Without a licence that grants the features the job leaves the duplicates.
        /// </summary>
        [Fact]
        public void DuplicateCleanupJobRunsBehindTheLicence()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                ServiceStart.ScanConfig = ServiceDatabase.Start(provider);
                AddSoftware();

                provider.GetRequiredService<DuplicateCleanupJob>().Execute(new JobExecutionResultEventArgs());

                Assert.Equal(5, Count("SELECT COUNT(*) FROM tblSoftware"));
            }
        }

        /// <summary>
        /// One row of each set of an asset's alike software, history and Mac application rows
        /// stays, the first one; another version, action or asset is no duplicate.
        /// </summary>
        [Fact]
        public void OneRowOfEachSetOfDuplicatesStays()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                ServiceStart.ScanConfig = ServiceDatabase.Start(provider);
                AddSoftware();

                Assert.Equal(4, provider.GetRequiredService<IDuplicatesCleanup>().CleanUp());

                Assert.Equal(3, Count("SELECT COUNT(*) FROM tblSoftware"));
                Assert.Equal(1, Count("SELECT COUNT(*) FROM tblSoftware WHERE AssetID = 1 AND softwareVersion = '1.0' AND SoftwareID = 1"));
                Assert.Equal(2, Count("SELECT COUNT(*) FROM tblSoftwareHist"));
                Assert.Equal(1, Count("SELECT COUNT(*) FROM tblMacApplications"));
                Assert.Equal(0, provider.GetRequiredService<IDuplicatesCleanup>().CleanUp());
            }
        }
    }
}
