using System.Collections.Generic;

namespace LS.Models.Azure
{
    /// <summary>A virtual network of a resource group (tblAzureVirtualNetwork) with its subnets.</summary>
    public class Network
    {
        public int Id;
        public string Name;
        public List<AzureSubnet> Subnets = new List<AzureSubnet>();
    }
}
