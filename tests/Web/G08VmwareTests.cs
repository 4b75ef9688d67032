/*
 * Checks the VMware summary section for a host, a vCenter and a guest, and the report links of a
 * datacenter, a cluster and a datastore cluster, against rows seeded directly into the database.
 * The ids returned by Insert chain the rows together: asset to vCenter, vCenter to datacenter,
 * datacenter to cluster, and the host row to datacenter and cluster. Guests and datastores then
 * hang off the host row. The second test adds a second host in another datacenter, outside every
 * cluster, so each report can be shown to include one host and leave out the other.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The VMware summary section of ESXi hosts, vCenters and guests, and the VMware configuration pages.</summary>
    [Collection("Web")]
    public class G08VmwareTests
    {
        private readonly WebConsole site;

        public G08VmwareTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>
        /// Runs sql with values and returns the highest key in table as the new row's id. key and
        /// table are pasted into the query as given.
        /// </summary>
        private int Insert(string key, string table, string sql, params object[] values)
        {
            Sql.Execute(site.Database, sql, values);
            return Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(" + key + ") FROM " + table));
        }

        [Fact]
        public void The_vmware_section_shows_a_hosts_cluster_guests_and_datastores_a_vcenters_inventory_and_a_guests_adapters()
        {
            int esxi = Insert("AssetID", "tblAssets", "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('ESX-G08', 'ESX-G08', 18)");
            int vcenterAsset = Insert("AssetID", "tblAssets", "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('VC-G08', 'VC-G08', 69)");
            int guestAsset = Insert("AssetID", "tblAssets", "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('VM-G08', 'VM-G08', -1)");
            // The vCenter row points at the type 69 asset. Its product info gives the FullName
            // shown on that asset's section.
            int vcenter = Insert("VcenterID", "tblVmwareVcenters", "INSERT INTO tblVmwareVcenters (AssetID) VALUES (@p0)", vcenterAsset);
            Sql.Execute(site.Database, "INSERT INTO tblVmwareProductInfo (VcenterID, FullName, Version) VALUES (@p0, 'vCenter G08', '8.0.3')", vcenter);
            int datacenter = Insert("DatacenterID", "tblVmwareDatacenters", "INSERT INTO tblVmwareDatacenters (VcenterID, Name) VALUES (@p0, 'DC-G08')", vcenter);
            // The cluster is created with HaEnabled 1 inside the datacenter.
            int cluster = Insert("EsxiClusterID", "tblVmwareEsxiClusters", "INSERT INTO tblVmwareEsxiClusters (DatacenterID, Name, HaEnabled) VALUES (@p0, 'CL-G08', 1)", datacenter);
            // The host row's VmwareID is the HostID that the guest and datastore rows refer to.
            int host = Insert("VmwareID", "tblVmwareInfo", @"INSERT INTO tblVmwareInfo (AssetID, Version, DatacenterId, EsxiClusterId, ConnectionState, Lastchanged)
                VALUES (@p0, '8.0.3', @p1, @p2, 'connected', GETDATE())", esxi, datacenter, cluster);
            // A running guest of the host, tied to guestAsset. ToolsRunningStatus
            // guestToolsNotRunning is expected in words as "Not running".
            int guest = Insert("GuestID", "tblVmwareGuest", @"INSERT INTO tblVmwareGuest (HostID, AssetID, Name, GuestFullName, CpuCount, Memory, IsRunning, ToolsRunningStatus,
                ToolsVersionStatus, ToolsStatus, LastChanged) VALUES (@p0, @p1, 'vm-g08', 'Debian GNU/Linux 12', 2, 2048, 'True', 'guestToolsNotRunning', 'guestToolsCurrent',
                'toolsNotRunning', GETDATE())", host, guestAsset);
            // The datastore sits on the host and in the datacenter, with half of its TotalSpace
            // free.
            Sql.Execute(site.Database, @"INSERT INTO tblVmwareDatastores (HostID, DatacenterID, InternalKey, Name, TotalSpace, FreeSpace, Accessible)
                VALUES (@p0, @p1, 'ds-g08', 'nfs-g08', 1000, 500, 1)", host, datacenter);
            // The snapshot's CreateTime should appear on the guest's section in day/month/year
            // order.
            Sql.Execute(site.Database, "INSERT INTO tblVmwareGuestSnapShots (GuestID, Name, CreateTime) VALUES (@p0, 'pre-patch', '2025-02-03 04:05:06')", guest);
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // The host asset's section (type 18) lists its cluster, guests and datastores.
                string hostSection = client.GetStringAsync("Asset/Summary/VmwareSummaryData.aspx?AssetID=" + esxi + "&type=18").Result;
                Assert.Contains("CL-G08", hostSection);
                Assert.Contains("Debian GNU/Linux 12", hostSection);
                Assert.Contains("Not running", hostSection);                           // the tools' state in words
                Assert.Contains("nfs-g08", hostSection);
                // The same page for the vCenter asset (type 69) lists its product name, datacenter
                // and host.
                string vcenterSection = client.GetStringAsync("Asset/Summary/VmwareSummaryData.aspx?AssetID=" + vcenterAsset + "&type=69").Result;
                Assert.Contains("vCenter G08", vcenterSection);
                Assert.Contains("DC-G08", vcenterSection);
                Assert.Contains("ESX-G08", vcenterSection);                            // its host
                // The guest's section is asked for with type -1 and esxihostname set to its host's
                // name.
                string guestSection = client.GetStringAsync("Asset/Summary/VmwareSummaryData.aspx?AssetID=" + guestAsset + "&type=-1&esxihostname=ESX-G08").Result;
                Assert.Contains("pre-patch", guestSection);
                Assert.Contains("03/02/2025 04:05:06", guestSection);
            }
        }

        [Fact]
        public void A_datacenter_cluster_and_datastore_cluster_link_the_reports_of_their_hosts_and_datastores()
        {
            // One vCenter and two host assets: ESX-REP1 goes into the cluster and ESX-REP2 does
            // not.
            int vcenterAsset = Insert("AssetID", "tblAssets", "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('VC-REP', 'VC-REP', 69)");
            int inCluster = Insert("AssetID", "tblAssets", "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('ESX-REP1', 'ESX-REP1', 18)");
            int elsewhere = Insert("AssetID", "tblAssets", "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('ESX-REP2', 'ESX-REP2', 18)");
            int vcenter = Insert("VcenterID", "tblVmwareVcenters", "INSERT INTO tblVmwareVcenters (AssetID) VALUES (@p0)", vcenterAsset);
            Sql.Execute(site.Database, "INSERT INTO tblVmwareProductInfo (VcenterID, FullName, Version) VALUES (@p0, 'vCenter REP', '8.0.3')", vcenter);
            int datacenter = Insert("DatacenterID", "tblVmwareDatacenters", "INSERT INTO tblVmwareDatacenters (VcenterID, Name) VALUES (@p0, 'DC-REP')", vcenter);
            // A second datacenter holds the other host, so the datacenter report can separate the
            // two hosts.
            int otherDatacenter = Insert("DatacenterID", "tblVmwareDatacenters", "INSERT INTO tblVmwareDatacenters (VcenterID, Name) VALUES (@p0, 'DC-REP2')", vcenter);
            int cluster = Insert("EsxiClusterID", "tblVmwareEsxiClusters", "INSERT INTO tblVmwareEsxiClusters (DatacenterID, Name) VALUES (@p0, 'CL-REP')", datacenter);
            // The datastore cluster lives in the first datacenter.
            int storeCluster = Insert("DatastoreClusterID", "tblVmwareDatastoreClusters", "INSERT INTO tblVmwareDatastoreClusters (DatacenterID, Name) VALUES (@p0, 'DSC-REP')", datacenter);
            int host = Insert("VmwareID", "tblVmwareInfo", "INSERT INTO tblVmwareInfo (AssetID, DatacenterId, EsxiClusterId, ConnectionState) VALUES (@p0, @p1, @p2, 'connected')", inCluster, datacenter, cluster);
            // The other host has no EsxiClusterId and belongs to the other datacenter.
            int otherHost = Insert("VmwareID", "tblVmwareInfo", "INSERT INTO tblVmwareInfo (AssetID, DatacenterId, ConnectionState) VALUES (@p0, @p1, 'connected')", elsewhere, otherDatacenter);
            Sql.Execute(site.Database, "INSERT INTO tblVmwareDatastores (HostID, DatacenterID, DatastoreClusterID, Name) VALUES (@p0, @p1, @p2, 'ds-rep-in')", host, datacenter, storeCluster);
            // ds-rep-out has no DatastoreClusterID and sits on the other host.
            Sql.Execute(site.Database, "INSERT INTO tblVmwareDatastores (HostID, DatacenterID, Name) VALUES (@p0, @p1, 'ds-rep-out')", otherHost, otherDatacenter);
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                string section = client.GetStringAsync("Asset/Summary/VmwareSummaryData.aspx?AssetID=" + vcenterAsset + "&type=69").Result;
                // The links are HTML, so & appears as &amp;. The closing &amp; makes sure the
                // whole id matches: datacenterid=5&amp; does not match inside
                // datacenterid=51&amp;.
                Assert.Contains("det=web50datacenteresxis&amp;@datacenterid=" + datacenter + "&amp;", section);
                Assert.Contains("det=web50clusteresxis&amp;@clusterid=" + cluster + "&amp;", section);
                Assert.Contains("det=web50datastoreclusterdatastores&amp;@datastoreclusterid=" + storeCluster + "&amp;", section);
                // Each report is fetched directly through ReportJson, with a raw & before the @
                // parameter.
                foreach (string report in new[] { "web50datacenteresxis&@datacenterid=" + datacenter, "web50clusteresxis&@clusterid=" + cluster, "web50datastoreclusterdatastores&@datastoreclusterid=" + storeCluster })
                {
                    string rows = client.GetStringAsync("ReportJson.aspx?top=250&page=1&det=" + report).Result;
                    Assert.Contains("ESX-REP1", rows);
                    // Each report must list the host in the first datacenter and its cluster, and
                    // leave out the other host.
                    Assert.DoesNotContain("ESX-REP2", rows);
                }
                // The datastore cluster report must also leave out the datastore outside the
                // cluster.
                Assert.DoesNotContain("ds-rep-out", client.GetStringAsync("ReportJson.aspx?top=250&page=1&det=web50datastoreclusterdatastores&@datastoreclusterid=" + storeCluster).Result);
            }
        }
    }
}
