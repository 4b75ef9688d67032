/*
 * Checks the AdminConfig permission, then passes the request to CF.UserpagesActions.Load, which
 * receives DsAdmins and count by reference and so can replace or fill them for the page.
 */
using System;
using System.Web.UI;
using System.Web;
using System.Data;
using System.Web.Security;
using System.Web.UI.WebControls;
using LS;
using CF = LS.CF;
using Enums = LS.Enums;

public partial class Configuration_UserPages_UserpagesActions : NoViewStatePage
{
    public DataTable DsAdmins = new DataTable();
    protected TextBox Description;
    protected TextBox aAction;
    protected TextBox Sortorder;
    protected CheckBox Enabled;
    protected CheckBox Confirmation;
    protected CheckBox Advanced;
    protected System.Web.UI.HtmlControls.HtmlForm Form1;
    protected System.Web.UI.HtmlControls.HtmlForm Form2;
   	/// <summary>
   	/// Starts at zero and holds whatever value Load assigns through its ref parameter.
   	/// </summary>
   	public int count;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Enums.Permission.AdminConfig);
        CF.UserpagesActions.Load(sender, e, ref DsAdmins, ref count);
    }
}
