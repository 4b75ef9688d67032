using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

// The members of HelpdeskUsersActions.aspx's code-behind that its precompiled class (ASP.configuration_helpdeskusers_
// helpdeskusersactions_aspx) names and no file holds: its forms' controls, what the forms show, and the Page_Load that
// hands them to LS.CF.HelpdeskUsersActions (the actions that the helpdesk users page posts).
public partial class configuration_HelpdeskUsers_HelpdeskUsersActions : System.Web.SessionState.IRequiresSessionState
{
    protected HtmlForm frmaddteam, addclientfrm, selectuserfrm, frmchangeteams, frmaddpermission, frmchangepermission, frmchangetypes,
        copyfromagentfrm, transferfromagentfrm, frmeditclientdata, frmUploadImg, Form3, oldwebrolesfrm, changemembersfrm, Form1, changewebsiteaccessfrm;
    protected FileUpload FileText;
    protected Button btnOK2;
    protected DataTable data, userdoms;
    protected LS.License license;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ManageUsers);
        license = LS.License.Current();
        LS.CF.HelpdeskUsersActions.Lists(out data, out userdoms);
        LS.CF.HelpdeskUsersActions.Load(sender, e);
    }
}
