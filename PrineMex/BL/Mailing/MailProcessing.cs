/*
 * The helpdesk's incoming mail, read on the scanning server chosen as the mail server
 * (tsysASServers.Mailserver). Each account of htblemailaccounts with an incoming server is read:
 * POP3 (its mails are deleted from the server once read) or IMAP (its inbox folders; a handled mail
 * is moved to the archive folder, an ignored one to the ignored folder, and deleted where that
 * folder is empty). Each mail, under the helpdesk's e-mail settings (htblhdsetup, htblemailfilters):
 * one whose subject, content or sender a filter of that kind matches is ignored; a subject holding "<emailprefix> Ticket #<id>"
 * of a ticket adds the mail as a public note of the user to that ticket, of an unknown ticket it is
 * ignored where rejectunknownid is set; any other mail makes a new ticket (source 2, e-mail: the
 * web console offers sources 2 and 3 to no one) with the mail as its first note. The sender is the
 * helpdesk user of that e-mail address; an unknown one is added where addnewclient is 1 (yes) or 3
 * (the domains of accepteddomains), else the mail is ignored and, where cannotaddclient is set,
 * answered with cannotaddclienttext. The mail's attachments that no attachment filter matches are
 * kept as the note's, as the web console keeps them (htblfiles, htblattachements). What the
 * account's server answered is written to its laststatus (the incoming part; empty when all went
 * well) and lasttried, which the e-mail settings page shows.
 */
using System;
using System.Data;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Net.Pop3;
using MailKit.Net.Smtp;
using MailKit.Search;
using MailKit.Security;
using MimeKit;
using PrineMex.BL.Mailing.Sanitizer;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain.Helpdesk;
using PrineMex.IDL.Helpdesk;
using PrineMex.Logging;

namespace PrineMex.BL.Mailing
{
    public class MailProcessing
    {
        private const int EmailSource = 2;

        private readonly IScanConfig scanConfig;
        private readonly IEmailAccountRepository emailAccountRepository;

        public MailProcessing(IScanConfig scanConfig, IEmailAccountRepository emailAccountRepository)
        {
            this.scanConfig = scanConfig;
            this.emailAccountRepository = emailAccountRepository;
        }

        public void ProcessMailboxes()
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            using (DataTable mailServer = scanConfig.SqlRepository.GetMailServer(DB.Instance, connection))
            {
                if (!mailServer.Rows.Cast<DataRow>().Any(row => string.Equals(row["Servername"].ToString(), scanConfig.ThisServer, StringComparison.OrdinalIgnoreCase)))
                {
                    return;
                }
            }

            DataRow setup = DB.Instance.ExecuteDataset("SELECT * FROM htblhdsetup").Rows[0];
            DataTable filters = DB.Instance.ExecuteDataset("SELECT type, filter FROM htblemailfilters WHERE filter <> ''");
            foreach (EmailAccount account in emailAccountRepository.GetAll(null).Where(a => !a.NoIncoming))
            {
                string error = string.Empty;
                try
                {
                    Read(account, setup, filters);
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                    Logger.Error("Helpdesk mail of " + account.Address + " could not be read", ex);
                }

                DB.Instance.ExecuteNonQuery("UPDATE htblemailaccounts SET laststatus = @status, lasttried = GETDATE() WHERE accountid = @id",
                    DB.Instance.NewDBParameter("@status", error + "|" + ((account.LastStatus ?? string.Empty) + "|").Split('|')[1]), DB.Instance.NewDBParameter("@id", account.AccountId));
            }
        }

        private void Read(EmailAccount account, DataRow setup, DataTable filters)
        {
            int timeout = Convert.ToInt32(setup["timeout"]) * 1000;
            if (account.Protocol == 1)
            {
                using (var client = new Pop3Client())
                {
                    Open(client, account, timeout);
                    for (int i = 0; i < client.Count; i++)
                    {
                        Handle(client.GetMessage(i), account, setup, filters, timeout);
                        client.DeleteMessage(i);
                    }

                    client.Disconnect(true);
                }
            }
            else if (account.Protocol == 2)
            {
                using (var client = new ImapClient())
                {
                    Open(client, account, timeout);
                    char separator = client.PersonalNamespaces.Count > 0 ? client.PersonalNamespaces[0].DirectorySeparator : '/';
                    Func<string, IMailFolder> folder = name => client.GetFolder(name.Trim().Replace('/', separator));
                    foreach (string name in (account.InboxFolders ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).DefaultIfEmpty("INBOX"))
                    {
                        IMailFolder inbox = folder(name);
                        inbox.Open(FolderAccess.ReadWrite);
                        foreach (UniqueId uid in inbox.Search(SearchQuery.All))
                        {
                            string target = Handle(inbox.GetMessage(uid), account, setup, filters, timeout) ? account.ArchiveFolder : account.TrashFolder;
                            if (string.IsNullOrWhiteSpace(target))
                            {
                                inbox.AddFlags(uid, MessageFlags.Deleted, true);
                            }
                            else
                            {
                                inbox.MoveTo(uid, folder(target));
                            }
                        }

                        inbox.Expunge();
                    }

                    client.Disconnect(true);
                }
            }
            else
            {
                throw new NotSupportedException("This scanning server reads helpdesk mail through POP3 and IMAP only; Exchange (EWS) and Microsoft Graph can't be reached.");
            }
        }

