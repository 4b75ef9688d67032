using LS;
using System;
using System.Web;

public partial class deployment_DeploymentSchedules : NoViewStatePage
{
    public License license = (License)LS.Controllers.CacheController.GetFromCache(Enums.CacheItem.License);

    protected void Page_Load(object sender, EventArgs e)
    {
        User.Current().CheckRoleRedirect(Enums.Permission.PackageExecutionRead);
    }
}
