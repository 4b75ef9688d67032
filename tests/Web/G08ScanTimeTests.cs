/*
 * Checks the scan time tab and the scan issues section of an asset page against rows that the
 * tests write straight into the database. Each test seeds assets through Asset, which returns the
 * new AssetID. It then adds the scan rows for those ids, logs in as admin on a fresh client and
 * asserts on the returned HTML. Neither test deletes the rows it inserts.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The scan time tab of an asset and the scan issues above its summary (039_ASP).</summary>
    [Collection("Web")]
    public class G08ScanTimeTests
    {
        /// <summary>
        /// Fixture of the Web collection, giving the database and new HTTP clients to every test in
        /// the class.
        /// </summary>
        private readonly WebConsole site;

        /// <summary>
        /// xUnit passes in the collection fixture here because the class is marked
        /// [Collection("Web")].
        /// </summary>
        public G08ScanTimeTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>
        /// Inserts an asset whose AssetUnique and AssetName are both name, with a fixed Firstseen,
        /// and returns the highest AssetID, which the caller takes to be the new row's id.
        /// </summary>
        private int Asset(string name, int type, string lastseen)
        {
            // @p0 is bound twice, to AssetUnique and AssetName. A null lastseen is sent as
            // DBNull.Value so Lastseen is stored as NULL, which is how the second test creates its
            // two computers.
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Firstseen, Lastseen) VALUES (@p0, @p0, @p1, '2024-01-02 03:04:05', @p2)",
                name, type, (object)lastseen ?? DBNull.Value);
            return Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets"));
        }

        [Fact]
        public void The_scan_time_tab_shows_each_kind_of_scan_its_indirect_scans_and_scan_items_and_keeps_the_not_scanned_choice()
        {
            // The fixed Firstseen set by Asset is what the "created at" check reads back, with the
            // stored year-month-day shown in day/month/year order.
            int pc = Asset("ST-PC", -1, "2025-03-04 05:06:07");
            Sql.Execute(site.Database, "UPDATE tblAssets SET LastIPScan = '2025-03-01 10:00:00' WHERE AssetID = @p0", pc);
            // A history row with ScanMethod 7, whose time the test expects to find under the
            // LsPush entry.
            Sql.Execute(site.Database, "INSERT INTO tblScanHistory (AssetID, ScanMethod, ScanTime) VALUES (@p0, 7, '2025-03-02 11:12:13')", pc);
            // An indirect scan row. Its LastChanged must show under Intune, so the tab has to turn
            // ScannedById into a kind of scan.
            Sql.Execute(site.Database, "INSERT INTO tblIndirectScan (AssetId, ScannedById, LastChanged) VALUES (@p0, 128, '2025-02-03 04:05:06')", pc);
            // Scantime 2.5 is expected back with two decimals, as 2.50.
            Sql.Execute(site.Database, "INSERT INTO TsysLastscan (AssetID, CFGcode, Lasttime, Scantime) VALUES (@p0, 69, '2025-03-04 05:06:00', 2.5)", pc);
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                string tab = client.GetStringAsync("Asset/AssetScanTime.aspx?AssetID=" + pc).Result;
                Assert.Contains("ST-PC", tab);                                             // inside the asset page
                Assert.Contains("<div>02/01/2024 03:04:05</div>", tab);                   // created at
                Assert.Contains("<div>01/03/2025 10:00:00</div>", tab);                   // IP range
                Assert.Contains("02/03/2025 11:12:13", tab);                              // LsPush
                Assert.Contains("<div>03/02/2025 04:05:06</div>", tab);                   // Intune, through its indirect scan
                // Kinds of scan with no data show Never; the test only needs one such entry.
                Assert.Contains("<div>Never</div>", tab);
                Assert.Contains("2.50", tab);                                             // the warranty scan item's time
                // Before the post, nothing on the tab is checked, so the not-scanned choice starts
                // off.
                Assert.DoesNotContain("checked=\"checked\"", tab);
                // Posting value=1 turns the choice on. Wait blocks until the post has finished, so
                // the next GET already sees the new setting.
                client.PostAsync("AssetActions.aspx?action=showNotScannedTargets&value=1", new StringContent("")).Wait();
                // The re-fetched tab now shows a checked box, so the choice is kept from one
                // request to the next.
                Assert.Contains("checked=\"checked\"", client.GetStringAsync("Asset/AssetScanTime.aspx?AssetID=" + pc).Result);
            }
        }

        [Fact]
        public void The_scan_issues_tell_of_an_unscanned_computer_one_error_or_several_and_nothing_without_them()
        {
            // Two type -1 computers with NULL Lastseen and two type 2 assets with a Lastseen.
            int unscanned = Asset("SI-NEW", -1, null), failing = Asset("SI-FAIL", -1, null), many = Asset("SI-MANY", 2, "2025-01-01"), fine = Asset("SI-FINE", 2, "2025-01-01");
            Sql.Execute(site.Database, "INSERT INTO tblerrors (AssetID, CFGname, Errortext) VALUES (@p0, 'RpcUnavailable', 'The RPC server is unavailable')", failing);
            // A single multi-row VALUES inserts two errors for the same asset, which gives the
            // count of 2 asserted below.
            Sql.Execute(site.Database, "INSERT INTO tblerrors (AssetID, CFGname, Errortext) VALUES (@p0, 'LinuxNoSsh', 'no SSH'), (@p0, 'SNMP', 'no SNMP')", many);
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // With no Lastseen and no error rows, the page reports the computer as not yet
                // scanned.
                Assert.Contains("Computer is not yet scanned.", client.GetStringAsync("Asset/ScanIssues.aspx?AssetID=" + unscanned + "&type=-1").Result);
                string one = client.GetStringAsync("Asset/ScanIssues.aspx?AssetID=" + failing + "&type=-1").Result;
                Assert.Contains("The RPC server is unavailable", one);
                Assert.Contains("troubleshooting guide", one);                            // a Windows computer that no scan reached
                string several = client.GetStringAsync("Asset/ScanIssues.aspx?AssetID=" + many + "&type=2").Result;
                // With two errors the page shows a count rather than a single error text.
                Assert.Contains("2 scan issues detected during last scan", several);
                // It also links to the errors page of that asset.
                Assert.Contains("Asset/errors.aspx?AssetID=" + many, several);
                // An asset that has a Lastseen and no errors gets no scanIssues markup at all.
                Assert.DoesNotContain("scanIssues", client.GetStringAsync("Asset/ScanIssues.aspx?AssetID=" + fine + "&type=2").Result);
            }
        }
    }
}
