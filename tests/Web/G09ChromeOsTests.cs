/*
 * Checks the Chrome OS pages of a device asset and the reports its status, OS version and
 * organisational unit link to. The first fact writes a device with one volume and one TPM, then
 * walks the asset page's link, the config page, the summary, the object view and a user's
 * recent-devices tab. Deleting the volume between two summary requests shows the sections follow
 * the rows present at each request. The second fact writes a device with a status, version and
 * unit, and checks that each value appears in its report's JSON rows.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>Asset/ChromeOs/ (G09): a Chrome OS device's tabs, their counts and lists behind the licence.</summary>
    [Collection("Web")]
    public class G09ChromeOsTests
    {
        /// <summary>
        /// Shared site from the "Web" collection; its Database takes every insert and delete.
        /// </summary>
        private readonly WebConsole site;

        public G09ChromeOsTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>
        /// Runs the insert and returns the largest key of the table named after INSERT INTO,
        /// assuming the row just written holds that key.
        /// </summary>
        private int Insert(string key, string sql, params object[] values)
        {
            Sql.Execute(site.Database, sql, values);
            string table = System.Text.RegularExpressions.Regex.Match(sql, @"INSERT INTO (\w+)").Groups[1].Value;
            return Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(" + key + ") FROM " + table));
        }

        [Fact]
        public void A_chromebook_shows_its_tabs_and_counts_and_its_lists_behind_the_licence()
        {
            int chromebook = Insert("AssetID", "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('CB-G09', 'CB-G09', 84)");
            // The device's ChromeOsId is kept for the volume, TPM and recent-user rows, which
            // refer to it.
            int device = Insert("ChromeOsId", "INSERT INTO tblChromeOs (AssetID, DeviceId, SerialNumber, Status) VALUES (@p0, 'dev-g09', 'SN9', 'ACTIVE')", chromebook);
            Sql.Execute(site.Database, "INSERT INTO tblChromeOsVolumes (ChromeOsId, VolumeId, StorageFree, StorageTotal) VALUES (@p0, 'vol-a', 1024, 4096)", device);
            Sql.Execute(site.Database, "INSERT INTO tblChromeOsTpms (ChromeOsId, Family, ModelNumber) VALUES (@p0, '2.0', 'M9')", device);
            using (HttpClient client = G12Client.Admin(site))
            {
                Assert.Contains("ChromeOsConfig.aspx?AssetID=" + chromebook + "&subdet=ChromeOsEntity", client.GetStringAsync("asset.aspx?AssetID=" + chromebook).Result);
                string config = client.GetStringAsync("Asset/ChromeOs/ChromeOsConfig.aspx?AssetID=" + chromebook + "&subdet=Volumes").Result;
                Assert.Contains("subdet=Uptime&amp;Title=Uptime", config);
                // Matches the whole table cell, so a change to its attributes or its label
                // "Storage total" fails the test.
                Assert.Contains("<td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Storage total</td>", config);
                Assert.Contains("because of your license type", config);
                // the summary shows a section for each kind of part the device has: its TPM and volumes, no recent users
                string summary = client.GetStringAsync("Asset/ChromeOs/ChromeOsSummary.aspx?AssetID=" + chromebook + "&ChromeOsId=" + device).Result;
                Assert.Contains("Trusted platform modules", summary);
                Assert.Contains("Volume ID", summary);
                // The same summary is fetched again after this delete: the volume section, found
                // by its "Volume ID" label, must then be gone.
                Sql.Execute(site.Database, "DELETE FROM tblChromeOsVolumes WHERE ChromeOsId = @p0", device);
                Assert.DoesNotContain("Volume ID", client.GetStringAsync("Asset/ChromeOs/ChromeOsSummary.aspx?AssetID=" + chromebook + "&ChromeOsId=" + device).Result);
                Assert.Contains("because of your license type", client.GetStringAsync("Asset/ChromeOs/ConfigObjectView.aspx?subdet=chromeosentity&AssetID=" + chromebook).Result);
                // the user's tab lists the devices that the user used lately
                Assert.Equal("", client.GetStringAsync("User/Tabs/SubPages/LastChromeOs.aspx?email=nobody.g09%40school.example").Result.Trim());
                // The stored address differs from the queried one only in letter case, and the
                // page must still count one item for it.
                Sql.Execute(site.Database, "INSERT INTO tblChromeOsRecentUsers (ChromeOsId, Email) VALUES (@p0, 'Pupil.G09@school.example')", device);
                string used = client.GetStringAsync("User/Tabs/SubPages/LastChromeOs.aspx?email=pupil.g09%40school.example").Result;
                Assert.Contains("Chrome OS computers logged onto <span style=\"font-weight: normal;\">- 1 items found", used);
                Assert.Contains("because of your license type", used);
            }
        }

        [Fact]
        public void A_devices_status_os_version_and_unit_link_the_reports_of_the_chromebooks_with_them()
        {
            int chromebook = Insert("AssetID", "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('CB2-G09', 'CB2-G09', 84)");
            Sql.Execute(site.Database, "INSERT INTO tblAssetCustom (AssetID, State) VALUES (@p0, 1)", chromebook);
            Sql.Execute(site.Database, "INSERT INTO tblChromeOs (AssetID, DeviceId, SerialNumber, Status, OsVersion, OrgUnitPath) VALUES (@p0, 'dev2-g09', 'SN92', 'G09LOCKED', 'G09.1', '/G09')", chromebook);
            using (HttpClient client = G12Client.Admin(site))
            {
                // The summary links the report filtered by the device's own status value.
                Assert.Contains("@status=G09LOCKED", client.GetStringAsync("Asset/Summary/ChromeOsSummaryData.aspx?type=84&AssetID=" + chromebook).Result);
                // Each report row is JSON whose first cell ends with the asset's link, followed by
                // the serial number and the value filtered on.
                Assert.Contains("CB2-G09</a>\",\"SN92\",\"G09LOCKED\"", client.GetStringAsync("ReportJson.aspx?det=web50getbychromeosstatus&top=250&page=1&@status=G09LOCKED").Result);
                Assert.Contains("CB2-G09</a>\",\"SN92\",\"G09.1\"", client.GetStringAsync("ReportJson.aspx?det=web50getbychromeososversion&top=250&page=1&@version=G09.1").Result);
                // The unit path "/G09" goes into the query string encoded as %2FG09.
                Assert.Contains("CB2-G09</a>\",\"SN92\",\"/G09\"", client.GetStringAsync("ReportJson.aspx?det=web50getbychromeosou&top=250&page=1&@ou=%2FG09").Result);
            }
        }
    }
}
