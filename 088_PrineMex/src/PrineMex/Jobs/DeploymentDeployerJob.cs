/*
 * Polls the shared package deployment queues and calls the package deployer only when the schedule
 * list holds entries. The count is read under the queue's own lock, and the deployer then runs
 * outside that lock with the database, scan configuration, folder connector and date service.
 * After each run, SetIntervalFast puts the job back on the 500 ms interval if it has drifted.
 */
namespace PrineMex.Jobs
{
    using System;
    using Utilities.Data;
    using Utilities.Jobs;

    public class DeploymentDeployerJob : JobDefinition
    {
        #region Members

        /// <summary>
        /// Used both as the base interval and as the interval SetIntervalFast restores.
        /// </summary>
        private static readonly TimeSpan DeploymentDeployerTimeSpan = TimeSpan.FromMilliseconds(500);

        #region Private ReadOnly Fields

        private readonly PrineMex.BL.IScanConfig _scanConfig;
        private readonly IDB _db;
        private readonly Ralvorix.Scanning.IFolderConnecter _folderConnecter;
        private readonly PrineMex.Utilities.IDateTimeService _dateTimeService;
        private readonly PrineMex.Deployment.PackageDeployer _packageDeployer;

        #endregion

        #endregion

        public DeploymentDeployerJob(
            PrineMex.BL.IScanConfig scanConfig,
            IDB db,
            Ralvorix.Scanning.IFolderConnecter folderConnecter,
            PrineMex.Utilities.IDateTimeService dateTimeService,
            PrineMex.Deployment.PackageDeployer packageDeployer)
            : base(DeploymentDeployerTimeSpan)
        {
            this._scanConfig = scanConfig ?? throw new ArgumentNullException(nameof(scanConfig));
            this._db = db ?? throw new ArgumentNullException(nameof(db));
            this._folderConnecter = folderConnecter ?? throw new ArgumentNullException(nameof(folderConnecter));
            this._dateTimeService = dateTimeService ?? throw new ArgumentNullException(nameof(dateTimeService));
            this._packageDeployer = packageDeployer ?? throw new ArgumentNullException(nameof(packageDeployer));
            this.TriggerOnStartup = true;
        }

        /// <inheritdoc />
        public override void Execute(JobExecutionResultEventArgs e)
        {
            var packageScheduleList = _scanConfig.PackageDeploymentQueues;
            var packageScheduleListCount = 0;
            // The count is copied out under PackageScheduleListLock, so the lock is released
            // before CheckPackageDeployer runs; a count of zero skips the deployer.
            lock (packageScheduleList.PackageScheduleListLock)
            {
                packageScheduleListCount = packageScheduleList.PackageScheduleList.Count;
            }
            if (packageScheduleListCount > 0)
            {
                _packageDeployer.CheckPackageDeployer(_db, _scanConfig, _folderConnecter, _dateTimeService);
            }

            this.SetIntervalFast(e, DeploymentDeployerTimeSpan);
        }

        /// <summary>
        ///   Internal method used to reschedule scheduler for faster polling on job
        /// </summary>
        private void SetIntervalFast(JobExecutionResultEventArgs e, TimeSpan i)
        {
            // If the interval already equals 500 ms, nothing changes. Otherwise, say at 2 seconds,
            // the interval is set back to 500 ms and the result asks the scheduler to reschedule
            // the job.
            if (this.Interval.Ticks == i.Ticks)
            {
                return;
            }

            e.ReturnStatus = JobReturnStatus.RescheduleJob;
            this.Interval = DeploymentDeployerTimeSpan;
        }
    }
}
