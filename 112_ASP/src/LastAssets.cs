/*
 * Requires the login permission, then loads the Web50LastSeenAssets result into the public dt
 * table for the markup to read.
 */
using System;

public class LastAssets : LS.BaseControl
{
    public System.Data.DataTable dt = new System.Data.DataTable();
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.login);
        dt = LS.DB.ExecuteObject("Web50LastSeenAssets");
    }
}
