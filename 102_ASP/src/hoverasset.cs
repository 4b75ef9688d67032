/// <summary>
/// Page that, on load, first calls CheckUserWebsiteAccess on the current LS user and then replaces
/// ViewModel with the model returned by LS.WS.HoverAsset.Load. Until Page_Load runs, ViewModel
/// holds a freshly constructed HoverAssetViewModel. Profile and ApplicationInstance only cast the
/// current context's objects.
/// </summary>
public class hoverasset : LS.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
    public LS.Models.ViewModels.HoverAssetViewModel ViewModel = new LS.Models.ViewModels.HoverAssetViewModel();

    protected void Page_Load(object sender, System.EventArgs e) {
        LS.User.Current().CheckUserWebsiteAccess();
        this.ViewModel = LS.WS.HoverAsset.Load();
    }
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
           return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
           return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
