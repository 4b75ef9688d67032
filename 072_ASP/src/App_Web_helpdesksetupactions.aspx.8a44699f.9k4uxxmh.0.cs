/// <summary>
/// Serves a page whose Page_Load first passes the Administrator permission to the current user's
/// CheckRoleRedirect, then gives the same sender and event arguments to HelpdeskSetupActions.Load,
/// in that order. It holds seven form fields and reads session state without writing it. Profile
/// and ApplicationInstance cast the context's objects to the expected types.
/// </summary>
public class configuration_HelpdeskSetup_HelpdeskSetupActions : LS.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {
    
    protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
    
    protected global::System.Web.UI.HtmlControls.HtmlForm frmaddexclusion;
    
    protected global::System.Web.UI.HtmlControls.HtmlForm frmaddscheduletype;
    
    protected global::System.Web.UI.HtmlControls.HtmlForm addshownrelationfrm;
    
    protected global::System.Web.UI.HtmlControls.HtmlForm Form3;
    
    protected global::System.Web.UI.HtmlControls.HtmlForm addslafrm;
    
    protected global::System.Web.UI.HtmlControls.HtmlForm delctypefrm;
    
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    protected void Page_Load(object sender, System.EventArgs e) {
        global::LS.User.Current().CheckRoleRedirect(global::LS.Enums.Permission.Administrator);
        global::LS.CF.HelpdeskSetupActions.Load(sender, e);
    }
}
#pragma warning restore 1591
