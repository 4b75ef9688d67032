/*
 * Renders an admin-only HTML widget that lists how many active assets run each operating system
 * name and version. The constructor records the page's file dependency once in static fields.
 * FrameworkInitialize then applies page settings and installs __Render__control1 as the render
 * routine. That routine sends no-cache headers, runs the permission check, queries grouped counts
 * and writes one floated block per row. Each block links to a report page, passing the OS name and
 * version both in a readable title and as @OS and @version parameters, and an empty result writes
 * nothing.
 */
namespace ASP {
    #line 1 "/Windows10OS.aspx"
    using System;
    
    #line default
    #line hidden
    
    #line 7 "/Windows10OS.aspx"
    
    #line default
    #line hidden
    using System.Data;
    using System.Diagnostics;
    
    #line 13 "/Windows10OS.aspx"
    
    #line default
    #line hidden
    
    #line 11 "/Windows10OS.aspx"
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using LS;
    
    #line default
    #line hidden
    
    public class widgets_windows10os_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set after the first constructor call, so the dependency list is built once per
        /// application domain rather than once per request.
        /// </summary>
        private static bool __initialized;

        /// <summary>
        /// Wrapped dependency list shared by every instance; FrameworkInitialize attaches it to
        /// each page so that changes to the listed .aspx file are tracked.
        /// </summary>
        private static object __fileDependencies;
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_windows10os_aspx() {
            this.AppRelativeVirtualPath = "~/Widgets/Windows10OS.aspx";
            if ((widgets_windows10os_aspx.__initialized == false)) {
                string[] dependencies;
                dependencies = new string[1];
                dependencies[0] = "~/Widgets/Windows10OS.aspx";
                widgets_windows10os_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                widgets_windows10os_aspx.__initialized = true;
            }
        }

        /// <summary>
        /// Typed view of the request's profile; the cast throws if the configured profile is of
        /// another type.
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
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(widgets_windows10os_aspx __ctrl) {
            
            #line 1 "/Windows10OS.aspx"
            // Settings are applied while the control tree is built, before request processing;
            // view state and event validation are turned off because the output contains no form
            // controls.
            this.ContentType = "text/html";
            this.ResponseEncoding = "utf-8";
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            this.InitializeCulture();
            
            #line default
            #line hidden
            // Replaces normal child-control rendering with __Render__control1, so the whole
            // response body comes from that method.
            this.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 1 "/Windows10OS.aspx"
            
            // The three headers together stop browsers and proxies from reusing a cached copy; an
            // Expires value of -1 marks the response as already expired.
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;
            
            // Runs before the query, so whatever this check does for non-admins happens before any
            // database access.
            LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Admin);
            
