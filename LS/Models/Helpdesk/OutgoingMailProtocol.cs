namespace LS.Models.Helpdesk
{
    /// <summary>How a helpdesk e-mail account sends mail (htblemailaccounts.protocoloutgoing).</summary>
    public enum OutgoingMailProtocol : byte
    {
        SMTP = 0,
        Exchange = 1,
        Graph = 2
    }
}
