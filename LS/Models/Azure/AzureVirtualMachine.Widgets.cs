using System.Collections.Generic;

namespace LS.Models.Azure
{
    /// <summary>What the Azure overview widget shows of a virtual machine: its name, network interfaces, data disks and extensions.</summary>
    public partial class AzureVirtualMachine
    {
        public string Name;
        public List<AzureResource> NetworkInterfaces = new List<AzureResource>();
        public List<DataDisk> DataDisks = new List<DataDisk>();
        public List<AzureResource> Extensions = new List<AzureResource>();
    }
}
