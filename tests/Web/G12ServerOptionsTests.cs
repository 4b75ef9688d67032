/*
 * Exercises the server options page for the scan server named after this machine, and the warranty
 * actions of that page and of the scanning methods. Each test posts forms as the page's scripts
 * would. It then checks the saved values in the page or in tsysASServers, and puts the changed
 * columns back in finally, because the Web collection shares one site and database. Box is the
 * name prefix that the nested master pages give server controls, so every posted box name starts
 * with it.
 */
using System;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    [Collection("Web")]
    public class G12ServerOptionsTests
    {
        private const string Box = "ctl00$ctl00$MainContent$MainContent$";
        private static readonly string Server = Environment.MachineName;
        /// <summary>
        /// Static fields are set in the order they are declared, so Server already holds the
        /// machine name when Actions is built from it.
        /// </summary>
        private static readonly string Actions = "configuration/ServerOptions/ServerOptionsActions.aspx?servername=" + Server + "&action=";
        private readonly WebConsole site;

        public G12ServerOptionsTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void The_server_options_form_saves_the_boxes_it_posts_and_shows_them_again_and_refuses_a_day_count_that_is_no_number()
        {
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                string page = client.GetStringAsync("configuration/ServerOptions/Default.aspx").Result;
                // 9524 is the listen port the page shows before any change, and it is the value
                // both finally blocks put back.
                Assert.Contains("value=\"9524\" name=\"" + Box + "Listenport\"", page);
                // the form posted as the page's script posts it: an unchecked box isn't sent
                G12Client.Post(client, "configuration/ServerOptions/Default.aspx?server=" + Server, "__VIEWSTATE", "", "chkr", "x", "chksm", "1",
                    Box + "NACOMP", "on", Box + "NACOMPDAYS", "45", Box + "Listenport", "9600", Box + "chkscanevwarning", "on");
                page = client.GetStringAsync("configuration/ServerOptions/Default.aspx?server=" + Server).Result;
                Assert.Contains("name=\"" + Box + "NACOMP\" checked=\"checked\"", page);
                Assert.Contains("value=\"45\" name=\"" + Box + "NACOMPDAYS\"", page);
                Assert.Contains("value=\"9600\" name=\"" + Box + "Listenport\"", page);
                // The checked event-log warning box is stored as 1 in the EVwarning column.
                Assert.Equal(1, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT EVwarning FROM tsysASServers WHERE Servername = @p0", Server)));

                // The refusal is posted with PostAsync instead of G12Client.Post, which yields
                // only the body, because the status code must be read too.
                HttpResponseMessage refused = client.PostAsync("configuration/ServerOptions/Default.aspx?server=" + Server, new FormUrlEncodedContent(new[]
                {
                    new System.Collections.Generic.KeyValuePair<string, string>("__VIEWSTATE", ""), new System.Collections.Generic.KeyValuePair<string, string>("chkr", "x"),
                    new System.Collections.Generic.KeyValuePair<string, string>(Box + "NACOMPDAYS", "soon")
                })).Result;
                // A day count of soon fails the number check, and the page answers 400 with a
                // plain-text message.
                Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
                Assert.Equal("The value of NACOMPDAYS must be a number.", refused.Content.ReadAsStringAsync().Result);
            }
            finally
            {
                // The UPDATE has no WHERE, so it resets these columns on every server row, not
                // just this machine's.
                Sql.Execute(site.Database, "UPDATE tsysASServers SET NACOMP = 0, NACOMPDAYS = 0, Listenport = 9524, EVwarning = 0");
            }
        }

        [Fact]
        public void The_boxes_carry_the_ids_the_pages_scripts_name_and_the_form_saves_with_the_uplink_count_left_empty()
        {
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                // .NET 4's ids inside the masters, which the scripts find ($("#MainContent_MainContent_Listenport"), $('#MainContent_pageHeader'))
                string page = client.GetStringAsync("configuration/ServerOptions/Default.aspx").Result;
                Assert.Contains("id=\"MainContent_MainContent_Listenport\"", page);
                // No id may carry the older ctl00_ prefix, or the scripts' selectors would find
                // nothing.
                Assert.DoesNotContain("id=\"ctl00_", page);
                // The start page uses the same masters, so its header id has the short
                // MainContent_ form as well.
                Assert.Contains("id=\"MainContent_pageHeader\"", client.GetStringAsync("Default.aspx").Result);

                // the whole form as the script serializes it: a new server has no uplink count, so its box posts empty
                G12Client.Post(client, "configuration/ServerOptions/Default.aspx?server=" + Server, "__VIEWSTATE", "", "chkr", "x", "chksm", "1",
                    Box + "Listenport", "9601", Box + "DELHISTDAYS", "120", Box + "NumberOfDevicesToSetInterfaceAsUplink", "");
                Assert.Equal(9601, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT Listenport FROM tsysASServers WHERE Servername = @p0", Server)));
                // The save is checked in the database, so it is known that the empty uplink count
                // didn't stop the other boxes from being stored.
                Assert.Equal(120, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT DELHISTDAYS FROM tsysASServers WHERE Servername = @p0", Server)));
            }
            finally
            {
                Sql.Execute(site.Database, "UPDATE tsysASServers SET Listenport = 9524, DELHISTDAYS = 0");
            }
        }

        [Fact]
        public void Warranty_tracking_moves_to_a_running_server_after_its_check_and_is_switched_off_again()
        {
            // TRACKER starts as the server doing warranty tracking, so the check must name it as
            // the current one.
            Sql.Execute(site.Database, "INSERT INTO tsysASServers (Servername, Version, Lastupdate, enableWarrantyScanning) VALUES ('TRACKER', '1', GETDATE(), 1)");
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                // Until its LastStatus is set, this machine's server is reported as down.
                Assert.Contains("Scanserver " + Server + " is down.", client.GetStringAsync(Actions + "checkwarrantyprerequisites").Result);
                Sql.Execute(site.Database, "UPDATE tsysASServers SET LastStatus = GETDATE() WHERE Servername = @p0", Server);
                // Once this server has a LastStatus, the check reports which server does the
                // tracking now.
                Assert.Contains("(currently done by <b>TRACKER</b>)", client.GetStringAsync(Actions + "checkwarrantyprerequisites").Result);

                G12Client.Post(client, Actions + "startwarrantyprerequisitechecks");
                // Before any check result is written, the result action answers with an empty
                // ReturnValue.
                Assert.Contains("\"ReturnValue\":\"\"", G12Client.Post(client, Actions + "checkwarrantyprerequisiteresults"));
                Sql.Execute(site.Database, "UPDATE tsysWarrantyPrerequisiteChecks SET Result = 0");   // the server's service found its connection
                // After Result is set to 0, the same action answers "0".
                Assert.Contains("\"ReturnValue\":\"0\"", G12Client.Post(client, Actions + "checkwarrantyprerequisiteresults"));

                // Posting the check form moves tracking to this server; the Scalar read below
                // expects this server to be the flagged one.
                G12Client.Post(client, Actions + "checkwarrantyprerequisites", "__VIEWSTATE", "");
                Assert.Equal(Server, Convert.ToString(Sql.Scalar(site.Database, "SELECT Servername FROM tsysASServers WHERE enableWarrantyScanning = 1")));
                G12Client.Post(client, Actions + "disablewarrantyscanning");
                // Switching off clears the flag on every server, so the count of flagged servers
                // falls to 0.
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysASServers WHERE enableWarrantyScanning = 1")));
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tsysASServers WHERE Servername = 'TRACKER'");
                Sql.Execute(site.Database, "DELETE FROM tsysWarrantyPrerequisiteChecks");
                Sql.Execute(site.Database, "UPDATE tsysASServers SET LastStatus = NULL");
            }
        }

        [Fact]
        public void The_warranty_buttons_queue_the_failed_warranties_or_all_for_the_services_lookup()
        {
            // 9001 has an error and 9002 has none, so only 9001 counts as failed.
            Sql.Execute(site.Database, "INSERT INTO tblWarranty (AssetID, Error) VALUES (9001, 'no answer'), (9002, NULL)");
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                const string Warranties = "Scanning/ScanningMethods/ScanningServerActions.aspx?action=";
                G12Client.Post(client, Warranties + "rescanfailedwarranties");
                // group_concat over both ids giving just 9001 shows that the failed rescan left
                // 9002 out.
                Assert.Equal("9001", Convert.ToString(Sql.Scalar(site.Database, "SELECT group_concat(AssetID) FROM tsysWarrantyQueue WHERE AssetID IN (9001, 9002)")));
                G12Client.Post(client, Warranties + "rescanallwarranties");
                // The rescan of all then queues 9002 as well; a count of 2 also shows that 9001
                // wasn't queued a second time.
                Assert.Equal(2, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysWarrantyQueue WHERE AssetID IN (9001, 9002)")));
            }
            finally
            {
                // other tests' warranties stand in the shared database
                Sql.Execute(site.Database, "DELETE FROM tsysWarrantyQueue");
                Sql.Execute(site.Database, "DELETE FROM tblWarranty WHERE AssetID IN (9001, 9002)");
            }
        }
    }
}
