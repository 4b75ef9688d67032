/*
 * Runs a read-access role check for the current user on each load and exposes the cached license.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS.Enums;

public partial class AssetExchange : LS.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ReadAccess);
    }
    /// <summary>
    /// Hides the inherited member and is filled when the page is constructed, before Page_Load
    /// runs.
    /// </summary>
    public new LS.License License = (LS.License)LS.Controllers.CacheController.GetFromCache(CacheItem.License);
}
