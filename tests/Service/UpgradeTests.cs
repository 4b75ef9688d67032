/*
 * Tests the schema upgrade against a new database. Start builds the service container, points the
 * scan configuration, the shared DB.Instance and ServiceStart.ScanConfig at that database, and
 * returns the provider with a connection made from them. The first test runs the full upgrade and
 * then reruns the latest script, and expects schema version 1110 with no gated migration rows. The
 * second test calls the private ExecuteUpgradeQuery through reflection with a hand-made script, to
 * check how a script is split into batches and stripped of comments.
 */
using System.Data;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using PrineMex;
using PrineMex.Config;
using PrineMex.DL.Infrastructure;
using Xunit;

namespace Tests.Service
{
    public class UpgradeTests
    {
        /// <summary>
        /// The caller owns both the provider and the connection handed out through the out
        /// parameter. Each test disposes them in its own using blocks.
        /// </summary>
        private static ServiceProvider Start(out IDbConnection connection)
        {
            string database = ServiceDatabase.Create();
            ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create());
            var config = provider.GetRequiredService<ScanConfiguration>();
            config.ConnectionString = "Data Source=" + database;
            config.ThisServer = "scan01";
            // DB.Instance is set up here before NewDbConnection on the last step, so the
            // connection is made after the singleton is set up.
            DB.Instance.ConnectionString = config.ConnectionString;
            DB.Instance.IsSqlServer = config.IsSqlServer;
            ServiceStart.ScanConfig = config;
            connection = DB.Instance.NewDbConnection();
            return provider;
        }

        [Fact]
        public void UpgradeOfACompactDatabaseRunsNoScript()
        {
            using (ServiceProvider provider = Start(out IDbConnection connection))
            using (connection)
            {
                provider.GetRequiredService<UpgradeManager>().PerformSqlServerUpgrade(connection);
                // Runs on the same connection right after the upgrade. The assertions below
                // therefore hold after both calls together.
                UpgradeManager.RerunLatestUpgradeScript(connection);

                Assert.Equal(1110, System.Convert.ToInt32(DB.Instance.ExecuteScalar(connection, "SELECT Schemaversion FROM tsysConfig")));
                Assert.Equal(0, System.Convert.ToInt32(DB.Instance.ExecuteScalar(connection, "SELECT COUNT(*) FROM tsysGatedMigrations")));
            }
        }

        [Fact]
        public void UpgradeScriptRunsItsBatchesUpToTheLastGoWithoutComments()
        {
            using (ServiceProvider provider = Start(out IDbConnection connection))
            using (connection)
            {
                const string script = "-- first\nINSERT INTO tsysGatedMigrations (FeatureToggle) VALUES ('a--b') /* one\ntwo */\nGO\n go \nINSERT INTO tsysGatedMigrations (FeatureToggle) VALUES ('c')\nGO\nINSERT INTO tsysGatedMigrations (FeatureToggle) VALUES ('after the last GO')";
                // The method is private and static, so it is found with NonPublic | Static and
                // invoked with a null target. Its arguments are the script, a name and the
                // connection.
                typeof(UpgradeManager).GetMethod("ExecuteUpgradeQuery", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { script, "test", connection });

                DataTable rows = DB.Instance.ExecuteDataset(connection, "SELECT FeatureToggle FROM tsysGatedMigrations ORDER BY FeatureToggle");
                // ORDER BY puts 'a--b' before 'c'. The absence of the text after the last GO is
                // what the test checks.
                Assert.Equal(new[] { "a--b", "c" }, rows.Rows.Cast<DataRow>().Select(row => (string)row[0]));
            }
        }
    }
}
