/*
 * Checks that the current user holds the view-assets permission on load, and exposes the cached
 * license to the page.
 */
using System;
using System.Web;
using LS;
using System.Data.SqlClient;
using LS.Controllers;
using LS.Enums;

public partial class AssetExchange {

  protected void Page_Load(object sender, EventArgs e)
  {


    //Permission
    LS.User.Current().CheckRoleRedirect(Permission.canViewAssets);
  }

  /// <summary>
  /// As a field initializer, this reads the cache once per page instance, before Page_Load runs.
  /// </summary>
  public LS.License License = (LS.License)CacheController.GetFromCache(CacheItem.License);

}
