/*
 * Looks up when one performance metric was last scanned for an asset and keeps the result in
 * LastScan, which stays null when no metric is given.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using LS.Controllers;
using LS.DAL;
using LS.Enums;

public partial class Asset_Performance_LastScan : LS.NoViewStatePage
{
    public DateTime? LastScan;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewAssets);
        // An absent or empty metric value is read as "0", while a non-numeric value makes
        // int.Parse throw.
        var metric = (PerformanceMetricType)int.Parse(String.IsNullOrEmpty(Request["metric"]) ? "0" : Request["metric"]);
        // Only a type other than Unknown triggers the lookup, and assetId is parsed only on this
        // path.
        if (metric != PerformanceMetricType.Unknown)
        {
            var controller = new PerformanceController(new PerformanceCounterRepository());
            LastScan = controller.GetLastScan(int.Parse(Request["assetId"]), metric);
        }
    }

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)base.Context.Profile;
        }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }
}
