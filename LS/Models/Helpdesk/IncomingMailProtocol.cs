namespace LS.Models.Helpdesk
{
    /// <summary>How a helpdesk e-mail account's mail is fetched (htblemailaccounts.protocol).</summary>
    public enum IncomingMailProtocol : byte
    {
        POP3 = 0,
        IMAP = 1,
        Exchange = 2,
        Graph = 3
    }
}
