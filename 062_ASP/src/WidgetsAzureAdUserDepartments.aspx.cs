/*
 * Builds the data behind a widget that counts directory users per tenant, then per company, then
 * per department. Page_Load sets no-cache headers and runs the role check, then RenderPage stores
 * the result of Render in the protected ViewModel field. The page's Render(HtmlTextWriter)
 * override in the other part of this partial class reads that field to write the HTML. Render
 * loops over the active tenants, runs one stored procedure per tenant and groups the returned rows
 * three levels deep with LINQ. A failure for one tenant is logged and skipped, so the other
 * tenants still appear.
 */
using System;

using System.Web.UI;

using LS;
using LS.Enums;
using LS.Models.AzureAd.Widgets;
using LS.Models.AzureAd.Widgets.Request;
using LS.Models.AzureAd.Widgets.Response;
using LS.Models.AzureAd.Widgets.ViewModel;

using System.Linq;
using System.Data;
using System.Web;

public partial class WidgetsAzureAdUserDepartments : System.Web.UI.Page
{
    /// <summary>
    /// Holds a usable empty model until RenderPage replaces it, so the markup side can always read
    /// AzureAdTenantUserDepartmentAmounts without a null check.
    /// </summary>
    protected AzureAdUserDepartmentPerCompanyViewModel ViewModel = new AzureAdUserDepartmentPerCompanyViewModel();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Together these three settings keep browsers and proxies from reusing an old widget body,
        // so each load shows current counts.
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        // The role check runs before any database work, so a user without the role is redirected
        // before tenant data is queried.
        LS.User.Current().CheckRoleRedirect();

        RenderPage();
    }


    private void RenderPage()
    {
        ViewModel = Render();
    }

    private AzureAdUserDepartmentPerCompanyViewModel Render()
    {
        var result = new AzureAdUserDepartmentPerCompanyViewModel();

        // Get configured tenants
        var searchtenant = from s in DB.Current.AzureAdTenants
                           where s.IsActive == true
                           select s;

        // With no active tenant the empty model is returned, and the markup side then prints its
        // "No ... User Departments" message.
        if (!searchtenant.Any())
        {
            PortalLog.Debug("No tenants connected");
            return result;
        }

        // Iterate tenants
        foreach (var tenant in searchtenant)
        {
            // The try wraps one tenant only, so an error in one tenant's query or grouping leaves
            // the tenants already added in the result.
            try
            {

                // Get Azure AD users from tenant by  companies depend on env descriptions
                // Get DataTable
                var dataTable = DB.ExecuteObject("web50GetAzureAdUsersInfoForWidgetById", true, DB.CreateParam("@TenantId", tenant.TenantId));
                // A null table, a null row collection or zero rows skips the tenant entirely, so
                // it gets no heading in the widget.
                if (dataTable == null || dataTable.Rows == null || dataTable.Rows.Count == 0) continue;

                // group by tenant id
                // get tenant info
                var tenantGroup = from dataRow in dataTable.AsEnumerable()
                                  group dataRow by new
                                  {
                                      // The outer key combines id, name and UPN suffix, so rows
                                      // with the same id but a different name or suffix become
                                      // separate entries. Field<Guid> and Field<bool> throw on a
                                      // DBNull cell, and the catch below turns that into a log
                                      // line for this tenant.
                                      TenantId = dataRow.Field<Guid>("AzureAdTenantTenantId"),
                                      TenantName = dataRow.Field<string>("AzureAdTenantName"),
                                      UpnSuffix = dataRow.Field<string>("AzureAdTenantDefaultUpnSuffix")
                                  } into grp
                                  select new AzureAdUserDepartmentTenantInfo()
                                  {
                                      TenantId = grp.Key.TenantId,
                                      TenantName = grp.Key.TenantName,
                                      UpnSuffix = grp.Key.UpnSuffix,
                                      UserDepartmentAmountsPerCompanyName = (from row in grp
                                                                             group row by row.Field<string>("CompanyName") ?? "" into grp2
                                                                             select new AzureAdUserDepartmentAmountPerCompany()
                                                                             {
                                                                                 // A null company name is folded into the
                                                                                 // empty-string key, so all such users form one
                                                                                 // company, which the markup shows as "(Blank
                                                                                 // company)". Example: rows with CompanyName A, A and
                                                                                 // null give company A with Total 2 and company ""
                                                                                 // with Total 1.
                                                                                 CompanyName = grp2.Key,
                                                                                 Total = grp2.Count(),
                                                                                 Enabled = grp2.Count(row => row.Field<bool>("AccountEnabled")), 
                                                                                 UserDepartmentAmountsPerDepartmentName = (from row in grp2
                                                                                                                           group row by row.Field<string>("Department") ?? "" into grp3                                                                                                
                                                                                                                           select new AzureAdUserDepartmentAmountPerDepartment()
                                                                                                                           {
                                                                                                                               // Departments use the same null-to-empty folding.
                                                                                                                               // Enabled counts only rows whose AccountEnabled is
                                                                                                                               // true, so Total minus Enabled is the number of
                                                                                                                               // disabled accounts; for example, 5 rows with 3
                                                                                                                               // enabled give Total 5 and Enabled 3.
                                                                                                                               DepartmentName = grp3.Key,
                                                                                                                               JobTitleName = grp3.Key, // not in use
                                                                                                                               Total = grp3.Count(),
                                                                                                                               Enabled = grp3.Count(row => row.Field<bool>("AccountEnabled"))
                                                                                                                           }).ToList()
                                                                             }).ToList()
                                  };


                // append tenant info 
                foreach (var group in tenantGroup)
                {
                    // The query is deferred: grouping and the Field conversions run while this
                    // loop enumerates it, still inside the try. An exception part way through can
                    // therefore leave earlier groups of this tenant already added.
                    result.AzureAdTenantUserDepartmentAmounts.Add(group);
                }

            }
            catch (Exception ex)
            {
                // Only the tenant id, message and stack trace are logged, and the loop continues
                // with the next tenant.
                PortalLog.Debug($"Exception for the {tenant.TenantId}: {ex.Message}, trace {ex.StackTrace}");
            }

        }

        // Tenants appear in the order the tenant query returned them, and each contributes the
        // groups added above.
        return result;
    }
}
