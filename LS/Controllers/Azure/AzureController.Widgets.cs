using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.DAL;
using LS.Models.Azure;

namespace LS.Controllers.Azure
{
    public partial class AzureController
    {
        /// <summary>
        /// Every resource group with its virtual machines (their network interfaces, data disks and extensions), its
        /// networks with their subnets, its disks and its network security groups with their rules (the Azure overview).
        /// </summary>
        public List<ResourceGroup> GetResourceGroupsWithSubData()
        {
            List<ResourceGroup> groups = RowMapper.MapAll<ResourceGroup>(DB.ExecuteDataset("SELECT * FROM tblAzureResourceGroup ORDER BY SubscriptionId, Name"));
            List<AzureVirtualMachine> machines = RowMapper.MapAll<AzureVirtualMachine>(DB.ExecuteDataset(@"SELECT tblAzureVirtualMachine.*, tblAzureVirtualMachine.AzureResourceGroupId AS ResourceGroupId,
                tblAssets.AssetName AS Name FROM tblAzureVirtualMachine INNER JOIN tblAssets ON tblAssets.AssetID = tblAzureVirtualMachine.AssetID ORDER BY tblAssets.AssetName"));
            DataTable interfaces = DB.ExecuteDataset("SELECT AzureVirtualMachineId, Name FROM tblAzureNetworkInterface ORDER BY Name");
            DataTable dataDisks = DB.ExecuteDataset(@"SELECT tblAzureVirtualMachineDataDisk.AzureVirtualMachineId, tblAzureDisk.Id, tblAzureDisk.Name FROM tblAzureVirtualMachineDataDisk
                INNER JOIN tblAzureDisk ON tblAzureDisk.Id = tblAzureVirtualMachineDataDisk.AzureDiskId ORDER BY tblAzureDisk.Name");
            DataTable extensions = DB.ExecuteDataset("SELECT AzureVirtualMachineId, Name FROM tblAzureVirtualMachineExtension ORDER BY Name");
            DataTable networks = DB.ExecuteDataset("SELECT Id, Name, AzureResourceGroupId FROM tblAzureVirtualNetwork ORDER BY Name");
            List<AzureSubnet> subnets = RowMapper.MapAll<AzureSubnet>(DB.ExecuteDataset("SELECT * FROM tblAzureSubnet ORDER BY Name"));
            DataTable disks = DB.ExecuteDataset("SELECT Id, Name, AzureResourceGroupId FROM tblAzureDisk ORDER BY Name");
            DataTable securityGroups = DB.ExecuteDataset("SELECT Id, Name, AzureResourceGroupId FROM tblAzureNetworkSecurityGroup ORDER BY Name");
            DataTable rules = DB.ExecuteDataset("SELECT AzureNetworkSecurityGroupId, Name FROM tblAzureSecurityRule ORDER BY Name");

            foreach (AzureVirtualMachine machine in machines)
            {
                machine.NetworkInterfaces = Of(interfaces, "AzureVirtualMachineId", machine.Id);
                machine.DataDisks = Of(dataDisks, "AzureVirtualMachineId", machine.Id).Select(disk => new DataDisk { Disk = new Disk { Id = disk.Id, Name = disk.Name } }).ToList();
                machine.Extensions = Of(extensions, "AzureVirtualMachineId", machine.Id);
            }
            foreach (ResourceGroup group in groups)
            {
                group.VirtualMachines = machines.Where(machine => machine.ResourceGroupId == group.Id).ToList();
                group.Networks = Rows(networks, "AzureResourceGroupId", group.Id).Select(row => new Network
                {
                    Id = System.Convert.ToInt32(row["Id"]),
                    Name = row["Name"].ToString(),
                    Subnets = subnets.Where(subnet => subnet.NetworkId == System.Convert.ToInt32(row["Id"])).ToList()
                }).ToList();
                group.Disks = Of(disks, "AzureResourceGroupId", group.Id);
                group.NetworkSecurityGroups = Rows(securityGroups, "AzureResourceGroupId", group.Id).Select(row => new NetworkSecurityGroup
                {
                    Id = System.Convert.ToInt32(row["Id"]),
                    Name = row["Name"].ToString(),
                    SecurityRules = Of(rules, "AzureNetworkSecurityGroupId", System.Convert.ToInt32(row["Id"]))
                }).ToList();
            }
            return groups;
        }

        private static IEnumerable<DataRow> Rows(DataTable table, string column, int id)
        {
            return table.Rows.Cast<DataRow>().Where(row => row[column] != System.DBNull.Value && System.Convert.ToInt32(row[column]) == id);
        }

        private static List<AzureResource> Of(DataTable table, string column, int id)
        {
            return Rows(table, column, id).Select(row => new AzureResource { Id = table.Columns.Contains("Id") ? System.Convert.ToInt32(row["Id"]) : 0, Name = row["Name"].ToString() }).ToList();
        }
    }
}
