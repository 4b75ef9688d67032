using System.Collections.Generic;

namespace LS.Models.Exchange
{
    /// <summary>
    /// A user's mailbox on a scanned Exchange server (a tblExchangeMailbox row that is no group) as the user page's Exchange tab
    /// shows it: the user's values, its server, its mailbox, the groups it is a member of and its licence.
    /// </summary>
    public class ExchangeUser
    {
        public int UserId { get; set; }
        public int ServerId { get; set; }
        public string Domain { get; set; }
        public string Mailbox { get; set; }
        public string DisplayName { get; set; }
        public string WindowsEmailAddress { get; set; }
        public ExchangeServer Server { get; set; }
        public List<ExchangeMailbox> Mailboxes { get; set; } = new List<ExchangeMailbox>();
        public List<ExchangeGroup> Groups { get; set; } = new List<ExchangeGroup>();
        public List<ExchangeLicense> Licenses { get; set; } = new List<ExchangeLicense>();
    }
}
