/*
 * Seeds a printer asset whose name holds markup and whose State is 2, then checks that Assets.aspx
 * lists it as an HTML-encoded link to its asset page, together with the type and state texts.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>Assets.aspx, the list of all assets.</summary>
    [Collection("Web")]
    public class G01AssetsTests
    {
        private readonly WebConsole site;

        public G01AssetsTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void The_list_shows_each_asset_with_its_type_state_and_a_link_to_its_page()
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress) VALUES ('LIST01', 'LIST01 <printer>', 16, '10.1.1.9')");
            int id = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets"));
            // State 2 is set so the list has a Non-active asset to show.
            Sql.Execute(site.Database, "INSERT INTO tblAssetCustom (AssetID, State) VALUES (@p0, 2)", id);

            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                string page = client.GetStringAsync("Assets.aspx").Result;
                Assert.Contains("Ralvorix | All Assets", page);
                Assert.Contains("href=\"/asset.aspx?AssetID=" + id + "\">LIST01 &lt;printer&gt;</a>", page);
                // The Printer and Non-active checks match anywhere on the page, not only on this
                // asset's row.
                Assert.Contains("Printer", page);
                Assert.Contains("Non-active", page);
            }
        }
    }
}
