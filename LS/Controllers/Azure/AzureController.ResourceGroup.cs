/*
 * Loads the resources of one Azure resource group by querying the database directly and maps the
 * rows with RowMapper. Virtual machines take their names from the joined asset table. Network
 * interfaces, networks and security groups are then filled one item at a time with their IP
 * configurations, subnets or rules, one query per item.
 */
using System.Collections.Generic;
using LS.DAL;
using LS.Models.Azure;

namespace LS.Controllers.Azure
{
    /// <summary>The resources of a resource group, as the resource group's page lists them.</summary>
    public partial class AzureController
    {
        public List<AzureVirtualMachine> GetAzureVMsByResourceGroup(int resourceGroupId)
        {
            // The aliases let RowMapper fill ResourceGroupId and Name, which the machine table's
            // own columns do not give. The inner join leaves out machines that have no asset row.
            return RowMapper.MapAll<AzureVirtualMachine>(DB.ExecuteDataset(@"SELECT tblAzureVirtualMachine.*, tblAzureVirtualMachine.AzureResourceGroupId AS ResourceGroupId,
                tblAssets.AssetName AS Name FROM tblAzureVirtualMachine INNER JOIN tblAssets ON tblAssets.AssetID = tblAzureVirtualMachine.AssetID
                WHERE tblAzureVirtualMachine.AzureResourceGroupId = @id ORDER BY tblAssets.AssetName", DB.NewDBParameter("@id", resourceGroupId)));
        }

        public List<Disk> GetDisksByResourceGroup(int resourceGroupId)
        {
            // Disks need no second query; they come back ordered by name like the other lists read
            // through InGroup.
            return RowMapper.MapAll<Disk>(InGroup("tblAzureDisk", resourceGroupId));
        }

        public List<NetworkInterface> GetNetworkInterfacesByResourceGroup(int resourceGroupId)
        {
            List<NetworkInterface> interfaces = RowMapper.MapAll<NetworkInterface>(InGroup("tblAzureNetworkInterface", resourceGroupId));
            // One IP configuration query runs per interface, so the number of queries grows with
            // the number of interfaces in the group.
            foreach (NetworkInterface networkInterface in interfaces)
                networkInterface.IpConfigurations = RowMapper.MapAll<NetworkInterfaceIpConfiguration>(_repository.GetIpConfigurations(networkInterface.Id));
            return interfaces;
        }

        public List<Network> GetNetworksByResourceGroup(int resourceGroupId)
        {
            List<Network> networks = RowMapper.MapAll<Network>(InGroup("tblAzureVirtualNetwork", resourceGroupId));
            // Each network's subnets are read by its Id and ordered by name.
            foreach (Network network in networks)
                network.Subnets = RowMapper.MapAll<Subnet>(DB.ExecuteDataset("SELECT * FROM tblAzureSubnet WHERE NetworkId = @id ORDER BY Name", DB.NewDBParameter("@id", network.Id)));
            return networks;
        }

        public List<NetworkSecurityGroup> GetNetworkSecurityGroupsByResourceGroup(int resourceGroupId)
        {
            List<NetworkSecurityGroup> groups = RowMapper.MapAll<NetworkSecurityGroup>(InGroup("tblAzureNetworkSecurityGroup", resourceGroupId));
            foreach (NetworkSecurityGroup group in groups)
                group.SecurityRules = RowMapper.MapAll<SecurityRule>(DB.ExecuteDataset("SELECT * FROM tblAzureSecurityRule WHERE AzureNetworkSecurityGroupId = @id", DB.NewDBParameter("@id", group.Id)));
            return groups;
        }

        private static System.Data.DataTable InGroup(string table, int resourceGroupId)
        {
            // Each caller passes a fixed table name, which becomes part of the query text; only
            // the resource group id is a parameter. Every table named here must have
            // AzureResourceGroupId and Name columns.
            return DB.ExecuteDataset("SELECT * FROM " + table + " WHERE AzureResourceGroupId = @id ORDER BY Name", DB.NewDBParameter("@id", resourceGroupId));
        }
    }
}
