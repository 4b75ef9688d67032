/*
 * Tests the asset pages of the web console through HTTP, using a site shared through the "Web"
 * xUnit collection. Each test inserts its rows straight into the site's database, signs in as
 * admin and fetches a page. It then looks for the header, action, location, tab-count and
 * exclusion markup that those rows should produce.
 */
using System;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    [Collection("Web")]
    public class AssetMasterTests
    {
        private readonly WebConsole site;

        public AssetMasterTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void An_asset_page_shows_the_asset_its_actions_location_and_tab_counts_and_an_unknown_asset_goes_to_the_start_page()
        {
            // The verbatim string stores the path \\server\actions\ with its trailing backslash,
            // so the action text that follows joins onto it directly.
            Sql.Execute(site.Database, "UPDATE tsysConfig SET Actionpath = @p0", @"\\server\actions\");
            Sql.Execute(site.Database, @"INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Domain, IPAddress, Scanserver, OScode, FQDN, Lastseen, Lasttried)
                VALUES ('PC01', 'PC01', -1, 'CORP', '10.0.0.5', 'SCAN1', '10.0.19045', 'pc01.corp.local', GETDATE(), GETDATE())");
            // MAX(AssetID) is read right after the insert to get the new asset's id. This relies
            // on new ids being the largest.
            int pc = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets"));
            Sql.Execute(site.Database, "INSERT INTO tblAssetCustom (AssetID, Manufacturer, State) VALUES (@p0, 'Dell Inc.', 1)", pc);
            Sql.Execute(site.Database, "INSERT INTO tsysOS (OScode, OSname) VALUES ('10.0.19045', 'Microsoft Windows 10 Pro')");
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('Office', 'Office', 66)");
            int office = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets"));
            // The office is the parent and the PC is the child. The PC's page then shows the
            // office as its location.
            Sql.Execute(site.Database, "INSERT INTO tblAssetRelations (ParentAssetID, ChildAssetID, Type) VALUES (@p0, @p1, 1)", office, pc);
            int relation = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(RelationID) FROM tblAssetRelations"));
            Sql.Execute(site.Database, "INSERT INTO tblAssetComments (AssetID, Comment) VALUES (@p0, 'new disk')", pc);
            Sql.Execute(site.Database, @"INSERT INTO tsysactions (Description, Action, Icon, Sortorder, enabled, confirmation, advanced, ishyperlink)
                VALUES ('Remote desktop', '{actionpath}rdp.exe {smartname}', 'rdp.png', 1, 1, 1, 0, 0)");

            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                HttpResponseMessage response = client.GetAsync("CustomAssetPage.aspx?AssetID=" + pc).Result;
                string page = response.Content.ReadAsStringAsync().Result;
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                Assert.Contains("Windows 10 Pro", page);                                      // the header: OS without its maker
                // Traced: '{actionpath}rdp.exe {smartname}' becomes \\server\actions\rdp.exe
                // pc01.corp.local. The asset's FQDN fills {smartname}. Every backslash is doubled
                // in the C# literal.
                Assert.Contains("href=\"\\\\server\\actions\\rdp.exe pc01.corp.local\"", page); // a basic action, its parameters filled in
                Assert.Contains("asset.aspx?AssetID=" + office + "&rid=" + relation, page);                          // the location it stands in
                Assert.Contains("(1)", page);                                                  // the comments tab's count

                HttpResponseMessage unknown = client.GetAsync("CustomAssetPage.aspx?AssetID=99999").Result;
                // Found can only be seen here if the client returns the redirect rather than
                // following it.
                Assert.Equal(HttpStatusCode.Found, unknown.StatusCode);
                Assert.EndsWith("/Default.aspx", unknown.Headers.Location.ToString());
            }
        }

        [Fact]
        public void An_asset_that_a_scanning_server_must_not_scan_is_marked_in_its_header()
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('NOSCAN01', 'NOSCAN01', -1)");
            object asset = Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets");
            using (HttpClient client = G12Client.Admin(site))
            {
                Assert.DoesNotContain("excluded from scanning", client.GetStringAsync("asset.aspx?AssetID=" + asset).Result);
                // The exclusion row is matched by the asset's name. The server name appears in
                // parentheses in the header. The page is fetched before and after this insert, so
                // the marker is shown to come from this row alone.
                Sql.Execute(site.Database, "INSERT INTO TsysDonotscan (Assetname, ServerName) VALUES ('NOSCAN01', 'SCAN1')");
                Assert.Contains("<span class=\"rred\">This asset is excluded from scanning (SCAN1)</span>", client.GetStringAsync("asset.aspx?AssetID=" + asset).Result);
            }
        }
    }
}
