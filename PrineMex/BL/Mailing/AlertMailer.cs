using System;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Mail;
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
        /// Mails the text to the recipients (addresses apart by ; or ,), with the attachment if any, and
        /// answers the error, null where the mail server took the mail. Only the SMTP protocol (1) sends.
        /// </summary>
        public string Send(IDbConnection connection, string recipients, string subject, string body, bool html, Attachment attachment = null)
        {
            string error = null;
            try
            {
                using (var mail = new MailMessage { From = new MailAddress(config["SMTPFrom"].ToString(), config["SMTPFromDisplay"].ToString()), Subject = subject, Body = body, IsBodyHtml = html })
                using (var client = new SmtpClient(config["SMTPserver"].ToString(), Convert.ToInt32(config["SMTPport"])) { EnableSsl = Flag("SMTPUseSSL"), Timeout = 30000 })
                {
                    if (attachment != null) mail.Attachments.Add(attachment);
                    if (Convert.ToInt32(config["Protocol"]) != 1) throw new NotSupportedException("Only the SMTP protocol sends mails from this scanning server.");
                    foreach (string address in (recipients ?? string.Empty).Split(';', ',').Select(a => a.Trim()).Where(a => a != string.Empty)) mail.To.Add(address);
                    if (Flag("SMTPAuthenticate")) client.Credentials = new NetworkCredential(config["SMTPUsername"].ToString(), config["SMTPPassword"].ToString());
                    client.Send(mail);
                }
            }
            catch (Exception ex)
            {
                error = ex.InnerException != null ? ex.Message + " " + ex.InnerException.Message : ex.Message;
                Logger.Warn("Mail '" + subject + "' to " + recipients + " not sent: " + error);
            }

            db.ExecuteNonQuery(connection, "UPDATE tsysMailConfig SET Error = @error, ErrorText = @text, LastTried = GETDATE() WHERE ServerName = @server", db.NewDBParameter("@error", error == null ? 0 : 2),
                db.NewDBParameter("@text", (object)error ?? DBNull.Value), db.NewDBParameter("@server", config["ServerName"]));
            return error;
        }

        private bool Flag(string column) => config[column] != DBNull.Value && Convert.ToBoolean(config[column]);
    }
}
