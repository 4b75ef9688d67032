/*
 * Every 15 seconds, runs the user scan schedule and blocks until its task finishes. A run
 * therefore lasts as long as the scan, and GetResult rethrows a failure without AggregateException
 * wrapping.
 */
using System;
using PrineMex.Interfaces;
using PrineMex.Utilities.Jobs;

namespace PrineMex.Jobs
{
    public class UserScanningJob : JobDefinition
    {
        private readonly IUserScanning _userScanning;

        public UserScanningJob(IUserScanning userScanning) : base(TimeSpan.FromSeconds(15))
        {
            TriggerOnStartup = true;

            _userScanning = userScanning ?? throw new ArgumentNullException(nameof(userScanning));
        }

        public override void Execute(JobExecutionResultEventArgs jobExecutionEventArgs)
        {
            _userScanning.UserSchedule().GetAwaiter().GetResult();
        }
    }
}
