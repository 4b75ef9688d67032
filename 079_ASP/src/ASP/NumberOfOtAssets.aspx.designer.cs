namespace ASP
{


    /// <summary>
    /// widgets_numberofotassets_aspx class
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.PageCorePreCompileWorker", "17.0.0.0")]
    public class widgets_numberofotassets_aspx : Widgets_NumberOfOtAssets, global::System.Web.IHttpHandler
    {
        private static bool @__initialized = false;

        private static object @__fileDependencies = null;

        public widgets_numberofotassets_aspx() 
        {
            AppRelativeVirtualPath = "~/Widgets/NumberOfOtAssets.aspx";
            if ((widgets_numberofotassets_aspx.@__initialized == false)) {
                string[] dependencies = new string[2];
                dependencies[0] = "~/Widgets/NumberOfOtAssets.aspx";
                dependencies[1] = "~/Widgets/NumberOfOtAssets.aspx.cs";
                widgets_numberofotassets_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                widgets_numberofotassets_aspx.@__initialized = true;
            }
        }

        /// <summary>
        /// Build Control Tree
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControlWidgetForm() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.@WidgetForm = @__ctrl;
            @__ctrl.ID = "WidgetForm";
            @__ctrl.Target = "frmwidget";
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.__RenderWidgetForm));
            return @__ctrl;
        }
        
        /// <summary>
        /// RenderWidgetForm method
        /// </summary>
        private void __RenderWidgetForm(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\n    <div id=\"container");
            @__w.Write(TabControlID);
            @__w.Write("\">\n        <a class=\"numberLink\" href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("Report/report.aspx?det=Web50getdevicebytype&title=All%20OT%20assets&@devicetype=" +
                    "");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(296));
            @__w.Write("\">\n            <div>\n                <span class=\"value\"><b>");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(Count));
            @__w.Write("</b></span>\n                <br class=\"clear\"/><br />\n                <span class" +
                    "=\"title\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(Text));
            @__w.Write("</span>\n            </div>\n\n        </a>\n    </div>\n");
        }

        /// <summary>
        /// BuildControlTree method
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(global::ASP.widgets_numberofotassets_aspx @__ctrl) {
            this.EnableViewState = false;
            this.InitializeCulture();
            global::System.Web.UI.HtmlControls.HtmlForm __ctrl1;
            __ctrl1 = this.__BuildControlWidgetForm();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl1);
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// Render__control1 method
        /// </summary>
        private void __Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;
            @__w.Write("\n<style type=\"text/css\">\n    #container");
            @__w.Write(TabControlID);
            @__w.Write(@" {
        width: 100%;
        padding: 30px 0;
        text-align: center;
    }
    #container");
            @__w.Write(TabControlID);
            @__w.Write(@" a.numberLink {
        color: #333333;
        text-decoration: none;
    }
    #container");
            @__w.Write(TabControlID);
            @__w.Write(@" a.numberLink:hover {
        color: #FF6600;
    }

    #container");
            @__w.Write(TabControlID);
            @__w.Write(@" span.value {
        font-size: 30px;
    }
    #container");
            @__w.Write(TabControlID);
            @__w.Write(@" span.title {
        font-size: 16px;
    }
</style>

");
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\n");
            @__w.Write(AutoRefresh(60));
            @__w.Write("\n"); 
        }
        
        /// <summary>
        /// FrameworkInitialize method
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(widgets_numberofotassets_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// GetTypeHashCode method
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -74399228;
        }
        
        /// <summary>
        /// ProcessRequest method
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
