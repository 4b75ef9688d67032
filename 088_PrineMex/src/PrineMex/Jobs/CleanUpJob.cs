/*
 * Runs the injected cleanup routine on every execution, with a zero base interval and
 * TriggerOnStartup set so that it also fires at startup.
 */
namespace PrineMex.Jobs
{
    using IBL;
    using System;
    using Utilities.Jobs;

    public class CleanUpJob : JobDefinition
    {
        private readonly ICleanup _cleanUp = null!;

        public CleanUpJob(ICleanup cleanUp)
            : base(TimeSpan.Zero)
        {
            this._cleanUp = cleanUp ?? throw new ArgumentNullException(nameof(cleanUp));
            this.TriggerOnStartup = true;
        }

        public override void Execute(JobExecutionResultEventArgs e) => this._cleanUp.CleanUp();
    }
}
