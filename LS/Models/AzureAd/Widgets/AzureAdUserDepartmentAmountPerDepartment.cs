using System;
using System.Collections.Generic;

namespace LS.Models.AzureAd.Widgets
{
    /// <summary>The users of a department of a company, and how many of them are enabled.</summary>
    public class AzureAdUserDepartmentAmountPerDepartment
    {
        public string DepartmentName;
        public int Enabled;
        public int Total;
    }
}
