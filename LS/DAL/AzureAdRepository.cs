namespace LS.DAL
{
    /// <summary>The Azure AD objects.</summary>
    public partial class AzureAdRepository
    {
    }
}
