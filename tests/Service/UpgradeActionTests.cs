/*
 * Runs UpgradeActionManager.HandleUpgrade against a new database file. It checks both what the
 * upgrade actions change and that each action that succeeds is recorded in tsysUpgradeActions
 * under the configured service version. Start prepares the shared state: the static
 * ServiceStart.ScanConfig, two servers with recognition on, one recognized device and negotiated
 * terms set. A second HandleUpgrade call then shows that recorded actions are skipped and
 * unrecorded ones run again.
 */
using System;
using System.Data;
using Microsoft.Extensions.DependencyInjection;
using PrineMex;
using PrineMex.BL.Helper;
using PrineMex.Config;
using PrineMex.DL.Infrastructure;
using Xunit;

namespace Tests.Service
{
    public class UpgradeActionTests
    {
        /// <summary>
        /// Runs a scalar query on its own connection and returns the result as an int.
        /// </summary>
        private static int Count(string sql)
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                return Convert.ToInt32(DB.Instance.ExecuteScalar(connection, sql));
            }
        }

        /// <summary>
        /// Two scanning servers with recognition on and a recognized device, under negotiated terms.
        /// </summary>
        private static void Start(ServiceProvider provider)
        {
            ScanConfiguration config = ServiceStart.ScanConfig = ServiceDatabase.Start(provider);
            // Actions are recorded under this version, which the first test counts by.
            config.ServiceVersion = "1.0.0";
            DB.Instance.ExecuteNonQuery("INSERT INTO tsysASServers (Servername, EnableAssetRecognition) VALUES ('scan01', 1)");
            DB.Instance.ExecuteNonQuery("INSERT INTO tsysASServers (Servername, EnableAssetRecognition) VALUES ('scan02', 1)");
            DB.Instance.ExecuteNonQuery("INSERT INTO tblDeviceRecognition (MacAddress, Type, Brand) VALUES ('00:11:22:33:44:55', 6, 'Acme')");
            DB.Instance.ExecuteNonQuery("UPDATE tsysConfig SET NegotiatedTerms = 1");
        }

        /// <summary>
        /// The first start applies the negotiated terms (recognition off on every server, its data
        /// gone) and records each action; a later start runs none of them again.
        /// </summary>
        [Fact]
        public void EachUpgradeActionRunsOnceAndIsRecorded()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                Start(provider);

                provider.GetRequiredService<UpgradeActionManager>().HandleUpgrade();

                Assert.Equal(0, Count("SELECT COUNT(*) FROM tsysASServers WHERE EnableAssetRecognition = 1"));
                Assert.Equal(0, Count("SELECT COUNT(*) FROM tblDeviceRecognition"));
                Assert.Equal(1, Count("SELECT COUNT(*) FROM tsysConfig WHERE NegotiatedTermsSet IS NOT NULL"));
                // Four actions run and are recorded on the first start.
                Assert.Equal(4, Count("SELECT COUNT(*) FROM tsysUpgradeActions WHERE Version = '1.0.0'"));

                // Switches recognition back on, so a rerun of the terms action would show by
                // turning it off again.
                DB.Instance.ExecuteNonQuery("UPDATE tsysASServers SET EnableAssetRecognition = 1");
                provider.GetRequiredService<UpgradeActionManager>().HandleUpgrade();

                // Both servers keep recognition on and no fifth action row appears, so nothing ran
                // twice.
                Assert.Equal(2, Count("SELECT COUNT(*) FROM tsysASServers WHERE EnableAssetRecognition = 1"));
                Assert.Equal(4, Count("SELECT COUNT(*) FROM tsysUpgradeActions"));
            }
        }

        /// <summary>
        /// An action that fails is not recorded, so the next start runs it again; the others run.
        /// </summary>
        [Fact]
        public void AFailedUpgradeActionRunsAgainAtTheNextStart()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                Start(provider);
                // Without this table the CheckNegotiatedTerms action fails, while the other three
                // still succeed.
                DB.Instance.ExecuteNonQuery("DROP TABLE tsysRecognitionQueue");

                provider.GetRequiredService<UpgradeActionManager>().HandleUpgrade();

                Assert.Equal(0, Count("SELECT COUNT(*) FROM tsysUpgradeActions WHERE ActionName = 'CheckNegotiatedTerms'"));
                // Only the three successful actions are recorded.
                Assert.Equal(3, Count("SELECT COUNT(*) FROM tsysUpgradeActions"));

                // Recreating the table lets the action succeed on the next call, which then
                // records it.
                DB.Instance.ExecuteNonQuery("CREATE TABLE tsysRecognitionQueue (QueueID int IDENTITY(1,1) NOT NULL PRIMARY KEY, MacAddress nvarchar(100) NOT NULL, Added datetime NOT NULL)");
                provider.GetRequiredService<UpgradeActionManager>().HandleUpgrade();

                Assert.Equal(1, Count("SELECT COUNT(*) FROM tsysUpgradeActions WHERE ActionName = 'CheckNegotiatedTerms'"));
            }
        }
    }
}
