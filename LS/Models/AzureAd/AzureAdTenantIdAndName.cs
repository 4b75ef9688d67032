using System;

namespace LS.Models.AzureAd
{
    /// <summary>The Entra ID (Azure AD) tenant (tblAzureAdTenant) whose scan found an object.</summary>
    public class AzureAdTenantIdAndName
    {
        public Guid TenantId;
        public string TenantName;
    }
}
