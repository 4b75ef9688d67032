/// <summary>
/// Page whose Page_Load forwards its sender and event arguments unchanged to
/// LS.WS.GlobalActions.Load. It declares no controls, and Profile and ApplicationInstance only cast
/// the current context's objects.
/// </summary>
public class GlobalActions : LS.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{

    protected void Page_Load(object sender, System.EventArgs e) {
        LS.WS.GlobalActions.Load(sender, e);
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
