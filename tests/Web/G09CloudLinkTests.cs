/*
 * Checks the pages and actions for linking this installation with a cloud site, which the site
 * cannot reach in these tests. GET actions return forms, and POST actions return JSON whose Emsg
 * gives either a validation message or the unreachable message. Empty input is refused before any
 * connection is tried, and failed attempts leave tblCloudConfiguration empty. One fact walks a
 * sync server through its checks by editing tsysPrerequisiteChecks. Another inserts a
 * configuration row to show the linked pages and that unlinking is recorded on that row. Facts
 * that write rows remove them in finally blocks, so a failed assertion leaves nothing behind.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>configuration/LinkWithCloudSite (G09): linking with the cloud site, whose platform can't be reached here (its stand-in
    /// fails as an unreachable server), behind the licence.</summary>
    [Collection("Web")]
    public class G09CloudLinkTests
    {
        /// <summary>
        /// Common path of every action; each test appends the action name and any query arguments.
        /// </summary>
        private const string Actions = "configuration/LinkWithCloudSite/LinkWithCloudSiteActions.aspx?action=";
        /// <summary>
        /// Text the site returns whenever it fails to reach the cloud site; tests check that Emsg
        /// or the error element starts with it.
        /// </summary>
        private const string Unreachable = "Could not connect to Ralvorix Cloud.";
        /// <summary>
        /// Shared site from the "Web" collection; its Database is read and written directly.
        /// </summary>
        private readonly WebConsole site;

        public G09CloudLinkTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void The_page_opens_in_its_master_with_the_licence_notice_over_the_sync_server_checks()
        {
            using (HttpClient client = G12Client.Admin(site))
            {
                string page = client.GetStringAsync("configuration/LinkWithCloudSite/Default.aspx").Result;
                Assert.Contains("<title>Link with Cloud | Configuration</title>", page);
                Assert.Contains("navigationLeft", page);
                Assert.Contains("Cloud is disabled without a license.", page);
                Assert.Contains("id=\"syncInfoText\"  class=\"disabledbutton\"", page);
                // The local machine's name must be offered as a sync server option.
                Assert.Contains("<option value=\"" + Environment.MachineName + "\"", page);
                Assert.Contains("Internet access of the sync server", page);
            }
        }

        [Fact]
        public void The_actions_forms_open_and_signing_in_shows_that_the_cloud_cant_be_reached()
        {
            using (HttpClient client = G12Client.Admin(site))
            {
                Assert.Contains("id=\"linkingCode\"", client.GetStringAsync(Actions + "linkwithcode").Result);
                Assert.Contains("id=\"linkingEmail\"", client.GetStringAsync(Actions + "linkwithemail").Result);
                Assert.Contains("id=\"keepdata\"", client.GetStringAsync(Actions + "confirmunlinkinstallation").Result);
                Assert.Contains("retry the initial push", client.GetStringAsync(Actions + "confirmretryinitialpush").Result);
                string login = client.GetStringAsync(Actions + "addcloudconfiguration&servername=" + Environment.MachineName).Result;
                // The sign-in form opens with the unreachable message already inside its error
                // element.
                Assert.Contains("<center id=\"cloudUserCodeError\">" + Unreachable, login);
            }
        }

        [Fact]
        public void Linking_answers_that_the_cloud_cant_be_reached_and_an_empty_name_or_code_is_refused_first()
        {
            using (HttpClient client = G12Client.Admin(site))
            {
                string add = Actions + "addcloudconfiguration&servername=" + Environment.MachineName;
                // A name made only of a space is refused with the naming message, while the next
                // call with a real name gets as far as the connection, so validation comes first.
                Assert.Contains("\"Emsg\":\"Please give a meaningful name and description to your installation.\"",
                    G12Client.Post(client, add, "displayName", " ", "description", "", "sites", "1"));
                Assert.Contains("\"Emsg\":\"" + Unreachable, G12Client.Post(client, add, "displayName", "G09", "description", "", "sites", "1"));
                // An empty code is refused outright; a non-empty one reaches the connection
                // attempt and fails there.
                Assert.Contains("\"Emsg\":\"This field cannot be empty.\"", G12Client.Post(client, Actions + "testlinkingcode", "code", ""));
                Assert.Contains("\"Emsg\":\"" + Unreachable, G12Client.Post(client, Actions + "testlinkingcode", "code", "G09-CODE"));
                string withCode = G12Client.Post(client, Actions + "linkusinglinkingcode", "server", Environment.MachineName, "firstrun", "");
                Assert.Contains("\"Emsg\":\"" + Unreachable, withCode);
                // This action returns ReturnValue "1" together with the unreachable message.
                Assert.Contains("\"ReturnValue\":\"1\"", withCode);
                Assert.Contains("\"Emsg\":\"" + Unreachable, G12Client.Post(client, Actions + "getsites"));
                // None of the failed attempts above may leave a configuration row behind.
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tblCloudConfiguration")));
                // With no configuration row, unlinking answers that the installation is not
                // linked.
                Assert.Contains("\"Emsg\":\"This installation is not linked with a Cloud site.\"", G12Client.Post(client, Actions + "confirmunlinkinstallation", "keepdata", "1"));
            }
        }

        [Fact]
        public void A_sync_server_is_chosen_once_the_service_passed_its_checks()
        {
            string server = "G09-SYNC";
            // A server row of its own, removed in the finally block, so the checks below apply to
            // this server only.
            Sql.Execute(site.Database, "INSERT INTO tsysASServers (Servername, Version) VALUES (@p0, '1')", server);
            try
            {
                using (HttpClient client = G12Client.Admin(site))
                {
                    // The retry leaves check rows for this server in tsysPrerequisiteChecks, which
                    // the UPDATE below changes and the finally block deletes.
                    G12Client.Post(client, Actions + "retryprerequisitechecks", "servername", server);
                    string waiting = G12Client.Post(client, Actions + "checkprerequisiteresults", "servername", server);
                    // With both checks at state -1 the server is not ready, and choosing it is
                    // refused.
                    Assert.Contains("[[\"1\",\"-1\"],[\"2\",\"-1\"]]", waiting);
                    Assert.Contains("\"ReadyToSync\":false", waiting);
                    Assert.Contains("\"Emsg\":\"The scanning server has not passed the checks.\"", G12Client.Post(client, Actions + "checkprerequisites", "scanServerSelect", server));
                    // Once every check row of this server has State 0, the results report it ready
                    // and choosing it returns its name.
                    Sql.Execute(site.Database, "UPDATE tsysPrerequisiteChecks SET State = 0 WHERE Servername = @p0", server);
                    Assert.Contains("\"ReadyToSync\":true", G12Client.Post(client, Actions + "checkprerequisiteresults", "servername", server));
                    Assert.Contains("\"ReturnValue\":\"" + server + "\"", G12Client.Post(client, Actions + "checkprerequisites", "scanServerSelect", server));
                    Assert.Contains("<option value=\"" + server + "\" data-ready=\"1\">", client.GetStringAsync(Actions + "checkprerequisites").Result);
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tsysPrerequisiteChecks WHERE Servername = @p0", server);
                Sql.Execute(site.Database, "DELETE FROM tsysASServers WHERE Servername = @p0", server);
            }
        }

        [Fact]
        public void A_linked_installation_shows_its_site_sync_server_and_database_and_unlinking_is_asked_of_the_service()
        {
            // Inserting the row directly makes the installation look linked to the site without
            // contacting the cloud.
            Sql.Execute(site.Database, @"INSERT INTO tblCloudConfiguration (ClientName, Status, FeedbackMessage, ScanningServerName, InstallationName, InstallationDescription)
                VALUES ('site-g09', 1, 'Pushing the data', @p0, 'installation-g09', 'the G09 test')", Environment.MachineName);
            try
            {
                using (HttpClient client = G12Client.Admin(site))
                {
                    string folder = "configuration/LinkWithCloudSite/";
                    // Once linked, the header meant for unlinked installations is rendered hidden.
                    Assert.Contains("id=\"cloudPageHeader\" style=\"display: none;\"", client.GetStringAsync(folder + "Default.aspx").Result);
                    Assert.Contains("installation-g09", client.GetStringAsync(folder + "InstallationStatus.aspx").Result);
                    string sync = client.GetStringAsync(folder + "SyncV2.aspx").Result;
                    Assert.Contains("Pushing the data", sync);
                    Assert.Contains("images/Syncstatus-down.png", sync);
                    Assert.Contains("server_sync.png", client.GetStringAsync(folder + "ScanserversV2.aspx").Result);
                    Assert.Contains("id=\"databasetable\"", client.GetStringAsync(folder + "Database.aspx").Result);
                    Assert.Contains("installation-g09", client.GetStringAsync(folder + "CloudOverview.aspx").Result);
                    // Unlinking succeeds here because a configuration row exists, unlike the
                    // earlier unlinked case.
                    Assert.Contains("\"Error\":false", G12Client.Post(client, Actions + "confirmunlinkinstallation", "keepdata", "1"));
                    Assert.Contains("Unlinking...", client.GetStringAsync(folder + "SyncV2.aspx").Result);
                    // The row stays, marked IsDeleting with KeepData taken from the posted
                    // keepdata=1, and SyncV2 shows it as unlinking.
                    Assert.Equal(1, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tblCloudConfiguration WHERE IsDeleting = 1 AND KeepData = 1")));
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tblCloudConfiguration WHERE ClientName = 'site-g09'");
            }
        }
    }
}
