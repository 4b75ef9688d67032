/*
 * Exposes the current user's login popup to the page, then calls UpdateLoginPopup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LS;
using LS.Models;

public partial class MainMaster_LoginPopup : NoViewStatePage
{
    public LoginPopup LoginPopup { get; set; }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Read before UpdateLoginPopup runs, so the page gets the value from before that call.
        LoginPopup = LS.User.Current().LoginPopup;
        LS.User.Current().UpdateLoginPopup();
    }
}
