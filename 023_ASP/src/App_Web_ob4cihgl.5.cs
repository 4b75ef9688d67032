/// <summary>
/// Serves the general scanning-setup configuration page. On each request, Page_Load checks the
/// Configure_General permission and then calls LS.CF.ScanningSetupGeneral.Load. The ASP handler
/// subclass builds the control tree in FrameworkInitialize and fills the HeadContent and
/// MainContent placeholders of the Config master page. The head holds a script that posts the
/// checkbox's new state back to this same page as 0 or 1. The main content shows a notice, the
/// extended-display-scanning checkbox and a note. A private factory method returns a new handler
/// instance on each call.
/// </summary>
public class configuration_ScanningSetupGeneral_Default : LS.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// Assigned when the control tree is built. The head script finds this control by its rendered
    /// id MainContent_MainContent_isExtendedDisplayScanningEnabled, so changing its ID or its
    /// nesting breaks the change handler.
    /// </summary>
    protected System.Web.UI.WebControls.CheckBox isExtendedDisplayScanningEnabled;
    
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            // This is a direct cast, so it throws InvalidCastException if the context's profile is
            // not a DefaultProfile.
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    protected void Page_Load(object sender, System.EventArgs e) {
        // The permission check comes first, so Load runs only after it. What happens on failure is
        // decided by CheckRoleRedirect.
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Configure_General);
        // The script's toggle request posts to this same page, so that request also passes through
        // this handler.
        LS.CF.ScanningSetupGeneral.Load();
    }
    
    public configuration_ScanningSetupGeneral_Default() {
    }
}
namespace ASP {
    
    
    public class configuration_scanningsetupgeneral_default_aspx : global::configuration_ScanningSetupGeneral_Default, System.Web.IHttpHandler {
        private static bool @__initialized;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public configuration_scanningsetupgeneral_default_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/configuration/ScanningSetupGeneral/Default.aspx";
            // Only the first instance builds the static dependency list. Later instances reuse it,
            // and FrameworkInitialize attaches it to every instance.
            if ((global::ASP.configuration_scanningsetupgeneral_default_aspx.@__initialized == false)) {
                dependencies = new string[5];
                dependencies[0] = "~/configuration/ScanningSetupGeneral/Default.aspx";
                dependencies[1] = "~/configuration/Config.master";
                dependencies[2] = "~/main.master";
                dependencies[3] = "~/main.master.cs";
                dependencies[4] = "~/configuration/ScanningSetupGeneral/Default.aspx.cs";
                global::ASP.configuration_scanningsetupgeneral_default_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.configuration_scanningsetupgeneral_default_aspx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // No child controls are added here, so the whole head content comes from
            // __RenderContent1.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        private void @__RenderContent1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // On change, value is 1 if the box is checked and 0 if not. Unchecking opens
            // CustomConfirmdialog. If the user declines, the box is set back to checked and
            // nothing is posted. Checking posts at once.
            @__w.Write("\n    <title>General | Configuration</title>\n    <script type=\"text/javascript\">" +
                    "\n        $(document).ready(function () {\n            $(\"#navigationLeft a#" +
                    "ScanningSetupGeneral\").addClass(\"active\");\n\n           $(\'#MainContent_M" +
                    "ainContent_isExtendedDisplayScanningEnabled\').change(function () {\n        " +
                    "       var value = 0;\n                if (this.checked) {\n                  " +
                    "  value = 1;\n                }\n               if (!this.checked) {\n   " +
                    "                CustomConfirmdialog(\'Disabling this option will delete all ex" +
                    "tended display data that has been previously scanned. Do you want to continue?\'" +
                    ",\n                       (proceed) => {\n                           if (proce" +
                    "ed) {\n                               sendToggleExtendedDisplayScanningReques" +
                    "t(value);\n                           } else {\n                       " +
                    "        $(this).prop(\"checked\", true);\n                           }\n      " +
                    "                 });\n               } else {\n                   sendToggl" +
                    "eExtendedDisplayScanningRequest(value);\n               }\n               " +
                    " \n            });\n       });\n\n       function sendToggleExtendedDisplay" +
                    "ScanningRequest(value) {\n           $.post(\"");
            // PathPrefix comes before the relative path. For example, if it returned "/app/", the
            // post target would be
            // "/app/configuration/ScanningSetupGeneral/default.aspx?action=enableextendeddisplayscanning&isextendeddisplayscanningenabled="
            // with 0 or 1 appended.
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("configuration/ScanningSetupGeneral/default.aspx?action=enableextendeddisplayscannin" +
                    "g&isextendeddisplayscanningenabled=\" + value);\n       }\n    </script>\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlisExtendedDisplayScanningEnabled() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            // The checkbox is stored in the page field before it is returned, so page code can
            // read its state through isExtendedDisplayScanningEnabled.
            this.isExtendedDisplayScanningEnabled = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "isExtendedDisplayScanningEnabled";
            @__ctrl.Text = "Enable extended display scanning";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("data-cy", "scanning-setup-general-extended-display-scanning");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            System.Web.UI.WebControls.CheckBox @__ctrl1;
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // The checkbox becomes the first and only parsed child of the MainContent container.
            // __RenderContent2 depends on that position.
            @__ctrl1 = this.@__BuildControlisExtendedDisplayScanningEnabled();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        private void @__RenderContent2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\n    <div class=\"configbartop\">\n        Extended Display Scanning        \n" +
                    "    </div>\n    <div>\n        <img width=\"16\" height=\"16\" align=\"absbottom\" " +
                    "src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/lightbulb.png\">\n        <span style=\"color: #3300FF\">Standard Display/Mo" +
                    "nitor data is unlicensed, by extending data your licensable asset count will be" +
                    " impacted.</span>\n    </div>\n    <br class=\"clear\" />\n    ");
            // Index 0 is the checkbox added in __BuildControlContent2. Inserting another child
            // before it would change what is rendered here.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\n    <div style=\"margin-left: 21px;\">NOTE - only displays found in our catalog wil" +
                    "l have extended data</div>\n    ");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.configuration_scanningsetupgeneral_default_aspx @__ctrl) {
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__ctrl.Title = "";
            @__ctrl.MasterPageFile = "~/Configuration/Config.master";
            @__ctrl.ResponseEncoding = "utf-8";
            // With view state off, the checkbox state is not carried between requests by view
            // state, so it must be set on each request.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // The names HeadContent and MainContent must match content placeholders in
            // Config.master, or the templates have nowhere to go.
            this.AddContentTemplate("HeadContent", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("MainContent", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            // These whitespace literals are added directly to the page. The master page decides
            // what the page actually renders.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n\n"));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The tree is built first, then the static dependencies from the constructor are
            // attached.
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(@__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 438629645;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // The call passes straight to the base handler, which runs the page life cycle,
            // including Page_Load.
            base.ProcessRequest(context);
        }
    }
}
namespace __ASP {
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    internal class FastObjectFactory_app_web_ob4cihgl {
        
        private FastObjectFactory_app_web_ob4cihgl() {
        }
        
        /// <summary>
        /// Each call creates a fresh handler. Its constructor sets AppRelativeVirtualPath and, only
        /// on the first call, the static dependencies.
        /// </summary>
        private static object Create_ASP_configuration_scanningsetupgeneral_default_aspx() {
            return new ASP.configuration_scanningsetupgeneral_default_aspx();
        }
    }
}
