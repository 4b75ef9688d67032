/*
 * Serves the comprep.aspx page inside the asset.master layout: it writes a link to a printable
 * report, then embeds that report page for the asset named by the assetid query value. The
 * constructor builds the list of files the page depends on once per type, and FrameworkInitialize
 * attaches that list to every instance. FrameworkInitialize also builds the control tree, which
 * fills the 'assethead' slot with a newline and wires the 'assetdetail' slot to __RenderContent2.
 * As a result, the permission check, the link markup and the embedded report are all produced only
 * when that slot renders.
 */
namespace ASP {
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.Profile;
    
    
    /// <summary>
    ///comprep_aspx 的 ASP.NET 应用程序强类型页模板
    ///</summary>
    public class comprep_aspx : global::System.Web.UI.Page, global::System.Web.SessionState.IReadOnlySessionState {
        /// <summary>
        /// Becomes true once the static dependency list below has been computed, so later
        /// constructions skip rebuilding it; it is shared by every instance of this page type.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the wrapped form of the virtual paths listed in the constructor, as returned by
        /// GetWrappedFileDependencies; every instance reuses it in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        ///构造函数 comprep_aspx。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public comprep_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/comprep.aspx";
            // Only the first construction fills the list: the page file, both master pages and the
            // masters' code files, since the page's output depends on each of them.
            if ((global::ASP.comprep_aspx.@__initialized == false)) {
                dependencies = new string[5];
                dependencies[0] = "~/comprep.aspx";
                dependencies[1] = "~/asset.master";
                dependencies[2] = "~/asset.master.cs";
                dependencies[3] = "~/main.master";
                dependencies[4] = "~/main.master.cs";
                global::ASP.comprep_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.comprep_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Profile property.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                // Casts the context profile to DefaultProfile; a profile object of any other type
                // would make this cast throw InvalidCastException.
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected override bool SupportAutoEvents {
            get {
                // Returning false turns off automatic wiring of handlers such as Page_Load by
                // method name, so any page event handler must be attached explicitly.
                return false;
            }
        }
        
        /// <summary>
        ///ApplicationInstance 属性。
        ///</summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                // Casts the running application object to global_asax so callers get its concrete
                // type; another type would throw InvalidCastException.
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        ///__BuildControlContent1 方法。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(global::System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 1 "comprep.aspx"
 

            
            #line default
            #line hidden
            // The 'assethead' slot receives only this newline literal, so the master's head area
            // gets no page-specific content.
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\n"));
        }
        
        /// <summary>
        ///__BuildControlContent2 方法。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(global::System.Web.UI.Control @__ctrl) {
            
            #line 1 "comprep.aspx"
            // Instead of child controls, the slot gets a render delegate, so __RenderContent2
            // writes straight to the output when the placeholder renders and reads the request
            // only at that point.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));

            #line default
            #line hidden
        }
        
        private void __RenderContent2(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\n");
            
            #line 2 "comprep.aspx"
// The EditAsset permission check runs before any markup of this slot is written.
LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.EditAsset);

            
            #line default
            #line hidden
            
            #line 3 "comprep.aspx"
 @__w.Write("\n<div style=\"padding:8px\"><a class=\"btn\" href=\"");
            
            #line default
            #line hidden
            
            #line 3 "comprep.aspx"
                                                                                                                 @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 3 "comprep.aspx"
                                                                                                                                 @__w.Write("reportdet.aspx?AssetID=");
            
            #line default
            #line hidden
            
            #line 3 "comprep.aspx"
                                                                                                                                                                           // The assetid value is URL-encoded before it goes
                                                                                                                                                                           // into the href; when the parameter is absent,
                                                                                                                                                                           // UrlEncode returns null, nothing is written, and
                                                                                                                                                                           // the link ends in AssetID=.
                                                                                                                                                                           @__w.Write(HttpUtility.UrlEncode(Request["assetid"]));
            
            #line default
            #line hidden
            
            #line 3 "comprep.aspx"
                                                                                                                                                                                                           // The ampersand is written as &amp; because it sits
                                                                                                                                                                                                           // inside an HTML attribute; the link opens
                                                                                                                                                                                                           // reportdet.aspx with print=1 in a new window
                                                                                                                                                                                                           // through target _blank.
                                                                                                                                                                                                           @__w.Write("&amp;print=1\" target=\"_blank\" ><img src=\"");
            
            #line default
            #line hidden
            
            #line 3 "comprep.aspx"
                                                                                                                                                                                                                                                                                                               @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 3 "comprep.aspx"
                                                                                                                                                                                                                                                                                                                                               @__w.Write("images/printers.png\" width=\"16\" height=\"16\" align=\"absbottom\" />&nbsp;View printable r" +
                    "eport </a></div>     \n");
            
            #line default
            #line hidden
            
            #line 4 "comprep.aspx"
// Runs reportdet.aspx for the same encoded AssetID inside this request and writes its output into
// the current response, so the report appears inline below the print link. Unlike the link, this
// path has no PathPrefix and resolves relative to the current page.
Server.Execute("reportdet.aspx?AssetID=" + HttpUtility.UrlEncode(Request["assetid"]));

            
            #line default
            #line hidden
        }
        
        /// <summary>
        ///__BuildControlTree 方法。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.comprep_aspx @__ctrl) {
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 1 "comprep.aspx"
            @__ctrl.MasterPageFile = "~/asset.master";

            #line default
            #line hidden
            
            #line 1 "comprep.aspx"
            @__ctrl.ResponseEncoding = "utf-8";

            #line default
            #line hidden
            
            #line 2 "comprep.aspx"
            // View state and event validation are both off, so no hidden view state field is
            // rendered for this page.
            @__ctrl.EnableViewState = false;

            #line default
            #line hidden
            
            #line 2 "comprep.aspx"
            @__ctrl.EnableEventValidation = false;

            #line default
            #line hidden
            this.InitializeCulture();
            
            #line 1 "comprep.aspx"
            // The names 'assethead' and 'assetdetail' must match content placeholder ids in
            // asset.master, otherwise ASP.NET raises an error when it applies the master.
            this.AddContentTemplate("assethead", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));

            #line default
            #line hidden
            
            #line 3 "comprep.aspx"
            this.AddContentTemplate("assetdetail", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));

            #line default
            #line hidden
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
        }
        
        /// <summary>
        ///FrameworkInitialize 方法。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The tree is built after base initialization, so the directive settings and content
            // templates exist before the rest of the page lifecycle runs.
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.comprep_aspx.@__fileDependencies);
            // ValidateInput marks the request collections for validation when they are read later;
            // __RenderContent2 reads Request["assetid"] only at render time, so that read is
            // covered.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        ///GetTypeHashCode 方法。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1993376591;
        }
        
        /// <summary>
        ///ProcessRequest 方法。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            // Delegates to Page.ProcessRequest, which runs the full page lifecycle, including
            // FrameworkInitialize above.
            base.ProcessRequest(context);
        }
    }
}
