/*
 * Seeds two scanning servers, a scan queue, a static asset group and an OT asset, then reads the
 * status widgets as the admin. It checks servers, queues, group counts and asset totals in their
 * text. The test writes the group id into a field that Check reads, so seeding must come first.
 * Afterward only the server and queue rows are removed.
 */
using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.Web
{
    /// <summary>The widgets of the scanning servers' state, the asset groups and the counted assets.</summary>
    [Collection("Web")]
    public class G11StatusWidgetsTests
    {
        private readonly WebConsole site;

        public G11StatusWidgetsTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>
        /// Drops script and style blocks, turns tags and &amp;nbsp; into spaces and collapses
        /// whitespace, so a cell pair reads as " G11 static 2 ".
        /// </summary>
        private static string Text(string page)
        {
            return Regex.Replace(Regex.Replace(Regex.Replace(page, "<script.*?</script>|<style.*?</style>", "", RegexOptions.Singleline), "<[^>]*>|&nbsp;", " "), "\\s+", " ");
        }

        /// <summary>
        /// Set by the test before Check reads it. xUnit builds a new instance for each test, so no
        /// other test sees it.
        /// </summary>
        private int group;

        [Fact]
        public void The_scan_status_group_and_count_widgets_show_the_servers_queues_groups_and_assets()
        {
            // G11LIVE reported just now and G11GONE an hour ago; the older one is expected to show
            // as Unavailable.
            Sql.Execute(site.Database, "INSERT INTO tsysASServers (Servername, Version, LastStatus) VALUES ('G11LIVE', '1', GETDATE())");
            Sql.Execute(site.Database, "INSERT INTO tsysASServers (Servername, Version, LastStatus) VALUES ('G11GONE', '1', DATEADD(hour, -1, GETDATE()))");
            // Four queued scans of three scan types for the live server. The widget is expected to
            // turn these into "1 (2) 0 (1)".
            Sql.Execute(site.Database, "INSERT INTO tsysCurrentScans (target, scanserver, scantype) VALUES ('PC1', 'G11LIVE', 3)");
            Sql.Execute(site.Database, "INSERT INTO tsysCurrentScans (target, scanserver, scantype) VALUES ('PC2', 'G11LIVE', 1)");
            Sql.Execute(site.Database, "INSERT INTO tsysCurrentScans (target, scanserver, scantype) VALUES ('PC3', 'G11LIVE', 1)");
            Sql.Execute(site.Database, "INSERT INTO tsysCurrentScans (target, scanserver, scantype) VALUES ('10.0.0.1', 'G11LIVE', 2)");
            // A static group with two link rows, from which the expected count of 2 comes.
            Sql.Execute(site.Database, "INSERT INTO tblAssetGroups (AssetGroup, Dynamic) VALUES ('G11 static', 0)");
            group = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetGroupID) FROM tblAssetGroups"));
            Sql.Execute(site.Database, "INSERT INTO tblAssetGroupLink (AssetGroupID, AssetID) VALUES (@p0, -21)", group);
            Sql.Execute(site.Database, "INSERT INTO tblAssetGroupLink (AssetGroupID, AssetID) VALUES (@p0, -22)", group);
            // One asset of type 210, which the OT asset widget counts.
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('G11PLC', 'G11PLC', 210)");
            try
            {
                Check();
            }
            finally
            {
                // other pages (the configuration's server pop-ups, the server log) list every scanning server
                Sql.Execute(site.Database, "DELETE FROM tsysASServers WHERE Servername IN ('G11LIVE', 'G11GONE')");
                Sql.Execute(site.Database, "DELETE FROM tsysCurrentScans WHERE scanserver = 'G11LIVE'");
            }
        }

        private void Check()
        {
            // Counts type 210 assets with the new one already inserted, then subtracts it, so
            // before + 1 is the total. With 4 such assets, before is 3 and the widget must show "
            // 4 OT assets ".
            int before = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tblAssets WHERE Assettype = 210")) - 1;
            using (HttpClient client = G11DashboardTests.Admin(site))
            {
                client.GetStringAsync("Default.aspx").Wait();   // the dashboard, which reads the license the widget shows
                string status = Text(client.GetStringAsync("Widgets/ScanStatus.aspx?TabControlID=1").Result);
                Assert.Contains("G11GONE Unavailable", status);
                Assert.Contains("G11LIVE 1 (2) 0 (1)", status);

                Assert.Contains(" G11 static 2 ", Text(client.GetStringAsync("Widgets/GroupOverview.aspx?TabControlID=1").Result));
                // The dynamic-count action gets this static group's id and is expected to answer
                // with the bare number 2.
                Assert.Equal("2", client.GetStringAsync("Widgets/GroupOverview.aspx?action=getdynamicgroupcount&dynamicGroupId=" + group).Result.Trim());
                Assert.Contains(" " + (before + 1) + " OT assets ", Text(client.GetStringAsync("Widgets/NumberOfOtAssets.aspx?TabControlID=1").Result));
                // the SCCM counts stay behind the license check: without a license the feature's error shows
                Assert.Contains("SCCM Scanning is disabled", Text(client.GetStringAsync("Widgets/SCCMOverview.aspx?TabControlID=1").Result));
                // No hub rows are seeded, so the expected count is 0.
                Assert.Contains(" 0 Active discovery hubs ", Text(client.GetStringAsync("Widgets/NumberOfConnectedHubs.aspx?TabControlID=1").Result));
            }
        }
    }
}
