/// <summary>
/// Loads the data that the action results markup renders. Page_Load first checks that the current
/// user has read permission, then takes the license from the cache. It then uses the Intune
/// controller and repository to fetch the device action results for the asset in the request. The
/// public License and ActionResults fields are what the markup reads at render time.
/// </summary>
public class Asset_Intune_SummarySections_IntuneDeviceActionResults : LS.NoViewStatePage, System.Web.SessionState.IRequiresSessionState {
    public LS.License License;
    public System.Collections.Generic.List<LS.Models.Intune.IntuneDeviceActionResult> ActionResults;
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }
    protected ASP.global_asax ApplicationInstance {
        get {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }
    public ASP.asset_master Master {
        get {
            return (ASP.asset_master)((System.Web.UI.Page)this).Master;
        }
    }
    protected void Page_Load(object sender, System.EventArgs e) {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Read);
        License = (LS.License)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.License);
        LS.Controllers.Intune.IntuneController controller = new LS.Controllers.Intune.IntuneController(new LS.DAL.IntuneRepository());
        // A missing or non-numeric assetID makes int.Parse throw before any results are fetched.
        int assetId = int.Parse(base.Request["assetID"]);
        ActionResults = controller.GetDeviceActionResultsForDeviceByAssetId(assetId);
    }
}
