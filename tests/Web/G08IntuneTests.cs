/*
 * Checks that an Intune device's tabs open inside its asset page. The test seeds an asset, an
 * Intune device linked to it, and one application on that device. It then requests the
 * Applications and Device tabs for the asset; each must answer 200 OK and include the asset's name
 * from the asset page header.
 */
using System;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The Intune tabs of an asset (Asset/Intune/*.aspx), inside asset.master.</summary>
    [Collection("Web")]
    public class G08IntuneTests
    {
        private readonly WebConsole site;

        public G08IntuneTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void The_intune_tabs_open_inside_the_asset_page_of_the_device()
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('INTUNE-TAB', 'INTUNE-TAB', 83)");
            int phone = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets"));
            // The Intune device is keyed by its own Id and tied to the asset by AssetId; the
            // application row below refers to that Id, not to the asset.
            Sql.Execute(site.Database, "INSERT INTO tblIntuneDevice (AssetId, OsName) VALUES (@p0, 'Android')", phone);
            int device = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(Id) FROM tblIntuneDevice"));
            Sql.Execute(site.Database, "INSERT INTO tblIntuneApplication (IntuneDeviceId, DisplayName, SizeInByte) VALUES (@p0, 'Outlook', 2048)", device);

            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                foreach (string tab in new[] { "Applications", "Device" })
                {
                    HttpResponseMessage response = client.GetAsync("Asset/Intune/" + tab + ".aspx?AssetID=" + phone).Result;
                    Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                    Assert.Contains("INTUNE-TAB", response.Content.ReadAsStringAsync().Result);   // the asset's header of asset.master
                }
            }
        }
    }
}
