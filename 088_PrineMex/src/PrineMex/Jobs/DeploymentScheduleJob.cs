/*
 * Runs DeploymentScheduler.anp synchronously on every execution, first at startup and then every
 * 500 ms. SetIntervalFast keeps the interval at 500 ms.
 */
namespace PrineMex.Jobs
{
    using System;
    using Deployment;
    using Utilities.Data;
    using Utilities.Jobs;

    public class DeploymentScheduleJob : JobDefinition
    {
        #region Members

        private static readonly TimeSpan DeploymentScheduleTimeSpan = TimeSpan.FromMilliseconds(500);

        #region Private ReadOnly Fields

        private readonly PrineMex.BL.IScanConfig _scanConfig;
        private readonly IDB _db;
        private readonly PrineMex.Utilities.IDateTimeService _dateTimeService;

        #endregion

        #endregion

        public DeploymentScheduleJob(
            PrineMex.BL.IScanConfig scanConfig,
            IDB db,
            PrineMex.Utilities.IDateTimeService dateTimeService)
            : base(DeploymentScheduleTimeSpan)
        {
            this._scanConfig = scanConfig ?? throw new ArgumentNullException(nameof(scanConfig));
            this._db = db ?? throw new ArgumentNullException(nameof(db));
            this._dateTimeService = dateTimeService ?? throw new ArgumentNullException(nameof(dateTimeService));
            this.TriggerOnStartup = true;
        }

        /// <inheritdoc />
        public override void Execute(JobExecutionResultEventArgs e)
        {
            // GetAwaiter().GetResult() blocks the job thread until the task ends and rethrows its
            // exception directly, not wrapped in an AggregateException.
            DeploymentScheduler.anp(_db, _scanConfig, _dateTimeService).GetAwaiter().GetResult();
            this.SetIntervalFast(e, DeploymentScheduleTimeSpan);
        }

        /// <summary>
        ///   Internal method used to reschedule scheduler for faster polling on job
        /// </summary>
        private void SetIntervalFast(JobExecutionResultEventArgs e, TimeSpan i)
        {
            // Equal ticks mean the job is already on 500 ms; otherwise the interval is restored
            // and RescheduleJob is set, so a 2-second interval returns to 500 ms.
            if (this.Interval.Ticks == i.Ticks)
            {
                return;
            }

            e.ReturnStatus = JobReturnStatus.RescheduleJob;
            this.Interval = DeploymentScheduleTimeSpan;
        }
    }
}
