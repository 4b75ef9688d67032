/*
 * Page with no load-time logic; its only state is a License read from the application cache when
 * the page object is built.
 */
using System;
using LS;
using LS.Controllers;
using LS.Enums;

public partial class Scanning_MibBrowser_Default : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// A field initializer, so the cache read happens at construction, before Page_Load; a cached
    /// object of another type makes the cast throw.
    /// </summary>
    public License License = (License)CacheController.GetFromCache(CacheItem.License);
}
