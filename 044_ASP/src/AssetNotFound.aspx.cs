/*
 * On load, the page only checks the current user's View permission.
 */
using System;

public partial class AssetNotFound : LS.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.View);
    }
}
