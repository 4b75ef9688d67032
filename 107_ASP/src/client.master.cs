/*
 * Master page for the client helpdesk. On load it requires the helpdesk web permission and lets a
 * shared initializer fill the header, logo, user, shortcut, settings and cache fields. Its PreInit
 * handler redirects unsupported browsers. It also sends anyone who is neither IIS-authenticated
 * nor custom-logged-in to the login page and records this page's URL for the return.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Profile;
using Resources;
using System.Data;
using LS;
using LS.Models.Helpdesk;
using System.Collections.Generic;

public partial class helpdesk_Client : System.Web.UI.MasterPage
{
    public string hdlogo = "";
    public DataTable hdheader = new DataTable();
    public Dictionary<int, HDShortcut> hdshortcuts = new Dictionary<int, HDShortcut>();
    public DataTable user;
    public DataTable hdSettings;
    public LS.WS.Exclude.JsHelpdeskCache hdcache;

    protected void Page_Load(object sender, EventArgs e)
    {
        User.Current().CheckRoleRedirect(LS.Enums.Permission.CF_HelpdeskWeb);
        LS.WS.ClientMaster.Init(sender,e, ref hdheader, ref hdlogo, ref user, ref hdshortcuts, ref hdSettings, ref hdcache);
    }

    protected void Page_PreInit(object sender, EventArgs e)
    {
        HttpContext ctx = HttpContext.Current;

        General.UnsupportedBrowserRedirect();

        if (!HttpContext.Current.User.Identity.IsAuthenticated)
        {
            // Webuser is tested first, so User.Current().CustomAuth is read only when a web user
            // is in session.
            if (Session["Webuser"] == null || !User.Current().CustomAuth)
            {
                // The full absolute URL is stored before redirecting so login can send the user
                // back here.
                LS.WS.HelpdeskActions.SetLoginReturn(ctx.Request.Url.AbsoluteUri); //Set return path to this page
                ctx.Response.Redirect(General.PathPrefix()+"login.aspx");
            }
        }
    }
}
