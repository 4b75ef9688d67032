/*
 * Base page for the OID view: typed accessors for the profile, application and master page, and a
 * License value read from cache that the rendering subclass checks.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Web.SessionState;
using LS;
using LS.Controllers;
using LS.Models.Oid;


public class assetOIDs : NoViewStatePage, IRequiresSessionState
{
    new protected System.Web.Profile.DefaultProfile Profile { get { return Context.Profile as System.Web.Profile.DefaultProfile; } }
    new protected ASP.global_asax ApplicationInstance { get { return Context.ApplicationInstance as ASP.global_asax; } }
    new public ASP.asset_master Master { get { return base.Master as ASP.asset_master; } }
    /// <summary>
    /// Runs once per page instance, as a field initializer. The cast throws if the cached item has
    /// some other type.
    /// </summary>
    public LS.License License = (LS.License)CacheController.GetFromCache(LS.Enums.CacheItem.License);

    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
