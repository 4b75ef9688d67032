using System;

namespace PrineMex.Utilities.Jobs
{
    /// <summary>
    /// Handed to each run of a job; the job sets ReturnStatus.
    /// </summary>
    public class JobExecutionResultEventArgs : EventArgs
    {
        public JobReturnStatus ReturnStatus { get; set; }
    }
}
