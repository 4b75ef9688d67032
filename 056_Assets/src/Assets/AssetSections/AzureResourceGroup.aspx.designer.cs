namespace AssetSections
{
    
    
    public partial class Assets_AssetSections_AzureResourceGroup : System.Web.SessionState.IRequiresSessionState {
    }
}
