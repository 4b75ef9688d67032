/*
 * Tests the summary section pages under Asset/Summary, each fetched on its own with an AssetID and
 * a type, against rows inserted directly into the database. Insert runs an INSERT and returns the
 * new row's key, and later inserts use that key to tie rows together. Section builds the URL with
 * type=-1 and an optional tail, and tests that need another type build the URL inline. The two
 * tests that add directory objects remove them in finally blocks, child rows before the rows they
 * point to.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The summary sections that asset.aspx loads into the asset's summary (Asset/Summary/*.aspx?AssetID=&amp;type=).</summary>
    [Collection("Web")]
    public class G08SummaryTests
    {
        /// <summary>
        /// Fixture of the Web collection, giving the database and new HTTP clients.
        /// </summary>
        private readonly WebConsole site;

        public G08SummaryTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>Inserts a row and answers the highest <paramref name="key"/> of its table, the new row's.</summary>
        private int Insert(string key, string sql, params object[] values)
        {
            Sql.Execute(site.Database, sql, values);
            // The table is read from the SQL itself as the first word after INSERT INTO. For
            // "INSERT INTO tblAssets (...)" with key AssetID, the query becomes SELECT
            // MAX(AssetID) FROM tblAssets.
            string table = System.Text.RegularExpressions.Regex.Match(sql, @"INSERT INTO (\w+)").Groups[1].Value;
            return Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(" + key + ") FROM " + table));
        }

        /// <summary>
        /// Fetches one section as HTML with type fixed at -1. more is appended as is, so it has to
        /// start with &amp;.
        /// </summary>
        private static string Section(HttpClient client, string page, int asset, string more = "")
        {
            return client.GetStringAsync("Asset/Summary/" + page + ".aspx?AssetID=" + asset + "&type=-1" + more).Result;
        }

        [Fact]
        public void The_windows_sections_show_the_scanned_directory_groups_keyboard_iis_and_hyperv_rows_of_the_asset()
        {
            // The asset's Domain is CORP, the same domain as the directory objects below.
            int pc = Insert("AssetID", "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Domain) VALUES ('SUM01', 'SUM01', -1, 'CORP')");
            int computer = Insert("ADObjectID", "INSERT INTO tblADObjects (sAMAccountName, Domain) VALUES ('SUM01$', 'CORP')");
            // Links the directory object to the asset and sets the OU path. The section is
            // expected to show only its first part, OU=Sales, as a link.
            Sql.Execute(site.Database, "INSERT INTO tblADComputers (ADObjectID, AssetID, OU) VALUES (@p0, @p1, 'OU=Sales,DC=corp,DC=local')", computer, pc);
            int group = Insert("ADObjectID", "INSERT INTO tblADObjects (sAMAccountName, Domain) VALUES ('Sales', 'CORP')");
            // The groups section is expected to describe this GroupType value as "Global security
            // group".
            Sql.Execute(site.Database, "INSERT INTO tblADGroups (ADObjectID, Name, Description, GroupType) VALUES (@p0, 'Sales PCs', 'sales', -2147483646)", group);
            // The computer is made a child of the group. The asset reaches its groups through this
            // row and the directory object of its computer.
            Sql.Execute(site.Database, "INSERT INTO tblADMembership (ParentAdObjectID, ChildAdObjectID) VALUES (@p0, @p1)", group, computer);
            // The keyboard section has to turn this layout code into the name asserted below.
            Sql.Execute(site.Database, "INSERT INTO tblKeyboard (AssetID, Layout) VALUES (@p0, '00000813')", pc);
            Sql.Execute(site.Database, "INSERT INTO tblIISSite (AssetID, Name, IISSiteId, State) VALUES (@p0, 'Intranet', 2, 'Started')", pc);
            // The assertions below expect these EnabledState and HealthState values to show as the
            // nok.png icon and the word Failure, and Memory 2048 to show as 2048 MB.
            Sql.Execute(site.Database, "INSERT INTO tblHyperVGuest (AssetID, Name, EnabledState, HealthState, Memory) VALUES (@p0, 'VM-BUILD', 3, 20, 2048)", pc);

            // The finally block removes the directory rows even when an assertion fails. The
            // asset, keyboard, IIS and guest rows are not removed.
            try
            {
                using (HttpClient client = site.NewClient())
                {
                    WebConsole.LogIn(client, "admin", "admin");
                    string ad = Section(client, "ActiveDirectory", pc);
                    Assert.Contains("check-round-16.png", ad);                           // a member of the domain
                    Assert.Contains(">OU=Sales</a>", ad);
                    Assert.Contains("Global security group", Section(client, "AdGroups", pc));
                    Assert.Contains("Belgian (Period) (Dutch (Belgium))", Section(client, "KeyboardLayouts", pc));
                    string sites = Section(client, "IISSites", pc);
                    Assert.Contains("Intranet", sites);
                    // The IIS section must not show the raw assetid column name as cell text.
                    Assert.DoesNotContain(">assetid<", sites);
                    string guests = Section(client, "HyperVguests", pc);
                    Assert.Contains("nok.png", guests);                                  // switched off
                    Assert.Contains("Failure", guests);
                    Assert.Contains("2048 MB", guests);
                    Assert.DoesNotContain("<table", Section(client, "MacPartitions", pc)); // nothing scanned: no section
                }
            }
            finally
            {
                // the directory widgets (G11InventoryWidgetsTests) draw every domain's computers
                Sql.Execute(site.Database, "DELETE FROM tblADMembership WHERE ChildAdObjectID = @p0", computer);
                // Membership and computer rows point at the directory objects, so they are deleted
                // first and the objects last.
                Sql.Execute(site.Database, "DELETE FROM tblADComputers WHERE ADObjectID = @p0", computer);
                Sql.Execute(site.Database, "DELETE FROM tblADGroups WHERE ADObjectID = @p0", group);
                // Both directory objects go in a single statement through IN (@p0, @p1).
                Sql.Execute(site.Database, "DELETE FROM tblADObjects WHERE ADObjectID IN (@p0, @p1)", computer, group);
            }
        }

        [Fact]
        public void The_cloud_and_mobile_sections_show_the_instance_machine_or_device_that_the_asset_is()
        {
            // The type 76 asset carries the container and is also the asset of the resource group
            // below.
            int vpcAsset = Insert("AssetID", "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('vpc-7', 'vpc-7', 76)");
            // The container row in state pending; the instance points at it through
            // AWSContainerId.
            int vpc = Insert("AWSContainerId", "INSERT INTO tblAWSContainer (AssetId, VpcId, State, IsDefault) VALUES (@p0, 'vpc-7', 'pending', 0)", vpcAsset);
            int ec2 = Insert("AssetID", "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('i-77', 'i-77', -1)");
            // An image row with only ImageId. The instance refers to it by AWSAmiId, and the
            // section shows the ImageId.
            int ami = Insert("AWSAmiId", "INSERT INTO tblAWSAmi (ImageId) VALUES ('ami-77')");
            // A stopped instance in the container, using the image, on asset ec2.
            Sql.Execute(site.Database, @"INSERT INTO tblAWSInstance (AssetId, AWSContainerId, InstanceId, State, InstanceType, AWSAmiId, Platform, Region, AvailabilityZone)
                VALUES (@p0, @p1, 'i-77', 'stopped', 't3.large', @p2, 'windows', 'eu-west-1', 'eu-west-1b')", ec2, vpc, ami);
            int vm = Insert("AssetID", "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('AZVM', 'AZVM', -1)");
            // The resource group belongs to vpcAsset, not to vm. Its Tags JSON is expected back as
            // "env: test" on the Azure page of vpcAsset when called with type=40.
            int group = Insert("Id", "INSERT INTO tblAzureResourceGroup (AssetId, Name, SubscriptionId, Tags) VALUES (@p0, 'rg-test', 'sub-77', '{\"env\":\"test\"}')", vpcAsset);
            // ResourceDiskSizeInMb 4096 is expected as 4GB, since 4096 / 1024 = 4. The VM's own
            // Tags should read "owner: ops".
            Sql.Execute(site.Database, "INSERT INTO tblAzureVirtualMachine (AssetID, AzureResourceGroupId, Size, ResourceDiskSizeInMb, Tags) VALUES (@p0, @p1, 'B1s', 4096, '{\"owner\":\"ops\"}')", vm, group);
            int phone = Insert("AssetID", "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('PHONE', 'PHONE', 83)");
            // The Intune row's generated Id is passed later as deviceid.
            int intune = Insert("Id", "INSERT INTO tblIntuneDevice (AssetId, OsName, OsVersion, CodeName) VALUES (@p0, 'Android', '14', 'UpsideDownCake')", phone);
            // AirWatchDeviceId is set explicitly to 77, the deviceid the workspace page is asked
            // for.
            Sql.Execute(site.Database, "INSERT INTO tblAirWatchDevice (AirWatchDeviceId, AssetId, OsName, Imei, LastEnrolledOn) VALUES (77, @p0, 'Android', '35-209900', GETDATE())", phone);
            // An indirect scan of vm with ScannedById 16, which the IndirectScans section is
            // expected to name as a Hyper-V scan.
            Sql.Execute(site.Database, "INSERT INTO tblIndirectScan (AssetId, ScannedById, LastChanged) VALUES (@p0, 16, GETDATE())", vm);

            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                string instance = Section(client, "Aws", ec2);
                Assert.Contains("t3.large", instance);
                Assert.Contains("ami-77", instance);
                Assert.Contains("s2_16.png", instance);                      // stopped
                // The instance section links to the asset of its container.
                Assert.Contains("AssetID=" + vpcAsset, instance);            // its VPC
                // Opened for the container's own asset with type 76, the same page shows the
                // container's state.
                Assert.Contains("pending", client.GetStringAsync("Asset/Summary/Aws.aspx?AssetID=" + vpcAsset + "&type=76").Result);
                // &vmid=1 reaches the URL through Section's more parameter.
                string azure = Section(client, "Azure", vm, "&vmid=1");
                Assert.Contains("rg-test", azure);
                Assert.Contains("4GB", azure);
                Assert.Contains("owner: ops", azure);
                Assert.Contains("env: test", client.GetStringAsync("Asset/Summary/Azure.aspx?AssetID=" + vpcAsset + "&type=40").Result);
                Assert.Contains("UpsideDownCake", client.GetStringAsync("Asset/Summary/Intune.aspx?AssetID=" + phone + "&type=83&deviceid=" + intune).Result);
                Assert.Contains("35-209900", client.GetStringAsync("Asset/Summary/VMwareWorkspaceOneUem.aspx?AssetID=" + phone + "&type=83&deviceid=77").Result);
                Assert.Contains("Last Hyper-V scan", Section(client, "IndirectScans", vm));
            }
        }

        [Fact]
        public void The_network_relations_volumes_events_groups_warranty_and_dashboard_sections_show_the_assets_rows()
        {
            // A type 21 asset that holds the port row and the relation parent.
            int sw = Insert("AssetID", "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('SW-NET', 'SW-NET', 21)");
            // A type 2 asset with an IP address; every other row in this test hangs off it.
            int linux = Insert("AssetID", "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress) VALUES ('LNX-NET', 'LNX-NET', 2, '10.9.0.9')");
            // Interface 7 with IfSpeed stored as the text 100000000. It is expected as 100 Mbps,
            // since 100000000 / 1000000 = 100.
            Sql.Execute(site.Database, @"INSERT INTO tblSNMPInfo (AssetID, IfIndex, IfDescription, IfType, IfSpeed, IfMacaddress, IfAdminstatus, IfOperstatus)
                VALUES (@p0, 7, 'Gi0/7', 6, '100000000', 'AA0000000007', 1, 1)", sw);
            // The switch saw MAC BB0000000009 on interface 7.
            Sql.Execute(site.Database, "INSERT INTO tblSNMPAssetMac (AssetID, IfIndex, AssetMacAddress, LastSeen) VALUES (@p0, 7, 'BB0000000009', GETDATE())", sw);
            // This adapter has the same MAC as the port row above, which ties it to the switch
            // port the adapters section is expected to name.
            Sql.Execute(site.Database, "INSERT INTO tblLinuxNetworkDetection (AssetID, Name, Ipv4, Mac) VALUES (@p0, 'ens18', '10.9.0.9', 'BB0000000009')", linux);
            // Size 2097152 is 2 × 1024 × 1024, and the volumes section is expected to show it as 2
            // GB.
            Sql.Execute(site.Database, "INSERT INTO tblLinuxHardDisks (AssetID, Filesystem, Size, Used, Available, Percentage, MountedOn) VALUES (@p0, '/dev/vda1', '2097152', '1048576', '1048576', '50%', '/srv')", linux);
            // A relation type with a forward Name and a ReverseName.
            int type = Insert("RelationTypeID", "INSERT INTO tsysAssetRelationTypes (Name, ReverseName) VALUES ('Uplink of', 'Connected through')");
            // The switch is the parent and the Linux asset the child, with an EndDate in the past.
            // Seen from the child, the section should use ReverseName and grey the ended relation.
            Sql.Execute(site.Database, "INSERT INTO tblAssetRelations (ParentAssetID, ChildAssetID, Type, EndDate) VALUES (@p0, @p1, @p2, '2001-01-01')", sw, linux, type);
            Sql.Execute(site.Database, "INSERT INTO tblAssetUserRelations (AssetID, Username, Userdomain, Type, Comments) VALUES (@p0, 'ops', 'LAB', @p1, 'on call')", linux, type);
            int source = Insert("SourcenameID", "INSERT INTO tblNtlogSource (Sourcename) VALUES ('Microsoft-Windows-Disk')");
            int message = Insert("MessageID", "INSERT INTO tblNtlogMessage (Hash, Message) VALUES ('g08', 'The device has a bad block')");
            // Two identical events from the same source and message, which give the count of 2
            // matched below.
            Sql.Execute(site.Database, "INSERT INTO tblNtlog (AssetID, Eventtype, SourcenameID, MessageID, TimeGenerated) VALUES (@p0, 1, @p1, @p2, GETDATE())", linux, source, message);
            Sql.Execute(site.Database, "INSERT INTO tblNtlog (AssetID, Eventtype, SourcenameID, MessageID, TimeGenerated) VALUES (@p0, 1, @p1, @p2, GETDATE())", linux, source, message);
            // A group with Dynamic 0, so membership comes only from the link row that follows.
            int group = Insert("AssetGroupID", "INSERT INTO tblAssetGroups (AssetGroup, Dynamic) VALUES ('Lab servers', 0)");
            Sql.Execute(site.Database, "INSERT INTO tblAssetGroupLink (AssetGroupID, AssetID) VALUES (@p0, @p1)", group, linux);
            // A warranty header; its details row carries the ServiceType shown by the warranty
            // section.
            int warranty = Insert("WarrantyId", "INSERT INTO tblWarranty (AssetID, PurchaseCountry, LastWarrantySuccess) VALUES (@p0, 'Norway', GETDATE())", linux);
            Sql.Execute(site.Database, "INSERT INTO tblWarrantyDetails (WarrantyId, WarrantyEndDate, ServiceType) VALUES (@p0, '2030-05-01', 'Onsite')", warranty);

            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // The same Interfaces page is called with each asset's own type: the port list for
                // the switch, the adapters for the Linux asset.
                string ports = client.GetStringAsync("Asset/Summary/Interfaces.aspx?AssetID=" + sw + "&type=21").Result;
                Assert.Contains("Gi0/7", ports);
                Assert.Contains("100 Mbps", ports);
                string adapters = client.GetStringAsync("Asset/Summary/Interfaces.aspx?AssetID=" + linux + "&type=2").Result;
                Assert.Contains("ens18", adapters);
                Assert.Contains("SW-NET", adapters);                                   // the switch port it was seen on
                string relations = Section(client, "ShowRelations", linux);
                Assert.Contains("greyRelation", relations);                            // ended
                Assert.Contains("Connected through", relations);                       // read from the child
                Assert.Contains("LAB\\ops", relations);
                // passed=1 is added to the volumes URL.
                Assert.Contains("2 GB", client.GetStringAsync("Asset/Summary/SshVolumes.aspx?AssetID=" + linux + "&type=2&passed=1").Result);
                string events = Section(client, "EventlogEntries", linux);
                Assert.Contains("The device has a bad block", events);
                // Whitespace is allowed around the 2 between the tags.
                Assert.Matches(@">\s*2\s*<", events);                                 // the week's count of the source
                Assert.Contains("Lab servers", Section(client, "GroupAndPIcture", linux));
                Assert.Contains("Onsite", Section(client, "WarrantySummaryData", linux));
                Assert.Contains("Dashboard compliance", Section(client, "AssetInDashboard", linux));
            }
        }

        [Fact]
        public void The_chrome_os_section_shows_the_device_and_its_last_user_as_the_directory_knows_them()
        {
            // A type 84 asset carrying one Chrome OS device row.
            int chromebook = Insert("AssetID", "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('CB-01', 'CB-01', 84)");
            // The SupportEndDate is expected back in day/month/year order.
            int device = Insert("ChromeOsId", @"INSERT INTO tblChromeOs (AssetID, DeviceId, SerialNumber, Status, OsVersion, OrgUnitPath, WillAutoRenew, SupportEndDate)
                VALUES (@p0, 'dev-1', 'SN1', 'ACTIVE', '120.0', '/Students', 0, '2029-06-01')", chromebook);
            // The device's recent user, stored only as an email.
            Sql.Execute(site.Database, "INSERT INTO tblChromeOsRecentUsers (ChromeOsId, Email) VALUES (@p0, 'pupil@school.example')", device);
            int ad = Insert("ADObjectID", "INSERT INTO tblADObjects (sAMAccountName, Domain) VALUES ('pupil', 'SCHOOL')");
            // The directory user has the same email. Email is the only value it shares with the
            // recent user row, so the display name in the section can only be found through it.
            Sql.Execute(site.Database, "INSERT INTO tblADusers (ADObjectID, Username, Userdomain, Displayname, email) VALUES (@p0, 'pupil', 'SCHOOL', 'Pat Pupil', 'pupil@school.example')", ad);
            // The finally block removes the directory user, then its object, whether or not the
            // assertions pass.
            try
            {
                using (HttpClient client = site.NewClient())
                {
                    WebConsole.LogIn(client, "admin", "admin");
                    string section = client.GetStringAsync("Asset/Summary/ChromeOsSummaryData.aspx?AssetID=" + chromebook + "&type=84").Result;
                    Assert.Contains("/Students", section);
                    Assert.Contains("01/06/2029", section);
                    Assert.Contains("Pat Pupil", section);
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tblADusers WHERE ADObjectID = @p0", ad);
                Sql.Execute(site.Database, "DELETE FROM tblADObjects WHERE ADObjectID = @p0", ad);
            }
        }
    }
}
