/*
 * Counts the Azure AD users of each active tenant per company name and, within each company, per
 * department, with how many are enabled. One query supplies all the rows, and the nesting is built
 * in memory by grouping.
 */
using System;
using System.Data;
using System.Linq;
using LS.Models.AzureAd.Widgets;
using LS.Models.ViewModels.AzureAd;

namespace LS.Widgets
{
    /// <summary>The Azure AD user departments widget: the users of each active tenant counted per company and department, with how many are enabled.</summary>
    public static class AzureAdUserDepartments
    {
        public static AzureAdUserDepartmentsViewModel Load(object sender, EventArgs e)
        {
            var model = new AzureAdUserDepartmentsViewModel();
            // COALESCE puts users without a company or department under an empty name instead of
            // leaving the value null. Ordering by tenant, company and department makes the groups
            // below come out in that order, since LINQ GroupBy keeps the order in which each key
            // first appears.
            DataTable users = DB.ExecuteDataset(@"SELECT tblAzureAdTenant.TenantId, tblAzureAdTenant.Name AS TenantName, tblAzureAdTenant.DefaultUpnSuffix,
                COALESCE(tblAzureAdUser.CompanyName, '') AS CompanyName, COALESCE(tblAzureAdUser.Department, '') AS Department, tblAzureAdUser.AccountEnabled
                FROM tblAzureAdTenant INNER JOIN tblAzureAdUser ON tblAzureAdUser.AzureAdScanningTargetId = tblAzureAdTenant.AzureAdScanningTargetId
                WHERE tblAzureAdTenant.IsActive = 1 ORDER BY tblAzureAdTenant.Name, CompanyName, Department");
            // The tenant key also carries DefaultUpnSuffix, which is a column of the tenant row
            // itself, so it does not split a tenant. Because the department groups divide a
            // company's rows, each company's Total and Enabled equal the sums over its
            // departments. For example, Sales with 2 users (1 enabled) plus an empty department
            // with 1 enabled user gives a company with Total 3 and Enabled 2.
            foreach (var tenant in users.Select().GroupBy(row => new { TenantId = new Guid(row["TenantId"].ToString()), TenantName = row["TenantName"].ToString(), UpnSuffix = row["DefaultUpnSuffix"].ToString() }))
                model.AzureAdTenantUserDepartmentAmounts.Add(new AzureAdUserDepartmentTenantInfo
                {
                    TenantId = tenant.Key.TenantId,
                    TenantName = tenant.Key.TenantName,
                    UpnSuffix = tenant.Key.UpnSuffix,
                    UserDepartmentAmountsPerCompanyName = tenant.GroupBy(row => row["CompanyName"].ToString()).Select(company => new AzureAdUserDepartmentAmountPerCompany
                    {
                        CompanyName = company.Key,
                        Total = company.Count(),
                        Enabled = company.Count(row => Convert.ToBoolean(row["AccountEnabled"])),
                        UserDepartmentAmountsPerDepartmentName = company.GroupBy(row => row["Department"].ToString()).Select(department => new AzureAdUserDepartmentAmountPerDepartment
                        {
                            DepartmentName = department.Key,
                            Total = department.Count(),
                            Enabled = department.Count(row => Convert.ToBoolean(row["AccountEnabled"]))
                        }).ToList()
                    }).ToList()
                });
            return model;
        }
    }
}
