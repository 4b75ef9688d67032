namespace LS.Models.Azure
{
    /// <summary>A subnet as the Azure overview widget names it.</summary>
    public partial class Subnet
    {
        public string Name;
    }
}
