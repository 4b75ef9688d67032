using System;
using System.Web.UI;
using System.Web;
using System.Data;
using System.Web.Security;
using System.Web.UI.WebControls;
using LS;

public partial class Configuration_UserPages_UserpagesActions : NoViewStatePage
{
    public DataTable DsAdmins = new DataTable();
    protected TextBox Description;
    protected TextBox aAction;
    protected TextBox Sortorder;
    protected CheckBox Enabled;
    protected CheckBox Confirmation;
    protected CheckBox Advanced;
   	public int count;

    protected void Page_Load(object sender, EventArgs e)
    {
        User.Current().CheckRoleRedirect(Enums.Permission.AdminConfig);
        CF.UserpagesActions.Load(sender, e, ref DsAdmins, ref count);
    }
}
