namespace PrineMex.Domain.Helpdesk
{
    /// <summary>
    /// A helpdesk mail account (htblemailaccounts).
    /// </summary>
    public class EmailAccount
    {
        public string ServerIncoming { get; set; }
        public string ServerOutgoing { get; set; }
    }
}
