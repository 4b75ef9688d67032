/*
 * Code-behind for the AWS asset master, which declares the AwsContent placeholder field and checks
 * read permission on every load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LS;

public class Asset_Aws_Aws : System.Web.UI.MasterPage
{
    protected System.Web.UI.WebControls.ContentPlaceHolder AwsContent;

    protected void Page_Load(object sender, EventArgs e)
    {
        User.Current().CheckRoleRedirect(LS.Enums.Permission.Read);
    }
}
