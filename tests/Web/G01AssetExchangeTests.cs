/*
 * Seeds a server asset with rows in the tblExchange tables: five mailboxes, one of them a group,
 * and one sync device. It then logs in as admin and checks the AssetExchange, software and tickets
 * pages of that asset, the missing-asset page and the custom banner form. The tab counts match the
 * seeded data: one group, four other mailboxes, three of them with a licence, two distinct licence
 * names and one device.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The asset pages of the shell that stand in asset.master (AssetExchange.aspx, AssetSoftware.aspx, AssetTickets.aspx), the missing asset's page and the custom banner.</summary>
    [Collection("Web")]
    public class G01AssetExchangeTests
    {
        private readonly WebConsole site;

        public G01AssetExchangeTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void An_Exchange_server_shows_its_mailboxes_groups_users_licences_and_devices_and_the_licence_notice()
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('EXCH-G01', 'EXCH-G01', -1)");
            int id = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets"));
            Sql.Execute(site.Database, "INSERT INTO tblExchangeServer (AssetID, Edition) VALUES (@p0, 'Standard')", id);
            // Each entry is mailbox, licence and IsGroup; the empty licence, the null licence and
            // the group row are what make the tab counts differ from one another.
            foreach (object[] mailbox in new[] { new object[] { "a@corp", "E3", 0 }, new object[] { "b@corp", "E1", 0 }, new object[] { "c@corp", "E1", 0 }, new object[] { "d@corp", "", 0 }, new object[] { "all@corp", null, 1 } })
                Sql.Execute(site.Database, "INSERT INTO tblExchangeMailbox (ServerAssetID, Mailbox, License, IsGroup) VALUES (@p0, @p1, @p2, @p3)", id, mailbox[0], mailbox[1], mailbox[2]);
            Sql.Execute(site.Database, "INSERT INTO tblExchangeActiveSyncDevice (ServerAssetID, Mailbox) VALUES (@p0, 'a@corp')", id);
            // The try/finally removes the mailbox, device and server rows even when an assert
            // fails; the asset row itself stays.
            try
            {
                using (HttpClient client = site.NewClient())
                {
                    WebConsole.LogIn(client, "admin", "admin");
                    string page = client.GetStringAsync("AssetExchange.aspx?AssetID=" + id + "&maindet=exchange&subdet=server").Result;
                    // Each tab title is matched with its closing </a> so the count cannot match
                    // some other text on the page.
                    foreach (string tab in new[] { "Groups (1)", "CALs (2)", "Users (3)", "Mailboxes (4)", "Active Sync Devices (1)" })
                        Assert.Contains(tab + "</a>", page);
                    Assert.Contains("because of your license type", page);   // the server's details need a licence
                    Assert.Contains("EXCH-G01", client.GetStringAsync("AssetSoftware.aspx?AssetID=" + id).Result);
                    Assert.Contains("EXCH-G01", client.GetStringAsync("AssetTickets.aspx?AssetID=" + id).Result);   // its tickets' query runs
                    Assert.Contains("Could not find this asset in the database.", client.GetStringAsync("AssetNotFound.aspx").Result);
                    Assert.Contains("<form method=\"post\" action=\"banner.aspx\" id=\"form1\">", client.GetStringAsync("customdata/banner.aspx").Result);
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tblExchangeMailbox WHERE ServerAssetID = @p0", id);
                Sql.Execute(site.Database, "DELETE FROM tblExchangeActiveSyncDevice WHERE ServerAssetID = @p0", id);
                Sql.Execute(site.Database, "DELETE FROM tblExchangeServer WHERE AssetID = @p0", id);
            }
        }
    }
}
