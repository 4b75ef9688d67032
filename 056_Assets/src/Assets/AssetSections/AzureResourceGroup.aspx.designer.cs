namespace Assets.AssetSections
{
    
    
    public partial class Assets_AssetSections_AzureResourceGroup {
    }
}
