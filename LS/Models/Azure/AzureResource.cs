namespace LS.Models.Azure
{
    /// <summary>An Azure resource that the Azure overview widget names only: a disk, network interface, extension or security rule.</summary>
    public class AzureResource
    {
        public int Id;
        public string Name;
    }
}
