/*
 * Page_Load checks Permission.CONFIGURATION_CHANGE for the current user, then hands the licensekey
 * text box by ref to LS.CF.LicenseSaveKey.Load.
 */
using LS;
using LS.Enums;
using System;
using System.Web.UI.WebControls;

public partial class configuration_LicenseSaveKey : NoViewStatePage
{
    protected TextBox licensekey;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.CONFIGURATION_CHANGE);
        LS.CF.LicenseSaveKey.Load(ref licensekey);
    }
}
