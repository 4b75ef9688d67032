using System;
using System.Data;
using System.Linq;
using System.Text;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;
using PrineMex.Logging;
using PrineMex.Utilities.Data;

namespace PrineMex.BL.Mailing
{
    /// <summary>
    /// The mail settings of a scanning server (tsysMailConfig: SMTP server, port, sender and its display
    /// name, authentication, user, password, SSL), with which its event alerts and mailed reports go out.
    /// The outcome of each mail is kept where the web console's mail settings show it: Error 0, or 2 with
    /// the mail server's answer in ErrorText, and LastTried.
    /// </summary>
    public sealed class AlertMailer
    {
        private readonly IDB db;
        private readonly DataRow config;

        private AlertMailer(IDB db, DataRow config)
        {
            this.db = db;
            this.config = config;
        }

        public bool SendEventAlerts => Flag("SendEventAlerts");

        public bool SendAlertReports => Flag("SendAlertReports");

        /// <summary>The settings of the server, null where the web console saved none for it.</summary>
        public static AlertMailer Read(IDB db, IDbConnection connection, string serverName)
        {
            DataTable rows = db.ExecuteDataset(connection, "SELECT * FROM tsysMailConfig WHERE ServerName = @server", db.NewDBParameter("@server", serverName));
            return rows.Rows.Count == 0 ? null : new AlertMailer(db, rows.Rows[0]);
        }

        /// <summary>
        /// Mails the text to the recipients (addresses apart by ; or ,), with the attachment if one is named,
        /// and answers the error, null where the mail server took the mail. Only the SMTP protocol (1) sends;
        /// SSL is STARTTLS, as the web console's test mail sends it.
        /// </summary>
        public string Send(IDbConnection connection, string recipients, string subject, string body, bool html, string attachmentName = null, string attachment = null)
        {
            string error = null;
            try
            {
                if (Convert.ToInt32(config["Protocol"]) != 1) throw new NotSupportedException("Only the SMTP protocol sends mails from this scanning server.");
                var message = new MimeMessage { Subject = subject };
                message.From.Add(new MailboxAddress(config["SMTPFromDisplay"].ToString(), config["SMTPFrom"].ToString()));
                foreach (string address in (recipients ?? string.Empty).Split(';', ',').Select(a => a.Trim()).Where(a => a != string.Empty)) message.To.Add(MailboxAddress.Parse(address));
                var builder = new BodyBuilder { TextBody = html ? null : body, HtmlBody = html ? body : null };
                if (attachmentName != null) builder.Attachments.Add(attachmentName, Encoding.UTF8.GetBytes(attachment));
                message.Body = builder.ToMessageBody();
                using (var client = new SmtpClient { Timeout = 30000 })
                {
                    client.Connect(config["SMTPserver"].ToString(), Convert.ToInt32(config["SMTPport"]), Flag("SMTPUseSSL") ? SecureSocketOptions.StartTls : SecureSocketOptions.None);
                    if (Flag("SMTPAuthenticate")) client.Authenticate(config["SMTPUsername"].ToString(), config["SMTPPassword"].ToString());
                    client.Send(message);
                    client.Disconnect(true);
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
                Logger.Warn("Mail '" + subject + "' to " + recipients + " not sent: " + error);
            }

            db.ExecuteNonQuery(connection, "UPDATE tsysMailConfig SET Error = @error, ErrorText = @text, LastTried = GETDATE() WHERE ServerName = @server", db.NewDBParameter("@error", error == null ? 0 : 2),
                db.NewDBParameter("@text", (object)error ?? DBNull.Value), db.NewDBParameter("@server", config["ServerName"]));
            return error;
        }

        private bool Flag(string column) => config[column] != DBNull.Value && Convert.ToBoolean(config[column]);
    }
}
