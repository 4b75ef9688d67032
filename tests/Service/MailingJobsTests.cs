/*
 * Runs the event-alert, report and LDAP-test jobs on server scan01 of a new database. A small SMTP
 * server on loopback records each mail body it receives, so the tests can read what was sent.
 * Start registers that server in tsysMailConfig before any job runs. Tests wait on the recorded
 * mails with timeouts, because sending does not happen on the test thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using PrineMex;
using PrineMex.Config;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.Domain.Scanning;
using PrineMex.Interfaces;
using PrineMex.Jobs;
using PrineMex.Utilities.Jobs;
using Xunit;

namespace Tests.Service
{
    /// <summary>
    /// The jobs that mail event alerts and reports and test LDAP configurations, on server scan01 of a new
    /// database, with a mail server on this machine that keeps what it is sent.
    /// </summary>
    public class MailingJobsTests
    {
        /// <summary>A mail server on a free port of this machine: each mail's text, in the order they came.</summary>
        private sealed class MailServer : IDisposable
        {
            /// <summary>
            /// Port 0 lets the operating system choose a free port; Port reads it back once the
            /// listener has started.
            /// </summary>
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            public readonly BlockingCollection<string> Mails = new BlockingCollection<string>();

            public MailServer()
            {
                listener.Start();
                Task.Run(() =>
                {
                    // Clients are served one at a time on a background task. The loop ends only
                    // when AcceptTcpClient throws a SocketException, such as after Dispose stops
                    // the listener.
                    try
                    {
                        while (true) Take(listener.AcceptTcpClient());
                    }
                    catch (SocketException)
                    {
                    }
                });
            }

            public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

            /// <summary>
            /// Speaks just enough SMTP for a client: a greeting, then "250 ok" for every command
            /// line until QUIT or the end of the stream.
            /// </summary>
            private void Take(TcpClient client)
            {
                using (client)
                using (var reader = new StreamReader(client.GetStream(), Encoding.ASCII))
                using (var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
                {
                    writer.WriteLine("220 test");
                    // Commands are matched only by their prefix, and their arguments are ignored,
                    // so any sender or recipient is accepted.
                    for (string line = reader.ReadLine(); line != null && !line.StartsWith("QUIT"); line = reader.ReadLine())
                    {
                        if (line.StartsWith("DATA"))
                        {
                            var mail = new StringBuilder();
                            writer.WriteLine("354 go on");
                            // Body lines are gathered until a line holding only "."; lines are not
                            // dot-unstuffed and are joined with Environment.NewLine.
                            for (string text = reader.ReadLine(); text != null && text != "."; text = reader.ReadLine()) mail.AppendLine(text);
                            Mails.Add(mail.ToString());
                        }

                        // This reply also follows the body, which is the 250 a client expects
                        // after the final dot.
                        writer.WriteLine("250 ok");
                    }

                    writer.WriteLine("221 bye");
                }
            }

            /// <summary>
            /// Stopping the listener ends the accept loop. Later connections are refused, which is
            /// how the refusal test makes sending fail.
            /// </summary>
            public void Dispose() => listener.Stop();
        }

        /// <summary>
        /// Each call builds a fresh provider and database, syncs the configuration as server
        /// settings and points scan01's mail settings at the fake server, with authentication and
        /// SSL off.
        /// </summary>
        private static ServiceProvider Start(MailServer mailServer)
        {
            ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create());
            ScanConfiguration config = ServiceDatabase.Start(provider);
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                ConfigInitializer.SyncAsServerSettings(config, connection);
            }

            DB.Instance.ExecuteNonQuery("INSERT INTO tsysMailConfig (ServerName, SMTPserver, SMTPport, SMTPFrom, SMTPFromDisplay, SMTPAuthenticate, SendAlertReports, SendEventAlerts, SMTPUseSSL) " +
                "VALUES ('scan01', '127.0.0.1', @port, 'scanner@example.test', 'Scanner', 0, 1, 1, 0)", DB.Instance.NewDBParameter("@port", mailServer.Port));
            return provider;
        }

        private static object Scalar(string sql) => DB.Instance.ExecuteScalar(sql);

        [Fact]
        public void EachEventThatMatchesAnAlertIsMailedToItsRecipients()
        {
            using (var mailServer = new MailServer())
            using (ServiceProvider provider = Start(mailServer))
            {
                // The alert has two recipients separated by ';', and its one detail row compares
                // against the value '7'.
                DB.Instance.ExecuteNonQuery("INSERT INTO tsyseventalerts (Alertname, MailRecipients) VALUES ('disk 7', 'admin@example.test;ops@example.test')");
                DB.Instance.ExecuteNonQuery("INSERT INTO tsyseventalertsDetails (AlertID, Compare, Operator, Comparevalue) VALUES (1, 2, 1, '7')");
                var asset = new ScanningAsset { AssetName = "PC1", Domain = "CORP" };
                // Codes 7, 8 and 7 are checked, so two events match the alert and one does not.
                foreach (string code in new[] { "7", "8", "7" })
                    provider.GetRequiredService<IEventLogScanning>().CheckAlertEvent(asset, new EventLogScanning.EvAlert { Eventcode = code, Eventtype = "1", Logfile = "System", Sourcename = "Disk", User = string.Empty, Message = "Bad block " + code, Timegenerated = DateTime.Now });

                provider.GetRequiredService<EventLogMailingJob>().Execute(new JobExecutionResultEventArgs());

                // Exactly two mails arrive, one for each matching event; the third TryTake times
                // out, which shows code 8 was not mailed.
                Assert.True(mailServer.Mails.TryTake(out string first, 20000));
                Assert.True(mailServer.Mails.TryTake(out string second, 20000));
                Assert.False(mailServer.Mails.TryTake(out _, 1000));
                // The ';' list is sent as a comma-separated To header, and the subject joins the
                // alert name with domain\asset.
                Assert.Contains("To: admin@example.test, ops@example.test", first);
                Assert.Contains(@"Subject: Event alert disk 7: CORP\PC1", first);
                Assert.All(new[] { first, second }, mail => Assert.Contains("Event code: 7", mail));
                // The EventAlert queue is shared through the container and is empty after mailing,
                // and tsysMailConfig's Error stays 0.
                Assert.Empty(provider.GetRequiredService<ConcurrentQueue<EventAlert>>());
                Assert.Equal(0, Convert.ToInt32(Scalar("SELECT Error FROM tsysMailConfig")));
            }
        }

        [Fact]
        public void AReportIsMailedWhenSentNowAndWrittenIntoTheExportFolderWhenItsScheduleRuns()
        {
            using (var mailServer = new MailServer())
            using (ServiceProvider provider = Start(mailServer))
            {
                // Two reports read the same asset: 'mailtest' is flagged SendNow for the admins
                // group, and 'savetest' is tied to a schedule.
                DB.Instance.ExecuteNonQuery("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Lastseen) VALUES ('pc1', 'PC1', -1, '2024-03-05 09:30:00')");
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('mailtest', 'SELECT AssetName, Lastseen FROM tblAssets')");
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysreports (Reportquery, Reporttitle, Total, Sendmail, AlertType, Mailgroup, ExportType, SendNow) VALUES ('mailtest', 'Mail test', 0, 1, 1, 'admins', 2, 1)");
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysMailgroups (Mailgroup, Members) VALUES ('admins', 'admin@example.test')");
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('savetest', 'SELECT AssetName, Lastseen FROM tblAssets')");
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysreports (Reportquery, Reporttitle, Total, Sendmail, AlertType, ExportType, Overwrite, DateFormat) VALUES ('savetest', 'Saved/test', 0, 1, 0, 2, 1, 'yyyy-MM-dd')");
                // The schedule is named "every second", and the 1.1 s sleep below lets it come due
                // before the second Execute.
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysPackageSchedules (ScheduleName, StartTime, ExecutionMode, Interval) VALUES ('every second', '2024-01-01', 'Interval', 10000000)");
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysReportSchedules (AlertId, ScheduleName) VALUES ('savetest', 'every second')");
                // The title "Saved/test" becomes the file name Saved_test.csv. The file is deleted
                // first so that File.Exists reflects only this run.
                string file = Path.Combine(ReportMailingJob.ExportFolder, "Saved_test.csv");
                File.Delete(file);
                var job = provider.GetRequiredService<ReportMailingJob>();

                job.Execute(new JobExecutionResultEventArgs());

                Assert.True(mailServer.Mails.TryTake(out string mail, 20000));
                Assert.Contains("Subject: Mail test", mail);
                Assert.Contains("name=Mail test.csv", mail.Replace("\"", string.Empty));
                // The attached CSV has a header row, then one row per asset; \r is stripped so the
                // check does not depend on line endings.
                Assert.Contains("AssetName,Lastseen\nPC1,", mail.Replace("\r", string.Empty));
                Assert.NotEqual(DBNull.Value, Scalar("SELECT LastAlert FROM tsysreports WHERE Reportquery = 'mailtest'"));
                // Sending sets LastAlert and clears SendNow, so the report is not sent again on
                // the next run.
                Assert.False(Convert.ToBoolean(Scalar("SELECT SendNow FROM tsysreports WHERE Reportquery = 'mailtest'")));
                // The first run mails only the SendNow report; the scheduled one has not written
                // its file yet.
                Assert.False(File.Exists(file));

                Thread.Sleep(1100);
                job.Execute(new JobExecutionResultEventArgs());

                // The exact file content is checked, CRLF line ends included.
                Assert.Equal("AssetName,Lastseen\r\nPC1,2024-03-05 09:30:00\r\n", File.ReadAllText(file));
                Assert.NotEqual(DBNull.Value, Scalar("SELECT LastAlert FROM tsysreports WHERE Reportquery = 'savetest'"));
                // The scheduled report is written to the folder and is not mailed.
                Assert.False(mailServer.Mails.TryTake(out _, 1000));
            }
        }

        [Fact]
        public void AnEmptyReportGoesNowhereAndOneThatTheMailServerRefusesKeepsItsError()
        {
            using (var mailServer = new MailServer())
            using (ServiceProvider provider = Start(mailServer))
            {
                // tblAssets is empty here, so the report query returns no rows.
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('mailtest', 'SELECT AssetName FROM tblAssets')");
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysreports (Reportquery, Reporttitle, Total, Sendmail, AlertType, Mailgroup, ExportType, SendNow) VALUES ('mailtest', 'Mail test', 0, 1, 1, 'admins', 3, 1)");
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysMailgroups (Mailgroup, Members) VALUES ('admins', 'admin@example.test')");
                var job = provider.GetRequiredService<ReportMailingJob>();

                job.Execute(new JobExecutionResultEventArgs());

                // An empty result sends nothing and leaves LastAlert null, but SendNow is still
                // cleared.
                Assert.False(mailServer.Mails.TryTake(out _, 1000));
                Assert.Equal(DBNull.Value, Scalar("SELECT LastAlert FROM tsysreports"));
                Assert.False(Convert.ToBoolean(Scalar("SELECT SendNow FROM tsysreports")));

                // With one asset and SendNow set again, the report has something to send, and the
                // stopped server makes the send fail.
                DB.Instance.ExecuteNonQuery("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('pc1', 'PC1', -1)");
                DB.Instance.ExecuteNonQuery("UPDATE tsysreports SET SendNow = 1");
                mailServer.Dispose();
                job.Execute(new JobExecutionResultEventArgs());

                // The failure is stored on the report as ExportError and ErrorDate, and LastAlert
                // stays null. The same text and Error 2 go to tsysMailConfig.
                Assert.NotEqual(string.Empty, Scalar("SELECT ExportError FROM tsysreports").ToString());
                Assert.NotEqual(DBNull.Value, Scalar("SELECT ErrorDate FROM tsysreports"));
                Assert.Equal(DBNull.Value, Scalar("SELECT LastAlert FROM tsysreports"));
                Assert.Equal(2, Convert.ToInt32(Scalar("SELECT Error FROM tsysMailConfig")));
                Assert.Equal(Scalar("SELECT ExportError FROM tsysreports"), Scalar("SELECT ErrorText FROM tsysMailConfig"));
            }
        }

        [Fact]
        public void ALdapConfigurationInTestGetsTheOutcomeOfEachPort()
        {
            using (var mailServer = new MailServer())
            using (ServiceProvider provider = Start(mailServer))
            {
                // scan01's row has no LDAPS port; scan02's row belongs to another server.
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysLdapConfig (Servername, Port, Dns, Netbios, LdapsPort, LdapStatus, LdapsStatus) VALUES ('scan01', 389, 'corp.example.test', 'CORP', NULL, 0, 0)");
                DB.Instance.ExecuteNonQuery("INSERT INTO tsysLdapConfig (Servername, Port, Dns, Netbios, LdapsPort, LdapStatus, LdapsStatus) VALUES ('scan02', 389, 'corp.example.test', 'CORP', 636, 0, 0)");

                provider.GetRequiredService<LdapConfigurationTestJob>().Execute(new JobExecutionResultEventArgs());

                // Dns IS NOT NULL limits the rows to the two inserted here, and LdapConfigID keeps
                // scan01's row first.
                using (DataTable rows = DB.Instance.ExecuteDataset("SELECT LdapStatus, LdapError, LdapsStatus, LdapsError, LastStatusCheck FROM tsysLdapConfig WHERE Dns IS NOT NULL ORDER BY LdapConfigID"))
                {
                    // Values read back as long are turned into int so they compare with the int
                    // literals. LDAP is status 2 with an error text, and LDAPS is 3 with no error.
                    Assert.Equal(new object[] { 2, "The LDAP server is unavailable.", 3, DBNull.Value }, rows.Rows[0].ItemArray.Take(4).Select(v => v is long n ? (int)n : v));
                    Assert.NotEqual(DBNull.Value, rows.Rows[0]["LastStatusCheck"]);
                    // scan02's row keeps LdapStatus 0, since the job ran for scan01.
                    Assert.Equal(0, Convert.ToInt32(rows.Rows[1]["LdapStatus"]));
                }
            }
        }
    }
}