        private static void Open(MailService client, EmailAccount account, int timeout)
        {
            client.Timeout = timeout;
            client.Connect(account.ServerIncoming, account.ServerPort, Security(account.SslIncoming));
            if (account.AuthenticationIncoming)
            {
                client.Authenticate(account.UsernameIncoming, account.PasswordIncoming);
            }
        }

        private static SecureSocketOptions Security(int ssl)
        {
            return ssl == 1 ? SecureSocketOptions.StartTls : ssl == 2 ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.None;
        }

        /// <summary>
        /// Makes a ticket or a note of the mail; false where it is ignored or refused.
        /// </summary>
        private static bool Handle(MimeMessage message, EmailAccount account, DataRow setup, DataTable filters, int timeout)
        {
            string subject = message.Subject ?? string.Empty;
            MailboxAddress sender = message.From.Mailboxes.FirstOrDefault();
            if (sender == null || Filtered(filters, 1, subject) || Filtered(filters, 3, message.TextBody ?? message.HtmlBody ?? string.Empty) || Filtered(filters, 4, sender.Address))
            {
                Logger.Info("Helpdesk mail ignored: " + subject);
                return false;
            }

            Match id = Regex.Match(subject, Regex.Escape(setup["emailprefix"].ToString()) + @"\s+Ticket\s*#(\d{1,9})", RegexOptions.IgnoreCase);
            object ticket = id.Success ? DB.Instance.ExecuteScalar("SELECT ticketid FROM htblticket WHERE ticketid = @id AND deleted = 0", DB.Instance.NewDBParameter("@id", int.Parse(id.Groups[1].Value))) : null;
            if (id.Success && ticket == null && Convert.ToBoolean(setup["rejectunknownid"]))
            {
                Logger.Info("Helpdesk mail of an unknown ticket refused: " + subject);
                return false;
            }

            int user = UserId(sender, setup);
            if (user == 0)
            {
                Logger.Info("Helpdesk mail of an unknown sender refused: " + sender.Address);
                if (Convert.ToBoolean(setup["cannotaddclient"]) && !account.NoOutgoing)
                {
                    Reply(account, sender, subject, setup["cannotaddclienttext"].ToString(), timeout);
                }

                return false;
            }

            string body = message.HtmlBody != null ? HtmlSanitizer.SanitizeHtml(message.HtmlBody, new string[0]) : WebUtility.HtmlEncode(message.TextBody ?? string.Empty).Replace("\n", "<br/>");
            bool reply = ticket != null;
            if (!reply)
            {
                object state = DB.Instance.ExecuteScalar("SELECT ticketstateid FROM htblticketstates WHERE isdefault = 1") ?? 2;
                DB.Instance.ExecuteInsert("INSERT INTO htblticket (ticketstateid, subject, description, [date], lastchanged, fromuserid, tickettypeid, priority, sourceid) VALUES (@state, @subject, @description, @now, @now, @user, @type, @priority, @source)",
                    out int newTicket, DB.Instance.NewDBParameter("@state", state), DB.Instance.NewDBParameter("@subject", subject), DB.Instance.NewDBParameter("@description", body), DB.Instance.NewDBParameter("@now", DateTime.Now),
                    DB.Instance.NewDBParameter("@user", user), DB.Instance.NewDBParameter("@type", setup["defaulttickettype"]), DB.Instance.NewDBParameter("@priority", setup["defaultpriority"]), DB.Instance.NewDBParameter("@source", EmailSource));
                ticket = newTicket;
            }

            // a new ticket's mail is its first note (notetype 3), which holds its attachments, as the web console's new ticket; a reply is a public note (1)
            DB.Instance.ExecuteInsert("INSERT INTO htblnotes (ticketid, userid, note, [date], notetype) VALUES (@ticket, @user, @note, @now, @type)", out int note,
                DB.Instance.NewDBParameter("@ticket", ticket), DB.Instance.NewDBParameter("@user", user), DB.Instance.NewDBParameter("@note", body), DB.Instance.NewDBParameter("@now", DateTime.Now),
                DB.Instance.NewDBParameter("@type", reply ? 1 : 3));
            DB.Instance.ExecuteNonQuery("UPDATE htblticket SET lastchanged = @now WHERE ticketid = @ticket", DB.Instance.NewDBParameter("@now", DateTime.Now), DB.Instance.NewDBParameter("@ticket", ticket));
            foreach (MimePart attachment in message.Attachments.OfType<MimePart>().Where(part => part.FileName != null && !Filtered(filters, 2, part.FileName)))
            {
                using (var data = new System.IO.MemoryStream())
                {
                    attachment.Content.DecodeTo(data);
                    string uid = Guid.NewGuid().ToString();
                    DB.Instance.ExecuteNonQuery("INSERT INTO htblfiles (uid, data) VALUES (@uid, @data)", DB.Instance.NewDBParameter("@uid", uid), DB.Instance.NewDBParameter("@data", data.ToArray()));
                    DB.Instance.ExecuteNonQuery("INSERT INTO htblattachements (noteid, fileid, filename, contentid) SELECT @note, fileid, @filename, @contentid FROM htblfiles WHERE uid = @uid",
                        DB.Instance.NewDBParameter("@note", note), DB.Instance.NewDBParameter("@filename", attachment.FileName), DB.Instance.NewDBParameter("@contentid", (object)attachment.ContentId ?? DBNull.Value), DB.Instance.NewDBParameter("@uid", uid));
                }
            }

            Logger.Info("Helpdesk mail of " + sender.Address + " added to ticket " + ticket + ": " + subject);
            return true;
        }

