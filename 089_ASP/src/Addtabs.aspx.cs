/*
 * Page that sets up the add-tabs form. On load, TabActions.LoadAdd receives the tab text box, the
 * global checkbox and the global configuration panel together.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using LS.WS;

public class AddTabs : LS.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlInputText txtTabs;
    protected System.Web.UI.WebControls.CheckBox isGlobal;
    protected System.Web.UI.WebControls.Panel globalConfig;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        TabActions.LoadAdd(this.txtTabs, this.isGlobal, this.globalConfig);
    }
}
