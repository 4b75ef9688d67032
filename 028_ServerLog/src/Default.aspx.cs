/*
 * Checks the current user's Configuration permission on page load, then lets ServerLog.Load assign
 * the three public fields.
 */
using System;
using System.Data;
using System.Web.UI;
using LS;
using LS.CF;
using LS.Enums;


public partial class configuration_SystemErrors_Default : NoViewStatePage
{
    public DataTable Result;
    public string Scanserver;
    public DataTable Servers;
    protected void Page_Load(object sender, EventArgs e)
    {
	    LS.User u = LS.User.Current();
		u.CheckRoleRedirect(Permission.Configuration);
		// The fields are passed by ref, so Load can replace them.
		ServerLog.Load(ref Servers, ref Scanserver, ref Result);
    }
}
