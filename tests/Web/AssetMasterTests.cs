using System.Net;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    public class AssetMasterTests : IClassFixture<WebConsole>
    {
        private readonly WebConsole site;

        public AssetMasterTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void An_asset_page_shows_the_asset_its_actions_location_and_tab_counts_and_an_unknown_asset_goes_to_the_start_page()
        {
            Sql.Execute(site.Database, "UPDATE tsysConfig SET Actionpath = @p0", @"\\server\actions\");
            Sql.Execute(site.Database, @"INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Domain, IPAddress, Scanserver, OScode, FQDN, Lastseen, Lasttried)
                VALUES ('PC01', 'PC01', -1, 'CORP', '10.0.0.5', 'SCAN1', '10.0.19045', 'pc01.corp.local', GETDATE(), GETDATE())");
            Sql.Execute(site.Database, "INSERT INTO tblAssetCustom (AssetID, Manufacturer, State) VALUES (1, 'Dell Inc.', 1)");
            Sql.Execute(site.Database, "INSERT INTO tsysOS (OScode, OSname) VALUES ('10.0.19045', 'Microsoft Windows 10 Pro')");
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('Office', 'Office', 66)");
            Sql.Execute(site.Database, "INSERT INTO tblAssetRelations (ParentAssetID, ChildAssetID, Type) VALUES (2, 1, 1)");
            Sql.Execute(site.Database, "INSERT INTO tblAssetComments (AssetID, Comment) VALUES (1, 'new disk')");
            Sql.Execute(site.Database, @"INSERT INTO tsysactions (Description, Action, Icon, Sortorder, enabled, confirmation, advanced, ishyperlink)
                VALUES ('Remote desktop', '{actionpath}rdp.exe {smartname}', 'rdp.png', 1, 1, 1, 0, 0)");

            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                HttpResponseMessage response = client.GetAsync("CustomAssetPage.aspx?AssetID=1").Result;
                string page = response.Content.ReadAsStringAsync().Result;
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                Assert.Contains("Windows 10 Pro", page);                                      // the header: OS without its maker
                Assert.Contains("href=\"\\\\server\\actions\\rdp.exe pc01.corp.local\"", page); // a basic action, its parameters filled in
                Assert.Contains("asset.aspx?AssetID=2&rid=1", page);                          // the location it stands in
                Assert.Contains("(1)", page);                                                  // the comments tab's count

                HttpResponseMessage unknown = client.GetAsync("CustomAssetPage.aspx?AssetID=99").Result;
                Assert.Equal(HttpStatusCode.Found, unknown.StatusCode);
                Assert.EndsWith("/Default.aspx", unknown.Headers.Location.ToString());
            }
        }
    }
}
