/*
 * The base of the service's jobs. The runner runs a job once at start when TriggerOnStartup is
 * set, else first after InitialDelay (or one Interval when no delay is set), and then every
 * Interval; a job whose Interval is zero runs only once. A job may change its Interval while it
 * runs; the next wait takes the new one.
 */
using System;

namespace PrineMex.Utilities.Jobs
{
    public abstract class JobDefinition : IJobDefinition
    {
        protected JobDefinition(TimeSpan interval)
        {
            Interval = interval;
        }

        protected JobDefinition(TimeSpan interval, string name, bool runOnServiceStart)
            : this(interval, runOnServiceStart)
        {
        }

        protected JobDefinition(TimeSpan interval, bool runOnServiceStart)
            : this(interval)
        {
            TriggerOnStartup = runOnServiceStart;
        }

        public TimeSpan Interval { get; set; }

        public TimeSpan InitialDelay { get; set; }

        public bool TriggerOnStartup { get; set; }

        public abstract void Execute(JobExecutionResultEventArgs e);
    }
}
