using System;
using System.Data;
using System.Net;
using System.Net.Mail;
using System.Web;
using LS.Models.AlertMailing;
using LS.WS.Exclude;

namespace LS.CF
{
    public static partial class Emailactions
    {
        /// <summary>
        /// testmailconfig: a test mail from a server's SMTP settings (tsysMailConfig) to its sender address. The outcome is kept
        /// (Error 0 when the mail server took it, else 2 with its answer in ErrorText, and LastTried) and answered as the mail
        /// options read it: the state, when it was tried, the error and whether it came from Gmail's server.
        /// </summary>
        private static JsReturnObject TestMail(string servername)
        {
            DataTable config = DB.ExecuteDataset("SELECT * FROM tsysMailConfig WHERE ServerName = @server", DB.NewDBParameter("@server", servername));
            if (config.Rows.Count == 0) return ConfigActions.Failed("Save the mail settings first.");
            DataRow row = config.Rows[0];
            if (Convert.ToInt32(row["Protocol"]) != (int)AlertMailingProtocol.Smtp) return ConfigActions.Failed("Only mail settings of the SMTP protocol can be tested here.");
            string host = row["SMTPserver"].ToString(), from = row["SMTPFrom"].ToString(), error = null;
            try
            {
                using (var client = new SmtpClient(host, Convert.ToInt32(row["SMTPport"])) { EnableSsl = row["SMTPUseSSL"] as bool? == true, Timeout = 15000 })
                using (var mail = new MailMessage(new MailAddress(from, row["SMTPFromDisplay"].ToString()), new MailAddress(from)))
                {
                    if (row["SMTPAuthenticate"] as bool? == true) client.Credentials = new NetworkCredential(row["SMTPUsername"].ToString(), row["SMTPPassword"].ToString());
                    mail.Subject = "Test mail";
                    mail.Body = "This test mail was sent with the mail settings of scan server " + servername + ".";
                    client.Send(mail);
                }
            }
            catch (Exception ex)
            {
                error = ex.InnerException != null ? ex.Message + " " + ex.InnerException.Message : ex.Message;
            }
            DateTime now = DateTime.Now;
            DB.ExecuteNonQuery("UPDATE tsysMailConfig SET Error = @error, ErrorText = @text, LastTried = @now WHERE ServerName = @server", DB.NewDBParameter("@error", error == null ? 0 : 2),
                DB.NewDBParameter("@text", (object)error ?? DBNull.Value), DB.NewDBParameter("@now", now), DB.NewDBParameter("@server", servername));
            return ConfigActions.Row(error == null ? "0" : "2", now.ToString(User.Current().DateTimeFormat), HttpUtility.HtmlEncode(error ?? ""),
                (error != null && host.Equals("smtp.gmail.com", StringComparison.OrdinalIgnoreCase)).ToString().ToLower());
        }
    }
}
