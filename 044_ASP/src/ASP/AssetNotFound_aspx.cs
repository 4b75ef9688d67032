/*
 * Shows the page for an asset that cannot be found. It plugs into the main master page and fills
 * the master's MainContent placeholder with a fixed, centred notice box that holds an image and a
 * message. FrameworkInitialize drives setup. It builds the control tree, which registers the
 * content template whose render delegate writes the HTML. It then attaches the shared
 * file-dependency list and turns on request validation.
 */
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
    
    
    public class assetnotfound_aspx : global::AssetNotFound, global::System.Web.IHttpHandler, global::System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// The first constructor call sets this flag, so the dependency list below is built once
        /// per type and not once per request. The flag and the list are static and shared by every
        /// instance.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public assetnotfound_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/AssetNotFound.aspx";
            // The four paths are the page, its code file, the master page and the master's code
            // file. They are wrapped once here and attached to each instance later in
            // FrameworkInitialize.
            if ((global::ASP.assetnotfound_aspx.@__initialized == false)) {
                dependencies = new string[4];
                dependencies[0] = "~/AssetNotFound.aspx";
                dependencies[1] = "~/AssetNotFound.aspx.cs";
                dependencies[2] = "~/main.master";
                dependencies[3] = "~/main.master.cs";
                global::ASP.assetnotfound_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.assetnotfound_aspx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlContent1(global::System.Web.UI.Control @__ctrl) {
            // The placeholder gets a render delegate instead of child controls, so all of its
            // output comes from __RenderContent1 at render time.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        private void @__RenderContent1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\n    <div style=\"border: 1px solid rgb(214, 214, 214);padding: 25px 50px 40px 50px;width: 410px;border-radius: 5px;box-shadow: 1px 1px 1px gray;position: relative;top: 200px;margin: auto;color: rgb(255, 126, 0);font-size: 18px;\">\n       <img style=\"float: left;margin-right: 15px;\" src=\"");
            
            #line 17 "..\..\AssetNotFound.aspx"
            // The image URL is PathPrefix joined directly to images/pc_not_available.png, so the
            // prefix must already end with any separator it needs. The message text is fixed.
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/pc_not_available.png\" /><span style=\"top: 10px;position: relative;\"> Could not find this asset in the database. It does not exist or might be deleted.</span>\n    </div>\n");
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.assetnotfound_aspx @__ctrl) {
            @__ctrl.MasterPageFile = "main.master";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;

            #line 3 "..\..\AssetNotFound.aspx"
            
            // Culture is set while the tree is built, before the content template is registered
            // and before anything renders.
            this.InitializeCulture();

            #line default
            #line hidden

            #line 17 "..\..\AssetNotFound.aspx"
            
            System.Web.UI.ITemplate __content1_template = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent1));
            // The key must match a ContentPlaceHolder id in main.master, where the template is
            // instantiated.
            @__ctrl.AddContentTemplate("MainContent", __content1_template);

            #line default
            #line hidden
            @__ctrl.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            // Order matters: base setup runs first, then the control tree, then the dependencies.
            // ValidateInput comes last and marks the request's input collections to be checked
            // when they are read.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.assetnotfound_aspx.@__fileDependencies);
            this.Request.ValidateInput();

            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 253599918;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
