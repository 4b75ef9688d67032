/*
 * Checks for the admin role, then hands the request to LS.CF.HelpdeskLookActions.Load.
 */
using System;

public partial class configuration_HelpdeskLook_HelpdeskLookActions : LS.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Admin);
        LS.CF.HelpdeskLookActions.Load();
    }
}
