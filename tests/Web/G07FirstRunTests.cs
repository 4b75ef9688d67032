/*
 * Drives the first-run wizard over HTTP as a logged-in admin and checks both the markup it serves
 * and the database rows its posts leave behind. Each test seeds tables through Sql against
 * site.Database, keyed by the machine name as the scanning server's name, then requests wizard
 * pages, action endpoints or the proxy form with a fresh client. Form posts go through the helpers
 * on G06ScanningTargetsTests, and the last test uses a client from G12Client.Admin. Tests that
 * change shared settings put them back at the end so later tests in the Web collection see the
 * starting values.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The first-run wizard (~/Firstrun/) with its steps, its actions and the cloud first run's proxy form.</summary>
    [Collection("Web")]
    public class G07FirstRunTests
    {
        /// <summary>
        /// Shared WebConsole fixture of the Web collection; it supplies the database handle and the
        /// new HTTP clients for every test here.
        /// </summary>
        private readonly WebConsole site;
        /// <summary>
        /// Rows are written and matched under this name, so the wizard treats them as belonging to
        /// the server the site runs on.
        /// </summary>
        private readonly string server = Environment.MachineName;

        public G07FirstRunTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void The_wizard_scans_the_checked_interfaces_range_and_ends_the_first_run()
        {
            Sql.Execute(site.Database, "INSERT INTO tsysAssetRadarInterfaces (Servername, IpAddress, SubnetMask) VALUES (@p0, '10.61.4.20', '255.255.252.0')", server);
            // The generated InterfaceID becomes part of the wizard's form field names, so the post
            // below must use the id read back here.
            object id = Sql.Scalar(site.Database, "SELECT InterfaceID FROM tsysAssetRadarInterfaces WHERE IpAddress = '10.61.4.20'");
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                string wizard = client.GetStringAsync("Firstrun/Default.aspx?classic=1").Result;
                Assert.Contains("id=\"firstrunWelcome\"", wizard);
                Assert.Contains("id=\"firstrunScan\"", wizard);
                Assert.Contains("<input type=\"hidden\" id=\"serverName\" value=\"" + server + "\"/>", wizard);
                string navigation = client.GetStringAsync("Firstrun/FirstRunNavigation.aspx?classic=1&admincredentials=1").Result;
                Assert.Contains("data-pages=\"1,3,4\"", navigation);
                Assert.Contains("data-menuItem=\"3\" style=\"width: 180px\"", navigation);
                Assert.Contains("value=\"10.61.4.1\" class=\"stylish startipwizard\"", client.GetStringAsync("Firstrun/IpRangesData.aspx").Result);

                // Each interface field name ends with the interface id, e.g. txtIPStart17 for id
                // 17, which ties the checkbox and the range to that interface; cbScanIP and
                // cbAssetRadarEnabled ask the wizard to store the range and switch the radar on.
                G06ScanningTargetsTests.PostForm(client, "Firstrun/Default.aspx", "cbScanIP", "on", "cbAssetRadarEnabled", "on",
                    "firstrunInterface" + id, "on", "txtIPStart" + id, "10.61.4.1", "txtIPEnd" + id, "10.61.7.254");
                // Exactly one matching range row must exist, so the posted range is stored once
                // for this server.
                Assert.Equal(1, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysIPScanRanges WHERE Servername = @p0 AND Ipstart = '10.61.4.1' AND Ipend = '10.61.7.254'", server)));
                // Ending the first run clears the FirstRun flag in tsysConfig.
                Assert.False((bool)Sql.Scalar(site.Database, "SELECT FirstRun FROM tsysConfig"));
                Assert.Equal(2, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT IsAssetRadarEnabled FROM tsysASServers WHERE Servername = @p0", server)));
                Assert.True((bool)Sql.Scalar(site.Database, "SELECT Enabled FROM tsysAssetRadarInterfaces WHERE InterfaceID = @p0", id));   // the radar listens on it
            }
            Sql.Execute(site.Database, "DELETE FROM tsysIPScanRanges WHERE Ipstart = '10.61.4.1'");
            Sql.Execute(site.Database, "DELETE FROM tsysAssetRadarInterfaces WHERE InterfaceID = @p0", id);
            // Puts back the radar flag on every server row and sets FirstRun to 1 again, undoing
            // what the wizard post changed for later tests in the collection.
            Sql.Execute(site.Database, "UPDATE tsysASServers SET IsAssetRadarEnabled = 0");
            Sql.Execute(site.Database, "UPDATE tsysConfig SET FirstRun = 1");
        }

        [Fact]
        public void The_admin_login_step_refuses_an_empty_name_and_a_weak_password()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // Logged in as admin/admin, the actions endpoint already reports the admin
                // credentials as filled in.
                Assert.Contains("\"areAdminCredentialsFilledIn\":true", client.GetStringAsync("Firstrun/FirstRunActions.aspx?action=areadmincredentialsfilledin").Result);
                // Each posted value breaks one rule: an empty user name, a five-character
                // password, and a Windows user name that is checked against the allowed formats
                // because the Windows-user checkbox is true; the JSON answer carries one error
                // field for each.
                string answer = G06ScanningTargetsTests.Post(client, "Firstrun/FirstRunActions.aspx?action=saveadmincredentials",
                    "adminAccountUsername", "", "adminAccountPassword", "short", "winUserAsAdminCheckbox", "true", "winUsername", "jane");
                Assert.Contains("\"usernameError\":\"This field cannot be empty.\"", answer);
                Assert.Contains("\"passwordError\":\"The password must hold", answer);
                Assert.Contains("\"winUserError\":\"Use one of the allowed user formats.\"", answer);
            }
        }

        [Fact]
        public void The_scan_step_tells_the_queue_and_the_proxy_form_saves_a_servers_proxy()
        {
            // One queued scan for this server is enough for getdata to report a scan in progress.
            Sql.Execute(site.Database, "INSERT INTO tsysScanQueue (Type, ScanTarget, ServerName) VALUES (1, '10.61.9.9', @p0)", server);
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                Assert.Contains("\"Inprogress\":true", client.GetStringAsync("Firstrun/FirstrunScan.aspx?action=getdata").Result);
                Assert.Contains("<h3>Scanning your network!</h3>", client.GetStringAsync("Firstrun/FirstrunScan.aspx").Result);

                // The server comes in the query string, so the proxy values are saved on that
                // server's row in tsysASServers; loading the same form again below shows them read
                // back.
                G06ScanningTargetsTests.PostForm(client, "Firstrun/CloudFirst/AddProxySettings.aspx?servername=" + server,
                    "enableProxy", "on", "proxyName", "proxy.lab", "proxyPort", "3128", "proxyTimeout", "200");
                string form = client.GetStringAsync("Firstrun/CloudFirst/AddProxySettings.aspx?servername=" + server).Result;
                Assert.Contains("value=\"proxy.lab\"", form);
                Assert.Contains("value=\"3128\"", form);
            }
            Sql.Execute(site.Database, "DELETE FROM tsysScanQueue WHERE ScanTarget = '10.61.9.9'");
            // Resets the proxy columns on every server row to EnableProxy 0, no name, port 0 and
            // timeout 100.
            Sql.Execute(site.Database, "UPDATE tsysASServers SET EnableProxy = 0, ProxyName = NULL, ProxyPort = 0, ProxyTimeout = 100");
        }

        [Fact]
        public void The_wizards_script_answers_where_the_page_loads_it_and_the_on_premises_choice_gets_its_steps()
        {
            using (HttpClient client = G12Client.Admin(site))
            {
                // The wizard page links its script as js/Firstrun.js.aspx, an ASP.NET page that
                // must answer with the text/javascript media type.
                Assert.Contains("js/Firstrun.js.aspx\"", client.GetStringAsync("Firstrun/Default.aspx").Result);
                HttpResponseMessage script = client.GetAsync("js/Firstrun.js.aspx").Result;
                Assert.Equal("text/javascript", script.Content.Headers.ContentType.MediaType);
                // what the login step and the cloud link call, and the steps it loads
                string text = script.Content.ReadAsStringAsync().Result;
                Assert.Contains("function firstRunNextContinue()", text);
                Assert.Contains("function saveFirstrun()", text);
                Assert.Contains("var firstrunPrefix = '/';", text);
                // "Choose on-premise management" as the script posts it: the management type done, then scanning and the scan
                Assert.Contains("data-pages=\"0,3,4\"", G12Client.Post(client, "Firstrun/FirstRunNavigation.aspx", "classic", "0", "classicoption", "1", "advancedscanning", "0",
                    "admincredentials", "1", "showcloudlogin", "1", "cloudtokenfilefound", "1"));
            }
        }
    }
}
