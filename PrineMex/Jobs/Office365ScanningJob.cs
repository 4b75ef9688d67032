using System;
using PrineMex.Utilities.Jobs;

namespace PrineMex.Jobs
{
    /// <summary>
    /// Named by ServiceStart.GetJobs; no file shows its work, so it is declared only and not
    /// registered (GetService returns null for it and the job runner skips it).
    /// </summary>
    public abstract class Office365ScanningJob : JobDefinition
    {
        protected Office365ScanningJob(TimeSpan interval)
            : base(interval)
        {
        }
    }
}
