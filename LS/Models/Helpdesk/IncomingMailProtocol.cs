namespace LS.Models.Helpdesk
{
    /// <summary>How a helpdesk e-mail account's mail is fetched (htblemailaccounts.protocol), numbered as the account forms' options.</summary>
    public enum IncomingMailProtocol : byte
    {
        POP3 = 1,
        IMAP = 2,
        Exchange = 3,
        Graph = 4
    }
}
