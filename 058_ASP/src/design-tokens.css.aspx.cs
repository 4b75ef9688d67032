/*
 * Serves a stylesheet that declares the site's colour custom properties on :root and registers two
 * weights of the Inter font, with the font URLs built at request time. FrameworkInitialize builds
 * the control tree, which installs __Render__control1 as the render delegate. When the page
 * renders, that delegate sets the CSS content type and a one-week expiry, then writes fixed text
 * with the path prefix inserted into each font URL. The static fields hold a file dependency list
 * that the first instance builds and every later instance reuses.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.Adapters;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.MobileControls;
    using System.Web.UI.MobileControls.Adapters;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.WebControls.Adapters;
    /// <summary>
    /// IReadOnlySessionState gives the handler read-only session access, so it does not take the
    /// exclusive session lock and a stylesheet request does not wait behind a page request from the
    /// same session.
    /// </summary>
    public class css_design_tokens_css_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Both fields are static and shared by every instance: the first constructor call sets
        /// this flag after filling __fileDependencies, and later calls skip that work.
        /// </summary>
        static bool __initialized;
        
        static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public css_design_tokens_css_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/css/design-tokens.css.aspx";
            if ((ASP.css_design_tokens_css_aspx.__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/css/design-tokens.css.aspx";
                ASP.css_design_tokens_css_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.css_design_tokens_css_aspx.__initialized = true;
            }
        }
        
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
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
        private void __BuildControlTree(css_design_tokens_css_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        private void __Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control @parameterContainer) {
            HttpContext.Current.Response.AddHeader("Content-Type", "text/css");
            
            // Expires is in minutes: 10080 / 60 / 24 = 7, so clients may reuse the stylesheet for
            // seven days.
            Response.Expires = 10080;
            
            // Any stylesheet on the same page can read each :root property as var(--name). The
            // text stops partway through the first url( so the prefix can be written next.
            @__w.Write("\n\n:root {\n    /* ***** Colors ***** */\n\n    --global-blue-10: #D6EBF6;\n    --gl" +
                    "obal-cyan-10: #e5f6ff;\n    --global-cyan-20: #bae6ff;\n    --global-cyan-50: #1192" +
                    "e8;\n    --global-cyan-60: #0072c3;\n    --global-neutral-10: #f7f7f7;\n    -" +
                    "-global-neutral-20: #efefef;\n    --global-neutral-30: #e9e9e9;\n    --global-" +
                    "neutral-40: #E4E4E4;\n    --global-neutral-60: #b0b2b5;\n    --global-neutral-80:" +
                    " #61656b;\n    --global-neutral-90: #393e46;\n    --global-neutral-100: #22283" +
                    "1;\n    --global-orange-10: #ffe8cc;\n    --global-orange-40: #ffa133;\n    --" +
                    "global-orange-50-base: #ff8a00;\n    --global-red-50-base: #ff5f3d;\n    --globa" +
                    "l-white-100: #fff;\n}\n\n/* ***** Fonts ***** */\n\n@font-face {\n    font-fa" +
                    "mily: Inter;\n    src: local(Inter-Regular), url(");
            
            // No separator is written between this value and "fonts/", so any slash has to come
            // from the value returned here. The browser tries local() before this URL.
            __w.Write(LS.General.PathPrefix());
            
            @__w.Write("fonts/Inter-Regular.ttf) format(\"truetype\");\n    font-weight: normal;\n    fon" +
                    "t-style: normal;\n    font-stretch: normal;\n}\n@font-face {\n    font-family: I" +
                    "nter;\n    src: local(Inter-SemiBold), url(");
            
            __w.Write(LS.General.PathPrefix());
            
            // Both faces use the family name Inter, so the browser takes this file for weight 600
            // and the previous one for normal weight.
            @__w.Write("fonts/Inter-SemiBold.ttf) format(\"truetype\");\n    font-weight: 600;\n    font-" +
                    "style: normal;\n    font-stretch: normal;\n}\n\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // __BuildControlTree selects UTF-8, turns off view state and event validation, and
            // makes __Render__control1 the sole source of output.
            this.__BuildControlTree(this);
            // Uses the list the constructor stored in the static field; the constructor always
            // runs before this method, so the list is already set.
            this.AddWrappedFileDependencies(ASP.css_design_tokens_css_aspx.__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1252864441;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
