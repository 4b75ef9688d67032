/*
 * Checks that a resource group's summary page shows a section only for the kinds of Azure
 * resources stored under it. The single fact writes an asset, a resource group for it, a disk, a
 * virtual network with a subnet, and a network security group with one rule, each linked through
 * the group's key from Insert. It then fetches the page with the client from G12Client.Admin and
 * expects headings for disks, security groups and virtual networks, none for virtual machines or
 * network interfaces, and the licence notice in place of the disk's name.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>Assets/AssetSections/AzureResourceGroup.aspx (G09): a resource group's resources by kind, behind the licence.</summary>
    [Collection("Web")]
    public class G09AzureResourceGroupTests
    {
        /// <summary>
        /// Shared site from the "Web" collection; its Database takes the rows the test writes.
        /// </summary>
        private readonly WebConsole site;

        public G09AzureResourceGroupTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>
        /// Runs the insert and returns the new row's key as the largest key in the table named
        /// after INSERT INTO, so it assumes the newest row holds the largest value.
        /// </summary>
        private int Insert(string key, string sql, params object[] values)
        {
            Sql.Execute(site.Database, sql, values);
            string table = System.Text.RegularExpressions.Regex.Match(sql, @"INSERT INTO (\w+)").Groups[1].Value;
            return Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(" + key + ") FROM " + table));
        }

        [Fact]
        public void A_resource_group_shows_a_section_for_each_kind_of_resource_it_holds()
        {
            int asset = Insert("AssetID", "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('AZRG-G09', 'AZRG-G09', -1)");
            int group = Insert("Id", "INSERT INTO tblAzureResourceGroup (AssetId, Name, SubscriptionId) VALUES (@p0, 'rg-g09', 'g09-sub')", asset);
            Sql.Execute(site.Database, "INSERT INTO tblAzureDisk (AzureResourceGroupId, Name) VALUES (@p0, 'disk-rg-g09')", group);
            // The network's key is kept because the subnet below refers to it through NetworkId.
            int network = Insert("Id", "INSERT INTO tblAzureVirtualNetwork (Name, AzureResourceGroupId) VALUES ('vnet-rg-g09', @p0)", group);
            Sql.Execute(site.Database, "INSERT INTO tblAzureSubnet (NetworkId, Name, AddressPrefix) VALUES (@p0, 'subnet-rg-g09', '10.9.0.0/24')", network);
            // The security group's key is kept for the rule row that refers to it.
            int securityGroup = Insert("Id", "INSERT INTO tblAzureNetworkSecurityGroup (AzureResourceGroupId, Name) VALUES (@p0, 'nsg-rg-g09')", group);
            Sql.Execute(site.Database, "INSERT INTO tblAzureSecurityRule (AzureNetworkSecurityGroupId, Name, Direction, Priority) VALUES (@p0, 'rule-rg-g09', 'Inbound', 100)", securityGroup);
            using (HttpClient client = G12Client.Admin(site))
            {
                string page = client.GetStringAsync("Assets/AssetSections/AzureResourceGroup.aspx?assetId=" + asset).Result;
                Assert.Contains("<strong>Azure Disks</strong>", page);
                Assert.Contains("<strong>Azure Network Security Groups</strong>", page);
                Assert.Contains("<strong>Azure Virtual Networks</strong>", page);
                // No virtual machine or network interface rows are written, so their sections must
                // not appear at all.
                Assert.DoesNotContain("Azure Virtual Machines", page);
                Assert.DoesNotContain("Azure Network Interfaces", page);
                // the rows stand behind the licence: its notice in their place
                Assert.Contains("because of your license type", page);
                Assert.DoesNotContain("disk-rg-g09", page);
            }
        }
    }
}
