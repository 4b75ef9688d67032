/*
 * Serves the left navigation stylesheet through the page pipeline. Construction records the source
 * file as a dependency, FrameworkInitialize installs a render delegate, and rendering emits
 * text/css with a week-long expiry. Its widths are computed on every render from
 * LS.General.GetNavigationLeftWidth(), minus a fixed offset for each element. As a result, the
 * sidebar, its frames, links, label cells, zoom box and slider all follow one base value. Each
 * computed width is HTML-encoded and followed by a px literal.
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
    /// Session state is available read-only, so this request does not hold the exclusive session
    /// lock.
    /// </summary>
    public class css_navigation_css_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time construction of __fileDependencies; it flips to true after the first
        /// instance builds it.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Shared by every instance and attached in FrameworkInitialize, so it must be filled
        /// before that call.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Sets the virtual path on every instance; only the first instance, while the flag is
        /// false, builds the one-entry dependency list.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public css_navigation_css_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/css/Navigation.css.aspx";
            if ((ASP.css_navigation_css_aspx.@__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/css/Navigation.css.aspx";
                ASP.css_navigation_css_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.css_navigation_css_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Throws InvalidCastException if the context profile is not a DefaultProfile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// No name-based event binding, so nothing runs besides the render delegate.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Throws InvalidCastException if the application instance is not a global_asax.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Switches off view state and event validation, which a form-less stylesheet has no use
        /// for, and then routes rendering to __Render__control1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.css_navigation_css_aspx @__ctrl) {
            this.ResponseEncoding = "utf-8";
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// GetNavigationLeftWidth is called seven times per render, once for each computed value.
        /// If it changes between calls, the widths in one response can disagree.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            System.Web.HttpContext.Current.Response.AddHeader("Content-Type", "text/css");
            // A one-week cache in minutes. The computed widths are part of the cached body, so a
            // browser keeps the old widths for up to a week after the base width changes.
            Response.Expires = 10080;
            
            @__w.Write("\n\n#navigationLeft {\n    display: flex;\n    flex-direction: column;\n    align-items: flex-start;\n    padding: 0px 24px 16px 24px;\n    position: fixed;\n    width: ");
            // Example: a base width of 300 writes width: 260px for the fixed sidebar.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetNavigationLeftWidth() - 40));
            @__w.Write("px;\n    height: 100%;\n    background: var(--global-neutral-10);\n    flex: none;\n    order: 0;\n    flex-grow: 0;\n    margin: 0px 0px;\n    overflow-y: auto;\n    font-family: \'Inter\';\n    overflow-x: hidden;\n    font-style: normal;\n    font-size: 12px;\n    line-height: 100%;\n    font-feature-settings: \'salt\' on;\n    border-right: solid 3px var(--global-neutral-30);\n    z-index: 11;\n    user-select: none;\n}\n\n.navigation-frame {\n    display: flex;\n    flex-direction: column;\n    align-items: flex-start;\n    padding: 0px;\n    position: static;\n    width: ");
            // With a base of 300 the frames get 206px. If the base is smaller than an offset, the
            // width is negative, and browsers ignore a negative width declaration.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetNavigationLeftWidth() - 94));
            @__w.Write("px;\n    flex: none;\n    flex-grow: 0;\n    margin-top: 16px;\n}\n\n.navigation-frame .navigation-link {\n    display: flex;\n    flex-direction: column;\n    align-items: flex-start;\n    position: static;\n    flex: none;\n    flex-grow: 0;\n    \n}\n\n.navigation-frame .navigation-link:not(:last-child) {\n    margin-bottom: 2px;\n}\n\n.navigation-frame > span {\n    font-weight: 600;\n    margin-bottom: 8px;\n    padding-left: 8px;\n}\n\n.navigation-frame .navigation-link > a {\n    font-weight: 400;\n    color: var(--global-neutral-90); text-decoration: none;\n    padding: 4px 8px;\n    width: ");
            // Link anchors take the base minus 54, so a base of 300 gives 246px.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetNavigationLeftWidth() - 54));
            @__w.Write("px;\n    border-radius: 4px;\n    height: 16px;\n    line-height: 100%;\n}\n\n.navigation-frame .navigation-link > a td:first-child {\n    width: 16px;\n}\n\n.navigation-frame .navigation-link > a:not(.Button-sm) td:last-child {\n    width: 16px;\n}\n\n.navigation-frame .navigation-link > a:not(.Button-sm) td:nth-child(2) {\n    width: ");
            // The width here and the max-width on the next write both use an offset of 90, which
            // pins the label cell to one size; a base of 300 gives 210px for both.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetNavigationLeftWidth() - 90));
            @__w.Write("px;\n    max-width: ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetNavigationLeftWidth() - 90));
            @__w.Write("px;\n    word-wrap: break-word;\n    overflow: hidden;\n    text-overflow: ellipsis;\n    height: 16px;\n}\n\n.navigation-frame .navigation-link > a.Button-sm td:nth-child(2) {\n    height: 15px;\n}\n\n.navigation-frame td:first-child img {\n    margin-right: 8px;\n}\n\n.navigation-frame .navigation-link:not(.inactive-link) > a:not(.Button-sm):hover {\n    background: var(--global-neutral-30) !important;\n    color: var(--global-neutral-100);\n    text-decoration: none;\n}\n\n.navigation-frame .navigation-link:not(.inactive-link) .cloudInfo.is-new:not(.active) {\n    background: var(--global-blue-10);\n}\n\n.navigation-frame .navigation-link > a.active {\n    background: var(--global-neutral-30);\n    color: var(--global-neutral-100);\n    font-weight: 600;\n}\n\n.navigation-frame .navigation-link .left-menu-chevron:hover {\n    background-color: var(--global-white-100);\n}\n\n.navigation-frame .navigation-link .navigation-amount {\n    color: var(--global-neutral-60);\n    margin-left: 8px;\n}\n\n.navigation-frame .inactive-link a {\n    color: var(--global-neutral-60);\n}\n\n/* button */\n\n.navigation-frame .navigation-link a.Button-sm {\n    padding: 4px 8px;\n    background: var(--global-neutral-90);\n    border-radius: 4px;\n    color: var(--global-white-100);\n    width: auto;\n    font-size: 14px;\n}\n\n.navigation-frame .navigation-link a.Button-sm:hover {\n    background: var(--global-neutral-100);\n    color: var(--global-white-100);\n}\n\n/* zoom */\n\n.navigation-zoom {\n    padding: 16px;\n    background-color: var(--global-white-100);\n    width: ");
            // The zoom panel takes the base minus 70, so a base of 300 gives 230px.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetNavigationLeftWidth() - 70));
            @__w.Write("px;\n    font-weight: 600;\n}\n\n.navigation-zoom a {\n    font-weight: normal;\n}\n\n.navigation-zoom #restslider {\n    float: right;\n}\n\n.navigation-zoom #slider-range {\n    width: ");
            // The slider track takes the base minus 79, so a base of 300 gives 221px. The rest of
            // the text styles the slider parts and the fixed-position popup.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetNavigationLeftWidth() - 79));
            @__w.Write("px;\n    margin-top: 12px;\n    height: 2px;\n}\n\n.navigation-zoom #sliderdata {\n    background: var(--global-cyan-50);\n    border-radius: 100px;\n    width: 30px;\n    color: var(--global-white-100);\n    font-weight: normal;\n    font-weight: 500;\n    font-size: 10px;\n    line-height: 100%;\n    margin-top: 12px;\n    padding: 3px 4px;\n}\n\n.navigation-zoom .ui-slider-range {\n    background: var(--global-cyan-60);\n}\n\n.navigation-zoom .ui-slider-handle {\n    background: var(--global-cyan-60);\n    border-radius: 100px;\n    height: 12px;\n    width: 12px;\n    top: -6px;\n}\n\n/* popup */\n\n.navigation-popup {\n    display: none;\n    left: -999px;\n    position: fixed;\n    border: 1px solid var(--global-neutral-30);\n    background-color: var(--global-white-100);\n    padding: 16px;\n    z-index: 100;\n    border-radius: 6px;\n    box-shadow: 0px 4px 100px rgba(176, 178, 181, 0.25);\n    font-family: \'Inter\';\n    font-style: normal;\n    font-size: 12px;\n    line-height: 100%;\n    font-feature-settings: \'salt\' on;\n    max-height: 140px;\n    overflow-x: hidden;\n    overlow-y: auto;\n}\n\n.navigation-popup > a {\n    font-weight: 400;\n    color: var(--global-neutral-90); text-decoration: none;\n    padding: 5px 8px;\n    width: 150px;\n    border-radius: 4px;\n    display: block;\n    word-wrap: break-word;\n    overflow: hidden;\n    text-overflow: ellipsis;\n}\n\n.navigation-popup > a img {\n    margin-right: 8px;\n}\n\n.navigation-popup > a:hover {\n    background: var(--global-neutral-30);\n    color: var(--global-neutral-100);\n    text-decoration: none;\n}\n");
        }
        
        /// <summary>
        /// Base setup, then the render delegate, then the shared dependency; the last step needs
        /// the constructor to have run first.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.css_navigation_css_aspx.@__fileDependencies);
        }
        
        /// <summary>
        /// Returns a fixed literal; nothing in the class contributes to it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 2103191765;
        }
        
        /// <summary>
        /// Passes straight to the base Page pipeline.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
