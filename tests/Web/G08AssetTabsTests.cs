/*
 * Checks that asset sub-pages of the web console render data seeded straight into the database:
 * BitLocker recovery keys, Windows drivers with their per-section scan state, scan errors, and the
 * certificate store with the feature notice. Each test inserts rows through Sql against
 * site.Database, logs in as admin on a fresh HttpClient and looks for fragments in the returned
 * HTML. Asset creates the asset row first, because every other seeded row refers to its ID. Rows
 * with fixed keys, or rows that other tests read, are deleted in finally blocks; the assets
 * themselves stay.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The asset tabs and sections of 039_ASP: BitLocker keys, drivers, scan errors, the browser notice.</summary>
    [Collection("Web")]
    public class G08AssetTabsTests
    {
        /// <summary>
        /// xUnit passes this in through the constructor as the Web collection's fixture, so every
        /// test of the class uses the same site and database.
        /// </summary>
        private readonly WebConsole site;

        public G08AssetTabsTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>
        /// Inserts an asset whose name is also its unique key and returns its ID as MAX(AssetID).
        /// That is right only while nothing else inserts into tblAssets in between; the Web
        /// collection keeps xUnit from running these tests in parallel with one another.
        /// </summary>
        private int Asset(string name)
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES (@p0, @p0, -1)", name);
            return Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets"));
        }

        [Fact]
        public void The_bitlocker_section_lists_the_computers_recovery_keys_and_says_when_none_was_scanned()
        {
            int pc = Asset("BL-PC"), other = Asset("BL-OTHER");
            // The account name is the asset name followed by $. The page later prints the
            // LastScanned value day first, as 07/06/2025.
            Sql.Execute(site.Database, "INSERT INTO tblADObjects (sAMAccountName, Domain, LastScanned) VALUES ('BL-PC$', 'BLDOM', '2025-06-07 08:09:10')");
            int computer = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(ADObjectID) FROM tblADObjects"));
            // Linking the AD object to pc is what lets Bitlocker.aspx find the key for that asset.
            // The other asset gets no link, so its page must fall back to the not-scanned and
            // no-information texts.
            Sql.Execute(site.Database, "INSERT INTO tblADComputers (ADObjectID, AssetID) VALUES (@p0, @p1)", computer, pc);
            Sql.Execute(site.Database, "INSERT INTO tblADBitLockerRecoveryKeys (ADObjectID, RecoveryKey) VALUES (@p0, '123456-654321-000111')", computer);
            try
            {
                using (HttpClient client = site.NewClient())
                {
                    WebConsole.LogIn(client, "admin", "admin");
                    string keys = client.GetStringAsync("Asset/Bitlocker.aspx?AssetID=" + pc).Result;
                    Assert.Contains("Last AD scan at 07/06/2025 08:09:10", keys);
                    Assert.Contains("123456-654321-000111", keys);
                    string none = client.GetStringAsync("Asset/Bitlocker.aspx?AssetID=" + other).Result;
                    Assert.Contains("Not scanned yet.", none);
                    Assert.Contains("No information found.", none);
                }
            }
            finally
            {
                // the directory widgets (G11InventoryWidgetsTests) draw every domain's computers
                Sql.Execute(site.Database, "DELETE FROM tblADComputers WHERE ADObjectID = @p0", computer);
                Sql.Execute(site.Database, "DELETE FROM tblADObjects WHERE ADObjectID = @p0", computer);
            }
        }

        [Fact]
        public void The_drivers_tab_lists_each_sections_drivers_its_last_scan_and_a_section_not_scanned()
        {
            int pc = Asset("DRV-PC");
            Sql.Execute(site.Database, "INSERT INTO tblWindowsDrivers (AssetID, Section, Name, Manufacturer, Version, InfName) VALUES (@p0, 'PRINTERDRIVERS', 'Xerox Global', 'Xerox', '5.8', 'x3univ.inf')", pc);
            // Code 911 ('printerdrivers', Mode 1, 5 wait days) is expected to show a wait time of
            // 5 days. Code 912 ('systemdrivers', Mode 0, -1 days) is expected to show the disabled
            // notice.
            Sql.Execute(site.Database, "INSERT INTO tsysWaitTime (CFGCode, CFGname, WaitDays, Mode) VALUES (911, 'printerdrivers', 5, 1)");
            Sql.Execute(site.Database, "INSERT INTO tsysWaitTime (CFGCode, CFGname, WaitDays, Mode) VALUES (912, 'systemdrivers', -1, 0)");
            // Only the printer-driver section gets a last-scan row, with 1.5 as its scan time. Its
            // 2025-01-02 timestamp is expected as 02/01/2025.
            Sql.Execute(site.Database, "INSERT INTO TsysLastscan (AssetID, CFGcode, Lasttime, Scantime) VALUES (@p0, 911, '2025-01-02 03:04:05', 1.5)", pc);
            try
            {
                using (HttpClient client = site.NewClient())
                {
                    WebConsole.LogIn(client, "admin", "admin");
                    string drivers = client.GetStringAsync("Asset/Drivers.aspx?AssetID=" + pc).Result;
                    Assert.Contains("Xerox Global", drivers);
                    Assert.Contains("Last scan attempt:&nbsp;02/01/2025 03:04:05 took", drivers);
                    Assert.Contains("waittime is 5 days.", drivers);
                    Assert.Contains("Scanning of this item is disabled", drivers);   // the system drivers
                    Assert.Contains("No information found", drivers);                // the Pnp signed drivers: no row, scanned
                }
            }
            finally
            {
                // Wait-time rows are global settings under fixed codes, so they are removed to
                // keep them off other tests' pages.
                Sql.Execute(site.Database, "DELETE FROM tsysWaitTime WHERE CFGCode IN (911, 912)");
            }
        }

        [Fact]
        public void The_scan_issues_tab_lists_the_errors_of_the_last_scan_inside_the_asset_page_and_counts_them()
        {
            int pc = Asset("ERR-PC");
            // The CFGname is stored as one word. The page is expected to split it at the capitals
            // into 'Vmware Wrong Credentials'.
            Sql.Execute(site.Database, "INSERT INTO tblerrors (AssetID, CFGname, Errortext) VALUES (@p0, 'VmwareWrongCredentials', 'Login failed for root')", pc);
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                string page = client.GetStringAsync("Asset/errors.aspx?AssetID=" + pc).Result;
                Assert.Contains("ERR-PC", page);                              // asset.master's header
                Assert.Contains("Vmware Wrong Credentials", page);
                Assert.Contains("Login failed for root", page);
                Assert.Contains("Scan issues (1)", page);                     // the master's tab count
                // The browser notice page is fetched on its own, without an asset ID.
                Assert.Contains("browser configuration issue", client.GetStringAsync("asset/configurebrowserextension.aspx").Result);
            }
        }

        [Fact]
        public void The_local_computer_section_lists_the_certificate_store_and_the_feature_notice_names_what_no_scan_reached()
        {
            int pc = Asset("CERT-PC");
            // HasPrivateKey 1 should select the certificatewithkey.png icon. NotAfter 2026-01-01
            // is expected day first with a zero time.
            Sql.Execute(site.Database, @"INSERT INTO tblCertificates (AssetID, Thumbprint, Subject, Issuer, StoreName, HasPrivateKey, Archived, NotBefore, NotAfter)
                VALUES (@p0, 'C0FFEE', 'CN=web.corp.local', 'CN=Corp CA', 'My', 1, 1, '2024-01-01', '2026-01-01')", pc);
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                string store = client.GetStringAsync("Asset/Config/Windows/LocalComputer.aspx?AssetID=" + pc).Result;
                Assert.Contains("CN=web.corp.local", store);
                Assert.Contains("certificatewithkey.png", store);
                Assert.Contains("01/01/2026 00:00:00", store);
                // Asset type 14 with no manufacturer should get the feature notice. Type -1 with
                // manufacturer Dell should get a body that is empty once whitespace is trimmed.
                Assert.Contains("Enable This Feature", client.GetStringAsync("Asset/AssetPageFeatureError.aspx?assettype=14&manufacturer=&hosttypeid=&mac=").Result);
                Assert.Equal("", client.GetStringAsync("Asset/AssetPageFeatureError.aspx?assettype=-1&manufacturer=Dell&hosttypeid=&mac=").Result.Trim());
            }
        }
    }
}
