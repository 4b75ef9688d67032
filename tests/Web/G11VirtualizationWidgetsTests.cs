/*
 * Seeds database rows for four virtualization overview widgets (vCenterOverview, AwsOverview,
 * CitrixOverview, AzureOverview) and checks the HTML each one returns. Each test places its widget
 * on a new admin tab through G11WidgetSettingsTests.Widget, saves settings with a form post and
 * reloads the page. Insert hands back each new id so it can fill the foreign column of the next
 * row, and a finally block removes the rows in reverse order. Only the first test reads its page
 * through Text. The other three expect the license check to hide the seeded data while the saved
 * checkboxes and height still come back.
 */
using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.Web
{
    /// <summary>The widgets of the scanned virtualization servers.</summary>
    [Collection("Web")]
    public class G11VirtualizationWidgetsTests
    {
        /// <summary>
        /// Shared by every test of the class: its Database is where rows are seeded and checked,
        /// and it is handed to the G11DashboardTests and G11WidgetSettingsTests helpers.
        /// </summary>
        private readonly WebConsole site;

        public G11VirtualizationWidgetsTests(WebConsole site)
        {
            this.site = site;
        }

        private int Insert(string sql, string key, string table, params object[] values)
        {
            Sql.Execute(site.Database, sql, values);
            return Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(" + key + ") FROM " + table));
        }

        private static string Text(string page)
        {
            // Removes script and form blocks whole (Singleline lets .*? span lines, and the lazy
            // match stops at the first closing tag), turns every other tag and &nbsp; into a
            // space, then collapses whitespace runs. For example "<td>G11VC</td>\n  <b>Hosts
            // (1)</b>" becomes " G11VC Hosts (1) ", so a whole tree can be matched as one
            // sentence.
            return Regex.Replace(Regex.Replace(Regex.Replace(page, "<script.*?</script>|<form.*?</form>", "", RegexOptions.Singleline), "<[^>]*>|&nbsp;", " "), "\\s+", " ");
        }

        [Fact]
        public void The_vcenter_widget_shows_each_vcenters_hosts_with_their_guests_datastores_and_networks_as_chosen()
        {
            int vcenterAsset = Insert("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('G11VC', 'G11VC', -1)", "AssetID", "tblAssets");
            int hostAsset = Insert("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('G11ESX', 'G11ESX', -1)", "AssetID", "tblAssets");
            // Rows are chained parent to child: vcenter asset, then vcenter, then datacenter, then
            // host, and the host id then ties the guest, datastore and network to it.
            int vcenter = Insert("INSERT INTO tblVmwareVcenters (AssetID) VALUES (@p0)", "VcenterID", "tblVmwareVcenters", vcenterAsset);
            int datacenter = Insert("INSERT INTO tblVmwareDatacenters (VcenterID, Name) VALUES (@p0, 'G11 DC')", "DatacenterID", "tblVmwareDatacenters", vcenter);
            int host = Insert("INSERT INTO tblVmwareInfo (AssetID, DatacenterId) VALUES (@p0, @p1)", "VmwareID", "tblVmwareInfo", hostAsset, datacenter);
            Sql.Execute(site.Database, "INSERT INTO tblVmwareGuest (HostID, Name) VALUES (@p0, 'G11 guest VM')", host);
            Sql.Execute(site.Database, "INSERT INTO tblVmwareDatastores (HostID, DatacenterID, Name) VALUES (@p0, @p1, 'G11 datastore')", host, datacenter);
            Sql.Execute(site.Database, "INSERT INTO tblVmwareNetwork (HostID, Name) VALUES (@p0, 'G11 VM network')", host);
            try
            {
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    string widget = G11WidgetSettingsTests.Widget(site, client, "Widgets/vCenterOverview.aspx");
                    // A new widget shows every level, hosts with their guests, datastores and
                    // networks, each heading followed by its count in brackets.
                    string page = Text(client.GetStringAsync("Widgets/vCenterOverview.aspx?TabControlID=" + widget).Result);
                    Assert.Contains("G11VC Hosts (1) G11ESX (1) G11 guest VM Datastores (1) G11 datastore Networks (1) G11 VM network", page);
                    // Unchecked boxes are simply absent from a form post, so this saves guests and
                    // storages on and hosts and networks off. The non-numeric height "x" gives
                    // height: auto, as asserted below.
                    G11DashboardTests.Post(client, "Widgets/vCenterOverview.aspx?TabControlID=" + widget, "__VIEWSTATE", "", "showguests", "on", "showstorages", "on", "vcenterheight", "x");
                    // Read raw, without Text, so the DoesNotContain checks also cover markup and
                    // attributes and the height can be matched in its markup form.
                    page = client.GetStringAsync("Widgets/vCenterOverview.aspx?TabControlID=" + widget).Result;
                    Assert.Contains("G11 datastore", page);
                    Assert.DoesNotContain("G11ESX", page);          // no hosts, so no guests either
                    Assert.DoesNotContain("G11 VM network", page);
                    Assert.Contains("height: auto;", page);
                }
            }
            finally
            {
                // Rows are removed child-first, the reverse of how they reference each other, so
                // no row is deleted while another still points at it.
                Sql.Execute(site.Database, "DELETE FROM tblVmwareNetwork WHERE HostID = @p0", host);
                Sql.Execute(site.Database, "DELETE FROM tblVmwareDatastores WHERE HostID = @p0", host);
                Sql.Execute(site.Database, "DELETE FROM tblVmwareGuest WHERE HostID = @p0", host);
                Sql.Execute(site.Database, "DELETE FROM tblVmwareInfo WHERE VmwareID = @p0", host);
                Sql.Execute(site.Database, "DELETE FROM tblVmwareDatacenters WHERE DatacenterID = @p0", datacenter);
                Sql.Execute(site.Database, "DELETE FROM tblVmwareVcenters WHERE VcenterID = @p0", vcenter);
                Sql.Execute(site.Database, "DELETE FROM tblAssets WHERE AssetID IN (@p0, @p1)", vcenterAsset, hostAsset);
            }
        }

        [Fact]
        public void The_aws_widget_keeps_its_levels_and_shows_its_tree_only_behind_the_license_check()
        {
            int asset = Insert("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('G11VPC', 'G11VPC', -1)", "AssetID", "tblAssets");
            // Container, subnet, instance, security group and volume give the tree something at
            // every level. The missing G11VPC below therefore shows that the tree is held back
            // rather than empty.
            int container = Insert("INSERT INTO tblAWSContainer (AssetId, VpcId, Region) VALUES (@p0, 'vpc-g11', 'eu-west-1')", "AWSContainerId", "tblAWSContainer", asset);
            int subnet = Insert("INSERT INTO tblAWSSubnet (SubnetId, AWSContainerId, AvailabilityZone) VALUES ('subnet-g11', @p0, 'eu-west-1a')", "AWSSubnetId", "tblAWSSubnet", container);
            int instance = Insert("INSERT INTO tblAWSInstance (AssetId, AWSContainerId, InstanceId, AWSSubnetId) VALUES (@p0, @p1, 'i-g11', @p2)", "AWSInstanceId", "tblAWSInstance", asset, container, subnet);
            int group = Insert("INSERT INTO tblAWSSecurityGroup (GroupId) VALUES ('sg-g11')", "AWSSecurityGroupId", "tblAWSSecurityGroup");
            Sql.Execute(site.Database, "INSERT INTO tblAWSInstanceSecurityGroup (AWSInstanceId, AWSSecurityGroupId) VALUES (@p0, @p1)", instance, group);
            Sql.Execute(site.Database, "INSERT INTO tblAWSVolume (AWSInstanceId, VolumeId) VALUES (@p0, 'vol-g11')", instance);
            try
            {
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    string widget = G11WidgetSettingsTests.Widget(site, client, "Widgets/AwsOverview.aspx");
                    // Only availability zones and instances are posted as on, with a height of
                    // 250; every other box is saved off.
                    G11DashboardTests.Post(client, "Widgets/AwsOverview.aspx?TabControlID=" + widget, "__VIEWSTATE", "", "showavailabilityzones", "on", "showinstances", "on", "awsheight", "250");
                    string page = client.GetStringAsync("Widgets/AwsOverview.aspx?TabControlID=" + widget).Result;
                    // With scanning disabled the page shows this notice instead of the seeded
                    // tree.
                    Assert.Contains("AWS Scanning is disabled.", page);
                    Assert.DoesNotContain("G11VPC", page);
                    // Assert.Matches takes a regex. The saved box comes back checked, and \s+
                    // allows any whitespace between the unchecked showsubnets name and its id.
                    Assert.Matches("name=\"showavailabilityzones\" checked=\"checked\"", page);
                    Assert.Matches("name=\"showsubnets\"\\s+id=", page);
                    Assert.Contains("height: 250px;", page);
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tblAWSVolume WHERE AWSInstanceId = @p0", instance);
                Sql.Execute(site.Database, "DELETE FROM tblAWSInstanceSecurityGroup WHERE AWSInstanceId = @p0", instance);
                Sql.Execute(site.Database, "DELETE FROM tblAWSSecurityGroup WHERE AWSSecurityGroupId = @p0", group);
                Sql.Execute(site.Database, "DELETE FROM tblAWSInstance WHERE AWSInstanceId = @p0", instance);
                Sql.Execute(site.Database, "DELETE FROM tblAWSSubnet WHERE AWSSubnetId = @p0", subnet);
                Sql.Execute(site.Database, "DELETE FROM tblAWSContainer WHERE AWSContainerId = @p0", container);
                Sql.Execute(site.Database, "DELETE FROM tblAssets WHERE AssetID = @p0", asset);
            }
        }

        [Fact]
        public void The_citrix_widget_keeps_its_settings_and_shows_its_pools_only_behind_the_license_check()
        {
            int asset = Insert("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('G11POOL', 'G11POOL', -1)", "AssetID", "tblAssets");
            int pool = Insert("INSERT INTO tblCitrixPool (IPAddress, AssetID) VALUES ('127.0.0.1', @p0)", "PoolID", "tblCitrixPool", asset);
            // The host is marked IsMaster and reuses the pool's asset. The guest hangs off the
            // host id, and the storage and network rows hang off the pool id.
            int host = Insert("INSERT INTO tblCitrixHost (PoolID, IsMaster, Name, AssetID) VALUES (@p0, 1, 'G11XEN', @p1)", "HostID", "tblCitrixHost", pool, asset);
            Sql.Execute(site.Database, "INSERT INTO tblCitrixGuest (HostID, Name) VALUES (@p0, 'G11XENVM')", host);
            Sql.Execute(site.Database, "INSERT INTO tblCitrixStorage (PoolID, Name) VALUES (@p0, 'G11SR')", pool);
            Sql.Execute(site.Database, "INSERT INTO tblCitrixNetwork (PoolID, Name) VALUES (@p0, 'G11NET')", pool);
            try
            {
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    string widget = G11WidgetSettingsTests.Widget(site, client, "Widgets/CitrixOverview.aspx");
                    // Hosts and VDI on, height 300; showguests is left out of the post and so is
                    // saved off.
                    G11DashboardTests.Post(client, "Widgets/CitrixOverview.aspx?TabControlID=" + widget, "__VIEWSTATE", "", "showhosts", "on", "showvdi", "on", "citrixheight", "300");
                    string page = client.GetStringAsync("Widgets/CitrixOverview.aspx?TabControlID=" + widget).Result;
                    // The pool's asset name stays off the page because the license check holds the
                    // pools back.
                    Assert.DoesNotContain("G11POOL", page);
                    Assert.Contains("name=\"showhosts\" checked=\"checked\"", page);
                    // showguests comes back with no checked attribute, and the two spaces between
                    // name and id are matched exactly as the markup writes them.
                    Assert.Contains("name=\"showguests\"  id=", page);
                    Assert.Contains("height: 300px;", page);
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tblCitrixNetwork WHERE PoolID = @p0", pool);
                Sql.Execute(site.Database, "DELETE FROM tblCitrixStorage WHERE PoolID = @p0", pool);
                Sql.Execute(site.Database, "DELETE FROM tblCitrixGuest WHERE HostID = @p0", host);
                Sql.Execute(site.Database, "DELETE FROM tblCitrixHost WHERE HostID = @p0", host);
                Sql.Execute(site.Database, "DELETE FROM tblCitrixPool WHERE PoolID = @p0", pool);
                Sql.Execute(site.Database, "DELETE FROM tblAssets WHERE AssetID = @p0", asset);
            }
        }

        [Fact]
        public void The_azure_widget_keeps_its_levels_and_shows_its_resources_only_behind_the_license_check()
        {
            int asset = Insert("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('G11RG', 'G11RG', -1)", "AssetID", "tblAssets");
            // The resource group shares the name G11RG with its asset, so the single
            // DoesNotContain below covers both.
            int group = Insert("INSERT INTO tblAzureResourceGroup (AssetId, Name, SubscriptionId) VALUES (@p0, 'G11RG', 'g11-sub')", "Id", "tblAzureResourceGroup", asset);
            int machine = Insert("INSERT INTO tblAzureVirtualMachine (AssetID, AzureResourceGroupId) VALUES (@p0, @p1)", "Id", "tblAzureVirtualMachine", asset, group);
            int disk = Insert("INSERT INTO tblAzureDisk (AzureResourceGroupId, Name) VALUES (@p0, 'g11-disk')", "Id", "tblAzureDisk", group);
            // The data disk link ties the machine to the disk, so cleanup has to remove it before
            // either of them.
            Sql.Execute(site.Database, "INSERT INTO tblAzureVirtualMachineDataDisk (AzureVirtualMachineId, AzureDiskId) VALUES (@p0, @p1)", machine, disk);
            int securityGroup = Insert("INSERT INTO tblAzureNetworkSecurityGroup (AzureResourceGroupId, Name) VALUES (@p0, 'g11-nsg')", "Id", "tblAzureNetworkSecurityGroup", group);
            Sql.Execute(site.Database, "INSERT INTO tblAzureSecurityRule (AzureNetworkSecurityGroupId, Name) VALUES (@p0, 'g11-rule')", securityGroup);
            try
            {
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    string widget = G11WidgetSettingsTests.Widget(site, client, "Widgets/AzureOverview.aspx");
                    // This widget takes lower-camel field names and a plain height key, unlike the
                    // prefixed height fields of the other widgets.
                    G11DashboardTests.Post(client, "Widgets/AzureOverview.aspx?TabControlID=" + widget, "__VIEWSTATE", "", "showSubscriptions", "on", "showResourceGroups", "on", "height", "400");
                    string page = client.GetStringAsync("Widgets/AzureOverview.aspx?TabControlID=" + widget).Result;
                    Assert.DoesNotContain("G11RG", page);
                    Assert.Contains("name=\"showResourceGroups\" id=\"showResourceGroups\" checked=\"checked\"", page);
                    Assert.Contains("name=\"showSecurityRules\" id=\"showSecurityRules\" disabled=\"disabled\"", page);   // below the unchecked security groups
                    Assert.Contains("height: 400px;", page);
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tblAzureSecurityRule WHERE AzureNetworkSecurityGroupId = @p0", securityGroup);
                Sql.Execute(site.Database, "DELETE FROM tblAzureNetworkSecurityGroup WHERE Id = @p0", securityGroup);
                Sql.Execute(site.Database, "DELETE FROM tblAzureVirtualMachineDataDisk WHERE AzureVirtualMachineId = @p0", machine);
                Sql.Execute(site.Database, "DELETE FROM tblAzureDisk WHERE Id = @p0", disk);
                Sql.Execute(site.Database, "DELETE FROM tblAzureVirtualMachine WHERE Id = @p0", machine);
                Sql.Execute(site.Database, "DELETE FROM tblAzureResourceGroup WHERE Id = @p0", group);
                Sql.Execute(site.Database, "DELETE FROM tblAssets WHERE AssetID = @p0", asset);
            }
        }
    }
}
