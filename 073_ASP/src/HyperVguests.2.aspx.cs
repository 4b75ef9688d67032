/*
 * Limits this asset summary page to users holding the USER permission, and the page load does no
 * other work.
 */
using System;
using LS;

public partial class Asset_Summary_HyperVguests : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    #region "Web Form Designer Generated Code"

    //-----------------------------------------------------------------------------
    //Check role!
    //-----------------------------------------------------------------------------
    protected void Page_Load(object sender, System.EventArgs e)
    {
        // The role check runs on every load before any rendering.
        User.Current().CheckRoleRedirect(Enums.Permission.USER);
    }
    #endregion

}
