/*
 * Checks an asset's Hyper-V log and Windows cluster pages. The Hyper-V test links a host asset to
 * a guest asset through tblHyperVGuest. It then checks that the log page, framed in the asset
 * page, names a different data source for each: by the host's asset ID, or by the HyperVGuestID.
 * The cluster test puts two assets in one cluster, records a scan only for the first, and checks
 * the second's last-scan row. The wait-time row, which has a fixed code, is removed in a finally
 * block.
 */
using System;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The Windows cluster and Hyper-V log pages of an asset (WindowsCluster.master, HyperVLog.master) and their last scan row.</summary>
    [Collection("Web")]
    public class G08ClusterTests
    {
        private readonly WebConsole site;

        public G08ClusterTests(WebConsole site)
        {
            this.site = site;
        }

        private int Asset(string name)
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES (@p0, @p0, -1)", name);
            return Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets"));
        }

        [Fact]
        public void The_hyperv_log_page_frames_the_hosts_or_the_guests_log_inside_the_asset_page()
        {
            int host = Asset("HV-HOST"), guest = Asset("HV-GUEST");
            // The log page knows the guest by HyperVGuestID 4711, not by its asset ID, so the
            // guest's page must carry 4711 in its link.
            Sql.Execute(site.Database, "INSERT INTO tblHyperVGuest (AssetID, GuestAssetID, Name, HyperVGuestID) VALUES (@p0, @p1, 'hv-guest', 4711)", host, guest);
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                HttpResponseMessage hostLog = client.GetAsync("Asset/HyperVLog/HyperVLogConfig.aspx?assetid=" + host + "&subdet=HyperVLog&cfgname=hypervlog").Result;
                string page = hostLog.Content.ReadAsStringAsync().Result;
                // The host page is read through GetAsync rather than GetStringAsync, which throws
                // on a failure status, so that a failing page shows up as a wrong status code.
                Assert.Equal(HttpStatusCode.OK, hostLog.StatusCode);
                Assert.Contains("HV-HOST", page);                                                     // asset.master's header
                Assert.Contains("det=web50HyperVGetHyperVLogByHostAssetId&@AssetId=" + host + "&", page);
                string guestLog = client.GetStringAsync("Asset/HyperVLog/HyperVLogConfig.aspx?assetid=" + guest + "&subdet=HyperVLogForGuest&cfgname=hypervlog").Result;
                Assert.Contains("det=web50HyperVGetHyperVLogByHyperVGuestId&@HyperVGuestId=4711&", guestLog);
            }
        }

        [Fact]
        public void The_last_scan_row_of_a_cluster_node_without_its_own_scan_shows_another_nodes_and_a_disabled_item()
        {
            int node1 = Asset("CL-NODE1"), node2 = Asset("CL-NODE2");
            Sql.Execute(site.Database, "INSERT INTO tblWindowsCluster (Name) VALUES ('CL-G08')");
            int cluster = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(WindowsClusterId) FROM tblWindowsCluster"));
            Sql.Execute(site.Database, "INSERT INTO tblWindowsClusterNode (WindowsClusterId, AssetId) VALUES (@p0, @p1)", cluster, node1);
            Sql.Execute(site.Database, "INSERT INTO tblWindowsClusterNode (WindowsClusterId, AssetId) VALUES (@p0, @p1)", cluster, node2);
            // Mode 0 with 3 wait days is expected to produce the disabled-from-scanning text in
            // the row.
            Sql.Execute(site.Database, "INSERT INTO tsysWaitTime (CFGCode, CFGname, WaitDays, Mode) VALUES (908, 'windowscluster', 3, 0)");
            // Only node1 has a scan row for code 908. node2's row is expected to show that time,
            // day first as 04/03/2025, and its 2.25 scan time, because both nodes are in the same
            // cluster.
            Sql.Execute(site.Database, "INSERT INTO TsysLastscan (AssetID, CFGcode, Lasttime, Scantime) VALUES (@p0, 908, '2025-03-04 05:06:07', 2.25)", node1);
            try
            {
                using (HttpClient client = site.NewClient())
                {
                    WebConsole.LogIn(client, "admin", "admin");
                    string row = client.GetStringAsync("Asset/Helpers/LastScanRow.aspx?assetid=" + node2 + "&cfgname=windowscluster").Result;
                    Assert.Contains("Last scan attempt:&nbsp;04/03/2025 05:06:07 took", row);
                    Assert.Contains("2.25", row);
                    Assert.Contains("item is disabled from scanning.", row);
                    // node2 has no scan row for hypervlog, so that row is expected to fall back to
                    // the unknown-date text.
                    Assert.Contains("Last scan date unknown", client.GetStringAsync("Asset/Helpers/LastScanRow.aspx?assetid=" + node2 + "&cfgname=hypervlog").Result);
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tsysWaitTime WHERE CFGCode = 908");
            }
        }
    }
}
