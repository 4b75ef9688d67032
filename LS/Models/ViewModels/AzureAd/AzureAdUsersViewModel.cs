using System;
using System.Collections.Generic;

namespace LS.Models.ViewModels.AzureAd
{
    /// <summary>What the Azure AD users widget shows: each tenant's users counted per group.</summary>
    public class AzureAdUsersViewModel
    {
        public List<AzureAdUserTenantInfo> AzureAdTenantUserAmounts = new List<AzureAdUserTenantInfo>();
    }
}
