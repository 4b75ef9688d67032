using System;

namespace LS.Models.AlertMailing
{
    /// <summary>What the mail options of a scan server show beside their form: whether its settings were verified, and whether it mails alerts and reports.</summary>
    public class ServerMailOptionsViewModel
    {
        public string ScanServer { get; set; }
        public bool AlertReports { get; set; }
        public bool EventAlerts { get; set; }
        public bool BasicAuthenticationConfigured { get; set; }
        public MailConfigModel MailConfig { get; set; }

        /// <summary>The last test of the settings (tsysMailConfig.Error, ErrorText, LastTried): Error 0 once a test mail went out.</summary>
        public class MailConfigModel
        {
            public int Error { get; set; }
            public string ErrorText { get; set; }
            public DateTime? LastTried { get; set; }
        }
    }
}