            // Counts assets with Assettype -1 and State 1 per OS name and version. The inner joins
            // drop assets that have no custom row or no matching OScode. COALESCE turns null names
            // and versions into empty strings and a missing image into ten10.png. For example,
            // three active assets that share one OScode and version produce one row with Total 3.
            System.Data.DataTable dataTbl = LS.DB.ExecuteDataset(@"SELECT COALESCE (tsysOS.OSname, '') AS winOSname,COALESCE(tblAssets.Version, '') AS OS, COALESCE (tsysOS.Image, 'ten10.png') AS image,
        COUNT(tblAssets.AssetID) AS Total FROM tblAssets 
        INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID 
        INNER JOIN tsysOS ON tsysOS.OScode = tblassets.OScode WHERE (tblAssets.Assettype = - 1) 
        AND (tblAssetCustom.State = 1) 
		GROUP BY COALESCE (tsysOS.OSname, ''), COALESCE(tblAssets.Version, ''), image");
            
            #line default
            #line hidden
            
            #line 30 "/Windows10OS.aspx"
            // With zero rows the method writes nothing at all, not even the outer table.
            if ((dataTbl.Rows.Count != 0)) {
                
                #line default
                #line hidden
                __w.Write("\n    <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\n        <tr>\n            <td>\n                <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n                    <tr>\n                        <td>\n                        ");
                
                #line 39 "/Windows10OS.aspx"
                // Each result row becomes one 200px floated block made of an icon, the report
                // link, a colon separator and the count.
                foreach (DataRow row in dataTbl.Rows) {
                    
                    #line default
                    #line hidden
                    __w.Write("\n                                <div style=\"width: 200px; float:left; white-space: nowrap; margin-right: 10px;\">\n                                    <img src=\"");
                    
                    #line 42 "/Windows10OS.aspx"
                    __w.Write(LS.General.PathPrefix());
                    
                    #line default
                    #line hidden
                    __w.Write("images/");
                    
                    #line 42 "/Windows10OS.aspx"
                    // The image file name is HTML-encoded because it is written inside the src
                    // attribute.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["image"]));
                    
                    #line default
                    #line hidden
                    __w.Write("\" width=\"10\" height=\"10\" hspace=\"2\" vspace=\"2\" style=\"float: left;\" />\n                                    <a style=\"float: left;\" href=\"");
                    
                    #line 43 "/Windows10OS.aspx"
                    __w.Write(LS.General.PathPrefix());
                    
                    #line default
                    #line hidden
                    // Inside an HTML attribute the browser reads &amp; as a literal &, so the
                    // report page receives ordinary query separators.
                    __w.Write("Report/report.aspx?det=Web50GetOSVersion&amp;title=");
                    
                    #line 43 "/Windows10OS.aspx"
                    // The title is made of URL-encoded pieces joined with literal %20. For name
                    // Windows 10 and version 1909 it becomes
                    // Windows+10%20computers%20with%20version%201909, which decodes to Windows 10
                    // computers with version 1909.
                    __w.Write(System.Web.HttpUtility.UrlEncode(row["winOSname"].ToString()));
                    
                    #line default
                    #line hidden
                    __w.Write("%20computers%20");
                    
                    #line 43 "/Windows10OS.aspx"
                    // The version phrase is added to the title only when the version is non-empty;
                    // an empty version leaves the title ending in computers followed by a trailing
                    // space.
                    if (!string.IsNullOrEmpty(row["OS"].ToString())) {
                        
                        #line 43 "/Windows10OS.aspx"
                        __w.Write("with%20version%20");
                        
                        #line 43 "/Windows10OS.aspx"
                        __w.Write(System.Web.HttpUtility.UrlEncode(row["OS"].ToString()));
                        
                        #line 43 "/Windows10OS.aspx"
                    }
                    
                    #line default
                    #line hidden
                    // Unlike the version part of the title, @OS and @version are always sent, and
                    // an empty version yields an empty @version value.
                    __w.Write("&amp;@OS=");
                    
                    #line 43 "/Windows10OS.aspx"
                    __w.Write(System.Web.HttpUtility.UrlEncode(row["winOSname"].ToString()));
                    
                    #line default
                    #line hidden
                    __w.Write("&amp;@version=");
                    
                    #line 43 "/Windows10OS.aspx"
                    __w.Write(System.Web.HttpUtility.UrlEncode(row["OS"].ToString()));
                    
                    #line default
                    #line hidden
                    __w.Write("\">\n                                        ");
                    
                    #line 44 "/Windows10OS.aspx"
                    // The link text is the name and a space, then the version in parentheses when
                    // one is present, for example Windows 10 followed by (1909).
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["winOSName"]));
                    
                    #line default
                    #line hidden
                    __w.Write(" ");
                    
                    #line 44 "/Windows10OS.aspx"
                    if (!string.IsNullOrEmpty(row["OS"].ToString())) {
                        
                        #line 44 "/Windows10OS.aspx"
                        __w.Write(" (");
                        
                        #line 44 "/Windows10OS.aspx"
                        __w.Write(System.Web.HttpUtility.HtmlEncode(row["OS"]));
                        
                        #line 44 "/Windows10OS.aspx"
                        __w.Write(") ");
                        
                        #line 44 "/Windows10OS.aspx"
                    }
                    
                    #line default
                    #line hidden
                    __w.Write("\n                                    </a>\n                                    <span style=\"float: left;\">&nbsp;:&nbsp;</span>\n                                    <b style=\"float: right;\">");
                    
                    #line 46 "/Windows10OS.aspx"
                    // Total is the per-group asset count produced by COUNT in the query.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["Total"]));
                    
                    #line default
                    #line hidden
                    __w.Write("</b>&nbsp;\n                                </div>\n                            ");
                    
                    #line 48 "/Windows10OS.aspx"
                }
                
                #line default
                #line hidden
                __w.Write("\n                        </td>\n                    </tr>\n                </table>\n            </td>\n        </tr>\n    </table>\n");
                
                #line 53 "/Windows10OS.aspx"
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base setup runs first, then the page settings and render delegate are installed,
            // and only then are the shared file dependencies attached.
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(widgets_windows10os_aspx.__fileDependencies);
            // Turns on request validation, so later reads of form, query string and cookie values
            // are checked for markup-like input.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Fixed value identifying this page type; it does not change between requests.
            return -2139407452;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
