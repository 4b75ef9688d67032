/*
 * Seeds assets with related rows and fetches asset.aspx as admin to check how the summary formats
 * what it reads. The first test covers the last user shown by the AD user's display name, memory
 * turned from MB into GB and the processor name without its trademark marks. It also covers
 * comments encoded with their lines kept, a code derived from the serial number, disk space and a
 * row left out when its value is empty. The second test covers the antivirus and UPS sections,
 * read from their own tables.
 */
using System;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>asset.aspx, the asset's summary inside asset.master.</summary>
    [Collection("Web")]
    public class G01AssetPageTests
    {
        private readonly WebConsole site;

        public G01AssetPageTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void The_summary_shows_the_asset_its_last_user_hardware_and_lifecycle_and_hides_the_rows_it_has_no_data_for()
        {
            // Username and Userdomain match the AD user row inserted below, which is how the
            // summary finds the display name; Memory is in MB.
            Sql.Execute(site.Database, @"INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Domain, Scanserver, Firstseen, Memory, Username, Userdomain, NrProcessors, Processor)
                VALUES ('SUM01', 'SUM01', -1, 'CORP', 'SCAN1', GETDATE(), 16384, 'jdoe', 'CORP', 2, 'Intel(R) Core(TM) i7')");
            int id = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets"));
            // The comment holds markup and a newline, and the serial number is what the summary
            // turns into the numeric code checked further down.
            Sql.Execute(site.Database, "INSERT INTO tblAssetCustom (AssetID, Manufacturer, Serialnumber, State, Comments) VALUES (@p0, 'Dell Inc.', 'ABC1234', 1, @p1)", id, "line 1\nline <2>");
            // ADObjectID is supplied as one above the highest existing id, or 1 on an empty table.
            Sql.Execute(site.Database, "INSERT INTO tblADusers (ADObjectID, Username, Userdomain, Displayname) SELECT COALESCE(MAX(ADObjectID), 0) + 1, 'jdoe', 'CORP', 'John Doe' FROM tblADusers");
            // Sizes are bytes: 53687091200 is 50 × 1024³ and 268435456000 is 250 × 1024³, which
            // gives "50 GB free of 250 GB".
            Sql.Execute(site.Database, "INSERT INTO tblDiskdrives (AssetID, Caption, Freespace, Size) VALUES (@p0, 'C:', 53687091200, 268435456000)", id);

            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                HttpResponseMessage response = client.GetAsync("asset.aspx?AssetID=" + id).Result;
                string page = response.Content.ReadAsStringAsync().Result;
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                Assert.Contains("id=\"TopBar\"", page);                                   // inside the masters
                Assert.Contains(">\nJohn Doe\n</a>", page);                                // the last user by the AD name
                Assert.Contains("16 GB", page);                                           // memory in MB, shown in GB
                Assert.Contains("/> 2x Intel Core i7</td>", page);                        // processors without (R) and (TM)
                Assert.Contains("line 1<br />line &lt;2&gt;", page);                      // comments encoded, lines kept
                Assert.Contains("<td align=\"left\" class=\"stippel\">22453156048</td>", page); // Dell's express code of the tag
                Assert.Contains("50 GB free of 250 GB", page);
                Assert.DoesNotContain("<strong>SKU:</strong>", page);                      // an empty row is left out
            }
        }

        [Fact]
        public void The_summary_shows_the_antivirus_and_UPS_values_the_scanning_service_stored()
        {
            // The OS row is added so the asset's OScode has a match in tsysOS.
            Sql.Execute(site.Database, "INSERT INTO tsysOS (OScode, OSname, Image) VALUES ('10.0.av', 'AV OS', 'win.png')");
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, OScode) VALUES ('AV01', 'AV01', -1, '10.0.av')");
            int id = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets"));
            Sql.Execute(site.Database, "INSERT INTO tblAssetCustom (AssetID, State) VALUES (@p0, 1)", id);
            // Both on-access scanning and up to date are set to 1, which makes the page add "& Up
            // To Date" and drop the no-antivirus message.
            Sql.Execute(site.Database, "INSERT INTO tblAntivirus (AssetID, DisplayName, onAccessScanningEnabled, productUpToDate) VALUES (@p0, 'Windows Defender', 1, 1)", id);
            // BatteryStatus is stored as text, not as a number.
            Sql.Execute(site.Database, "INSERT INTO tblUps (AssetId, Model, BatteryStatus) VALUES (@p0, 'Smart-UPS 1500', '2')", id);
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                string page = client.GetStringAsync("asset.aspx?AssetID=" + id).Result;
                Assert.Contains("title=\"Windows Defender\">Windows Defender</span>", page);
                Assert.Contains("& Up To Date", page);
                Assert.DoesNotContain("No antivirus installed.", page);
                Assert.Contains("Smart-UPS 1500", page);
                Assert.Contains(">Normal</span>", page);                                 // battery status 2
            }
        }
    }
}
