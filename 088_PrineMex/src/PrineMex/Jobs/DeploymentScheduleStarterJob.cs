/*
 * Runs DeploymentScheduler.aoi synchronously with the database, scan configuration, date service
 * and asset factory, first at startup and then every 500 ms. SetIntervalFast restores that
 * interval whenever it differs.
 */
namespace PrineMex.Jobs
{
    using System;
    using Deployment;
    using Utilities.Data;
    using Utilities.Jobs;

    public class DeploymentScheduleStarterJob : JobDefinition
    {
        #region Members

        private static readonly TimeSpan DeploymentScheduleStarterTimeSpan = TimeSpan.FromMilliseconds(500);

        #region Private ReadOnly Fields

        private readonly PrineMex.BL.IScanConfig _scanConfig;
        private readonly IDB _db;
        private readonly PrineMex.Utilities.IDateTimeService _dateTimeService;
        /// <summary>
        /// Held only to be passed on to aoi on each run.
        /// </summary>
        private readonly Ralvorix.Scanning.IAssetFactory _assetFactory;

        #endregion

        #endregion

        public DeploymentScheduleStarterJob(
            PrineMex.BL.IScanConfig scanConfig,
            IDB db,
            PrineMex.Utilities.IDateTimeService dateTimeService,
            Ralvorix.Scanning.IAssetFactory assetFactory)
            : base(DeploymentScheduleStarterTimeSpan)
        {
            this._scanConfig = scanConfig ?? throw new ArgumentNullException(nameof(scanConfig));
            this._db = db ?? throw new ArgumentNullException(nameof(db));
            this._dateTimeService = dateTimeService ?? throw new ArgumentNullException(nameof(dateTimeService));
            this._assetFactory = assetFactory ?? throw new ArgumentNullException(nameof(assetFactory));
            this.TriggerOnStartup = true;
        }

        /// <inheritdoc />
        public override void Execute(JobExecutionResultEventArgs e)
        {
            // Blocks until the asynchronous call finishes; a failure surfaces directly from
            // Execute as the task's own exception.
            DeploymentScheduler.aoi(_db, _scanConfig, _dateTimeService, _assetFactory).GetAwaiter().GetResult();
            this.SetIntervalFast(e, DeploymentScheduleStarterTimeSpan);
        }

        /// <summary>
        ///   Internal method used to reschedule scheduler for faster polling on job
        /// </summary>
        private void SetIntervalFast(JobExecutionResultEventArgs e, TimeSpan i)
        {
            // A 500 ms interval is left alone; any other value, such as 1 second, is set back to
            // 500 ms and the result is flagged RescheduleJob.
            if (this.Interval.Ticks == i.Ticks)
            {
                return;
            }

            e.ReturnStatus = JobReturnStatus.RescheduleJob;
            this.Interval = DeploymentScheduleStarterTimeSpan;
        }
    }
}
