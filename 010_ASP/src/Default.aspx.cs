/*
 * During load the page runs the current user's role check for the Scanning permission, and it
 * exposes the cached License as a public field.
 */
using System;
using LS;
using LS.Controllers;
using LS.Enums;

public partial class Scanning_CustomOidScanning_Default : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.Scanning);
    }

    /// <summary>
    /// This initializer runs at construction, before Page_Load, so the cache read happens even when
    /// the role check turns the user away.
    /// </summary>
    public License License = (License)CacheController.GetFromCache(CacheItem.License);
}
