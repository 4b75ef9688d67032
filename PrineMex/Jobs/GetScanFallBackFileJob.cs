/*
 * Every fifteen seconds, takes the LsPush fallback files of the assets that wait for them into the
 * import folder (IPushScanning.GetScanFallBackFile, which itself runs at most once a minute).
 */
using System;
using PrineMex.Interfaces;
using PrineMex.Utilities.Jobs;

namespace PrineMex.Jobs
{
    public class GetScanFallBackFileJob : JobDefinition
    {
        private readonly IPushScanning _pushScanning;

        public GetScanFallBackFileJob(IPushScanning pushScanning)
            : base(TimeSpan.FromSeconds(15.0), (string)null, true)
        {
            _pushScanning = pushScanning ?? throw new ArgumentNullException(nameof(pushScanning));
        }

        public override void Execute(JobExecutionResultEventArgs e)
        {
            _pushScanning.GetScanFallBackFile();
        }
    }
}
