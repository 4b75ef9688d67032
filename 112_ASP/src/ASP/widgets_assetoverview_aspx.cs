/*
 * Renders an HTML table fragment with one row per asset type: an icon, a link to a report filtered
 * by that type, and a total. The constructor stores the page's file dependency once in static
 * fields. FrameworkInitialize builds the control tree, which sets response options and registers
 * __Render__control1 as the render delegate, then adds the dependencies and turns on request
 * validation. Rendering sets no-cache headers, runs a role check, writes the rows of a cached
 * table, and adds a config link only for users in the Config role.
 */
namespace ASP {
    using ASP;
    
    
    public class widgets_assetoverview_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        private static bool __initialized;
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public widgets_assetoverview_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Widgets/AssetOverview.aspx";
            // Only the first instance builds the dependency array; every later instance reuses the
            // static value.
            if ((ASP.widgets_assetoverview_aspx.__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/Widgets/AssetOverview.aspx";
                ASP.widgets_assetoverview_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.widgets_assetoverview_aspx.__initialized = true;
            }
        }
        
        /// <summary>
        /// The cast throws InvalidCastException if the context's profile is not a DefaultProfile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false means handlers such as Page_Load are not bound by name, so all output
        /// comes from the render delegate.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(ASP.widgets_assetoverview_aspx __ctrl) {
            __ctrl.ContentType = @"text/html";
            __ctrl.ResponseEncoding = @"utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // The delegate replaces normal child rendering, so the page writes only what
            // __Render__control1 writes.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            this.Response.CacheControl = "no-cache";
            this.Response.AddHeader("Pragma", "no-cache");
            int expires = -1;
            this.Response.Expires = expires;
            LS.User currentUser = LS.User.Current();
            // The role check runs before any markup is written.
            currentUser.CheckRoleRedirect(LS.Enums.Permission.Dashboard);
            // Each row of this table must have the columns Assettypeicon10, AssetTypename,
            // AssetType and Total, which the loop reads.
            System.Data.DataTable dt = LS.DB.GetDataFromCache(true, 30, "web50assetoverview", "web50assetoverview");
            __w.Write("\n<div class=\"dragbox-content\">\n    <table  class=\"widget2table\"  width=\"100%\" borde" +
                    "r=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n        ");
            foreach (System.Data.DataRow row in dt.Rows) {
                __w.Write("\n            <tr>\n                <td width=\"15\" align=\"left\" ><img src=\"");
                __w.Write(LS.General.PathPrefix());
                // The icon name is appended to PathPrefix plus "images/" and is HTML-encoded, not
                // URL-encoded.
                string icon = System.Convert.ToString(row["Assettypeicon10"]);
                __w.Write("images/");
                __w.Write(System.Web.HttpUtility.HtmlEncode(icon));
                __w.Write("\" width=\"10\" height=\"10\" hspace=\"2\" /></td>\n                <td align=\"lef" +
                        "t\" ><a href=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("Report/report.aspx?det=Web50getdevicebytype&amp;title=All+");
                // Spaces become '+' so the title works in a query string, e.g. "Network Printer"
                // gives title=All+Network+Printer+items.
                string titleTypeName = System.Convert.ToString(row["AssetTypename"].ToString().Replace(' ', '+'));
                __w.Write(System.Web.HttpUtility.HtmlEncode(titleTypeName));
                // "&amp;" is the HTML-escaped ampersand, so the browser sends a plain "&" between
                // parameters, and the filter parameter name starts with "@".
                __w.Write("+items&amp;@devicetype=");
                string assetType = System.Convert.ToString(row["AssetType"]);
                __w.Write(System.Web.HttpUtility.HtmlEncode(assetType));
                __w.Write("\">");
                // The link text uses the type name with its spaces kept.
                string typeName = System.Convert.ToString(row["AssetTypename"]);
                __w.Write(System.Web.HttpUtility.HtmlEncode(typeName));
                __w.Write("</a></td>\n                <td align=\"right\" width=\"50\" >");
                string total = System.Convert.ToString(row["Total"]);
                __w.Write(System.Web.HttpUtility.HtmlEncode(total));
                __w.Write("</td>\n            </tr>\n        ");
            }
            __w.Write("\n    </table>\n    ");
            // This calls Current() again instead of reusing currentUser.
            if (LS.User.Current().IsInRole(LS.Enums.Permission.Config)) {
                __w.Write("<div style=\"float:right\"><a href=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("Configuration/AssetMapping/\" class=\"sml\">config</a></div>");
            }
            __w.Write("\n</div>");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.widgets_assetoverview_aspx.__fileDependencies);
            // ValidateInput makes request validation run when the form, query string or cookies
            // are later read.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 1654595560;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
