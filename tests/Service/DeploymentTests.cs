using System;
using System.Data;
using System.Diagnostics;
using System.Threading;
using Microsoft.Extensions.DependencyInjection;
using PrineMex;
using PrineMex.Config;
using PrineMex.DL.Infrastructure;
using PrineMex.Deployment;
using PrineMex.Domain.Deployment;
using PrineMex.Domain.Scanning;
using PrineMex.Jobs;
using PrineMex.Utilities.Jobs;
using Xunit;

namespace Tests.Service
{
    public class DeploymentTests
    {
        /// <summary>
        /// Points both the configuration and the static DB.Instance at the same new database, so
        /// LogRow reads the tables the jobs write to.
        /// </summary>
        private static ScanConfiguration NewConfig(ServiceProvider provider)
        {
            var config = provider.GetRequiredService<ScanConfiguration>();
            config.ConnectionString = "Data Source=" + ServiceDatabase.Create();
            config.ThisServer = "scan01";
            config.MaxDeploymentThreads = 4;
            DB.Instance.ConnectionString = config.ConnectionString;
            DB.Instance.IsSqlServer = config.IsSqlServer;
            return config;
        }

        /// <summary>
        /// Loops drives the process job in the tests below: with 0 the deployment is requeued with
        /// Loops 1, and with 20 it is ended with a timeout log.
        /// </summary>
        private static DeploymentPackage NewPackage(int loops)
        {
            return new DeploymentPackage
            {
                PackageID = 7,
                PackageName = "Editor",
                Guid = Guid.NewGuid().ToString(),
                ThisScanningAsset = new ScanningAsset { AssetID = "3", AssetName = "pc1", ScanDestination = "127.0.0.1" },
                Timeout = 600,
                Loops = loops
            };
        }

        /// <summary>
        /// Polls every 100 ms until a log row appears or the wait runs out, then returns null. With
        /// 0 the do loop still reads once, so the row must already exist. More than one row fails
        /// the test.
        /// </summary>
        private static DataRow LogRow(int waitMilliseconds)
        {
            var watch = Stopwatch.StartNew();
            do
            {
                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
                    DataTable rows = DB.Instance.ExecuteDataset(connection, "SELECT * FROM tsysPackageLogs");
                    if (rows.Rows.Count > 0)
                    {
                        Assert.Equal(1, rows.Rows.Count);
                        return rows.Rows[0];
                    }
                }

                Thread.Sleep(100);
            }
            while (watch.ElapsedMilliseconds < waitMilliseconds);

            return null;
        }

        private static void QueueDue(ScanConfiguration config, DeploymentPackage package)
        {
            var queues = config.PackageDeploymentQueues;
            // The key is one second in the past in ticks, so the process job treats the package as
            // due now. The package is also listed in PackageProcessList, which is kept on requeue
            // and emptied when the deployment ends.
            queues.DeploymentProcessPriorityQueue.Add(DateTime.Now.AddSeconds(-1).Ticks, package);
            queues.PackageProcessList.Add(package);
        }

        [Fact]
        public void DeployerLogsAScheduledPackageThatCantBeStartedOnItsAssetAndEndsIt()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                ScanConfiguration config = NewConfig(provider);
                config.PackageDeploymentQueues.PackageScheduleList.Add(NewPackage(0));

                provider.GetRequiredService<DeploymentDeployerJob>().Execute(new JobExecutionResultEventArgs());

                DataRow row = LogRow(0);
                Assert.Equal(3, Convert.ToInt32(row["AssetID"]));
                Assert.Equal(7, Convert.ToInt32(row["PackageID"]));
                Assert.Equal(-1, Convert.ToInt32(row["Errorcode"]));
                Assert.False(Convert.ToBoolean(row["Success"]));
                Assert.Contains("network path was not found", row["Errormessage"].ToString());
                Assert.Empty(config.PackageDeploymentQueues.PackageScheduleList);
                Assert.Null(config.PackageDeploymentQueues.DeploymentProcessPriorityQueue.Peek());
            }
        }

        [Fact]
        public void ProcessRequeuesADueDeploymentWhoseAssetDoesNotAnswerATwentiethOfItsTimeoutLater()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                ScanConfiguration config = NewConfig(provider);
                DeploymentPackage package = NewPackage(0);
                QueueDue(config, package);

                provider.GetRequiredService<DeploymentProcessJob>().Execute(new JobExecutionResultEventArgs());

                var queues = config.PackageDeploymentQueues;
                var watch = Stopwatch.StartNew();
                // The requeue may land after Execute returns, so Peek is polled for up to 10 s
                // while it is still null.
                while (queues.DeploymentProcessPriorityQueue.Peek() == null && watch.ElapsedMilliseconds < 10000)
                {
                    Thread.Sleep(50);
                }

                var next = queues.DeploymentProcessPriorityQueue.Peek();
                Assert.NotNull(next);
                Assert.Equal(package.Guid, next.Value.Value.Guid);
                Assert.Equal(1, next.Value.Value.Loops);
                // With Timeout 600 s, a twentieth is 30 s; the 25–31 s range leaves room for the
                // time spent between requeue and this check.
                Assert.InRange(new DateTime(next.Value.Key) - DateTime.Now, TimeSpan.FromSeconds(25), TimeSpan.FromSeconds(31));
                Assert.Single(queues.PackageProcessList);
                Assert.StartsWith("Preliminary checks complete!", LogRow(0)["Errormessage"].ToString());
            }
        }

        [Fact]
        public void ProcessEndsADeploymentAfterTwentyUnansweredPollsWithATimeoutLog()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                ScanConfiguration config = NewConfig(provider);
                QueueDue(config, NewPackage(20));

                provider.GetRequiredService<DeploymentProcessJob>().Execute(new JobExecutionResultEventArgs());

                DataRow row = LogRow(10000);
                Assert.NotNull(row);
                Assert.Equal(-2, Convert.ToInt32(row["Errorcode"]));
                Assert.False(Convert.ToBoolean(row["Success"]));
                Assert.StartsWith("Package timeout reached! The required registry key wasn't found.", row["Errormessage"].ToString());
                Assert.Empty(config.PackageDeploymentQueues.PackageProcessList);
                Assert.Null(config.PackageDeploymentQueues.DeploymentProcessPriorityQueue.Peek());
            }
        }

        [Fact]
        public void TaskHandlerRunsNoMoreDeploymentsThanAllowedAndStartsAWaitingOneWhenOneEnds()
        {
            // The limit is one deployment at a time. Both tasks are created unstarted, so only the
            // handler starts them, and the first one blocks until the gate opens.
            var config = new ScanConfiguration { MaxDeploymentThreads = 1 };
            var handler = new TaskHandler(config);
            var gate = new ManualResetEventSlim();
            var first = new System.Threading.Tasks.Task(() => gate.Wait());
            var second = new System.Threading.Tasks.Task(() => { });

            handler.AddTask(first);
            handler.AddTask(second);

            // The second task must not run within 300 ms while the first holds the only slot;
            // DeploymentThreads counts that one running deployment.
            Assert.False(second.Wait(300));
            Assert.Equal(1, config.DeploymentThreads);
            gate.Set();
            Assert.True(second.Wait(5000));
            // The counter can drop to 0 slightly after the second task finishes, so the test spins
            // for up to 5 s before checking it.
            SpinWait.SpinUntil(() => config.DeploymentThreads == 0, 5000);
            Assert.Equal(0, config.DeploymentThreads);
        }
    }
}
