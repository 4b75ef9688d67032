using System;

namespace PrineMex.Utilities.Jobs
{
    /// <summary>
    /// A job that the job runner runs at its interval.
    /// </summary>
    public interface IJobDefinition
    {
        TimeSpan Interval { get; }
        TimeSpan InitialDelay { get; }
        bool TriggerOnStartup { get; }
        void Execute(JobExecutionResultEventArgs e);
    }
}
