/*
 * Checks the scanning queue page and the LDAP configuration actions for the scanning server named
 * after this machine, seeding and reading the tables behind them with Sql. The queue test removes
 * its queue rows and resets the server's ClearQueue flag at its end. The LDAP test deletes the
 * configuration it adds.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The scanning queue page and the LDAP configurations' actions of the scanning targets page.</summary>
    [Collection("Web")]
    public class G06ScanningQueueAndLdapTests
    {
        private readonly WebConsole site;
        /// <summary>
        /// Queue rows, LDAP configurations and URLs are all keyed by this server name. The
        /// ClearQueue check below casts the flag read from tsysASServers, so that table needs a row
        /// for this name.
        /// </summary>
        private readonly string server = Environment.MachineName;

        public G06ScanningQueueAndLdapTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void The_queue_shows_the_servers_waiting_and_running_scans_and_clears_a_kind_of_them()
        {
            // One Windows computer, scantype 1, is queued for this server.
            Sql.Execute(site.Database, "INSERT INTO tsysCurrentScans (target, scanserver, scantype, IPAddress) VALUES ('pc-queued', @p0, 1, '10.7.0.1')", server);
            // One IP address, scantype 4, is queued, with its address as its target.
            Sql.Execute(site.Database, "INSERT INTO tsysCurrentScans (target, scanserver, scantype, IPAddress) VALUES ('10.7.0.2', @p0, 4, '10.7.0.2')", server);
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                string page = client.GetStringAsync("Scanning/ScanningQueue/?server=" + server).Result;
                Assert.Contains("<title>Scanning queue | Scanning</title>", page);
                // The page counts per scan type: for these rows the computer is only queued.
                Assert.Contains("<h3>Windows computers: 1 in the queue, 0 being scanned</h3>", page);
                // The IP address row is counted both as queued and as being scanned.
                Assert.Contains("<h3>IP addresses: 1 in the queue, 1 being scanned</h3>", page);

                // clearQueue with type 1 clears only that type for the named server.
                G06ScanningTargetsTests.Post(client, "Scanning/ScanningQueue/ScanningQueueActions.aspx", "action", "clearQueue", "serverName", server, "type", "1");
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysCurrentScans WHERE scanserver = @p0 AND scantype = 1", server)));
                Assert.Equal(1, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysCurrentScans WHERE scanserver = @p0 AND scantype = 4", server)));
                // Clearing also sets the server's ClearQueue flag.
                Assert.True((bool)Sql.Scalar(site.Database, "SELECT ClearQueue FROM tsysASServers WHERE Servername = @p0", server));
                // Cleanup removes the remaining type-4 row and resets the flag, which the tests of
                // the collection share.
                Sql.Execute(site.Database, "DELETE FROM tsysCurrentScans WHERE scanserver = @p0", server);
                Sql.Execute(site.Database, "UPDATE tsysASServers SET ClearQueue = 0 WHERE Servername = @p0", server);
            }
        }

        [Fact]
        public void A_domains_ldap_configuration_is_added_listed_tested_and_deleted()
        {
            // The server name ends the prefix; each call appends it and then &action=.
            const string actions = "Scanning/ScanningMethods/LdapConfigurationsActions.aspx?Servername=";
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // A GET of the add action answers its form, which has an LDAPS port field.
                Assert.Contains("name=\"ldapsport\"", client.GetStringAsync(actions + server + "&action=addLdapConfig").Result);
                // An empty DNS name is refused even with a NetBIOS name and port given.
                Assert.Contains("Fill in the domain's DNS and NetBIOS name.", G06ScanningTargetsTests.Post(client, actions + server + "&action=addLdapConfig", "dns", "", "netbios", "LAB", "ldapport", "389"));
                G06ScanningTargetsTests.Post(client, actions + server + "&action=addLdapConfig", "dns", "lab.test", "netbios", "lab", "ldapport", "389", "ldapsport", "636", "description", "lab domain");
                // The query compares text with the database collation.
                object id = Sql.Scalar(site.Database, "SELECT LdapConfigID FROM tsysLdapConfig WHERE Dns = 'lab.test' AND Netbios = 'LAB' AND Servername = @p0", server);
                // The configurations list, filtered by dns=lab, shows the new row with its id in
                // data-ldapid.
                Assert.Contains("data-ldapid=\"" + id + "\"", client.GetStringAsync("Scanning/ScanningMethods/LdapConfigurations.aspx?Server=" + server + "&dns=lab").Result);

                G06ScanningTargetsTests.Post(client, actions + server + "&action=testLdapConfig", "ldapid", id.ToString());
                // After the test action, the configuration's LdapStatus reads 0.
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT LdapStatus FROM tsysLdapConfig WHERE LdapConfigID = @p0", id)));
                // The delete takes the id in the query string and needs confirm=1 in the body.
                G06ScanningTargetsTests.Post(client, actions + server + "&action=delLdapConfig&ldapid=" + id, "confirm", "1");
                Assert.Null(Sql.Scalar(site.Database, "SELECT LdapConfigID FROM tsysLdapConfig WHERE LdapConfigID = @p0", id));
            }
        }
    }
}
