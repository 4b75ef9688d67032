/*
 * Renders a dashboard widget that lists each scan server with its count of assets whose custom
 * State is 1, each server name linking to a report. The constructor records the page's file
 * dependency once in static fields. FrameworkInitialize builds the control tree, which sets the
 * content type, encoding and render delegate. It then attaches those dependencies and turns on
 * request validation. At render time the delegate sets no-cache headers, checks the dashboard
 * permission, runs one grouped query and writes one table row per result.
 */
#pragma warning disable 1591
namespace ASP {
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    
    
    /// <summary>
    ///widgets_scanserverassetsoverview_aspx
    ///</summary>
    public class widgets_scanserverassetsoverview_aspx : global::System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        /// <summary>
        /// Set by the first instance's constructor, so the dependency list is built once and reused
        /// by every later instance of the page.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_scanserverassetsoverview_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Widgets/ScanserverAssetsOverview.aspx";
            if ((global::ASP.widgets_scanserverassetsoverview_aspx.@__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/Widgets/ScanserverAssetsOverview.aspx";
                // The wrapped list is kept in the static field and handed to
                // AddWrappedFileDependencies in FrameworkInitialize.
                global::ASP.widgets_scanserverassetsoverview_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.widgets_scanserverassetsoverview_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        ///Profile property.
        ///</summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false means handlers such as Page_Load are not wired up by name, so all work
        /// here happens in the render delegate.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        ///ApplicationInstance property.
        ///</summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.widgets_scanserverassetsoverview_aspx @__ctrl) {
            // The tree holds no child controls, only the render delegate registered below, which
            // writes all of the output.
            @__ctrl.ContentType = "text/html";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            System.Data.DataTable DataTable;
            global::System.Web.HttpResponse @__loc;
            @__loc = Response;
            // These three settings stop caching. An Expires of -1 minute marks the response as
            // already expired, so each view runs the query again.
            @__loc.CacheControl = "no-cache";
            global::System.Web.HttpResponse @__loc1;
            @__loc1 = Response;
            @__loc1.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;
            // The permission check runs before the query and before any markup is written.
            global::LS.User.Current().CheckRoleRedirect(global::LS.Enums.Permission.AccessDashboards);
            // Grouping by Scanserver and State with HAVING State = 1 keeps only assets whose
            // custom State is 1, giving one row per scan server with its count. The inner join
            // drops assets that have no tblAssetCustom row.
            DataTable = global::LS.DB.ExecuteDataset("SELECT tblAssets.Scanserver, COUNT(tblAssets.AssetID) AS Total FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID GROUP BY tblAssets.Scanserver, tblAssetCustom.State HAVING (tblAssetCustom.State = 1)");
            @__w.Write("\n<div class=\"dragbox-content\">\n    <table class=\"serverstable\" width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"0\" >\n        ");
            foreach (System.Data.DataRow row in DataTable.Rows) {
                @__w.Write("\n            <tr>\n                <td align=\"left\" >");
                // A null Scanserver reads as an empty string through DBNull.ToString, so such
                // rows, like empty names, get a table row but no link or count.
                if ((row["Scanserver"].ToString() != "")) {
                    @__w.Write("\n                        <a href=\"");
                    @__w.Write(global::LS.General.PathPrefix());
                    // The &amp; entities decode to plain & in the href, so the report sees
                    // separate det, title and @scanserver parameters.
                    @__w.Write("Report/report.aspx?det=web50serverassets&amp;title=Assets linked to Scanserver ");
                    // The server name is URL-encoded twice, once as the tail of the title and once
                    // as the @scanserver value. For example, A&B becomes A%26B so its ampersand
                    // cannot start a new parameter, and a space becomes +.
                    @__w.Write(global::System.Web.HttpUtility.UrlEncode(row["Scanserver"].ToString()));
                    @__w.Write("&amp;@scanserver=");
                    @__w.Write(global::System.Web.HttpUtility.UrlEncode(row["Scanserver"].ToString()));
                    @__w.Write("\">");
                    // The link text and the count are HTML-encoded, separately from the URL
                    // encoding used inside the href.
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(row["Scanserver"]));
                    @__w.Write("</a>\n                </td>\n                <td align=\"right\" width=\"50\" >");
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(row["Total"]));
                    @__w.Write(" </td>\n                ");
                }
                @__w.Write("\n            </tr>\n        ");
            }
            @__w.Write("\n    </table>\n</div>");
        }

        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.widgets_scanserverassetsoverview_aspx.@__fileDependencies);
            // ValidateInput switches on request validation for form, query string and cookie
            // values when they are read later.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1343367297;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
