/*
 * Calls PackageDeployer.DeploymentWaitForDeployer with the scan configuration and date service
 * once per run, on a one-second interval that SetIntervalFast restores whenever it differs.
 */
namespace PrineMex.Jobs
{
    using System;
    using Deployment;
    using Utilities.Jobs;

    public class DeploymentWaitForDeployerJob : JobDefinition
    {
        #region Members

        private static readonly TimeSpan DeploymentWaitForDeployerTimeSpan = TimeSpan.FromSeconds(1);

        #region Private ReadOnly Fields

        private readonly PrineMex.BL.IScanConfig _scanConfig;
        private readonly PrineMex.Utilities.IDateTimeService _dateTimeService;

        #endregion

        #endregion

        /// <summary>
        /// Unlike the other deployment jobs, this constructor leaves TriggerOnStartup untouched.
        /// </summary>
        public DeploymentWaitForDeployerJob(
            PrineMex.BL.IScanConfig scanConfig,
            PrineMex.Utilities.IDateTimeService dateTimeService)
            : base(DeploymentWaitForDeployerTimeSpan)
        {
            this._scanConfig = scanConfig ?? throw new ArgumentNullException(nameof(scanConfig));
            this._dateTimeService = dateTimeService ?? throw new ArgumentNullException(nameof(dateTimeService));
        }

        /// <inheritdoc />
        public override void Execute(JobExecutionResultEventArgs e)
        {
            PackageDeployer.DeploymentWaitForDeployer(_scanConfig, _dateTimeService);
            this.SetIntervalFast(e, DeploymentWaitForDeployerTimeSpan);
        }

        /// <summary>
        ///   Internal method used to reschedule scheduler for faster polling on job
        /// </summary>
        private void SetIntervalFast(JobExecutionResultEventArgs e, TimeSpan i)
        {
            // An interval of 500 ms would be reset to one second and the run flagged
            // RescheduleJob; an interval of one second is left as it is.
            if (this.Interval.Ticks == i.Ticks)
            {
                return;
            }

            e.ReturnStatus = JobReturnStatus.RescheduleJob;
            this.Interval = DeploymentWaitForDeployerTimeSpan;
        }
    }
}
