/*
 * Loads a per-version operating system count table into the protected ViewModel that the page part
 * of this partial class reads. When no tenant is active, ViewModel keeps its initial empty table.
 * Otherwise an input ending in "##LIKE" selects the pattern procedure, and any other value selects
 * the exact-match one. On an exception the error is logged and ViewModel becomes an empty table.
 */
using System;

using LS;
using LS.Enums;
using LS.Models.AzureAd.Widgets;
using LS.Models.AzureAd.Widgets.ViewModel;

using System.Linq;
using System.Data;
public partial class WidgetsWindows10Os : System.Web.UI.Page
{
    protected DataTable ViewModel = new DataTable();
    private void loadOperatingSystemDetail(object input)
    {
        LoadFromDB(input);
    }

    private void LoadFromDB(object input)
    {
        var result = new DataTable();

        // Get configured tenants
        var searchtenant = from s in DB.Current.AzureAdTenants
                           where s.IsActive == true
                           select s;

        if (!searchtenant.Any())
        {
            PortalLog.Debug("No tenants connected");
            // Returning here leaves ViewModel untouched, so the caller sees zero rows.
            return;
        }

        try
        {
            // The as-cast yields null for a non-string input; null skips the LIKE test and is
            // passed on to the exact-match procedure.
            var winFullVersion = input as string;

            // Get DataTable
            DataTable dataTable = null;
            if (winFullVersion != null && winFullVersion.EndsWith("##LIKE"))
            {
                dataTable = DB.ExecuteObject("web50GetAzureAdOperatingSystemVersionCountLike", true,
                DB.CreateParam("@OSVersion", winFullVersion)
                );
            }
            else
            {
                dataTable = DB.ExecuteObject("web50GetAzureAdOperatingSystemVersionCount", true,
                DB.CreateParam("@OSVersion", winFullVersion)
                );
            }


            result = dataTable;
        }
        catch (Exception ex)
        {
            PortalLog.Debug($"Exception: {ex.Message}, trace {ex.StackTrace}");
        }
        
        ViewModel = result;
    }
}
