/*
 * Processes the agent scanning queue through ProcessAgentQueue once a second, starting at startup.
 */
using PrineMex;
using PrineMex.Utilities.Jobs;
using System;

namespace Service.Jobs
{
  public class ProcessAgentScanningQueueJob : JobDefinition
  {
    private readonly ProcessAgentQueue _processAgentQueue;

    public ProcessAgentScanningQueueJob(
      ProcessAgentQueue processAgentQueue)
      : base(TimeSpan.FromSeconds(1.0), (string) null, true)
    {
      this._processAgentQueue = processAgentQueue ?? throw new ArgumentNullException(nameof (processAgentQueue));
      this.TriggerOnStartup = true;
    }

    public override void Execute(JobExecutionResultEventArgs e)
    {
      // Blocks until the asynchronous processing finishes, so an exception from ProcessQueue is
      // raised here.
      this._processAgentQueue.ProcessQueue().GetAwaiter().GetResult();
    }
  }
}
