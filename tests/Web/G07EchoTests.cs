/*
 * Integration tests for the agent pages: groups, the servers they report to, their assets, and the
 * relay setting. As an administrator, the tests post to EchoActions.aspx and then check
 * tsysEchoGroups, tsysEchoGroupUrls, tsysEchoAssets and tsysEchoRelayConfig. Each group has two
 * IDs: the pages and action URLs use LsAgentGroupID, while the asset and URL tables refer to
 * GroupID, so the tests read both. Seeded rows are removed at the end of each test, and the relay
 * test clears the whole relay config table.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The LsAgent pages (Scanning/Echo/, Assets/Echo/): groups, their servers and assets, and the relay.</summary>
    [Collection("Web")]
    public class G07EchoTests
    {
        private const string Actions = "Scanning/Echo/EchoActions.aspx";
        private readonly WebConsole site;
        /// <summary>
        /// The local machine's name is the scanning server offered to groups and stored in
        /// tsysEchoGroupUrls.
        /// </summary>
        private readonly string server = Environment.MachineName;

        public G07EchoTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_group_is_added_given_a_server_and_deleted_with_its_assets_moved()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // A group name of only whitespace is refused.
                Assert.Contains("Fill in a group name.", G06ScanningTargetsTests.PostForm(client, Actions + "?action=AddGroup", "echogroupname", " "));
                G06ScanningTargetsTests.PostForm(client, Actions + "?action=AddGroup", "echogroupname", "G07 laptops");
                G06ScanningTargetsTests.PostForm(client, Actions + "?action=AddGroup", "echogroupname", "G07 desktops");
                // These IDs go into page URLs and into data-groupid attributes.
                string laptops = Sql.Scalar(site.Database, "SELECT LsAgentGroupID FROM tsysEchoGroups WHERE GroupName = 'G07 laptops'").ToString();
                string desktops = Sql.Scalar(site.Database, "SELECT LsAgentGroupID FROM tsysEchoGroups WHERE GroupName = 'G07 desktops'").ToString();
                // The table-level GroupID is what tsysEchoAssets and tsysEchoGroupUrls point to.
                object laptopsId = Sql.Scalar(site.Database, "SELECT GroupID FROM tsysEchoGroups WHERE GroupName = 'G07 laptops'");
                // The agent asset is seeded straight into the laptops group, so that deleting the
                // group has an asset to move.
                Sql.Execute(site.Database, "INSERT INTO tsysEchoAssets (Id, Version, GroupID, AssetName, IPAddress) VALUES ('g07-agent', '1.0', @p0, 'g07-laptop', '10.66.0.1')", laptopsId);
                Assert.Contains("data-groupid=\"" + laptops + "\"", client.GetStringAsync("Scanning/Echo/").Result);
                Assert.Contains("g07-laptop", client.GetStringAsync(Actions + "?action=GroupAssets&id=" + laptops).Result);

                // The dialog offers the local server as an existing choice.
                Assert.Contains("data-id=\"" + server + "\"", client.GetStringAsync(Actions + "?action=AddGroupUrls&groupId=" + laptops).Result);
                G06ScanningTargetsTests.PostForm(client, Actions + "?action=AddGroupUrls&groupId=" + laptops, "selectedexistingurls", server);
                Assert.Equal(1, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysEchoGroupUrls WHERE GroupID = @p0 AND Servername = @p1", laptopsId, server)));
                // The rel value of the query is expected to become the asset's Status, here 2.
                G06ScanningTargetsTests.Post(client, Actions + "?action=EnableAssets&rel=2", "echoAssetIds", "g07-agent");
                Assert.Equal(2, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT Status FROM tsysEchoAssets WHERE Id = 'g07-agent'")));

                // A group that still has assets cannot be deleted unless a group to move them to
                // is chosen.
                Assert.Contains("Choose a group for the assets of this group.", G06ScanningTargetsTests.PostForm(client, Actions + "?action=DeleteGroup&groupid=" + laptops, "newgroupid", ""));
                G06ScanningTargetsTests.PostForm(client, Actions + "?action=DeleteGroup&groupid=" + laptops, "newgroupid", desktops);
                Assert.Null(Sql.Scalar(site.Database, "SELECT GroupID FROM tsysEchoGroups WHERE GroupName = 'G07 laptops'"));
                // After the delete, the asset is expected to point at the desktops group's
                // GroupID.
                Assert.Equal(Sql.Scalar(site.Database, "SELECT GroupID FROM tsysEchoGroups WHERE GroupName = 'G07 desktops'"), Sql.Scalar(site.Database, "SELECT GroupID FROM tsysEchoAssets WHERE Id = 'g07-agent'"));
                Assert.Contains("<title>LsAgent Assets | Scanning</title>", client.GetStringAsync("Assets/Echo/EchoAssets.aspx").Result);
            }
            Sql.Execute(site.Database, "DELETE FROM tsysEchoAssets WHERE Id = 'g07-agent'");
            Sql.Execute(site.Database, "DELETE FROM tsysEchoGroups WHERE GroupName LIKE 'G07 %'");
        }

        [Fact]
        public void The_relay_is_switched_on_with_a_key_and_kept_on_a_known_server()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                G06ScanningTargetsTests.Post(client, Actions + "?action=EnableRelay&enabled=true");
                // A server name that is not a known scanning server is refused.
                Assert.Contains("Choose a scanning server.", G06ScanningTargetsTests.Post(client, Actions + "?action=ChangeRelayCommunicationServer&server=nowhere"));
                // The key is read from the config row that enabling the relay is expected to have
                // produced.
                string key = Sql.Scalar(site.Database, "SELECT RelayKey FROM tsysEchoRelayConfig").ToString();
                // in the members' names that RelayConfiguration.aspx's script reads
                Assert.Contains("\"enabled\":true,\"agentKey\":\"" + key + "\"", G06ScanningTargetsTests.Post(client, Actions + "?action=GetRelayStatus"));
                // The configuration page also shows the same key.
                Assert.Contains(key, client.GetStringAsync("Scanning/Echo/RelayConfiguration.aspx").Result);
            }
            // All relay config rows are removed, not only the ones this test created.
            Sql.Execute(site.Database, "DELETE FROM tsysEchoRelayConfig");
        }
    }
}
