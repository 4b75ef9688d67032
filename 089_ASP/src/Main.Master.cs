/*
 * Master page that controls access to the pages built on it. Visitors who are not logged in, or
 * who lack the Viewer permission, are redirected. Otherwise MainMaster.Init fills every public
 * field in one call through ref arguments. Render then replaces the response filter with an
 * in-memory buffer; when the buffer is closed, every run of ctl00_ is removed from the whole
 * output before it is written to the stream that was there before.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Specialized;
using System.Net.Mail;
using Newtonsoft.Json;
using LS.Models.Cloud;
using LS.Models.Exchange;
using LS.Models.Office365;

using LS.WS.Exclude;
using LS.WS;
using LS.Controllers;
using LS.DAL;
using LS.Models.Helpdesk;

public class main : System.Web.UI.MasterPage
{
    public bool Updatecheck;
    public System.Data.DataTable dsTabs;
    public System.Data.DataTable dsassetgroups;
    public System.Data.DataTable dsdevices;
    public System.Data.DataTable dsdomains;
    public string webversion;
    public List<Dictionary<string, string>> serviceversions;
    public System.Data.DataTable dsstates;
    public System.Data.DataTable dsreports;
    public bool kbenabled;
    public string banner;
    public DataTable dsassetgroupsDynamic;
    public DataTable ScanServers;
    public DataTable dsiplocation;
    /// <summary>
    /// These three collections start empty here and go into MainMaster.Init by ref, which may fill
    /// or replace them.
    /// </summary>
    public Dictionary<int, HDShortcut> hdshortcuts = new Dictionary<int, HDShortcut>();
    public List<Office365Organization> Office365Organizations = new List<Office365Organization>();
    public List<ExchangeServer> ExchangeServers = new List<ExchangeServer>();
    public OrderedDictionary lasttickets;
    public int[] reportamounts;
    public DataTable hdSettings;
    public JsHelpdeskCache hdcache;
    public bool showrolechanges;
    public int assetCount;
    public bool sendData;
    public bool IISServer;
    public bool SQLServer;
    public LS.License license;
    public string OS;
    public string DotNetVersion;
    public bool ShowLicenseWarning;
    public string FeatureWarningQuerystring;
    public DataTable DsCloudConfig;
    public bool HasNotifications;
    /// <summary>
    /// Built with its own new repository each time the master is created, so nothing is shared
    /// between requests.
    /// </summary>
    public LS.Controllers.CloudConfigurationController cloudConfigurationController = new CloudConfigurationController(new CloudConfigurationRepository());
    public CloudConfigOverview CloudConfigOverView;
    public bool ShowCloudIntroduction;
    /// <summary>
    /// Starts out holding only NotFullyConfigured.
    /// </summary>
    public List<CloudConfigurationStatus> CloudConfigurationErrorStatuses = new List<CloudConfigurationStatus> { CloudConfigurationStatus.NotFullyConfigured };

    protected System.Web.UI.WebControls.PlaceHolder metatags;
    protected System.Web.UI.WebControls.ContentPlaceHolder HeadContent;
    protected System.Web.UI.HtmlControls.HtmlHead master_Head;
    protected System.Web.UI.WebControls.ContentPlaceHolder MainContent;
    protected System.Web.UI.HtmlControls.HtmlForm serverform;

    protected void Page_Init(object sender, EventArgs e)
    {
        HttpContext ctx = HttpContext.Current;
        LS.General.UnsupportedBrowserRedirect();
        // A session user logged in through custom authentication may pass without an authenticated
        // identity. Everyone else is sent to login, with the current URL saved as the address to
        // return to.
        if (!ctx.User.Identity.IsAuthenticated)
        {
            if (this.Session["Webuser"] == null || !LS.User.Current().CustomAuth)
            {
                HelpdeskActions.SetLoginReturn(ctx.Request.Url.AbsoluteUri);
                // Redirect with one argument ends the response, so none of the later steps run for
                // this request.
                System.Web.HttpContext.Current.Response.Redirect(LS.General.PathPrefix() + "login.aspx");
            }
        }

        // Logged-in users without the Viewer permission go to the helpdesk instead of this page.
        if (!LS.User.Current().IsInRole(LS.Enums.Permission.Viewer))
        {
            this.Response.Redirect(LS.General.PathPrefix() + "helpdesk");
        }

        // Stored as a string in the server culture's date format, not as a DateTime.
        this.Session["LastPageLoad"] = DateTime.UtcNow.ToString();
        // Lets a request run for up to 600 seconds before ASP.NET aborts it.
        this.Server.ScriptTimeout = 600;
        // This call only happens after both redirects have been passed. Because every public field
        // goes in by ref, this one call sets them all, including the collections created at
        // declaration.
        MainMaster.Init(sender, e, ref dsTabs, ref dsdomains, ref dsdevices, ref dsassetgroups, ref Updatecheck, ref webversion, ref serviceversions, ref dsstates,
            ref dsreports, ref kbenabled, ref banner, ref dsassetgroupsDynamic, ref ScanServers, ref lasttickets, ref reportamounts, ref hdshortcuts, ref hdSettings,
            ref hdcache, ref showrolechanges, ref dsiplocation, ref assetCount, ref sendData, ref IISServer, ref SQLServer, ref OS, ref DotNetVersion, ref license,
            ref ShowLicenseWarning, ref FeatureWarningQuerystring, ref Office365Organizations, ref ExchangeServers, ref DsCloudConfig, ref HasNotifications,
            ref CloudConfigOverView, ref ShowCloudIntroduction);
    }

    /// <summary>
    /// Repeats the login check from Page_Init, then hands the Viewer permission redirect to
    /// CheckRoleRedirect.
    /// </summary>
    protected void Page_PreInit(object sender, EventArgs e)
    {
        HttpContext ctx = HttpContext.Current;
        if (!System.Web.HttpContext.Current.User.Identity.IsAuthenticated)
        {
            if (this.Session["Webuser"] == null || !LS.User.Current().CustomAuth)
            {
                HelpdeskActions.SetLoginReturn(ctx.Request.Url.AbsoluteUri);
                ctx.Response.Redirect(LS.General.PathPrefix() + "login.aspx");
            }
        }

        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Viewer);
    }

    /// <summary>
    /// Writes the controls' ids as .NET 4 renders them (Predictable): without the master pages' own ids, so a box in the
    /// content of nested masters is MainContent_MainContent_box, as the pages' scripts name it, where Mono puts the
    /// masters' ids in front (ctl00_ctl00_MainContent_MainContent_box). The whole response passes, as the page writes
    /// parts of it straight to the response.
    /// </summary>
    protected override void Render(HtmlTextWriter writer)
    {
        // Wraps whatever filter is already set, so the rewritten page still passes through that
        // filter when the buffer is closed.
        Response.Filter = new ClientIds(Response.Filter, Response.ContentEncoding);
        base.Render(writer);
    }

    /// <summary>
    /// Holds the whole response in memory. Nothing reaches the wrapped stream until Dispose, which
    /// writes the full page in one piece.
    /// </summary>
    private sealed class ClientIds : System.IO.MemoryStream
    {
        /// <summary>
        /// Set to null after the write, so a second Dispose neither writes nor closes again.
        /// </summary>
        private System.IO.Stream output;
        private readonly System.Text.Encoding encoding;

        public ClientIds(System.IO.Stream output, System.Text.Encoding encoding)
        {
            this.output = output;
            this.encoding = encoding;
        }

        /// <summary>
        /// Only an explicit dispose writes the buffer out. When disposing is false, the buffered
        /// content is dropped.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && output != null)
            {
                // The pattern only matches ctl00_ runs that start at a word boundary. For example,
                // "ctl00_ctl00_MainContent_box" becomes "MainContent_box", but "a_ctl00_x" is left
                // as it is, because the underscore before ctl00 is a word character.
                byte[] page = encoding.GetBytes(System.Text.RegularExpressions.Regex.Replace(encoding.GetString(ToArray()), @"\b(?:ctl00_)+", ""));
                output.Write(page, 0, page.Length);
                output.Close();
                output = null;
            }
            base.Dispose(disposing);
        }
    }
}
