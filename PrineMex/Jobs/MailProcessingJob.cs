using System;
using PrineMex.BL.Mailing;
using PrineMex.Utilities.Jobs;

namespace PrineMex.Jobs
{
    /// <summary>
    /// Every minute, and at start, reads the helpdesk's mail accounts into tickets and notes
    /// (MailProcessing.ProcessMailboxes).
    /// </summary>
    public class MailProcessingJob : JobDefinition
    {
        private readonly MailProcessing mailProcessing;

        public MailProcessingJob(MailProcessing mailProcessing)
            : base(TimeSpan.FromMinutes(1))
        {
            this.mailProcessing = mailProcessing ?? throw new ArgumentNullException(nameof(mailProcessing));
            this.TriggerOnStartup = true;
        }

        public override void Execute(JobExecutionResultEventArgs e) => this.mailProcessing.ProcessMailboxes();
    }
}
