using System;
using System.Collections.Concurrent;
using System.Data;
using PrineMex.BL;
using PrineMex.BL.Mailing;
using PrineMex.Domain;
using PrineMex.Utilities.Data;
using PrineMex.Utilities.Jobs;

namespace PrineMex.Jobs
{
    /// <summary>
    /// Every 10 seconds takes the event alerts that the event log scans put on the shared alert queue and
    /// mails each to its alert's recipients with this server's mail settings, while they have
    /// SendEventAlerts set; otherwise the alerts are dropped.
    /// </summary>
    public class EventLogMailingJob : JobDefinition
    {
        private readonly ConcurrentQueue<EventAlert> eventAlertWaitQueue;
        private readonly IScanConfig scanConfig;
        private readonly IDB db;

        public EventLogMailingJob(ConcurrentQueue<EventAlert> eventAlertWaitQueue, IScanConfig scanConfig, IDB db)
            : base(TimeSpan.FromSeconds(10))
        {
            this.eventAlertWaitQueue = eventAlertWaitQueue ?? throw new ArgumentNullException(nameof(eventAlertWaitQueue));
            this.scanConfig = scanConfig ?? throw new ArgumentNullException(nameof(scanConfig));
            this.db = db ?? throw new ArgumentNullException(nameof(db));
        }

        public override void Execute(JobExecutionResultEventArgs e)
        {
            if (eventAlertWaitQueue.IsEmpty) return;
            using (IDbConnection connection = db.NewDbConnection())
            {
                AlertMailer mailer = AlertMailer.Read(db, connection, scanConfig.ThisServer);
                while (eventAlertWaitQueue.TryDequeue(out EventAlert alert))
                {
                    if (mailer == null || !mailer.SendEventAlerts) continue;
                    mailer.Send(connection, alert.MailRecipients, "Event alert " + alert.Alertname + ": " + alert.AssetUnique,
                        "Alert: " + alert.Alertname + "\r\nAsset: " + alert.AssetUnique + "\r\nEvent code: " + alert.Eventcode + "\r\nType: " + alert.Eventtype + "\r\nLog file: " + alert.Logfile +
                        "\r\nSource: " + alert.Sourcename + "\r\nTime: " + alert.Timegenerated + "\r\nUser: " + alert.User + "\r\nMessage: " + alert.Message, false);
                }
            }
        }
    }
}
