/*
 * Code-behind for an asset page that checks the current user's Assets_View permission on load and
 * exposes cached license features.
 */
using System;
using System.Web;
using System.Web.UI;
using LS.Controllers;
using LS.Enums;

public partial class Scanning_Assets_EchoAssets : LS.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Assets_View);
    }
    /// <summary>
    /// Field initializer runs when the page object is constructed, so this cache read happens
    /// before Page_Load's permission check.
    /// </summary>
    public LS.License License = (LS.License)CacheController.GetFromCache(CacheItem.Ls_Features);
}
