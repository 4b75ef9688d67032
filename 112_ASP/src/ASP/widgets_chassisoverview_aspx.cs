/*
 * Renders the chassis overview widget entirely within its render method, with no code-behind or
 * form. The method sets no-cache headers, requires the login permission and reads the web50chassis
 * result set. It then writes one entry per row: a small image, a link to the chassis report and
 * the row's Total. Session state is read-only here, and automatic Page_* event wiring is turned
 * off.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    public class widgets_chassisoverview_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructor run so the single-file dependency list is built once and
        /// shared through __fileDependencies.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_chassisoverview_aspx() {
            this.AppRelativeVirtualPath = "~/Widgets/ChassisOverview.aspx";
            if ((global::ASP.widgets_chassisoverview_aspx.@__initialized == false)) {
                string[] dependencies;
                dependencies = new string[1];
                dependencies[0] = "~/Widgets/ChassisOverview.aspx";
                global::ASP.widgets_chassisoverview_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.widgets_chassisoverview_aspx.@__initialized = true;
            }
        }


        /// <summary>
        /// Typed access to the request's profile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        /// Returning false stops Page_* methods from being wired automatically, so all work happens
        /// during rendering.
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
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(widgets_chassisoverview_aspx @__ctrl) {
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
// The permission check runs before the query, so data is read only after it passes.
LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.login);
System.Data.DataTable dt = LS.DB.ExecuteObject("web50chassis");
        @__w.Write("\n<div class=\"dragbox-content\">\n    ");
   
        // With zero rows, only the empty container div is written.
        if (dt.Rows.Count != 0) {
    
           foreach (System.Data.DataRow dr in dt.Rows) { 
        @__w.Write("\n            <div style=\"float: left;padding-left:2px;padding-right:4px;\">\n                <img src=\"");
        @__w.Write(LS.General.PathPrefix());
        @__w.Write("images/");
        @__w.Write(HttpUtility.HtmlEncode(dr["image"]));
        @__w.Write("\" width=\"10\" height=\"10\" />\n                ");
   // Rows whose chassis is "not scanned" in any letter case get a fixed link that passes
   // chassis=0.
   if (dr["chassis"].ToString().ToLowerInvariant() == "not scanned") { 
        @__w.Write("<a href=\"");
        @__w.Write(LS.General.PathPrefix());
        @__w.Write("Report/report.aspx?det=Web50GetChassis&amp;@chassis=0&amp;title=Computers with chassis not scanned\">Not scanned</a>");
   } else {  
        @__w.Write("<a href=\"");
        @__w.Write(LS.General.PathPrefix());
        @__w.Write("Report/report.aspx?det=Web50GetChassis&amp;@chassis=");
        // The chassistype value becomes the report parameter, and the chassis name goes
        // URL-encoded into the title. For example, "Docking Station" becomes Docking+Station.
        @__w.Write(HttpUtility.HtmlEncode(dr["chassistype"]));
        @__w.Write("&amp;title=Computers with chassis ");
        @__w.Write(HttpUtility.UrlEncode(dr["chassis"].ToString()));
        @__w.Write("\">");
        @__w.Write(HttpUtility.HtmlEncode(dr["chassis"]));
        @__w.Write("</a>\n                ");
   } 
        @__w.Write(": <b>");
        // Total is written in bold after the link.
        @__w.Write(HttpUtility.HtmlEncode(dr["Total"]));
        @__w.Write("</b>\n            </div>\n        ");
   } 
   } 
        @__w.Write("\n</div>");
   
        
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.widgets_chassisoverview_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1225848638;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
