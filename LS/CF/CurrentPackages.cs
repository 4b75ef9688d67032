/*
 * Builds one page of the deployment packages list. It reads every package ordered by name and then
 * id, skips page × 25 rows and takes up to 25 of them. The total count comes from
 * DeploymentActions.PackagesCount.
 */
using System;
using System.Data;
using System.Web;
using LS.Models.Deployment;
using LS.Models.ViewModels;

namespace LS.CF
{
    /// <summary>The deployment packages list, a page (<c>page</c>, from 0) of 25 at a time, by name.</summary>
    public static class CurrentPackages
    {
        public static CurrentPackagesViewModel Load()
        {
            int page;
            int.TryParse(HttpContext.Current.Request["page"], out page);
            var model = new CurrentPackagesViewModel { MaxPackagesPerPage = 25, Page = Math.Max(page, 0), TotalPackagesCount = DeploymentActions.PackagesCount() };
            DataTable packages = DB.ExecuteDataset("SELECT PackageID, PackageName, Enabled FROM tsysPackages ORDER BY PackageName, PackageID");
            // Page 2 starts at row 50, and a page past the end leaves no packages. PackagesCount
            // is the number shown on this page, not the total.
            for (int i = model.Page * model.MaxPackagesPerPage; i < packages.Rows.Count && model.Packages.Count < model.MaxPackagesPerPage; i++)
                model.Packages.Add(new DeploymentPackage { PackageId = Convert.ToInt32(packages.Rows[i]["PackageID"]), PackageName = packages.Rows[i]["PackageName"].ToString(), Enabled = Convert.ToBoolean(packages.Rows[i]["Enabled"]) });
            model.PackagesCount = model.Packages.Count;
            return model;
        }
    }
}
