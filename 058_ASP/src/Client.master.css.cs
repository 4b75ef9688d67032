/*
 * Serves a CSS stylesheet through the ASP.NET page pipeline. Each request runs the render method,
 * which sets a text/css header and a seven-day expiry, writes a fixed block of layout rules, and
 * then writes one of two rule sets chosen by the customheader request value. The constructor fills
 * the static dependency list, FrameworkInitialize registers that list and installs the render
 * method, and ProcessRequest hands the request to the base page.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    public class css_client_master_css_aspx : global::System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructor run so that later instances reuse __fileDependencies
        /// instead of rebuilding it.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Shared by every instance and read in FrameworkInitialize, so the constructor must fill
        /// it before the page initialises.
        /// </summary>
        private static object @__fileDependencies;

        [global::System.Diagnostics.DebuggerNonUserCode()]
        public css_client_master_css_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/css/Client.master.css.aspx";
            if ((ASP.css_client_master_css_aspx.@__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/css/Client.master.css.aspx";
                ASP.css_client_master_css_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.css_client_master_css_aspx.@__initialized = true;
            }
        }
        
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false stops page event handlers such as Page_Load from being wired by name, so
        /// all output comes from the render delegate.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Runs from FrameworkInitialize. Its last step replaces child-control rendering with
        /// __Render__control1, so the response holds only what that method writes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(ASP.css_client_master_css_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control1));
        }

        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            // Without this header the body would not be sent as text/css, and browsers could
            // refuse it as a stylesheet.
            global::System.Web.HttpContext.Current.Response.AddHeader("Content-Type", "text/css");
            
            #line 2 "..\..\css\Client.master.css.aspx"

   // Expires is measured in minutes: 1440 * 7 = 10080 minutes, so clients may cache the sheet for
   // seven days.
   Response.Expires = 1440*7;

#line default
#line hidden
            @__w.Write("\n\n#Maincontent {margin-top: 71px;}\n#navLeft {top:78px;}\n#userdetailsdiv" +
                    " {top: 43px;}\n.navmenu .stippel {white-space: nowrap;}\n.lb-close img {disp" +
                    "lay: none;}\n\n#userdetails \n{\n    margin-left: 5px; \n    margin-top: -5p" +
                    "x; \n    float: left; \n    padding: 2px 7px; \n    background: #535353;\n   " +
                    " border-color: #333333;\n    text-shadow: none;         \n}\n#userdetails s" +
                    "pan \n{\n    color: #98BCDA;   \n}\n.notificationhistoryid \n{\n    displ" +
                    "ay: none;   \n}\n\n#MainContent_hdmenubar {\n    z-index: 100;\n    backg" +
                    "round-color: #ffffff;\n}\n\n");
            
            #line 37 "..\..\css\Client.master.css.aspx"
 // The request indexer searches the query string, form, cookies and server variables. A missing
 // key gives null, which is not "1", so only an explicit 1 selects the custom-header rules.
 if (Request["customheader"] == "1") { 
            
            #line default
            #line hidden
            @__w.Write("\n    .grtop {height: ");
            
            #line 38 "..\..\css\Client.master.css.aspx"
// Writes the menu height plus 27, HTML-encoded. For example, a menu height of 50 produces "height:
// 77px;".
@__w.Write(global::System.Web.HttpUtility.HtmlEncode(LS.General.GetMenuHeight() + 27));

#line default
#line hidden
            @__w.Write("px;} \n\n    #hdlogo \n    {\n        float: left;   \n    }\n        \n " +
                    "   #hdlogo img \n    {\n        max-height: 70px; \n        padding-left: 3" +
                    "px; \n        padding-top: 3px;   \n    }\n        \n    #hdtitle \n    {" +
                    "\n        font-size: 24px;\n        float: left;\n        margin-left: 10px" +
                    ";\n        margin-top: 20px;  \n    }\n");
            
            #line 54 "..\..\css\Client.master.css.aspx"
} 
            
            #line default
            #line hidden
            
            #line 55 "..\..\css\Client.master.css.aspx"
 else { 
            
            #line default
            #line hidden
            // Default branch: a fixed 40px top bar, plus hover and option styles that the
            // custom-header branch does not write.
            @__w.Write("\n    .grtop {height: 40px;} \n    #userdetails:hover \n    {\n        ba" +
                    "ckground: #575757;\n    }\n    .snoozeselect option {\n        margin-left: " +
                    "3px;\n        padding: 0px;\n    }\n");
            
            #line 66 "..\..\css\Client.master.css.aspx"
}
            
            #line default
            #line hidden
        }

        /// <summary>
        /// Base setup runs first, then the render delegate is installed, then the dependencies
        /// stored by the constructor are attached.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.css_client_master_css_aspx.@__fileDependencies);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 369184611;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
