/*
 * Every fifteen seconds, asks the scan queue manager to take agent scans stored on disk and queue
 * them.
 */
using PrineMex.BL.Echo;
using PrineMex.Utilities.Jobs;
using System;

namespace Service.Jobs
{
  public class QueueAgentScansFromDiskJob : JobDefinition
  {
    private readonly IAgentScanQueueManager _agentScanQueueManager;

    public QueueAgentScansFromDiskJob(
      IAgentScanQueueManager agentScanQueueManager)
      : base(TimeSpan.FromSeconds(15.0), (string) null, true)
    {
      this._agentScanQueueManager = agentScanQueueManager ?? throw new ArgumentNullException(nameof (agentScanQueueManager));
    }

    public override void Execute(JobExecutionResultEventArgs e)
    {
      this._agentScanQueueManager.QueueItemsFromDisk();
    }
  }
}
