/*
 * Page declaring form controls for a file name and registry key, path and value with enabled
 * checkboxes; on load it checks a permission, then passes loading to a shared handler.
 */
using System;
using LS;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public class Scanning_CustomScanning_CustomScanningActions : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
	protected TextBox txtfilename;
	protected CheckBox fEnabled;
	protected DropDownList Rrootkey;
	protected TextBox txtRegpath;
	protected TextBox txtRegvalue;
	protected CheckBox REnabled;
	protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
	protected void Page_Load(object sender, EventArgs e)
	{
        //call load function
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.TabCustomScanToolsManage);
        // Receives this page as sender.
        LS.CF.CustomScanningActions.Load(sender, e);
	}
}
