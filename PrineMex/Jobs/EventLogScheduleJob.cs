using System;
using PrineMex.Utilities.Jobs;

namespace PrineMex.Jobs
{
    /// <summary>
    /// Stands for the given job file until the scanner it calls builds; not registered.
    /// </summary>
    public abstract class EventLogScheduleJob : JobDefinition
    {
        protected EventLogScheduleJob(TimeSpan interval)
            : base(interval)
        {
        }
    }
}
