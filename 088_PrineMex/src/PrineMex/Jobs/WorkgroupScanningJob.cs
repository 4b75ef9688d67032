/*
 * Every 30 seconds, runs the workgroup scan and blocks on its task with GetAwaiter().GetResult().
 * A run ends only when the scan does, and any failure reaches the scheduler as the original
 * exception.
 */
using System;
using PrineMex.Interfaces;
using PrineMex.Utilities.Jobs;

namespace PrineMex.Jobs
{
    public class WorkgroupScanningJob : JobDefinition
    {
        private readonly IWorkgroupScanning _workgroupScanning;

        public WorkgroupScanningJob(IWorkgroupScanning workgroupScanning) : base(TimeSpan.FromSeconds(30))
        {
            TriggerOnStartup = true;
            _workgroupScanning = workgroupScanning ?? throw new ArgumentNullException(nameof(workgroupScanning));
        }

        public override void Execute(JobExecutionResultEventArgs jobExecutionEventArgs)
        {
            _workgroupScanning.WorkgroupScan().GetAwaiter().GetResult();
        }
    }

}
