/*
 * Every minute, gives up on the assets whose LsPush fallback file has not come for twenty minutes
 * (IPushScanning.ScanFallBack).
 */
using System;
using PrineMex.Interfaces;
using PrineMex.Utilities.Jobs;

namespace PrineMex.Jobs
{
    public class LsFallBackJob : JobDefinition
    {
        private readonly IPushScanning _pushScanning;

        public LsFallBackJob(IPushScanning pushScanning)
            : base(TimeSpan.FromMinutes(1.0), (string)null, true)
        {
            _pushScanning = pushScanning ?? throw new ArgumentNullException(nameof(pushScanning));
        }

        public override void Execute(JobExecutionResultEventArgs e)
        {
            _pushScanning.ScanFallBack();
        }
    }
}
