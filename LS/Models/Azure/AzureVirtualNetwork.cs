namespace LS.Models.Azure
{
    /// <summary>An Azure virtual network (tblAzureVirtualNetwork).</summary>
    public class AzureVirtualNetwork
    {
        public int Id;
        public string Name;
    }
}
