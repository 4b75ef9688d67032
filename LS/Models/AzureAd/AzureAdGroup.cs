namespace LS.Models.AzureAd
{
    /// <summary>An Entra ID (Azure AD) group (tblAzureAdGroup) that a user is a member of.</summary>
    public class AzureAdGroup
    {
        public string DisplayName;
        public string Description;
        public string AzureId;
    }
}
