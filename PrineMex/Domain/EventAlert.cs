using System;

namespace PrineMex.Domain
{
    /// <summary>
    /// One event that passed all filters of an event alert, waiting on the shared alert queue to
    /// be mailed to the alert's recipients.
    /// </summary>
    public class EventAlert
    {
        public string Alertname { get; set; }
        public string AssetUnique { get; set; }
        public string Eventcode { get; set; }
        public string Eventtype { get; set; }
        public string Logfile { get; set; }
        public string MailRecipients { get; set; }
        public string Message { get; set; }
        public string Sourcename { get; set; }
        public DateTime Timegenerated { get; set; }
        public string User { get; set; }
    }
}
