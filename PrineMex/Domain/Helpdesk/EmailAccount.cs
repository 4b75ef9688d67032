namespace PrineMex.Domain.Helpdesk
{
    /// <summary>
    /// A helpdesk mail account (htblemailaccounts): the incoming server that MailProcessing reads and
    /// the outgoing one it replies through. Protocol: 1 POP3, 2 IMAP, 3 Exchange (EWS), 4 Microsoft
    /// Graph; security (SslIncoming, SslOutgoing): 0 none, 1 explicit TLS, 2 implicit TLS.
    /// </summary>
    public class EmailAccount
    {
        public int AccountId { get; set; }
        public string Address { get; set; }
        public bool NoIncoming { get; set; }
        public int Protocol { get; set; }
        public string ServerIncoming { get; set; }
        public int ServerPort { get; set; }
        public int SslIncoming { get; set; }
        public bool AuthenticationIncoming { get; set; }
        public string UsernameIncoming { get; set; }
        public string PasswordIncoming { get; set; }

        /// <summary>The IMAP folders read, separated by ';' (subfolders with '/').</summary>
        public string InboxFolders { get; set; }

        public string ArchiveFolder { get; set; }

        /// <summary>The folder of ignored mails ("Ignored folder" on the settings page).</summary>
        public string TrashFolder { get; set; }

        public bool NoOutgoing { get; set; }
        public string ServerOutgoing { get; set; }
        public int SmtpPort { get; set; }
        public int SslOutgoing { get; set; }
        public bool AuthenticationOutgoing { get; set; }
        public string UsernameOutgoing { get; set; }
        public string PasswordOutgoing { get; set; }

        /// <summary>What the incoming and the outgoing server last answered, "incoming|outgoing" (empty: no error).</summary>
        public string LastStatus { get; set; }
    }
}
