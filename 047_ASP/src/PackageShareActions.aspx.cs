/*
 * After the Deployment permission check, loads a package share row, a flag for an empty password,
 * and the current IP location row. IRequiresSessionState gives this handler read-write session
 * access.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LS;
using LS.CF;
using LS.Models.Deployment;
using LS.Enums;

public partial class deployment_PackageShareActions : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public System.Data.DataRow PackageShare;
    public bool PasswordEmpty;
    public System.Data.DataRow CurrentIPLocation;
    protected HtmlForm packagesharefrm;
    protected HtmlForm editPackageShare;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.Deployment);
        LS.CF.PackageShares.Load(out PackageShare, out PasswordEmpty, out CurrentIPLocation);
    }
}
