/*
 * Checks the Deployment permission, then fills public fields with step, condition, software,
 * scan-server and package data from one loader, and adds paging figures for the package list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using LS;
using LS.Enums;
using LS.Controllers;

public partial class Deployment_DeploymentActions : NoViewStatePage
{
    public DataTable stepTypes;
    public DataTable steps;
    public DataTable StepConditions;
    public DataRow CurrentPackage;
    public DataRow CurrentStep;
    public DataTable ConditionTypes;
    public Dictionary<int, DataTable> ConditionNames;
    public DataTable Software;
    public DataTable ScanServers;
    public int licensedAssets;
    public List<string> oss;
    /// <summary>
    /// Field initializer, so this cache read happens when the page object is built, ahead of the
    /// permission check in Page_Load.
    /// </summary>
    public License license = CacheController.GetFromCache<License>(CacheItem.GeneralQuery);

    public int MaxPackagesPerPage;
    public int TotalPackagesCount;
    public int? FirstPackageId;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs before any loader call, so no deployment data is fetched ahead of the check.
        LS.User.Current().CheckRoleRedirect(Permission.Deployment);
        LS.CF.DeploymentActions.Load(out stepTypes, out steps, out StepConditions, out CurrentStep, out CurrentPackage, out ConditionTypes, out ConditionNames, out Software, out ScanServers, out licensedAssets, out oss);
       
        // Fixed page size of 25, reassigned on every load.
        MaxPackagesPerPage = 25;
        TotalPackagesCount = LS.CF.DeploymentActions.PackagesCount();
        // Nullable, so code reading FirstPackageId must handle a null value.
        FirstPackageId = LS.CF.DeploymentActions.GetFirstPackageId();
    }
}
