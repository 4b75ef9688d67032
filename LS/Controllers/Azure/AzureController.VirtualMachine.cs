using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.DAL;
using LS.Models.Azure;

namespace LS.Controllers.Azure
{
    /// <summary>A virtual machine's parts that its summary sections show: data disks, network interfaces and extensions.</summary>
    public partial class AzureController
    {
        /// <summary>How many network interfaces, data disks and extensions the asset's virtual machine has (NetworkCount, DiskCount, ExtensionCount).</summary>
        public DataRow CheckForAzureMainPageData(int assetId)
        {
            DataTable counts = _repository.GetVmPartCounts(assetId);
            return counts.Rows.Count == 0 ? null : counts.Rows[0];
        }

        public List<DataDisk> GetDataDisksByVmId(int vmId)
        {
            return RowMapper.MapAll<Disk>(_repository.GetDataDisksByVmId(vmId)).Select(disk => new DataDisk { Disk = disk }).ToList();
        }

        public List<NetworkInterface> GetNetworkInterfacesByVmId(int vmId)
        {
            List<NetworkInterface> interfaces = RowMapper.MapAll<NetworkInterface>(_repository.GetNetworkInterfacesByVmId(vmId));
            foreach (NetworkInterface networkInterface in interfaces)
                networkInterface.IpConfigurations = RowMapper.MapAll<NetworkInterfaceIpConfiguration>(_repository.GetIpConfigurations(networkInterface.Id));
            return interfaces;
        }

        public List<VirtualMachineExtension> GetExtensionsByVmId(int vmId)
        {
            return RowMapper.MapAll<VirtualMachineExtension>(_repository.GetExtensionsByVmId(vmId));
        }
    }
}
