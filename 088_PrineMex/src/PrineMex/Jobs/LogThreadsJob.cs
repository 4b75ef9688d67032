/*
 * Once an hour, passes the shared thread-list manager to ScanQueueMonitor.LogThreads to log the
 * current scan threads.
 */
namespace PrineMex.Jobs
{
    using System;

    using PrineMex.IBL;
    using PrineMex.Utilities.Jobs;

    /// <summary>
    /// LogThreadsJob class
    /// </summary>
    public class LogThreadsJob : JobDefinition
    {
        private readonly IThreadListManager threadListManager;

        /// <summary>
        /// Initialises a new instance of the <see cref="LogThreadsJob" /> class.
        /// </summary>
        public LogThreadsJob(IThreadListManager threadListManager)
            : base(TimeSpan.FromMinutes(60))
        {
            // The manager is stored as given, without a null check, and is used only when the job
            // runs.
            this.threadListManager = threadListManager;
        }

        /// <summary>
        /// Executes the job
        /// </summary>
        /// <param name="e">Job execution result</param>
        public override void Execute(JobExecutionResultEventArgs e)
        {
            ScanQueueMonitor.LogThreads(this.threadListManager);
        }
    }
}
