/*
 * Reads Azure resources by asset id or by their own Id. These are resource groups, virtual
 * machines with counts of their network interfaces, data disks and extensions, the rows behind
 * those counts, and subnets and virtual networks.
 */
using System.Data;

namespace LS.DAL
{
    /// <summary>The Azure resources stored as assets (tblAzureResourceGroup, tblAzureVirtualMachine, tblAzureSubnet, tblAzureVirtualNetwork).</summary>
    public class AzureRepository
    {
        public DataTable GetResourceGroup(string column, int id)
        {
            // Only the literal AssetId selects the AssetId column; any other value filters on Id.
            // For example, GetResourceGroup("Name", 5) runs WHERE Id = 5.
            return DB.ExecuteDataset("SELECT * FROM tblAzureResourceGroup WHERE " + (column == "AssetId" ? "AssetId" : "Id") + " = @id", DB.NewDBParameter("@id", id));
        }

        public DataTable GetVmByAssetId(int assetId)
        {
            // AzureResourceGroupId is returned a second time under the name ResourceGroupId, next
            // to all the other columns.
            return DB.ExecuteDataset("SELECT *, AzureResourceGroupId AS ResourceGroupId FROM tblAzureVirtualMachine WHERE AssetID = @assetId", DB.NewDBParameter("@assetId", assetId));
        }

        public DataTable GetSubnet(int id)
        {
            return DB.ExecuteDataset("SELECT * FROM tblAzureSubnet WHERE Id = @id", DB.NewDBParameter("@id", id));
        }

        public DataTable GetVirtualNetwork(int id)
        {
            return DB.ExecuteDataset("SELECT * FROM tblAzureVirtualNetwork WHERE Id = @id", DB.NewDBParameter("@id", id));
        }

        public DataTable GetVmPartCounts(int assetId)
        {
            // Gives one row per virtual machine of the asset, each with three correlated counts.
            // An asset with no virtual machine gives an empty table, and a machine with no data
            // disks gets DiskCount 0.
            return DB.ExecuteDataset(@"SELECT (SELECT COUNT(*) FROM tblAzureNetworkInterface WHERE AzureVirtualMachineId = vm.Id) AS NetworkCount,
(SELECT COUNT(*) FROM tblAzureVirtualMachineDataDisk WHERE AzureVirtualMachineId = vm.Id) AS DiskCount,
(SELECT COUNT(*) FROM tblAzureVirtualMachineExtension WHERE AzureVirtualMachineId = vm.Id) AS ExtensionCount
FROM tblAzureVirtualMachine vm WHERE vm.AssetID = @assetId", DB.NewDBParameter("@assetId", assetId));
        }

        public DataTable GetDataDisksByVmId(int vmId)
        {
            // Data disks are reached through the link table, giving one row of full disk columns
            // per link, sorted by disk name.
            return DB.ExecuteDataset(@"SELECT tblAzureDisk.* FROM tblAzureVirtualMachineDataDisk INNER JOIN tblAzureDisk ON tblAzureDisk.Id = tblAzureVirtualMachineDataDisk.AzureDiskId
WHERE tblAzureVirtualMachineDataDisk.AzureVirtualMachineId = @id ORDER BY tblAzureDisk.Name", DB.NewDBParameter("@id", vmId));
        }

        public DataTable GetNetworkInterfacesByVmId(int vmId)
        {
            return DB.ExecuteDataset("SELECT * FROM tblAzureNetworkInterface WHERE AzureVirtualMachineId = @id ORDER BY Name", DB.NewDBParameter("@id", vmId));
        }

        public DataTable GetIpConfigurations(int networkInterfaceId)
        {
            // Returns the IP configurations of one network interface, sorted by Name.
            return DB.ExecuteDataset("SELECT * FROM tblAzureNetworkInterfaceIpConfiguration WHERE AzureNetworkInterfaceId = @id ORDER BY Name", DB.NewDBParameter("@id", networkInterfaceId));
        }

        public DataTable GetExtensionsByVmId(int vmId)
        {
            return DB.ExecuteDataset("SELECT * FROM tblAzureVirtualMachineExtension WHERE AzureVirtualMachineId = @id ORDER BY Name", DB.NewDBParameter("@id", vmId));
        }
    }
}
