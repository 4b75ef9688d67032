/*
 * On every load, checks the current user's website access, then loads API keys through
 * LS.WS.ApiKeys.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

public partial class configuration_Api_ApiActions : LS.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckUserWebsiteAccess();

        LS.WS.ApiKeys.Load();
    }
}
