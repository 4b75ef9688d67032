/*
 * Base page that declares the form controls filled in by the derived page. On load it requires the
 * UpdateConfiguration permission and then hands the request to CF.AssetmappingActions.Load.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using LS;
using CF = LS.CF;

public class configuration_Authorization_AuthorActions : LS.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
	protected TextBox OID;
	protected DropDownList assetType;
	protected TextBox model;
	protected TextBox manufacturer;
	protected CheckBox allowOverwrite;
	protected HtmlForm Addevice;
	protected TextBox name;
	protected TextBox icon10;
	protected TextBox icon16;
	protected TextBox icon48;
	protected HtmlForm Form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The permission check runs before the action handler, so the handler is reached only
        // after it returns.
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.UpdateConfiguration);
        CF.AssetmappingActions.Load(sender, e);
    }
}
