/*
 * Renders the ~/Cache/Default.aspx page inside ~/Cache/Cache.master with no output of its own,
 * since its ContentPlaceHolder1 content holds only a newline literal. The constructor fills a
 * shared file dependency list once per type. FrameworkInitialize builds the control tree, attaches
 * that list and enables request validation.
 */
#pragma warning disable 1591

namespace ASP {
    using System.Web;
    using System.Web.Caching;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    public class cache_default_aspx : global::Cache_Default, System.Web.IHttpHandler {

        private static bool @__initialized;

        /// <summary>
        /// Shared by all instances and filled by the first constructor that finds the flag false.
        /// </summary>
        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public cache_default_aspx() {
            this.AppRelativeVirtualPath = "~/Cache/Default.aspx";
            if ((global::ASP.cache_default_aspx.@__initialized == false)) {
                string[] fileDependencies = new string[4];
                fileDependencies[0] = "~/Cache/Default.aspx";
                fileDependencies[1] = "~/Cache/Cache.master";
                fileDependencies[2] = "~/Cache/Cache.master.cs";
                fileDependencies[3] = "~/Cache/Default.aspx.cs";
                global::ASP.cache_default_aspx.@__fileDependencies = this.GetWrappedFileDependencies(fileDependencies);
                // Set after the field, so a throw while wrapping leaves the flag false and a later
                // construction retries.
                global::ASP.cache_default_aspx.@__initialized = true;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));

            // The content region gets a single literal child and no render delegate, so nothing
            // else is written there.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
        }

        /// <summary>
        ///BuildTree - 建置控制項結構。
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.cache_default_aspx @__ctrl) {
            // Title, master page and disabled view state are set before culture initialization and
            // template registration.
            @__ctrl.Title = "";
            @__ctrl.MasterPageFile = "~/Cache/Cache.master";
            @__ctrl.EnableViewState = false;

            this.InitializeCulture();

            // Stored for the master page, which calls __BuildControlContent1 when it creates
            // ContentPlaceHolder1.
            this.AddContentTemplate("ContentPlaceHolder1", new System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent1));

            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n\n"));
        }

        /// <summary>
        ///FrameworkInitialize 方法的常式程式碼
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Base setup runs before the tree is built, and validation then applies to request
            // data read afterwards.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.cache_default_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed constant shared with the other page classes here.
            return -1005266328;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
