/*
 * Serves the navigation-bar stylesheet as a page request. The constructor records the page's own
 * source file as a dependency, once per type. FrameworkInitialize then installs a render delegate
 * and attaches that dependency. Rendering sets a text/css content type and a one-week expiry, then
 * streams fixed CSS text. The only values that change are three image URLs for the menu search
 * box, each built by writing LS.General.PathPrefix() in front of an images path. No controls or
 * events take part, so the response body is exactly the sequence of writes in the render method.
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
    /// Implementing IReadOnlySessionState gives the request read access to session state without
    /// taking the exclusive session lock, so stylesheet requests do not queue behind other requests
    /// of the same session.
    /// </summary>
    public class css_navbar_css_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Becomes true after the first constructor call has filled __fileDependencies, so later
        /// instances skip building the list.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Dependency object built from the page's own virtual path. It is shared by all instances
        /// of this type and attached to each one in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Runs for every request instance. It always sets the virtual path, but builds the
        /// dependency list only while __initialized is still false.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public css_navbar_css_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/css/NavBar.css.aspx";
            if ((ASP.css_navbar_css_aspx.@__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/css/NavBar.css.aspx";
                // The flag is set only after this assignment succeeds, so if
                // GetWrappedFileDependencies throws, the next instance tries again.
                ASP.css_navbar_css_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.css_navbar_css_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Casts the context profile to DefaultProfile; a profile of any other type makes this
        /// getter throw InvalidCastException.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false stops ASP.NET from binding Page_Load-style methods by name, so only the
        /// render delegate produces output.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Same cast pattern for the application object; it throws if the running application
        /// instance is not a global_asax.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Called from FrameworkInitialize. It sets the page options first and then replaces normal
        /// child rendering with __Render__control1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.css_navbar_css_aspx @__ctrl) {
            this.ResponseEncoding = "utf-8";
            // The output holds no form, so view state and event validation have nothing to work on
            // and are switched off.
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            this.InitializeCulture();
            // Once a render delegate is set, rendering this page calls __Render__control1 with the
            // output writer instead of rendering child controls.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The content type is set before any CSS is written, so the browser treats the body as
            // a stylesheet rather than as HTML.
            System.Web.HttpContext.Current.Response.AddHeader("Content-Type", "text/css");
            // HttpResponse.Expires is measured in minutes, so 10080 is 7 × 24 × 60, or one week of
            // client caching. Browsers holding a cached copy may not see CSS edits until that week
            // runs out.
            Response.Expires = 10080;
            
            // Written verbatim: rules for the top menu, its dropdown popup, the left and right
            // columns, and the search box. The string stops just after the opening url(' of the
            // search field background, and the next write supplies the path prefix.
            @__w.Write("\n\n.navmenu {\n    list-style-type: none;\n    width: 100%;\n    display: block;\n    outline: 0 none;\n    padding: 0;\n    margin-top: 0px;\n    position: relative;\n}\n\n.maindropdown {\n    float: left;\n    margin: 0px;\n    display: block;\n    padding-left:0px;\n    padding-right:0px;\n    position:relative;\n    z-index:1000;\n}\n\n.maindropdown .wspan {\n    font-family: \'Inter\';\n    font-style: normal;\n    font-weight: 400;\n    color: var(--global-neutral-90);\n    height: 20px;\n    display: inline-block;\n    border-radius: 2px;\n    margin: 6px 12px 4px 12px;\n    padding: 0px 8px;\n    line-height: 20px;\n    user-select: none;\n}\n\n.maindropdown .wspan * {\n    float: left;\n}\n\n.maindropdown > a {\n    text-decoration: none !important;\n    display: inline-block;\n}\n\n.maindropdown > a:hover .wspan {\n    background: var(--global-neutral-30);\n}\n\n.maindropdown .wspan img {\n    margin-right: 8px;\n    margin-top: 4px;\n}\n\n.maindropdown .wspan:hover {\n    text-decoration: none !important;\n}\n\n.newMenuItem {\n    float: right;\n    color: var(--global-cyan-60);\n}\n\n.wspan .newMenuItem {\n    margin-left: 8px;\n}\n\n.cloudMenuItem {\n    float: right;\n}\n\n.wspan .cloudMenuItem {\n    margin-left: 8px;\n}\n\n/* Menu popup */\n\n.menubox {\n    display: none;\n    position: fixed;\n    z-index: 2000;\n    outline: 0 none;\n    overflow: hidden;\n    top: 0;\n    padding: 0px;\n    background: var(--global-white-100);\n    border: 1px solid var(--global-neutral-30);\n    box-shadow: 0px 4px 25px rgba(176, 178, 181, 0.25);\n    border-radius: 6px;\n    font-family: \'Inter\';\n    font-style: normal;\n    font-weight: normal;\n    font-size: 12px;\n    color: var(--global-neutral-90);\n    line-height: 100%;\n    font-feature-settings: \'salt\' on;\n    user-select: none;\n    line-height: 100%;\n}\n\n.menubox a * {\n    pointer-events: none;\n}\n\n.menubox .left-navbar-column {\n    padding: 8px 0px 16px 16px;\n    width: 226px;\n    vertical-align: top;\n}\n\n.navbar-frames-holder {\n    overflow-x: hidden;\n    overflow-y: auto;\n}\n\n.navbar-frame {\n    display: flex;\n    flex-direction: column;\n    align-items: flex-start;\n    padding: 8px 16px 0px 0px;\n    gap: 2px;\n    width: 226px;\n    flex: none;\n    flex-grow: 0;\n}\n\n.navbar-frame > span {\n    display: flex;\n    flex-direction: row;\n    align-items: center;\n    padding: 0px 8px;\n    gap: 19px;\n    height: 20px;\n    flex: none;\n    order: 0;\n    flex-grow: 0;\n    font-weight: 600;\n}\n\n.navbar-link > a, .navbar-frame > a {\n    font-weight: 400;\n    color: var(--global-neutral-90);\n    text-decoration: none;\n    border-radius: 4px;\n    width: 210px;\n    padding: 4px 8px;\n    height: 16px;\n    display: block;\n    border-radius: 4px;\n    cursor: pointer;\n}\n\n.menubox .inactive-link a {\n    color: var(--global-neutral-60);\n    cursor: default;\n}\n\n.navbar-frame > a {\n    font-weight: 600;\n}\n\n.navbar-link:not(.inactive-link) > a:hover, .navbar-frame > a:hover, .navbar-frame > a.active {\n    background: var(--global-neutral-30);\n}\n\n.navbar-link > a td:first-child {\n    width: 16px;\n}\n\n.navbar-link > a td:nth-child(2) {\n    width: 100%;\n    max-width: 130px;\n    word-wrap: break-word;\n    overflow: hidden;\n    text-overflow: ellipsis;\n    height: 16px;\n}\n\n.navbar-frame .navigation-amount {\n    text-align: right;\n    font-weight: 400;\n    color: var(--global-neutral-80);\n}\n\n.left-navbar-column td:first-child img, .right-navbar-column td:first-child img {\n    margin-right: 8px;\n    margin-top: 0px;\n}\n\n.navbar-frame > a td:first-child {\n    width: 100%;\n    max-width: 160px;\n    word-wrap: break-word;\n    overflow: hidden;\n    text-overflow: ellipsis;\n    height: 16px;\n}\n\n.navbar-frame > a td:nth-child(3) img {\n    margin-left: 10px;\n}\n\n@-moz-document url-prefix() {\n    .navbar-frame > a td:nth-child(3) img {\n        margin-top: 1px;\n    }\n}\n\n/* Right-column */\n\n.right-navbar-column {\n    vertical-align: top;\n    width: 226px;\n    border-left: 1px solid var(--global-neutral-60);\n    display: none;\n    padding: 8px 0px 16px 16px;\n    background: var(--global-white-100);\n}\n\n.right-navbar-column > div {\n    overflow-x: hidden;\n    overflow-y: scroll;\n    padding-right: 16px;\n}\n\n.navigation-popup-list .navbar-link a.selected {\n    background: var(--global-neutral-30);\n}\n\n/* Search */\n\n.menubox .navbar-search {\n    display: flex;\n    flex-direction: row;\n    align-items: center;\n    padding: 4px 4px 4px 30px;\n    width: 220px;\n    height: 32px;\n    border: 1px solid var(--global-neutral-60);\n    box-sizing: border-box;\n    border-radius: 6px;\n    flex: none;\n    flex-grow: 0;\n    order: 0;\n    flex-grow: 0;\n    margin: 8px 0px 16px 0px;\n    background: #ffffff url(\'");
            
#line 327 "C:\inetpub\wwwroot\css\NavBar.css.aspx"
            // PathPrefix is written raw and is followed directly by images/search12.png, so it
            // must end with a path separator. For example, a prefix of /app/ gives
            // /app/images/search12.png, while /app would give /appimages/search12.png.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Closes the default background rule and opens the focused-state rule, which swaps in
            // the dark search icon.
            @__w.Write("images/search12.png\') no-repeat scroll left 10px center;\n    outline: none;\n}\n\n.menubox .navbar-search:focus {\n    border: 1px solid var(--global-cyan-50);\n    background: #ffffff url(\'");
            
#line 331 "C:\inetpub\wwwroot\css\NavBar.css.aspx"
            // Same prefix as before, so the focused icon resolves against the same base path as
            // the default one.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // The hover state uses the same dark icon as focus; its URL is again completed by the
            // next prefix write.
            @__w.Write("images/search12-dark.png\') no-repeat scroll left 10px center;\n}\n\n.menubox .navbar-search:hover {\n    background: #ffffff url(\'");
            
#line 334 "C:\inetpub\wwwroot\css\NavBar.css.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // The remaining rules are static: placeholder colours for each state, the search error
            // label, the highlight for new items, and scrollbar styling for WebKit and Firefox.
            @__w.Write("images/search12-dark.png\') no-repeat scroll left 10px center;\n}\n\n.menubox .navbar-search::placeholder {\n    color: var(--global-neutral-60);\n}\n\n.menubox .navbar-search:hover::placeholder {\n    color: var(--global-neutral-90);\n}\n\n.menubox .navbar-search:focus::placeholder {\n    color: var(--global-neutral-100);\n}\n\n.left-navbar-column .navbar-search {\n    margin-bottom: 0px;\n}\n\n.navbar-search-label {\n    display: none;\n    padding: 3px 5px;\n    color: #ff0000;\n    position: absolute;\n    top: 80px;\n    left: 40px;\n    background-color: #ffffff;\n    border: solid 1px #cccccc;\n    border-radius: 3px;\n    box-shadow: 1px 1px 1px #aaa;\n    height: 16px;\n    line-height: 100%;\n}\n\n.cloudInfo .wspan, a.is-new {\n    background: var(--global-blue-10);\n}\n\n/* Scrollbar visibility fix */\n\n@-moz-document url-prefix() {\n    .right-navbar-column > div {\n        overflow-y: auto;\n    }\n}\n\n.menubox div {\n    scrollbar-width: thin;\n}\n\n.menubox ::-webkit-scrollbar {\n    -webkit-appearance: none;\n    width: 10px;\n}\n\n.menubox ::-webkit-scrollbar-thumb {\n    border-radius: 5px;\n    background-color: rgba(0,0,0,.5);\n    -webkit-box-shadow: 0 0 1px rgba(255,255,255,.5);\n}\n");
        }
        
        /// <summary>
        /// Order matters here. The base setup runs first, then the control tree installs the render
        /// delegate, and only then is the shared dependency attached. That last step relies on the
        /// constructor having already filled __fileDependencies.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.css_navbar_css_aspx.@__fileDependencies);
        }
        
        /// <summary>
        /// Returns a fixed literal; nothing in the class feeds into the value.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 369184611;
        }
        
        /// <summary>
        /// Passes straight to Page.ProcessRequest, whose lifecycle ends in the render delegate.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
