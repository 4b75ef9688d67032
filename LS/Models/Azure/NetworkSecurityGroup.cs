using System.Collections.Generic;

namespace LS.Models.Azure
{
    /// <summary>A network security group of a resource group (tblAzureNetworkSecurityGroup) with its rules.</summary>
    public class NetworkSecurityGroup
    {
        public int Id;
        public string Name;
        public List<AzureResource> SecurityRules = new List<AzureResource>();
    }
}
