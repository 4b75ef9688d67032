using System.Collections.Generic;
using LS.Models.AzureAd.Widgets;

namespace LS.Models.ViewModels.AzureAd
{
    /// <summary>What the Azure AD user departments widget shows: each tenant's users counted per company and department.</summary>
    public class AzureAdUserDepartmentsViewModel
    {
        public List<AzureAdUserDepartmentTenantInfo> AzureAdTenantUserDepartmentAmounts = new List<AzureAdUserDepartmentTenantInfo>();
    }
}
