using System;
using System.Collections.Generic;

namespace LS.Models.AzureAd.Widgets
{
    /// <summary>A tenant's Azure AD users counted per company and department, as the user departments widget shows them.</summary>
    public class AzureAdUserDepartmentTenantInfo
    {
        public Guid TenantId;
        public string TenantName;
        public string UpnSuffix;
        public List<AzureAdUserDepartmentAmountPerCompany> UserDepartmentAmountsPerCompanyName = new List<AzureAdUserDepartmentAmountPerCompany>();
    }
}
