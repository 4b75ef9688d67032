/// <summary>
/// Handles the edit-tab dialog. Page_Load passes the hidden tab id field, the shared-tab checkbox,
/// the name input and the shared-settings panel to LS.WS.TabActions.LoadEdit, which writes its out
/// result into the public tabid field. The protected control fields are assigned by edittab_aspx
/// while it builds the control tree, before Page_Load runs. Profile and ApplicationInstance only
/// cast the current context's objects.
/// </summary>
public class EditTab : LS.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
    public int tabid = new System.Int32();

    protected void Page_Load(object sender, System.EventArgs e) {
        LS.WS.TabActions.LoadEdit(this.txtTabID, this.isGlobal, this.txtTabs, this.globalConfig, out this.tabid);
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
    protected System.Web.UI.HtmlControls.HtmlInputText txtTabs;
    protected System.Web.UI.HtmlControls.HtmlGenericControl errorMsg2;
    protected System.Web.UI.WebControls.HiddenField txtTabID;
    protected System.Web.UI.WebControls.CheckBox isGlobal;
    protected System.Web.UI.WebControls.Panel globalConfig;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
