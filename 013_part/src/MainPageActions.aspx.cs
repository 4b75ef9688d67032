/*
 * Checks the configuration permission, then passes the request to MainPageActions.Load, which may
 * assign the public data table through its ref argument.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using LS;
using Enums = LS.Enums;
using LS.CF;


public partial class configuration_MainPage_MainPageActions : NoViewStatePage
{
    public DataTable data;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Enums.Permission.Configuration);
        MainPageActions.Load(sender, e, ref data);
    }
}
