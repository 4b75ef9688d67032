/*
 * Drives the e-mail alerts pages of the web console over HTTP as an administrator and checks their
 * answers against the rows they leave in the database. The client from G11DashboardTests.Admin
 * posts to Emailactions.aspx, Mailreports.aspx and ServerMailOptions.aspx, and Sql.Scalar then
 * reads the affected tables back through the shared WebConsole's Database. Three of the four tests
 * seed rows with Sql.Execute and delete them in a finally block, so a failed assertion still
 * clears them. The mail options test seeds nothing and leaves the settings it saves for this
 * machine's server name in place.
 */
using System;
using System.Linq;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The e-mail alerts page (G10): e-mail groups, event alerts and the mail options of the scan server.</summary>
    [Collection("Web")]
    public class G10EmailAlertsTests
    {
        /// <summary>
        /// The console shared by the "Web" collection; its Database is the connection that every
        /// Sql call here runs against.
        /// </summary>
        private readonly WebConsole site;

        /// <summary>
        /// xUnit creates a new instance of this class for each test but passes in the same
        /// collection fixture each time.
        /// </summary>
        public G10EmailAlertsTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void An_event_alert_saved_shows_in_its_list_and_mails_the_members_of_its_group()
        {
            // The source and message rows come first because the event row below takes their IDs.
            Sql.Execute(site.Database, "INSERT INTO tblNtlogSource (Sourcename) VALUES ('G10Source')");
            Sql.Execute(site.Database, "INSERT INTO tblNtlogMessage (Hash, Message) VALUES ('g10', 'G10 logon failed')");
            // The INSERT ... SELECT takes the two IDs with MAX over the rows just named, so the
            // event links to them without a read in between; the event is tied to AssetID 1 and
            // carries code 4625, which the alert below is built from.
            Sql.Execute(site.Database, "INSERT INTO tblNtlog (AssetID, Eventcode, Eventtype, SourcenameID, MessageID, TimeGenerated) SELECT 1, 4625, 16, MAX(s.SourcenameID), MAX(m.MessageID), GETDATE() " +
                "FROM tblNtlogSource s, tblNtlogMessage m WHERE s.Sourcename = 'G10Source' AND m.Hash = 'g10'");
            // Kept as a string because it goes into query strings; the finally block parses it
            // back to an int for its deletes.
            string source = Sql.Scalar(site.Database, "SELECT MAX(SourcenameID) FROM tblNtlogSource WHERE Sourcename = 'G10Source'").ToString();
            // The finally removes only the event log rows seeded above; the test deletes the alert
            // and the mail group itself through the page's own posts.
            try
            {
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    // The prefix ends in "action=", so each call appends an action name and any
                    // further parameters, each starting with "&".
                    string actions = "configuration/Emailalerts/Emailactions.aspx?action=";
                    Assert.Contains("G10Source", G10SoftwareTests.Get(client, actions + "addeventalert"));
                    // Assert.Equal rather than Contains: for an event code and source ID, the
                    // answer is the bare message text and nothing else.
                    Assert.Equal("G10 logon failed", G10SoftwareTests.Get(client, actions + "geteventdetails&EventID=4625&SourcenameID=" + source));
                    // A source of a single space with no event ID still gets the "select" message,
                    // so blank text counts as not filled in.
                    Assert.Contains("\"Emsg\":\"Select an event or fill in its source.\"", G11DashboardTests.Post(client, actions + "addeventalert", "__VIEWSTATE", "", "Sourcename", " ", "EventID", ""));
                    Assert.Contains("\"Emsg\":\"An event ID is a number.\"", G11DashboardTests.Post(client, actions + "addeventalert", "__VIEWSTATE", "", "Sourcename", "G10Source", "EventID", "x"));
                    // A valid source and a numeric event ID save the alert, and the answer carries
                    // its new table row.
                    string added = G11DashboardTests.Post(client, actions + "addeventalert", "__VIEWSTATE", "", "Sourcename", "G10Source", "EventID", "4625");
                    Assert.Contains("\"Error\":false", added);
                    // the list's row after the icon that the table adds: id, name, e-mail group list and edit link
                    Assert.Contains("\"G10Source 4625\",\"<select class=\\\"loademail\\\"", added);
                    Assert.Contains("class=\\\"editeventalert\\\"", added);
                    // The alert is found by the name the page gave it, which is the source and the
                    // event code joined by a space.
                    int alert = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT AlertID FROM tsyseventalerts WHERE Alertname = 'G10Source 4625'"));
                    // Saving this alert writes two detail rows; the last step checks that the
                    // count drops from 2 to 0 when the alert is deleted.
                    Assert.Equal(2, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsyseventalertsDetails WHERE AlertID = @p0", alert)));
                    string page = G10SoftwareTests.Get(client, "configuration/Emailalerts/Default.aspx");
                    Assert.Contains("G10Source 4625", page);
                    Assert.Contains("mailSettings", page);
                    Assert.Contains("<td>4625</td>", G10SoftwareTests.Get(client, actions + "getalertdetails&AlertID=" + alert));

                    // A name with no members gets the message, and no group is created, so the
                    // next post with the same name is accepted.
                    Assert.Contains("Fill in a group name and its e-mail addresses.", G11DashboardTests.Post(client, actions + "addmailgroup", "__VIEWSTATE", "", "Mailgroup", "G10 Admins", "Members", ""));
                    Assert.Contains("\"Error\":false", G11DashboardTests.Post(client, actions + "addmailgroup", "__VIEWSTATE", "", "Mailgroup", "G10 Admins", "Members", "a@g10.test;b@g10.test"));
                    // A second group with the same name is refused, so "G10 Admins" keeps its
                    // first two addresses, as the next check of MailRecipients shows.
                    Assert.Contains("already exists", G11DashboardTests.Post(client, actions + "addmailgroup", "__VIEWSTATE", "", "Mailgroup", "G10 Admins", "Members", "c@g10.test"));
                    // the list's e-mail group and delete link post the row's cells as its table sends them
                    G11DashboardTests.Post(client, actions + "SELECTedittsyseventalerts", "AlertID", alert.ToString(), "Alertname", "G10Source 4625", "Mailgroup", "G10 Admins");
                    // Choosing a group for an alert copies the group's member string, semicolons
                    // included, into the alert's MailRecipients.
                    Assert.Equal("a@g10.test;b@g10.test", Sql.Scalar(site.Database, "SELECT MailRecipients FROM tsyseventalerts WHERE AlertID = @p0", alert));
                    // the name of each group for its option's text and value, as the script that reloads the lists reads them
                    Assert.Contains("\"G10 Admins\":\"G10 Admins\"", G10SoftwareTests.Get(client, actions + "getemailgroups"));

                    int group = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MailgroupID FROM tsysMailgroups WHERE Mailgroup = 'G10 Admins'"));
                    // a group's row posts its cells (MailgroupID) when its members are edited in place or it is deleted
                    G11DashboardTests.Post(client, actions + "edittsysmailgroups", "MailgroupID", group.ToString(), "Mailgroup", "G10 Admins", "value", "c@g10.test");
                    Assert.Equal("c@g10.test", Sql.Scalar(site.Database, "SELECT MailRecipients FROM tsyseventalerts WHERE AlertID = @p0", alert));
                    G11DashboardTests.Post(client, actions + "deltsysMailgroups", "MailgroupID", group.ToString());
                    // Scalar may answer null or DBNull here; the ?? turns null into DBNull, so the
                    // check passes whenever the recipients are gone.
                    Assert.Equal(DBNull.Value, Sql.Scalar(site.Database, "SELECT MailRecipients FROM tsyseventalerts WHERE AlertID = @p0", alert) ?? DBNull.Value);
                    G11DashboardTests.Post(client, actions + "deltsyseventalerts", "AlertID", alert.ToString(), "Alertname", "G10Source 4625");
                    Assert.DoesNotContain("G10Source 4625", G10SoftwareTests.Get(client, "configuration/Emailalerts/Default.aspx"));
                    // The alert's detail rows go with it: the count that was 2 after saving is 0
                    // now.
                    Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsyseventalertsDetails WHERE AlertID = @p0", alert)));
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tblNtlog WHERE SourcenameID = @p0", int.Parse(source));
                Sql.Execute(site.Database, "DELETE FROM tblNtlogSource WHERE SourcenameID = @p0", int.Parse(source));
                Sql.Execute(site.Database, "DELETE FROM tblNtlogMessage WHERE Hash = 'g10'");
            }
        }

        [Fact]
        public void An_alerts_filter_added_in_its_dialog_is_changed_in_place_and_deleted_by_its_FilterID()
        {
            // The alert is seeded directly with no detail rows, so the only detail row that the
            // test finds is the one it adds.
            Sql.Execute(site.Database, "INSERT INTO tsyseventalerts (Alertname) VALUES ('G10 filtered')");
            // MAX(AlertID) is taken as the row just inserted.
            string alert = Sql.Scalar(site.Database, "SELECT MAX(AlertID) FROM tsyseventalerts").ToString();
            try
            {
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    // No "?action=" here: the later posts carry the action as a form field, and
                    // only the first call adds it to the query string.
                    string actions = "configuration/Emailalerts/Emailactions.aspx";
                    // the new row's cells as the dialog's table draws them: field and operator lists, id, value
                    string added = G11DashboardTests.Post(client, actions + "?action=addneweventfilter&alertid=" + alert);
                    Assert.Contains("[[\"<select title=\\\"Compare\\\">", added);
                    // The newest DetailID for this alert is the filter that the post above
                    // created.
                    string filter = Sql.Scalar(site.Database, "SELECT MAX(DetailID) FROM tsyseventalertsDetails WHERE AlertID = @p0", int.Parse(alert)).ToString();
                    // the table's posts: a list changed (SELECT + table id), a cell edited (the table id), the delete link; each with the row's FilterID cell
                    G11DashboardTests.Post(client, actions, "FilterID", filter, "Operator", "3", "action", "SELECTtblAlertDetails");
                    G11DashboardTests.Post(client, actions, "value", "Disk%", "FilterID", filter, "action", "tblAlertDetails");
                    // Both edits are checked in one query: the operator cast to text, a space,
                    // then the compare value, so Operator 3 and "Disk%" read "3 Disk%".
                    Assert.Equal("3 Disk%", Sql.Scalar(site.Database, "SELECT CAST(Operator AS nvarchar) + ' ' + Comparevalue FROM tsyseventalertsDetails WHERE DetailID = @p0", int.Parse(filter)));
                    G11DashboardTests.Post(client, actions, "FilterID", filter, "action", "delalertdetails");
                    Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsyseventalertsDetails WHERE DetailID = @p0", int.Parse(filter))));
                }
            }
            finally
            {
                // Detail rows are deleted before the alert that their AlertID names.
                Sql.Execute(site.Database, "DELETE FROM tsyseventalertsDetails WHERE AlertID = @p0", int.Parse(alert));
                Sql.Execute(site.Database, "DELETE FROM tsyseventalerts WHERE AlertID = @p0", int.Parse(alert));
            }
        }

        [Fact]
        public void A_report_chosen_to_be_mailed_shows_in_the_mailed_reports_until_it_is_removed()
        {
            // Reportquery is the key that the pages use as the row id, the element id and the
            // delete value in the steps below.
            Sql.Execute(site.Database, "INSERT INTO tsysreports (Reportquery, Reporttitle, Total) VALUES ('web50g10mailed', 'G10 mailed report', 0)");
            try
            {
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    Assert.Contains("web50g10mailed", G10SoftwareTests.Get(client, "configuration/Emailalerts/Mailreports.aspx"));
                    // An empty JSON array of selected reports gets the message; a non-empty array
                    // names reports by their Reportquery.
                    Assert.Contains("\"Emsg\":\"Select a report.\"", G11DashboardTests.Post(client, "configuration/Emailalerts/Mailreports.aspx", "__VIEWSTATE", "", "selected", "[]"));
                    string added = G11DashboardTests.Post(client, "configuration/Emailalerts/Mailreports.aspx", "__VIEWSTATE", "", "selected", "[\"web50g10mailed\"]");
                    // the list's row: its cells up to the delete link, as the page draws them (lists with their options, the report's time schedules link)
                    Assert.Contains("\"web50g10mailed\",\"G10 mailed report\",\"<select class=\\\"loadalerttype\\\" title=\\\"AlertType\\\"><option value=\\\"true\\\">E-mail</option>", added);
                    // The export type defaults to the option with value 1, which shows as selected
                    // in the new row.
                    Assert.Contains("<option value=\\\"1\\\" selected=\\\"selected\\\">Excel</option>", added);
                    Assert.Contains("class=\\\"loadtimeschedule\\\" rel=\\\"web50g10mailed\\\"", added);
                    Assert.Contains("deledittsysreports", added);
                    Assert.Contains("id=\"web50g10mailed\"", G10SoftwareTests.Get(client, "configuration/Emailalerts/Default.aspx"));
                    Assert.Contains("web50g10mailed", G10SoftwareTests.Get(client, "configuration/Emailalerts/Emailactions.aspx?action=getreportqueries"));
                    // The export error is set directly so that getexportreporterrors has one to
                    // answer, as a [query, error] pair.
                    Sql.Execute(site.Database, "UPDATE tsysreports SET ExportError = 'Disk full' WHERE Reportquery = 'web50g10mailed'");
                    Assert.Contains("[\"web50g10mailed\",\"Disk full\"]", G10SoftwareTests.Get(client, "configuration/Emailalerts/Emailactions.aspx?action=getexportreporterrors"));
                    // a list changed in the row (here its date format, posted by number) posts the row's alert and export type with it; Export now (setsendnow)
                    G11DashboardTests.Post(client, "configuration/Emailalerts/Emailactions.aspx?action=SELECTedittsysreports", "row_id", "web50g10mailed", "AlertType", "true", "ExportType", "2", "DateFormat", "3");
                    G11DashboardTests.Post(client, "configuration/Emailalerts/Emailactions.aspx?action=setsendnow&id=web50g10mailed");
                    // Reads each column with its own query and compares the four in order;
                    // DateFormat was posted as 3 and is stored as "yyyy-MM-dd", while ExportType
                    // "2" becomes 2 and AlertType "true" becomes true.
                    Assert.Equal(new object[] { true, 2, "yyyy-MM-dd", true }, new[] { "AlertType", "ExportType", "DateFormat", "SendNow" }.Select(c => Sql.Scalar(site.Database, "SELECT " + c + " FROM tsysreports WHERE Reportquery = 'web50g10mailed'")));
                    // Clears SendNow on every report (the statement has no WHERE), so the next
                    // check can show that mailnow=true sets it again for this report.
                    Sql.Execute(site.Database, "UPDATE tsysreports SET SendNow = 0");
                    // The server name is escaped for the query string, since a machine name may
                    // hold characters that are not allowed there unescaped.
                    G11DashboardTests.Post(client, "configuration/Emailalerts/ServerMailOptions.aspx?servername=" + Uri.EscapeDataString(Environment.MachineName) + "&mailnow=true");
                    Assert.Equal(true, Sql.Scalar(site.Database, "SELECT SendNow FROM tsysreports WHERE Reportquery = 'web50g10mailed'"));
                    // the row's delete link posts its cells with the action that it names
                    G11DashboardTests.Post(client, "configuration/Emailalerts/Emailactions.aspx", "Reportquery", "web50g10mailed", "row_id", "web50g10mailed", "action", "deledittsysreports");
                    Assert.DoesNotContain("id=\"web50g10mailed\"", G10SoftwareTests.Get(client, "configuration/Emailalerts/Default.aspx"));
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tsysreports WHERE Reportquery = 'web50g10mailed'");
            }
        }

        [Fact]
        public void The_mail_options_of_the_scan_server_are_saved_with_their_checks_and_stay_unverified()
        {
            using (HttpClient client = G11DashboardTests.Admin(site))
            {
                // The URL ends in "&action=", so each call appends an action name; removing that
                // suffix gives the plain form page.
                string options = "configuration/Emailalerts/ServerMailOptions.aspx?servername=" + Uri.EscapeDataString(Environment.MachineName) + "&action=";
                // A save without a mail server is refused with the message before anything is
                // stored.
                Assert.Contains("\"Emsg\":\"Fill in the mail server.\"", G11DashboardTests.Post(client, options + "savemailconfig", "Protocol", "1", "SMTPserver", "", "SMTPport", "25"));
                Assert.Contains("\"Error\":false", G11DashboardTests.Post(client, options + "savemailconfig", "Protocol", "1", "SMTPserver", "mail.g10.test", "SMTPport", "587", "SMTPFROM", "lan@g10.test", "SMTPSSL", "1"));
                // state=1 with this machine as scanserver turns on SendEventAlerts, which the
                // check two lines below reads as true.
                Assert.Contains("\"Error\":false", G11DashboardTests.Post(client, options + "savealertsetting&state=1", "scanserver", Environment.MachineName));
                Assert.Equal(587, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT SMTPport FROM tsysMailConfig WHERE ServerName = @p0", Environment.MachineName)));
                Assert.Equal(true, Sql.Scalar(site.Database, "SELECT SendEventAlerts FROM tsysMailConfig WHERE ServerName = @p0", Environment.MachineName));
                string page = G10SoftwareTests.Get(client, "configuration/Emailalerts/Default.aspx");
                Assert.Contains("mail.g10.test", page);
                // Saving the options does not verify them, so the page shows the server as not
                // verified.
                Assert.Contains("Not verified", page);
                // the form opens on the saved protocol's rows (SMTP: not Graph's, whose empty fields its Save would require) and answers the page's check
                Assert.Contains("<tr id=\"msGraphAuthenticationRow\" style=\"display: none\">", G10SoftwareTests.Get(client, options.Replace("&action=", "")));
                // GetStringAsync is used directly, so a non-success status throws instead of being
                // asserted, and only the JSON message is checked.
                Assert.Contains("\"Emsg\":\"0\"", client.GetStringAsync(options + "basicemailauthentication").Result);
            }
        }
    }
}
