using System;
using System.Collections.Generic;

namespace LS.Models.AzureAd.Widgets
{
    /// <summary>The users of a company (an empty name: of none), how many are enabled, and per department.</summary>
    public class AzureAdUserDepartmentAmountPerCompany
    {
        public string CompanyName;
        public int Enabled;
        public int Total;
        public List<AzureAdUserDepartmentAmountPerDepartment> UserDepartmentAmountsPerDepartmentName = new List<AzureAdUserDepartmentAmountPerDepartment>();
    }
}
