/*
 * Renders a widget table of hardware vendors with an asset count for each, where every vendor
 * links to a report filtered by that vendor. The page derives directly from Page and writes all
 * its output from the render delegate set up while building its control tree. The database query
 * runs inside that delegate, after the no-cache headers are set and the permission check has run.
 * Session access is read-only and view state and event validation are off, so the response holds
 * only the table markup.
 */
namespace ASP
{
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.Profile;
    
    public class widgets_manufactureroverview_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__fileDependencies;
        
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false stops the page from wiring Page_Load-style methods to events by their
        /// names.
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
        public widgets_manufactureroverview_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Widgets/ManufacturerOverview.aspx";
            if ((widgets_manufactureroverview_aspx.@__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/Widgets/ManufacturerOverview.aspx";
                widgets_manufactureroverview_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                widgets_manufactureroverview_aspx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(widgets_manufactureroverview_aspx @__ctrl) {
            // The content type and UTF-8 encoding are fixed here, before any output is rendered.
            @__ctrl.ContentType = "text/html";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;

            // The permission check comes before the stored procedure call, so the query runs only
            // after the check has returned.
            LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.WebsiteNoGui);

            // The result must have Vendor and Total columns. Each row becomes one table row, and
            // an empty result leaves just the empty table.
            DataTable dtTypeOverview = LS.DB.ExecuteObject("web50manufactureroverview", true);
            
            @__w.Write("\n<div class=\"dragbox-content\">\n    <table class=\"widget2table\" width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n        ");
            
            foreach(DataRow dr in dtTypeOverview.Rows) {
                @__w.Write("\n            <tr>\n               <td width=\"20\" align=\"left\" ><img src=\"images/vendor.png\" width=\"16\" height=\"16\" hspace=\"2\" /></td>\n              <td align=\"left\" ><a href=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("Report/report.aspx?det=web50getbymanufacturer&amp;title=Assets from ");
                // The vendor appears URL-encoded both in the report title and as the @manufacturer
                // filter. A DBNull vendor converts to an empty string here, so its link filters on
                // an empty value.
                @__w.Write(HttpUtility.UrlEncode(dr["Vendor"].ToString()));
                @__w.Write("&amp;@manufacturer=");
                @__w.Write(HttpUtility.UrlEncode(dr["Vendor"].ToString()));
                @__w.Write("\">");
                // Empty vendor names, including DBNull, are shown as Unknown. Any other name is
                // HTML-encoded because it comes from the database.
                if(dr["Vendor"].ToString() != "")
                {
                    @__w.Write(HttpUtility.HtmlEncode(dr["Vendor"]));
                }
                else
                {
                    @__w.Write("Unknown");
                }
                @__w.Write("</a></td>\n                <td align=\"right\" width=\"50\" >");
                // Total is written as the column's value, converted to text and HTML-encoded.
                @__w.Write(HttpUtility.HtmlEncode(dr["Total"]));
                @__w.Write("</td>\n            </tr>\n        ");
            }
            
            @__w.Write("\n    </table>\n</div>");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            // The render delegate must be registered before the page renders, which is why the
            // control tree is built here, ahead of the dependency and validation setup.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(widgets_manufactureroverview_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -991234705;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
