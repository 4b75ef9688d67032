namespace LS.Models.AlertMailing
{
    /// <summary>How a scan server sends its alert and report mails (tsysMailConfig.Protocol), as the mail options' protocol select offers them.</summary>
    public enum AlertMailingProtocol
    {
        Disabled = 0,
        Smtp = 1,
        Exchange = 2,
        MicrosoftGraph = 3
    }
}
