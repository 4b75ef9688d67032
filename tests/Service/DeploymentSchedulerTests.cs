/*
 * Seeds one asset, a two-step package, a share and a daily schedule that is a day overdue, then
 * links the package both to that schedule and to a deployment meant to run at once. The schedule
 * job and then the starter job are run, and the test checks what reaches the deployer's queue:
 * both links, with the package's steps, timeout, share path and the asset's IP as destination. It
 * also checks that the schedule's next run moves to the coming 06:00 and that only the run-at-once
 * link is removed.
 */
using System;
using System.Data;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using PrineMex;
using PrineMex.Config;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain.Deployment;
using PrineMex.Jobs;
using PrineMex.Utilities.Jobs;
using Xunit;

namespace Tests.Service
{
    /// <summary>The deployment jobs take the packages and deployments that the web console saves (db/web_g10.sql).</summary>
    public class DeploymentSchedulerTests
    {
        /// <summary>
        /// Opens its own connection for each call and disposes it afterwards, returning the first
        /// column of the first row.
        /// </summary>
        private static object Scalar(string sql)
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                return DB.Instance.ExecuteScalar(connection, sql);
            }
        }

        /// <summary>
        /// Runs one statement on a fresh connection; every seed insert in the test goes through it.
        /// </summary>
        private static void Execute(string sql)
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                DB.Instance.ExecuteNonQuery(connection, sql);
            }
        }

        [Fact]
        public void A_due_schedules_deployment_and_one_to_run_at_once_are_queued_for_the_deployer_with_the_packages_steps()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                // The queued packages are read back from this same configuration once both jobs
                // have run.
                ScanConfiguration config = ServiceDatabase.Start(provider);
                Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress, Domain) VALUES ('pc7', 'pc7', -1, '127.0.0.7', 'office')");
                Execute("INSERT INTO tsysPackages (PackageName, Timeout, RunMode) VALUES ('Editor', 900, -1)");
                // MAX(PackageID) attaches each step to the package just inserted without knowing
                // its generated id; step 2's command is empty, yet StepCount below still expects
                // 2.
                Execute("INSERT INTO tsysPackageSteps (PackageID, StepNumber, StepTypeID, Command) SELECT MAX(PackageID), 1, 1, 'setup.exe /s' FROM tsysPackages");
                Execute("INSERT INTO tsysPackageSteps (PackageID, StepNumber, StepTypeID, Command) SELECT MAX(PackageID), 2, 4, '' FROM tsysPackages");
                Execute("INSERT INTO tsysPackageShares (Path, Username) VALUES ('\\\\srv\\packages', 'deploy')");
                // daily at 06:00, due since yesterday
                Execute("INSERT INTO tsysPackageSchedules (ScheduleName, StartTime, ExecutionMode, NextExecution) VALUES ('Nightly', '2026-01-01 06:00:00', 'Daily', GETDATE() - 1)");
                // The first link points at ScheduleID 1, the overdue 'Nightly' row; the second has
                // no schedule. Their RunMode values 2 and 3 are expected back as ExecutionMode 2
                // and 3.
                Execute("INSERT INTO tsysPackageScheduleConfigs (PackageID, ScheduleID, LinkType, RunMode, Creator) SELECT MAX(PackageID), 1, 2, 2, 'admin' FROM tsysPackages");
                Execute("INSERT INTO tsysPackageScheduleConfigs (PackageID, LinkType, RunMode, Creator) SELECT MAX(PackageID), 2, 3, 'admin' FROM tsysPackages");
                // Both links get AssetID 1, the single asset inserted above, so each queued
                // package carries IP 127.0.0.7.
                Execute("INSERT INTO tsysPackageScheduleAssets (ConfigID, AssetID) SELECT ConfigID, 1 FROM tsysPackageScheduleConfigs");

                // Both jobs run once, in this order, before anything is checked.
                provider.GetRequiredService<DeploymentScheduleJob>().Execute(new JobExecutionResultEventArgs());
                provider.GetRequiredService<DeploymentScheduleStarterJob>().Execute(new JobExecutionResultEventArgs());

                // Sorting by PackageScheduleID fixes the order, so queued[0] is the scheduled link
                // (id 1) and queued[1] is the run-at-once one (id 2).
                var queued = config.PackageDeploymentQueues.PackageScheduleList.OrderBy(p => p.PackageScheduleID).ToList();
                Assert.Equal(new[] { 1, 2 }, queued.Select(p => p.PackageScheduleID));
                DeploymentPackage scheduled = queued[0];
                Assert.Equal("Nightly", scheduled.ScheduleName);
                Assert.Equal("127.0.0.7", scheduled.ThisScanningAsset.ScanDestination);
                Assert.Equal("setup.exe /s", scheduled.CommandDic[1]);
                Assert.Equal(2, scheduled.StepCount);
                Assert.Equal(900, scheduled.Timeout);
                Assert.Equal(2, scheduled.ExecutionMode);
                Assert.Equal("\\\\srv\\packages", scheduled.SharePath);
                Assert.Equal(3, queued[1].ExecutionMode);

                DateTime next = Convert.ToDateTime(Scalar("SELECT NextExecution FROM tsysPackageSchedules"));
                // The schedule is daily from 06:00 and was due yesterday, so the next run must be
                // the first 06:00 after now, at most one day ahead; on failure, the value is shown
                // in sortable form.
                Assert.True(next > DateTime.Now && next <= DateTime.Now.AddDays(1) && next.TimeOfDay == new TimeSpan(6, 0, 0), next.ToString("s"));
                // the deployment to run at once is done; the scheduled one stays
                Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM tsysPackageScheduleConfigs")));
            }
        }
    }
}
