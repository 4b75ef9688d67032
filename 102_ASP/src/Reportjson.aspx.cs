/*
 * Serves report JSON to users with console permission or agent users, redirecting others to the
 * no-access page. It then delegates output to `LS.WS.Reportaspx.JSON_Load` and marks the response
 * uncacheable.
 */
using System;
using LS;


public class Reportjson : LS.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{

    #region Initialize
    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (!LS.User.Current().IsInRole(LS.Enums.Permission.Console_main) && !LS.User.Current().IsAgent())
        {
            // The single-argument `Redirect` ends the response, so denied requests never reach
            // `JSON_Load`.
            Response.Redirect(LS.General.PathPrefix() + "noaccess.aspx?failed=1&permissions=" + LS.Models.WebUser.GetPermissionDescription(LS.Enums.Permission.Console_main) + "%20or%20Agent%20Permissions");
        }
        LS.WS.Reportaspx.JSON_Load(sender, e);

        // These three settings keep browsers and proxies from reusing stale report data.
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;
    }
    #endregion

}
