using System;
using PrineMex.Utilities.Jobs;

namespace PrineMex.Jobs
{
    /// <summary>
    /// Named by ServiceStart.GetJobs; no file shows its work, so it is declared only and not
    /// registered (GetService returns null for it and the job runner skips it).
    /// </summary>
    public abstract class MailProcessingJob : JobDefinition
    {
        protected MailProcessingJob(TimeSpan interval)
            : base(interval)
        {
        }
    }
}
