namespace LS.Models.Azure
{
    /// <summary>A subnet of an Azure virtual network (tblAzureSubnet).</summary>
    public partial class Subnet
    {
        public int Id;
        public int NetworkId;
        public string AddressPrefix;
        public string Region;
        public AzureVirtualNetwork Network;
    }
}
