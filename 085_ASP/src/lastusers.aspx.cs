/*
 * Admin-only control that stores the result of the Web50LastSeenUsers database object in the
 * public table dt.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using LS;

public partial class Lastusers : BaseControl
{
    public DataTable dt;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Admin);

        dt = DB.ExecuteObject("Web50LastSeenUsers", true);
    }
}
