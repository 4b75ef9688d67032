/// <summary>
/// Checks website access first, then passes AssetCounts by reference to
/// LS.Widgets.SCCMOverview.Load, which may fill or replace it. AssetCounts maps string keys to
/// integer counts and starts empty for each page instance.
/// </summary>
public class Widgets_SCCMOverview : LS.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    protected void Page_Load(object sender, System.EventArgs e) {
        LS.General.CheckWebsiteAccess();
        LS.Widgets.SCCMOverview.Load(sender, e, ref this.AssetCounts);
    }
    
    public System.Collections.Generic.Dictionary<string, int> AssetCounts = new System.Collections.Generic.Dictionary<string, int>();
}
