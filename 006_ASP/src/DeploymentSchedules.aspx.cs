/*
 * Checks the current user's package-execution-read permission on load and exposes the cached
 * license as a public field.
 */
using LS;
using System;
using System.Web;

public partial class deployment_DeploymentSchedules : NoViewStatePage
{
    public License license = (License)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.License);

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.PackageExecutionRead);
    }
}
