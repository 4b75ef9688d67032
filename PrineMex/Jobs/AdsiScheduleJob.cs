using System;
using PrineMex.Domain.Scanning;
using PrineMex.Utilities.Jobs;

namespace PrineMex.Jobs
{
    /// <summary>
    /// Every 15 seconds, and at start, runs the directory-scan schedules that are due
    /// (IAdsiScheduleScanning.ADSISchedule).
    /// </summary>
    public class AdsiScheduleJob : JobDefinition
    {
        private readonly IAdsiScheduleScanning adsiScheduleScanning;

        public AdsiScheduleJob(IAdsiScheduleScanning adsiScheduleScanning)
            : base(TimeSpan.FromSeconds(15))
        {
            this.adsiScheduleScanning = adsiScheduleScanning ?? throw new ArgumentNullException(nameof(adsiScheduleScanning));
            this.TriggerOnStartup = true;
        }

        public override void Execute(JobExecutionResultEventArgs e) => this.adsiScheduleScanning.ADSISchedule();
    }
}
