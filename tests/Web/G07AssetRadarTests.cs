/*
 * Integration tests that drive the asset radar pages over HTTP as a logged-in administrator and
 * check the results directly in the database. Each test first seeds its own rows with Sql.Execute,
 * then posts actions to AssetRadarActions.aspx or reads pages, and finally deletes what it seeded.
 * The tests cover four things: switching a server's radar on and off, queueing a logged address
 * for a scan, listing and deleting radar logs, and reporting whether a server's service is
 * running. The local machine's name is the server in the first two tests, and fixed 'G07 …' names
 * are used elsewhere.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The asset radar pages (Scanning/AssetRadar/) and their actions.</summary>
    [Collection("Web")]
    public class G07AssetRadarTests
    {
        /// <summary>
        /// Every action in this class goes to this one page, with the action name sent either as a
        /// form field or in the query string.
        /// </summary>
        private const string Actions = "Scanning/AssetRadar/AssetRadarActions.aspx";
        private readonly WebConsole site;
        /// <summary>
        /// The first two tests use the local machine's name as the scanning server name, so their
        /// interface and queue rows belong to the server the site itself reports.
        /// </summary>
        private readonly string server = Environment.MachineName;

        /// <summary>
        /// xUnit hands in the WebConsole fixture that every class in the "Web" collection shares,
        /// so the database and site are not rebuilt for each test.
        /// </summary>
        public G07AssetRadarTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_servers_radar_is_switched_on_with_its_interfaces_and_shown()
        {
            // Two interfaces are seeded for the server: a routable one with a /16 mask and a
            // loopback one.
            Sql.Execute(site.Database, "INSERT INTO tsysAssetRadarInterfaces (Servername, IpAddress, SubnetMask) VALUES (@p0, '10.62.0.4', '255.255.0.0')", server);
            Sql.Execute(site.Database, "INSERT INTO tsysAssetRadarInterfaces (Servername, IpAddress, SubnetMask) VALUES (@p0, '127.0.0.1', '255.0.0.0')", server);
            // The servernames argument is a JSON object keyed by server name, and here each server
            // maps to an empty value.
            string names = "{\"" + server + "\":\"\"}";
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                Assert.Contains("servername: '" + server + "'", client.GetStringAsync("Scanning/AssetRadar/").Result);
                // Before any radar is enabled, the answer is expected to list this server in its
                // Columns.
                Assert.Contains("\"Columns\":[\"" + server + "\"]", G06ScanningTargetsTests.Post(client, Actions, "action", "getmissingenabledinterfaces", "servernames", names));
                // Only known modes are accepted, and 5 is rejected with an error message instead
                // of being stored.
                Assert.Contains("Unknown asset radar mode.", G06ScanningTargetsTests.Post(client, Actions, "action", "enableassetradars", "servernames", names, "mode", "5"));

                // This call maps the server to "1" rather than an empty value, and the chosen mode
                // 2 is then expected to be stored as is in IsAssetRadarEnabled.
                G06ScanningTargetsTests.Post(client, Actions, "action", "enableassetradars", "servernames", "{\"" + server + "\":\"1\"}", "mode", "2");
                Assert.Equal(2, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT IsAssetRadarEnabled FROM tsysASServers WHERE Servername = @p0", server)));
                // After enabling, the routable interface is expected to be Enabled and the
                // loopback one not.
                Assert.True((bool)Sql.Scalar(site.Database, "SELECT Enabled FROM tsysAssetRadarInterfaces WHERE IpAddress = '10.62.0.4'"));
                Assert.False((bool)Sql.Scalar(site.Database, "SELECT Enabled FROM tsysAssetRadarInterfaces WHERE IpAddress = '127.0.0.1'"));
                Assert.Contains("\"IsAssetRadarEnabled\":\"2\"", G06ScanningTargetsTests.Post(client, Actions, "action", "getdataforservers", "servername", server));
                string interfaces = client.GetStringAsync("Scanning/AssetRadar/Interfaces.aspx?servername=" + server).Result;
                Assert.Contains("<td>10.62.0.1 - 10.62.255.254</td>", interfaces);

                // Disabling goes back to the plain names object and is expected to reset the mode
                // to 0.
                G06ScanningTargetsTests.Post(client, Actions, "action", "disableassetradars", "servernames", names);
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT IsAssetRadarEnabled FROM tsysASServers WHERE Servername = @p0", server)));
            }
            // The interface rows are removed by address, so the server's own tsysASServers row is
            // left alone.
            Sql.Execute(site.Database, "DELETE FROM tsysAssetRadarInterfaces WHERE IpAddress IN ('10.62.0.4', '127.0.0.1')");
        }

        [Fact]
        public void A_radar_logs_address_is_added_to_the_scanning_queue()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // Each target maps an address to a pipe-separated value, and the server name comes
                // after the third pipe, which decides the scanserver the queued scan is written
                // for.
                G06ScanningTargetsTests.Post(client, Actions + "?action=addtoqueue", "targets", "{\"10.62.9.9\":\"|||" + server + "\"}");
                // A scan queued from the radar log is expected to be stored with scantype 2.
                Assert.Equal(2, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT scantype FROM tsysCurrentScans WHERE IPAddress = '10.62.9.9' AND scanserver = @p0", server)));
            }
            Sql.Execute(site.Database, "DELETE FROM tsysCurrentScans WHERE IPAddress = '10.62.9.9'");
        }

        [Fact]
        public void The_radar_logs_are_listed_with_their_asset_and_deleted_by_selection_by_server_and_all()
        {
            // The asset's Mac equals the first device's MacAddress below, so only that log should
            // join to an asset.
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Mac) VALUES ('g07-radar', 'G07 RADAR PC', -1, 'G0:70:00:00:00:01')");
            // Three devices are seeded under 'G07 R1' and one under 'G07 R2', so the deletion by
            // server can be told apart from a deletion of everything.
            Sql.Execute(site.Database, "INSERT INTO tblAssetRadarDevice (MacAddress, Ipv4Address, Servername) VALUES ('G0:70:00:00:00:01', '10.62.8.1', 'G07 R1'), ('G0:70:00:00:00:02', '10.62.8.2', 'G07 R1'), " +
                "('G0:70:00:00:00:03', '10.62.8.3', 'G07 R1'), ('G0:70:00:00:00:04', '10.62.8.4', 'G07 R2')");
            string asset = Sql.Scalar(site.Database, "SELECT AssetID FROM tblAssets WHERE AssetUnique = 'g07-radar'").ToString();
            // DeviceID values are generated on insert, so this helper looks them up by address
            // each time it is called.
            Func<string, string> device = ip => Sql.Scalar(site.Database, "SELECT DeviceID FROM tblAssetRadarDevice WHERE Ipv4Address = @p0", ip).ToString();
            // The count covers both test servers through the 'G07 R%' pattern.
            Func<long> left = () => Convert.ToInt64(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tblAssetRadarDevice WHERE Servername LIKE 'G07 R%'"));
            try
            {
                using (HttpClient client = site.NewClient())
                {
                    WebConsole.LogIn(client, "admin", "admin");
                    // The report is asked only for 'G07 R1', with the space in the server name
                    // encoded as '+'.
                    string logs = client.GetStringAsync("ReportJson.aspx?det=web50AssetRadarLogForServer&@server=G07+R1").Result;
                    Assert.Contains("\"Columns\":[\"DeviceID\",\"AssetID\",\"AssetName\",\"IPv4Address\",", logs);
                    Assert.Contains("[" + device("10.62.8.1") + "," + asset + ",", logs);
                    // 3 is the number of devices seeded under 'G07 R1'.
                    Assert.Contains("\"Emsg\":\"3\"", logs);

                    // The selected log has no asset, so this action removes it.
                    G06ScanningTargetsTests.Post(client, Actions + "?action=deletelogswithoutassets", "Ok", "{\"" + device("10.62.8.2") + "\":\"\"}");
                    // Loading the confirmation for deleting with assets reports how many selected
                    // logs are tied to an asset.
                    Assert.Contains("1 of the selected logs belong to an asset.", client.GetStringAsync(Actions + "?action=deletelogs&assets=1&isLoad=true").Result);
                    // This time the selection maps the device to its asset's ID.
                    G06ScanningTargetsTests.Post(client, Actions + "?action=deletelogs&assets=1", "Ok", "{\"" + device("10.62.8.1") + "\":\"" + asset + "\"}");
                    Assert.Equal(2L, left());
                    G06ScanningTargetsTests.Post(client, Actions + "?action=deletelogsforserver", "server", "G07 R1");
                    // Only R2's row should remain, so the first Servername found must be 'G07 R2'.
                    Assert.Equal("G07 R2", Sql.Scalar(site.Database, "SELECT Servername FROM tblAssetRadarDevice WHERE Servername LIKE 'G07 R%'"));
                }
            }
            finally
            {
                // The cleanup runs in finally, so the seeded devices and asset are removed even
                // when an assertion fails.
                Sql.Execute(site.Database, "DELETE FROM tblAssetRadarDevice WHERE Servername LIKE 'G07 R%'");
                Sql.Execute(site.Database, "DELETE FROM tblAssets WHERE AssetUnique = 'g07-radar'");
            }
        }

        [Fact]
        public void A_server_whose_service_wrote_its_status_is_shown_running()
        {
            // the scanning service's heartbeat (SqlRepository.WriteServiceStatus)
            Sql.Execute(site.Database, "INSERT INTO tsysASServers (Servername, Version, LastStatus) VALUES ('G07 RADAR', '1', GETDATE())");
            try
            {
                using (HttpClient client = site.NewClient())
                {
                    WebConsole.LogIn(client, "admin", "admin");
                    // With LastStatus set to the current time, the server is expected to be
                    // reported as running.
                    Assert.Contains("\"IsServiceRunning\":\"1\"", G06ScanningTargetsTests.Post(client, Actions, "action", "getdataforservers", "servername", "G07 RADAR"));
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tsysASServers WHERE Servername = 'G07 RADAR'");
            }
        }
    }
}
