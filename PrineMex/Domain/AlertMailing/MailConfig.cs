namespace PrineMex.Domain.AlertMailing
{
    /// <summary>
    /// The mail settings of the alerts (tsysMailConfig).
    /// </summary>
    public class MailConfig
    {
        public string SmtpServer { get; set; }
    }
}
