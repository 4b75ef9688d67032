/*
 * Code-behind whose only load-time work is the current user's website access check; the Extras
 * properties give typed views of the request's profile and application objects.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using time = System.Diagnostics.Stopwatch;
using LS;
using System.Drawing.Imaging;

public partial class customdata_banner : LS.NoViewStatePage
{
    protected HtmlForm form1;
    #region Extras
    /// <summary>
    /// Hides the inherited member with new so callers get the typed object without casting; the
    /// cast runs again on every access.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
    protected new ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every load of this page.
        LS.User.Current().CheckUserWebsiteAccess();
    }
}
