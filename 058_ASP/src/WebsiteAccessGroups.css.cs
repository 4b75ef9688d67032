/*
 * Serves the stylesheet for the website access groups table through the same page flow. The
 * constructor prepares a shared file dependency once, FrameworkInitialize wires the render
 * delegate, and rendering writes text/css with a week of client caching. The rules give a
 * fixed-layout table and its separate header matching column widths, so both line up. Three image
 * URLs, for the filter search icon and the two sort indicators, are built by writing
 * LS.General.PathPrefix() in front of an images path.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    /// Read-only session state: session data is readable without the exclusive lock.
    /// </summary>
    public class css_websiteaccessgroups_css_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set once the shared dependency has been built, so only the first instance builds it.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the wrapped dependency for this page's file, reused by every instance.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Always sets the virtual path; it builds and stores the dependency only while the flag is
        /// false.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public css_websiteaccessgroups_css_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/css/WebsiteAccessGroups.css.aspx";
            if ((ASP.css_websiteaccessgroups_css_aspx.@__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/css/WebsiteAccessGroups.css.aspx";
                ASP.css_websiteaccessgroups_css_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.css_websiteaccessgroups_css_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Throws if the profile is not a DefaultProfile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// No Page_Load-style binding; only the render delegate writes output.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Throws if the application instance is not a global_asax.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Switches off view state and validation, then points rendering at __Render__control1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.css_websiteaccessgroups_css_aspx @__ctrl) {
            this.ResponseEncoding = "utf-8";
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Sets the content type and a 10080-minute, or seven-day, expiry before writing any CSS.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            System.Web.HttpContext.Current.Response.AddHeader("Content-Type", "text/css");
            Response.Expires = 10080;
            
            // The header filter field rule is left open after url(" so the prefix can be written
            // into it.
            @__w.Write("\n\n.websiteAccessGroupsTable, .fakeWebsiteAccessGroupsHeader {\n    margin-left: 5px;\n}\n\n.fakeWebsiteAccessGroupsHeader .filtercol {\n    width: 98%;\n    font-size: 10px;\n    border: #CCC solid 1px;\n    background: #FFF url(\"");
            
#line 26 "C:\inetpub\wwwroot\css\WebsiteAccessGroups.css.aspx"
            // Raw prefix followed directly by images/search.png, so it needs a trailing separator.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // The table and the header share per-column widths of 16px, 350px, 160px and 100px;
            // only the header's fifth column is 103px. The literal ends inside the descending sort
            // background URL.
            @__w.Write("images/search.png\") no-repeat right;\n}\n\n.fakeWebsiteAccessGroupsHeader, .websiteAccessGroupsTable {\n    table-layout: fixed;\n}\n\n.fakeWebsiteAccessGroupsHeader th.sortableTh {\n    cursor: pointer;\n}\n\n.fakeWebsiteAccessGroupsHeader select, .websiteAccessGroupsTable select {\n    width: 98%;\n}\n\n.websiteAccessGroupsTable tr td:first-child, .websiteAccessGroupsTable tr td:nth-child(2), .websiteAccessGroupsTable tr td:nth-child(6),\n.fakeWebsiteAccessGroupsHeader tr th:first-child, .fakeWebsiteAccessGroupsHeader tr th:nth-child(2), .fakeWebsiteAccessGroupsHeader tr th:nth-child(6) {\n    width: 16px;\n}\n\n.websiteAccessGroupsTable tr td:nth-child(4), .fakeWebsiteAccessGroupsHeader tr th:nth-child(4) {\n    width: 160px;\n}\n\n.websiteAccessGroupsTable tr td:nth-child(5), .fakeWebsiteAccessGroupsHeader tr th:nth-child(5) {\n    width: 100px;\n}\n\n.fakeWebsiteAccessGroupsHeader tr th:nth-child(5) {\n    width: 103px;\n}\n\n.websiteAccessGroupsTable tr td:nth-child(3), .fakeWebsiteAccessGroupsHeader tr th:nth-child(3) {\n    width: 350px;\n    max-width: 350px;\n    overflow: hidden;\n    text-overflow: ellipsis;\n    word-wrap: break-word;\n}\n\n.websiteAccessGroupsContainer {\n    overflow-x: hidden;\n    overflow-y: auto;\n    max-height: 500px;\n    min-height: 500px;\n    width: 710px;\n    border-bottom: 1px solid rgb(221, 221, 221);\n}\n\n.fakeWebsiteAccessGroupsHeader .sorting_desc {\n    background: url(\"");
            
#line 88 "C:\inetpub\wwwroot\css\WebsiteAccessGroups.css.aspx"
            // Prefix for the descending-sort header image.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/sort_asc.png\") no-repeat scroll right center transparent;\n}\n\n.fakeWebsiteAccessGroupsHeader .sorting_asc {\n    background: url(\"");
            
#line 92 "C:\inetpub\wwwroot\css\WebsiteAccessGroups.css.aspx"
            // Prefix for the ascending-sort header image; the final literal closes that rule and
            // adds the header gradient and the hidden helper class.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/sort_desc.png\") no-repeat scroll right center transparent;\n}\n\n.fakeWebsiteAccessGroupsHeader thead tr {\n    background: linear-gradient(to bottom, rgba(248,248,248,1) 0%,rgba(233,233,233,1) 100%);\n}\n\n.notshown {\n    visibility: hidden;\n}\n");
        }
        
        /// <summary>
        /// Base setup, then the render delegate, then the shared dependency, which the constructor
        /// must already have set.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.css_websiteaccessgroups_css_aspx.@__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // A fixed literal; nothing in the class feeds into it.
            return 369184611;
        }
        
        /// <summary>
        /// Passes straight to Page.ProcessRequest.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
