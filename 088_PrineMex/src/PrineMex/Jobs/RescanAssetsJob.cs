/*
 * Every ten seconds, with TriggerOnStartup set, calls the static AssetScanner.DoNotRescan. The job
 * keeps no state of its own and ignores its event arguments.
 */
using System;
using PrineMex.Utilities.Jobs;

namespace PrineMex.Jobs
{
    public class RescanAssetsJob : JobDefinition
    {
        public RescanAssetsJob() : base(TimeSpan.FromSeconds(10))
        {
            TriggerOnStartup = true;
        }

        public override void Execute(JobExecutionResultEventArgs jobExecutionEventArgs)
        {
            AssetScanner.DoNotRescan();
        }
    }
}
