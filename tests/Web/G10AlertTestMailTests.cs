/*
 * Checks the alerts' test mail: first against a small SMTP server on the loopback address, then
 * against a closed port. The test saves the mail settings of the server named after this machine,
 * pointing at the listener's port. It starts OneMail before asking for the test mail, and then
 * reads the mail text that OneMail returns. The listener must be started before the settings are
 * saved so that its port is known, and OneMail must be running before the request so that the
 * connection is accepted. Stopping the listener in the middle turns the second request into a
 * reported failure.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Tests.Web
{
    /// <summary>The e-mail alerts' test mail (Emailactions.aspx?action=testmailconfig): sent with a scan server's SMTP settings.</summary>
    [Collection("Web")]
    public class G10AlertTestMailTests
    {
        private readonly WebConsole site;

        public G10AlertTestMailTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>A mail server on this machine that takes one mail and answers its text.</summary>
        private static Task<string> OneMail(TcpListener listener)
        {
            // The listener accepts a single connection on a worker thread. The task's result is
            // every line sent between DATA and the lone "." that ends it, which covers both the
            // headers and the body.
            return Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (var reader = new StreamReader(client.GetStream(), Encoding.ASCII))
                using (var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
                {
                    var mail = new StringBuilder();
                    // The 220 greeting must come first, because an SMTP client waits for it before
                    // it sends EHLO or HELO.
                    writer.WriteLine("220 g10 test");
                    for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
                    {
                        if (line.StartsWith("DATA"))
                        {
                            writer.WriteLine("354 go on");
                            // After the 354 reply, every line up to the "." line is kept as mail
                            // text. The reply at the next step then serves as the 250 for the end
                            // of the data.
                            for (string text = reader.ReadLine(); text != null && text != "."; text = reader.ReadLine()) mail.AppendLine(text);
                        }
                        // All other commands (HELO, EHLO, MAIL, RCPT, RSET) get a 250 reply, and
                        // QUIT gets 221. The loop also ends when the client closes the connection
                        // and ReadLine returns null.
                        writer.WriteLine(line.StartsWith("QUIT") ? "221 bye" : "250 ok");
                        if (line.StartsWith("QUIT")) break;
                    }
                    return mail.ToString();
                }
            });
        }

        [Fact]
        public void The_test_mail_goes_to_the_mail_server_and_a_mail_server_that_does_not_answer_is_reported()
        {
            // Port 0 lets the operating system pick a free port, which is then read back from the
            // listener's endpoint and saved as the SMTP port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            try
            {
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    string server = Uri.EscapeDataString(Environment.MachineName);
                    string options = "configuration/Emailalerts/ServerMailOptions.aspx?servername=" + server + "&action=savemailconfig";
                    string test = "configuration/Emailalerts/Emailactions.aspx?action=testmailconfig&servername=" + server;
                    G11DashboardTests.Post(client, options, "Protocol", "1", "SMTPserver", "127.0.0.1", "SMTPport", port.ToString(), "SMTPFROM", "alerts@g10.test", "SMTPFROMDISPLAY", "G10 alerts");
                    Task<string> mail = OneMail(listener);
                    // On success the first cell of the added row is "0". The Wait below fails the
                    // test after 20 seconds instead of hanging when no mail arrives.
                    Assert.Contains("\"AddedRows\":[[\"0\",", G11DashboardTests.Post(client, test));
                    Assert.True(mail.Wait(TimeSpan.FromSeconds(20)));
                    Assert.Contains("To: alerts@g10.test", mail.Result);
                    Assert.Contains("Subject: Test mail", mail.Result);
                    Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT Error FROM tsysMailConfig WHERE ServerName = @p0", Environment.MachineName)));

                    // With the listener stopped, the saved port refuses connections, so the same
                    // request must report "2" in the first cell and "false" in the last, and store
                    // an ErrorText.
                    listener.Stop();
                    string failed = G11DashboardTests.Post(client, test);
                    Assert.Contains("\"AddedRows\":[[\"2\",", failed);
                    Assert.Contains("\"false\"]]", failed);
                    Assert.NotNull(Sql.Scalar(site.Database, "SELECT ErrorText FROM tsysMailConfig WHERE ServerName = @p0", Environment.MachineName));
                }
            }
            finally
            {
                // Stopping the listener again here also ends an AcceptTcpClient that is still
                // waiting after a failed assertion. The mail row is then left with Error = 1 and
                // no ErrorText, whatever the outcome.
                listener.Stop();
                Sql.Execute(site.Database, "UPDATE tsysMailConfig SET Error = 1, ErrorText = NULL WHERE ServerName = @p0", Environment.MachineName);
            }
        }
    }
}
