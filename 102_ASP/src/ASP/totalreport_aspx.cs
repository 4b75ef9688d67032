/*
 * Page class for the total report, built on Totalreport, with the same one-time static dependency
 * setup as the asset uptime page. FrameworkInitialize configures UTF-8 encoding, turns off view
 * state and event validation, and initialises culture. It then attaches the dependencies and turns
 * on request validation. Unlike the uptime page, it registers no render delegate.
 */
#pragma warning disable 1591

namespace ASP {
    /// <summary>
    ///totalreport_aspx 的继承类
    ///</summary>
    public class totalreport_aspx : global::Totalreport, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by all instances; set after the first construction so the dependency list is
        /// built only once.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public totalreport_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/totalreport.aspx";
            if ((global::ASP.totalreport_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/totalreport.aspx";
                dependencies[1] = "~/totalreport.aspx.cs";
                global::ASP.totalreport_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.totalreport_aspx.@__initialized = true;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.totalreport_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.totalreport_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed constant for this page type.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 5381;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
