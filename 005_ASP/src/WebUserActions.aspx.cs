/*
 * Checks the Configuration permission, then passes the sender and event arguments to
 * CF.WebUserActions.Load.
 */
using LS;
using CF = LS.CF;
using System;



public partial class configuration_WebUsers_WebUserActions : LS.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Configuration);
        
        CF.WebUserActions.Load(sender, e);
    }
    
}
