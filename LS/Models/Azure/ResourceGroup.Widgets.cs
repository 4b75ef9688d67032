using System.Collections.Generic;

namespace LS.Models.Azure
{
    /// <summary>What the Azure overview widget shows of a resource group: its virtual machines, networks, disks and security groups.</summary>
    public partial class ResourceGroup
    {
        public List<AzureVirtualMachine> VirtualMachines = new List<AzureVirtualMachine>();
        public List<Network> Networks = new List<Network>();
        public List<AzureResource> Disks = new List<AzureResource>();
        public List<NetworkSecurityGroup> NetworkSecurityGroups = new List<NetworkSecurityGroup>();
    }
}
