using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Search;
using MailKit.Security;
using Microsoft.Extensions.DependencyInjection;
using MimeKit;
using PrineMex;
using PrineMex.BL.DatabaseCache;
using PrineMex.DL.Infrastructure;
using PrineMex.Jobs;
using PrineMex.Utilities.Jobs;
using Xunit;

namespace Tests.Service
{
    /// <summary>
    /// Debian's dovecot on 127.0.0.1 (free ports, a folder of its own) serving one mailbox,
    /// helpdesk@example.test with password "secret", over IMAP and POP3; it runs the mailbox as
    /// nobody, as the tests run as root.
    /// </summary>
    public sealed class MailServer : IDisposable
    {
        public const string Address = "helpdesk@example.test";
        private readonly string folder = Path.Combine(Path.GetTempPath(), "dovecot-" + Guid.NewGuid().ToString("N"));
        private readonly Process process;

        public MailServer()
        {
            Imap = FreePort();
            Pop3 = FreePort();
            Directory.CreateDirectory(Path.Combine(folder, "home"));
            Process.Start("chown", $"nobody:nogroup {folder}/home").WaitForExit();
            File.WriteAllText(Path.Combine(folder, "passwd"), Address + ":{PLAIN}secret\n");
            File.WriteAllText(Path.Combine(folder, "dovecot.conf"), $@"protocols = imap pop3
listen = 127.0.0.1
base_dir = {folder}/run
state_dir = {folder}/state
log_path = {folder}/log
ssl = no
disable_plaintext_auth = no
passdb {{
  driver = passwd-file
  args = scheme=PLAIN {folder}/passwd
}}
userdb {{
  driver = static
  args = uid=nobody gid=nogroup home={folder}/home/%u
}}
mail_location = maildir:~/Maildir
namespace inbox {{
  inbox = yes
  mailbox Archive {{
    auto = create
  }}
  mailbox Ignored {{
    auto = create
  }}
}}
service imap-login {{
  inet_listener imap {{
    port = {Imap}
  }}
  inet_listener imaps {{
    port = 0
  }}
}}
service pop3-login {{
  inet_listener pop3 {{
    port = {Pop3}
  }}
  inet_listener pop3s {{
    port = 0
  }}
}}
");
            process = Process.Start(new ProcessStartInfo("dovecot", $"-F -c {folder}/dovecot.conf") { UseShellExecute = false });
            for (int i = 0; i < 100 && !Listening(Imap); i++)
            {
                Thread.Sleep(100);
            }
        }

        public int Imap { get; }

        public int Pop3 { get; }

        /// <summary>Puts a mail in the mailbox's inbox.</summary>
        public void Deliver(MimeMessage message)
        {
            using (ImapClient client = Open())
            {
                client.Inbox.Append(message);
            }
        }

        /// <summary>Deletes what an earlier test left in the inbox.</summary>
        public void EmptyInbox()
        {
            using (ImapClient client = Open())
            {
                client.Inbox.Open(FolderAccess.ReadWrite);
                client.Inbox.AddFlags(client.Inbox.Search(SearchQuery.All), MessageFlags.Deleted, true);
                client.Inbox.Expunge();
            }
        }

        /// <summary>The subjects of the mails in a folder of the mailbox.</summary>
        public string[] Subjects(string name)
        {
            using (ImapClient client = Open())
            {
                IMailFolder mailFolder = client.GetFolder(name);
                mailFolder.Open(FolderAccess.ReadOnly);
                return mailFolder.Search(SearchQuery.All).Select(uid => mailFolder.GetMessage(uid).Subject).ToArray();
            }
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
            Directory.Delete(folder, true);
        }

        private ImapClient Open()
        {
            var client = new ImapClient();
            client.Connect("127.0.0.1", Imap, SecureSocketOptions.None);
            client.Authenticate(Address, "secret");
            return client;
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static bool Listening(int port)
        {
            try
            {
                using (var client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, port);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// The helpdesk's mail (MailProcessingJob) read from the mailbox of a dovecot server, set up as
    /// the helpdesk e-mail page saves an account, on the mail server scan01.
    /// </summary>
    public class MailProcessingTests : IClassFixture<MailServer>
    {
        private readonly MailServer server;

        public MailProcessingTests(MailServer server)
        {
            this.server = server;
        }

        /// <summary>
        /// A new database with this server as the mail server, the known user Jane and the account
        /// of the mailbox (protocol 1 POP3, 2 IMAP) with its archive and ignored folders.
        /// </summary>
        private ServiceProvider Start(int protocol, string password = "secret")
        {
            server.EmptyInbox();
            ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create());
            ServiceStart.ScanConfig = ServiceDatabase.Start(provider);
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                ConfigInitializer.SyncAsServerSettings(ServiceStart.ScanConfig, connection);
            }

            DB.Instance.ExecuteNonQuery("INSERT INTO htblusers (username, userdomain, name, email) VALUES ('jane', 'CORP', 'Jane', 'jane@corp.example')");
            DB.Instance.ExecuteNonQuery(@"INSERT INTO htblemailaccounts (displayname, address, protocol, incomingmailserver, serverport, authenticationincoming, usernameincoming,
                passwordincoming, inboxfolders, archivefolder, trashfolder) VALUES ('Helpdesk', @address, @protocol, '127.0.0.1', @port, 1, @address, @password, 'INBOX', 'Archive', 'Ignored')",
                DB.Instance.NewDBParameter("@address", MailServer.Address), DB.Instance.NewDBParameter("@protocol", protocol),
                DB.Instance.NewDBParameter("@port", protocol == 1 ? server.Pop3 : server.Imap), DB.Instance.NewDBParameter("@password", password));
            return provider;
        }

        private static MimeMessage Mail(string from, string subject, string text, string attachment = null)
        {
            var body = new BodyBuilder { TextBody = text };
            if (attachment != null)
            {
                body.Attachments.Add(attachment, System.Text.Encoding.UTF8.GetBytes("log line 1"));
            }

            var message = new MimeMessage { Subject = subject, Body = body.ToMessageBody() };
            message.From.Add(MailboxAddress.Parse(from));
            message.To.Add(MailboxAddress.Parse(MailServer.Address));
            return message;
        }

        private static void Run(ServiceProvider provider)
        {
            provider.GetRequiredService<MailProcessingJob>().Execute(new JobExecutionResultEventArgs());
        }

        private static DataTable Rows(string sql)
        {
            return DB.Instance.ExecuteDataset(sql);
        }

        /// <summary>
        /// A mail of a known user over IMAP becomes an e-mail ticket of that user, the mail its first
        /// note, and is moved to the archive folder; the account is marked tried without an error.
        /// </summary>
        [Fact]
        public void AMailOfAKnownUserBecomesATicketAndIsArchived()
        {
            using (ServiceProvider provider = Start(2))
            {
                server.Deliver(Mail("Jane <jane@corp.example>", "Printer jams", "The printer on floor 2\njams."));

                Run(provider);

                DataRow ticket = Rows("SELECT htblticket.ticketid, subject, sourceid, ticketstateid, htblusers.name FROM htblticket INNER JOIN htblusers ON htblusers.userid = fromuserid").Rows[0];
                Assert.Equal("Printer jams|2|2|Jane", string.Join("|", ticket["subject"], ticket["sourceid"], ticket["ticketstateid"], ticket["name"]));
                DataRow note = Rows("SELECT note, notetype FROM htblnotes").Rows[0];
                Assert.Equal("The printer on floor 2<br/>jams.<br/>", note["note"].ToString().Replace("\r", string.Empty));
                Assert.Equal(3, Convert.ToInt32(note["notetype"]));
                Assert.Contains("Printer jams", server.Subjects("Archive"));
                Assert.Empty(server.Subjects("INBOX"));
                DataRow account = Rows("SELECT laststatus, lasttried FROM htblemailaccounts").Rows[0];
                Assert.Equal("|", account["laststatus"]);
                Assert.NotEqual(DBNull.Value, account["lasttried"]);
            }
        }

        /// <summary>
        /// A reply over POP3 whose subject holds the ticket's id after the e-mail prefix becomes a
        /// public note of the sender on that ticket, with its attachment; the mail is taken off the server.
        /// </summary>
        [Fact]
        public void AReplyWithTheTicketIdBecomesANoteWithItsAttachment()
        {
            using (ServiceProvider provider = Start(1))
            {
                DB.Instance.ExecuteNonQuery("INSERT INTO htblticket (ticketstateid, subject, fromuserid) VALUES (2, 'Printer jams', 1)");
                server.Deliver(Mail("jane@corp.example", "RE: [HD Ticket #1] Printer jams", "Here is the log.", "printer.log"));

                Run(provider);

                Assert.Equal(1, Convert.ToInt32(DB.Instance.ExecuteScalar("SELECT COUNT(*) FROM htblticket")));
                DataRow note = Rows("SELECT htblnotes.ticketid, notetype, htblusers.name, filename, data FROM htblnotes INNER JOIN htblusers ON htblusers.userid = htblnotes.userid " +
                    "INNER JOIN htblattachements ON htblattachements.noteid = htblnotes.noteid INNER JOIN htblfiles ON htblfiles.fileid = htblattachements.fileid").Rows[0];
                Assert.Equal("1|1|Jane|printer.log", string.Join("|", note["ticketid"], note["notetype"], note["name"], note["filename"]));
                Assert.Equal("log line 1", System.Text.Encoding.UTF8.GetString((byte[])note["data"]));
                Assert.Empty(server.Subjects("INBOX"));
            }
        }

        /// <summary>
        /// The settings' rules: a filtered subject or sender and an unknown ticket id
        /// (rejectunknownid) are ignored, an attachment that a filter names is not kept, an unknown
        /// sender is added from an accepted domain (addnewclient 3), unless filtered, and refused
        /// from any other; what is ignored or refused goes to the ignored folder.
        /// </summary>
        [Fact]
        public void TheIncomingMailRulesIgnoreRefuseOrAddAsSet()
        {
            using (ServiceProvider provider = Start(2))
            {
                DB.Instance.ExecuteNonQuery("UPDATE htblhdsetup SET rejectunknownid = 1, addnewclient = 3, accepteddomains = 'corp.example, partner.example'");
                DB.Instance.ExecuteNonQuery("INSERT INTO htblemailfilters (type, filter) VALUES (1, '^Out of office'), (2, '\\.exe$'), (4, '^noreply@')");
                server.Deliver(Mail("jane@corp.example", "Out of office until Monday", "Away."));
                server.Deliver(Mail("jane@corp.example", "[HD Ticket #42] Old issue", "Still broken."));
                server.Deliver(Mail("Bob <bob@partner.example>", "VPN down", "No VPN.", "setup.exe"));
                server.Deliver(Mail("eve@elsewhere.example", "Cheap pills", "Buy."));
                server.Deliver(Mail("noreply@partner.example", "Your invoice", "Paid."));

                Run(provider);

                Assert.Equal("VPN down|Bob|bob@partner.example|0", string.Join("|", Rows("SELECT subject, name, email, (SELECT COUNT(*) FROM htblattachements) AS files " +
                    "FROM htblticket INNER JOIN htblusers ON htblusers.userid = fromuserid").Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray))));
                Assert.Equal(new[] { "Cheap pills", "Out of office until Monday", "Your invoice", "[HD Ticket #42] Old issue" }, server.Subjects("Ignored").OrderBy(s => s, StringComparer.Ordinal));
                Assert.Equal(0, Convert.ToInt32(DB.Instance.ExecuteScalar("SELECT COUNT(*) FROM htblusers WHERE email IN ('eve@elsewhere.example', 'noreply@partner.example')")));
            }
        }

        /// <summary>
        /// An account the server refuses, and one of Exchange (EWS), keep their error for the
        /// settings page; the mail stays on the server.
        /// </summary>
        [Fact]
        public void AnAccountThatCannotBeReadKeepsItsError()
        {
            using (ServiceProvider provider = Start(2, "wrong"))
            {
                DB.Instance.ExecuteNonQuery(@"INSERT INTO htblemailaccounts (displayname, address, protocol, incomingmailserver, serverport, laststatus)
                    VALUES ('Exchange', 'hd@corp.example', 3, 'mail.corp.example', 443, '|Connection refused')");
                server.Deliver(Mail("jane@corp.example", "Monitor flickers", "Flicker."));

                Run(provider);

                string[] status = Rows("SELECT laststatus FROM htblemailaccounts ORDER BY accountid").Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
                Assert.StartsWith("Authentication failed", status[0]);
                Assert.EndsWith("|", status[0]);
                Assert.EndsWith("can't be reached.|Connection refused", status[1]);
                Assert.Contains("Monitor flickers", server.Subjects("INBOX"));
                Assert.Equal(0, Convert.ToInt32(DB.Instance.ExecuteScalar("SELECT COUNT(*) FROM htblticket")));
            }
        }
    }
}
