/*
 * Calls EventLogSchedule on the event-log scanning service once a minute, starting one minute
 * after the scheduler starts rather than at once.
 */
namespace PrineMex.Jobs
{
    using System;

    using PrineMex.Utilities.Jobs;

    using PrineMex.Interfaces;

    /// <summary>
    /// EventLogScheduleJob class
    /// </summary>
    public class EventLogScheduleJob : JobDefinition
    {
        private readonly IEventLogScanning eventLogScanning;

        /// <summary>
        /// Initialises a new instance of the <see cref="EventLogScheduleJob" /> class.
        /// </summary>
        public EventLogScheduleJob(IEventLogScanning eventLogScanning)
            : base(TimeSpan.FromMinutes(1))
        {
            this.eventLogScanning = eventLogScanning ?? throw new ArgumentNullException(nameof(eventLogScanning));

            // No run happens at startup; the first run waits for InitialDelay, and later runs
            // follow the one-minute interval.
            this.TriggerOnStartup = false;
            this.InitialDelay = TimeSpan.FromMinutes(1);
        }

        /// <summary>
        /// Executes the job
        /// </summary>
        /// <param name="e">Job execution result</param>
        public override void Execute(JobExecutionResultEventArgs e)
        {
            this.eventLogScanning.EventLogSchedule();
        }
    }
}