        /// <summary>
        /// Whether a filter of the type (1 subject, 2 attachment name, 3 content, 4 sender), a regular expression, matches the text.
        /// </summary>
        private static bool Filtered(DataTable filters, int type, string text)
        {
            return filters.Rows.Cast<DataRow>().Any(row => Convert.ToInt32(row["type"]) == type && Regex.IsMatch(text, row["filter"].ToString(), RegexOptions.IgnoreCase));
        }

        /// <summary>
        /// The helpdesk user of the sender's address, added where the settings allow it; 0 where they don't.
        /// </summary>
        private static int UserId(MailboxAddress sender, DataRow setup)
        {
            object user = DB.Instance.ExecuteScalar("SELECT userid FROM htblusers WHERE email = @email", DB.Instance.NewDBParameter("@email", sender.Address));
            if (user != null)
            {
                return Convert.ToInt32(user);
            }

            int addNewClient = Convert.ToInt32(setup["addnewclient"]);
            string domain = sender.Address.Substring(sender.Address.LastIndexOf('@') + 1);
            if (addNewClient != 1 && (addNewClient != 3 || !setup["accepteddomains"].ToString().Split(',').Any(d => d.Trim().Equals(domain, StringComparison.OrdinalIgnoreCase))))
            {
                return 0;
            }

            DB.Instance.ExecuteInsert("INSERT INTO htblusers (username, userdomain, name, email) VALUES ('', '', @name, @email)", out int added,
                DB.Instance.NewDBParameter("@name", string.IsNullOrEmpty(sender.Name) ? sender.Address : sender.Name), DB.Instance.NewDBParameter("@email", sender.Address));
            return added;
        }

        /// <summary>
        /// Answers a refused sender with the settings' text, through the account's outgoing server.
        /// </summary>
        private static void Reply(EmailAccount account, MailboxAddress sender, string subject, string text, int timeout)
        {
            var reply = new MimeMessage { Subject = "Re: " + subject, Body = new TextPart("plain") { Text = text } };
            reply.From.Add(MailboxAddress.Parse(account.Address));
            reply.To.Add(sender);
            try
            {
                using (var client = new SmtpClient { Timeout = timeout })
                {
                    client.Connect(account.ServerOutgoing, account.SmtpPort, Security(account.SslOutgoing));
                    if (account.AuthenticationOutgoing)
                    {
                        client.Authenticate(account.UsernameOutgoing, account.PasswordOutgoing);
                    }

                    client.Send(reply);
                    client.Disconnect(true);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Helpdesk reply to " + sender.Address + " could not be sent", ex);
            }
        }
    }
}
