/*
 * Checks the SCCM pages of the asset view. The hardware menu must offer the SCCM tab only when the
 * asset has a tblSccmAsset row, and SccmConfig.aspx must reject a section name that is not a plain
 * name. Both tests sign in as admin through the shared fixture.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>~/Asset/SCCM/Sccm.master with its page SccmConfig.aspx, and the hardware tabs' menu (HardwareConfigMenu.aspx) that it shows.</summary>
    [Collection("Web")]
    public class G01SccmTests
    {
        private readonly WebConsole site;

        public G01SccmTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void The_hardware_menu_has_an_SCCM_tab_only_for_an_asset_with_SCCM_client_data_and_marks_the_open_tab()
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('SCCM01', 'SCCM01', -1)");
            // MAX over all assets takes the row just inserted; client holds that asset id, while
            // client1 below is the HTTP client.
            int client = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets"));
            Sql.Execute(site.Database, "INSERT INTO tblSccmAsset (AssetId, LastScanDate) VALUES (@p0, GETDATE())", client);

            using (HttpClient client1 = site.NewClient())
            {
                WebConsole.LogIn(client1, "admin", "admin");
                string withSccm = client1.GetStringAsync("HardwareConfigMenu.aspx?assetid=" + client + "&win=1&maindet=sccm").Result;
                // client + 1000 is an id expected to have no tblSccmAsset row, which gives the
                // menu without the tab.
                string without = client1.GetStringAsync("HardwareConfigMenu.aspx?assetid=" + (client + 1000) + "&win=1").Result;
                Assert.Contains("maindet=sccm", withSccm);
                Assert.DoesNotContain("maindet=sccm", without);
                // The SCCM link must carry the seltext class, because maindet=sccm names it as the
                // open tab.
                Assert.Matches("maindet=sccm[^\"]*\" class=\"seltext\"", withSccm);
            }
        }

        [Fact]
        public void An_SCCM_section_name_that_is_not_a_plain_name_is_not_opened()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // subdet decodes to "../x", a relative path rather than a plain name, and must be
                // refused with a non-success status.
                HttpResponseMessage response = client.GetAsync("Asset/SCCM/SccmConfig.aspx?AssetID=1&subdet=..%2Fx").Result;
                Assert.False(response.IsSuccessStatusCode);
                Assert.Contains("Section not found.", response.Content.ReadAsStringAsync().Result);
            }
        }
    }
}
