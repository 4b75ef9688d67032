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

public partial class deployment_PackageShareActions : NoViewStatePage
{
    public System.Data.DataRow PackageShare;
    public bool PasswordEmpty;
    public System.Data.DataRow CurrentIPLocation;

    protected void Page_Load(object sender, EventArgs e)
    {
        User.Current().CheckRoleRedirect(Permission.Deployment);
        LS.CF.PackageShares.Load(out PackageShare, out PasswordEmpty, out CurrentIPLocation);
    }
}
