/*
 * Checks the Citrix XenServer summary section for pool, host and guest assets, and the
 * licence-gated pool and guest tabs. The first test builds a chain of storage, pool, host,
 * interfaces, network, appliance, guest, block devices and a disk image, each row referring to IDs
 * returned by Insert. It then asks CitrixSummaryData.aspx for each asset with its type and checks
 * that data linked through those IDs appears at the right level. The second test seeds a patch and
 * extra-info rows and checks that the tabs show the feature notice and their sub-tab links but not
 * that data. Nothing is deleted afterwards.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The Citrix XenServer summary section of pools, hosts and guests (073_ASP).</summary>
    [Collection("Web")]
    public class G08CitrixTests
    {
        private readonly WebConsole site;

        public G08CitrixTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>
        /// Runs one insert and returns the new key as MAX(key) from table. Key and table are pasted
        /// into the SQL text, so they must be column and table names written in the test itself.
        /// The result is right only while no other insert into that table happens in between.
        /// </summary>
        private int Insert(string key, string table, string sql, params object[] values)
        {
            Sql.Execute(site.Database, sql, values);
            return Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(" + key + ") FROM " + table));
        }

        [Fact]
        public void The_citrix_section_shows_a_pools_settings_hosts_and_storages_a_hosts_guests_and_disks_and_a_guests_devices()
        {
            int poolAsset = Insert("AssetID", "tblAssets", "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('XP-G08', 'XP-G08', 71)");
            int hostAsset = Insert("AssetID", "tblAssets", "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('XH-G08', 'XH-G08', 52)");
            int guestAsset = Insert("AssetID", "tblAssets", "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('XG-G08', 'XG-G08', -1)");
            // The storage is created first, with no pool or host, because the pool names it as its
            // default storage. The updates below fill in PoolID and HostID once those rows exist.
            int storage = Insert("StorageID", "tblCitrixStorage", "INSERT INTO tblCitrixStorage (Name, Type, PhysicalSize, [Clustered]) VALUES ('sr-g08', 'nfs', 1073741824, 1)");
            int pool = Insert("PoolID", "tblCitrixPool", "INSERT INTO tblCitrixPool (IPAddress, AssetID, CpuVendor, HighAvailability, DefaultStorageID) VALUES ('10.0.0.8', @p0, 'GenuineG08', 1, @p1)", poolAsset, storage);
            // Ties the storage back to the pool, so the pool section lists it as one of its
            // storages as well as its default.
            Sql.Execute(site.Database, "UPDATE tblCitrixStorage SET PoolID = @p0 WHERE StorageID = @p1", pool, storage);
            int host = Insert("HostID", "tblCitrixHost", "INSERT INTO tblCitrixHost (PoolID, IsMaster, AssetID, Name, Edition, Enabled) VALUES (@p0, 1, @p1, 'xh-g08', 'enterprise-g08', 1)", pool, hostAsset);
            // With HostID set, the host section can reach the storage's block device and disk
            // image.
            Sql.Execute(site.Database, "UPDATE tblCitrixStorage SET HostID = @p0 WHERE StorageID = @p1", host, storage);
            Sql.Execute(site.Database, "INSERT INTO tblCitrixPhysicalInterface (HostID, IPAddress, Mac, DeviceName, CurrentlyAttached) VALUES (@p0, '10.0.0.9', '00:16:3e:00:00:08', 'eth-g08', 1)", host);
            Sql.Execute(site.Database, "INSERT INTO tblCitrixNetwork (PoolID, Name, Bridge) VALUES (@p0, 'net-g08', 'xenbr-g08')", pool);
            int appliance = Insert("ApplianceID", "tblCitrixAppliance", "INSERT INTO tblCitrixAppliance (PoolID, Name) VALUES (@p0, 'vapp-g08')", pool);
            // The guest belongs to the host and to the appliance, and its AssetID lets both the
            // guest section and asset.aspx find it.
            int guest = Insert("GuestID", "tblCitrixGuest", "INSERT INTO tblCitrixGuest (HostID, AssetID, ApplianceID, Name, Memory, State, Live) VALUES (@p0, @p1, @p2, 'xg-g08', 2048, 'Running-g08', 1)", host, guestAsset, appliance);
            Sql.Execute(site.Database, "INSERT INTO tblCitrixPhysicalBlockDevice (StorageID, Location, Username) VALUES (@p0, '/srv/pbd-g08', 'root-g08')", storage);
            // The disk image belongs to the storage. The guest's block device below points at it
            // by VdiID, which is how the guest section reaches the name vdi-g08.
            int vdi = Insert("VdiID", "tblCitrixVirtualDiskImage", "INSERT INTO tblCitrixVirtualDiskImage (StorageID, Name, VirtualSize) VALUES (@p0, 'vdi-g08', 10737418240)", storage);
            Sql.Execute(site.Database, "INSERT INTO tblCitrixVirtualInterface (GuestID, Device, Mac) VALUES (@p0, 'vif-g08', '00:16:3e:00:00:09')", guest);
            Sql.Execute(site.Database, "INSERT INTO tblCitrixVirtualBlockDevice (GuestID, VdiID, Device, Bootable) VALUES (@p0, @p1, 'xvda-g08', 1)", guest, vdi);
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // Each request passes the same type code that the asset was inserted with.
                string poolSection = client.GetStringAsync("Asset/Summary/CitrixSummaryData.aspx?AssetID=" + poolAsset + "&type=71").Result;
                Assert.Contains("GenuineG08", poolSection);
                Assert.Contains("enterprise-g08", poolSection);                       // its host
                Assert.Contains("10.0.0.9", poolSection);                             // the host's address
                Assert.Contains("xenbr-g08", poolSection);
                Assert.Contains("vapp-g08", poolSection);
                Assert.Contains("sr-g08", poolSection);                               // its storage, the default one too
                Assert.Contains("vif-g08", poolSection);                              // its guests' interfaces
                // The host section must reach the guest's state through the guest's HostID, and
                // the interface through the interface's HostID.
                string hostSection = client.GetStringAsync("Asset/Summary/CitrixSummaryData.aspx?AssetID=" + hostAsset + "&type=52").Result;
                Assert.Contains("Running-g08", hostSection);
                Assert.Contains("eth-g08", hostSection);
                Assert.Contains("/srv/pbd-g08", hostSection);                         // the storage's block device and disk image
                Assert.Contains("vdi-g08", hostSection);
                string guestSection = client.GetStringAsync("Asset/Summary/CitrixSummaryData.aspx?AssetID=" + guestAsset + "&type=-1").Result;
                Assert.Contains("vif-g08", guestSection);
                Assert.Contains("xvda-g08", guestSection);
                Assert.Contains("vdi-g08", guestSection);                             // the disk in the block device
                // The guest's full asset page is expected to name its XenServer host and link to
                // the host asset by that asset's ID.
                string summary = client.GetStringAsync("asset.aspx?AssetID=" + guestAsset).Result;
                Assert.Contains("<strong>XenServer:</strong>", summary);             // the guest's host
                Assert.Contains("asset.aspx?AssetID=" + hostAsset + "\">XH-G08</a>", summary);
            }
        }

        [Fact]
        public void The_citrix_pool_and_guest_tabs_offer_their_kinds_of_data_behind_the_licence()
        {
            int poolAsset = Insert("AssetID", "tblAssets", "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('XP2-G08', 'XP2-G08', 71)");
            int guestAsset = Insert("AssetID", "tblAssets", "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('XG2-G08', 'XG2-G08', -1)");
            // The pool row gets only an address and its asset, enough for the tab to find the
            // pool; the host and guest below exist only to attach the guest asset to it.
            int pool = Insert("PoolID", "tblCitrixPool", "INSERT INTO tblCitrixPool (IPAddress, AssetID) VALUES ('10.0.0.18', @p0)", poolAsset);
            Sql.Execute(site.Database, "INSERT INTO tblCitrixPoolPatch (PoolID, Name, Applied) VALUES (@p0, 'hotfix-g08', 1)", pool);
            int host = Insert("HostID", "tblCitrixHost", "INSERT INTO tblCitrixHost (PoolID, IsMaster) VALUES (@p0, 1)", pool);
            int guest = Insert("GuestID", "tblCitrixGuest", "INSERT INTO tblCitrixGuest (HostID, AssetID, Name) VALUES (@p0, @p1, 'xg2-g08')", host, guestAsset);
            // InfoTypeID 2 matches the ExtraInfo_2 sub-tab requested below. That page should offer
            // ExtraInfo_3 as another kind of information but hide the acpi row.
            Sql.Execute(site.Database, "INSERT INTO tblCitrixGuestExtraInfo (GuestID, InfoTypeID, Name, Value) VALUES (@p0, 2, 'acpi', '1')", guest);
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // The Patch tab must open inside the asset page and show the Restriction tab link
                // and the feature notice, yet leave out the applied patch seeded above.
                string patches = client.GetStringAsync("configcitrixpool.aspx?AssetID=" + poolAsset + "&subdet=Patch").Result;
                Assert.Contains("XP2-G08", patches);                                 // inside the asset page
                Assert.Contains("subdet=Restriction", patches);
                Assert.Contains("Enable This Feature", patches);
                Assert.DoesNotContain("hotfix-g08", patches);
                string platform = client.GetStringAsync("configcitrixguest.aspx?AssetID=" + guestAsset + "&subdet=ExtraInfo_2").Result;
                Assert.Contains("subdet=ExtraInfo_3", platform);                     // the kinds of extra information
                Assert.Contains("Enable This Feature", platform);
                Assert.DoesNotContain("acpi", platform);
            }
        }
    }
}
