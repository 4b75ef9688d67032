/*
 * Checks the user's package-execution-read permission, then exposes the alphabetically first
 * package row and the cached license as public fields.
 */
using LS;
using System;
using System.Data;
using System.Web;

public partial class Deployment_Default : NoViewStatePage
{
    /// <summary>
    /// Stays null when tsysPackages is empty.
    /// </summary>
    public DataRow firstPackage;

    public License license = (License)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.License);

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.PackageExecutionRead);

        DataTable firstpackages = DB.ExecuteDataset("SELECT TOP 1 * FROM tsysPackages ORDER BY PackageName");

        if (firstpackages.Rows.Count > 0)
        {
            firstPackage = firstpackages.Rows[0];
        }
    }
}
