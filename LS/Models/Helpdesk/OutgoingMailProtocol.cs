namespace LS.Models.Helpdesk
{
    /// <summary>How a helpdesk e-mail account sends mail (htblemailaccounts.protocoloutgoing), numbered as the account forms' options.</summary>
    public enum OutgoingMailProtocol : byte
    {
        SMTP = 1,
        Exchange = 2,
        Graph = 3
    }
}
