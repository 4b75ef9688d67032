using System;
using System.Collections.Generic;

namespace LS.Models.ViewModels.AzureAd
{
    /// <summary>A tenant's Azure AD users counted per group, as the Azure AD users widget shows them.</summary>
    public class AzureAdUserTenantInfo
    {
        public Guid TenantId;
        public string TenantName;
        public List<AzureAdUserAmountPerGroup> UserAmountsPerGroup = new List<AzureAdUserAmountPerGroup>();
    }
}
