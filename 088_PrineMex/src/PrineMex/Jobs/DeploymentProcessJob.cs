/*
 * On each run, starts the DeploymentWorkflow package queue pump with the database, scan
 * configuration and date service, then keeps the job on its 500 ms interval. TriggerOnStartup
 * makes the job also fire once at startup.
 */
namespace PrineMex.Jobs
{
    using System;
    using Deployment;
    using Utilities.Data;
    using Utilities.Jobs;

    public class DeploymentProcessJob : JobDefinition
    {
        #region Members

        private static readonly TimeSpan DeploymentProcessTimeSpan = TimeSpan.FromMilliseconds(500);

        #region Private ReadOnly Fields

        private readonly PrineMex.BL.IScanConfig _scanConfig;
        private readonly IDB _db;
        private readonly PrineMex.Utilities.IDateTimeService _dateTimeService;

        #endregion

        #endregion

        public DeploymentProcessJob(
            PrineMex.BL.IScanConfig scanConfig,
            IDB db,
            PrineMex.Utilities.IDateTimeService dateTimeService)
            : base(DeploymentProcessTimeSpan)
        {
            this._scanConfig = scanConfig ?? throw new ArgumentNullException(nameof(scanConfig));
            this._db = db ?? throw new ArgumentNullException(nameof(db));
            this._dateTimeService = dateTimeService ?? throw new ArgumentNullException(nameof(dateTimeService));
            this.TriggerOnStartup = true;
        }

        /// <inheritdoc />
        public override void Execute(JobExecutionResultEventArgs e)
        {
            // Called on every run, with no queue check in this job.
            DeploymentWorkflow.StartPackageQueuePump(_db, _scanConfig, _dateTimeService);
            this.SetIntervalFast(e, DeploymentProcessTimeSpan);
        }

        /// <summary>
        ///   Internal method used to reschedule scheduler for faster polling on job
        /// </summary>
        private void SetIntervalFast(JobExecutionResultEventArgs e, TimeSpan i)
        {
            // Compares ticks with 500 ms; only a differing interval is reset to 500 ms and flagged
            // with RescheduleJob, so an interval of 1 second would return to 500 ms after one run.
            if (this.Interval.Ticks == i.Ticks)
            {
                return;
            }

            e.ReturnStatus = JobReturnStatus.RescheduleJob;
            this.Interval = DeploymentProcessTimeSpan;
        }
    }
}
