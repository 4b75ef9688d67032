/*
 * Page code-behind whose only load-time work is a permission check on the current user.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using LS;
using LS.Enums;


public partial class configuration_TicketTransfer_TicketTransfer : LS.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Sits in Page_Load, so it runs on each request before any control on the page renders.
        LS.User.Current().CheckRoleRedirect(Permission.ModifySystemConfiguration);
    }
}
