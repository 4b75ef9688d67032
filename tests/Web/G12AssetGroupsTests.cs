using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    [Collection("Web")]
    public class G12AssetGroupsTests
    {
        private const string Actions = "configuration/Assetgroups/AssetgroupsActions.aspx?action=";
        private const string Json = "configuration/Assetgroups/AssetgroupsJson.aspx?action=";
        private readonly WebConsole site;

        public G12AssetGroupsTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_static_group_is_added_gets_and_loses_members_and_is_deleted_and_an_empty_name_is_refused()
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('G12GROUPPC', 'G12GROUPPC', -1)");
            string asset = Convert.ToString(Sql.Scalar(site.Database, "SELECT AssetID FROM tblAssets WHERE AssetUnique = 'G12GROUPPC'"));
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                Assert.Contains("\"Servers\",0,", G12Client.Post(client, Actions + "frmAddGroup", "__VIEWSTATE", "", "groupname", "Servers"));
                string id = Convert.ToString(Sql.Scalar(site.Database, "SELECT MAX(AssetGroupID) FROM tblAssetGroups"));
                Assert.Contains("\"Emsg\":\"The group name can't be empty.\"", G12Client.Post(client, Actions + "frmAddGroup", "__VIEWSTATE", "", "groupname", " "));

                Assert.Contains("[\"" + asset + "\",", client.GetStringAsync(Json + "getassets&to=" + id + "&s0=G12GROUP").Result);
                G12Client.Post(client, Json + "addassets&to=" + id, "__VIEWSTATE", "", "addingassets", asset + ",");
                Assert.Contains("[\"" + id + "_" + asset + "\",", client.GetStringAsync(Json + "getassetsingroup&id=" + id).Result);
                Assert.Contains("\"AddedRows\":[]", client.GetStringAsync(Json + "getassets&to=" + id + "&s0=G12GROUP").Result);
                Assert.Matches("<td class=\"assetgr\">Servers</td>\\s*<td class=\"dummy\">1</td>", client.GetStringAsync("configuration/Assetgroups/Default.aspx").Result);

                G12Client.Post(client, Json + "deletefromgroup", "id", id + "_" + asset + ",");
                Assert.Contains("\"Emsg\":\"0\"", client.GetStringAsync(Json + "getassetsingroup&id=" + id).Result);
                G12Client.Post(client, Actions + "delassetgroup", "groupID", id);
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tblAssetGroups WHERE AssetGroupID = @p0", id)));
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tblAssetGroupLink WHERE AssetID = @p0", asset);
                Sql.Execute(site.Database, "DELETE FROM tblAssets WHERE AssetID = @p0", asset);
                Sql.Execute(site.Database, "DELETE FROM tblAssetGroups WHERE AssetGroup = 'Servers'");
            }
        }

        [Fact]
        public void An_ip_location_is_added_listed_edited_by_its_range_and_deleted_and_a_bad_range_is_refused()
        {
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                G12Client.Post(client, Actions + "frmaddiprangelocation", "__VIEWSTATE", "", "IPLocation", "G12 office", "Realstart", "10.9.0.1", "Realend", "10.9.0.254");
                Assert.Contains("\"Emsg\":\"Invalid IP range.\"", G12Client.Post(client, Actions + "frmaddiprangelocation", "__VIEWSTATE", "", "IPLocation", "Bad", "Realstart", "10.9.0.9", "Realend", "10.9.0.1"));
                Assert.Contains("G12 office", client.GetStringAsync(Actions + "loadiplocations&name=G12").Result);

                G12Client.Post(client, Actions + "editIPLocation&startIP=10.9.0.1&endIP=10.9.0.254", "__VIEWSTATE", "", "OldStartIP", "10.9.0.1", "OldEndIP", "10.9.0.254",
                    "IPLocation", "G12 branch", "Realstart", "10.9.1.1", "Realend", "10.9.1.254", "SharePassword", "*****");
                Assert.Contains("value='G12 branch'", client.GetStringAsync(Actions + "editIPLocation&startIP=10.9.1.1&endIP=10.9.1.254").Result);

                G12Client.Post(client, Actions + "deliplocation", "Realstart", "10.9.1.1", "Realend", "10.9.1.254");
                Assert.DoesNotContain("G12 branch", client.GetStringAsync(Actions + "loadiplocations").Result);
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tsysIPLocations WHERE IPLocation LIKE 'G12 %'");
            }
        }
    }
}
