/*
 * On every load, checks the current user against the LocalAdmin role, then fills the public
 * apikeys table through LS.WS.ApiKeys.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;

public partial class configuration_Api_HelpdeskApi : LS.NoViewStatePage
{
    public DataTable apikeys;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.LocalAdmin);

        LS.WS.ApiKeys.Load(ref apikeys);
    }

    /// <summary>
    /// The as cast leaves license null if the cached item is missing or is not an LS.License.
    /// </summary>
    public LS.License license = (LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.License) as LS.License);
}
