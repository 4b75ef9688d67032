/*
 * Applies the same ModifySystemConfiguration check as the TicketTransfer page on load and adds no
 * other logic.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LS;

public partial class configuration_TicketTransfer_TicketTransferActions : LS.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The enum is fully qualified because this file does not import LS.Enums.
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ModifySystemConfiguration);
    }
}
