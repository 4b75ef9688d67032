/// <summary>
/// Shows how many hub links are active as a large number that links to the hub link overview
/// configuration page, with a caption below it. Page_Load asks a HubLinkController backed by a
/// HubLinkRepository for the active links and keeps only their count. The page then sets headers
/// that stop caching and writes styles scoped by TabControlID, the form holding the number, and the
/// output of AutoRefresh(60).
/// </summary>
public class Widgets_NumberOfConnectedHubs : LS.BaseControl, System.Web.SessionState.IRequiresSessionState {
    protected System.Web.UI.HtmlControls.HtmlForm WidgetForm;
    
    /// <summary>
    /// Number of active hub links; set in Page_Load and HTML-encoded when written.
    /// </summary>
    public int Count;
    
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    protected void Page_Load(object sender, System.EventArgs e) {
        // Only the size of the returned collection is kept; the links themselves are not stored.
        this.Count = _hubLinkController.GetHubLinksByStatus(LS.Models.HubLink.HubLinkStatus.Active).Count;
    }
    
    /// <summary>
    /// Caption under the number; it is written untranslated and HTML-encoded.
    /// </summary>
    public string Text = "Active discovery hubs";
    
    /// <summary>
    /// Created with each page instance, so every request gets a new controller and repository.
    /// </summary>
    private LS.Controllers.HubLinkOverview.HubLinkController _hubLinkController = new LS.Controllers.HubLinkOverview.HubLinkController(new LS.DAL.HubLink.HubLinkRepository());
}
namespace ASP {
    using System;
    using System.Configuration;
    using System.Web;
    using System.Web.Caching;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    public class widgets_numberofconnectedhubs_aspx : global::Widgets_NumberOfConnectedHubs, System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public widgets_numberofconnectedhubs_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Widgets/NumberOfConnectedHubs.aspx";
            if ((global::ASP.widgets_numberofconnectedhubs_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/Widgets/NumberOfConnectedHubs.aspx";
                dependencies[1] = "~/Widgets/NumberOfConnectedHubs.aspx.cs";
                global::ASP.widgets_numberofconnectedhubs_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.widgets_numberofconnectedhubs_aspx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlWidgetForm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.WidgetForm = @__ctrl;
            @__ctrl.ID = "WidgetForm";
            @__ctrl.Target = "frmwidget";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderWidgetForm));
            return @__ctrl;
        }
        
        /// <summary>
        /// The container id ends with TabControlID, so the scoped CSS selectors in
        /// __Render__control1 match only this widget.
        /// </summary>
        private void @__RenderWidgetForm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\n    <div id=\"container");
            @__w.Write( TabControlID );
            @__w.Write("\">\n        <a class=\"numberLink\" href=\"");
            @__w.Write(LS.General.PathPrefix() );
            @__w.Write("Configuration/HubLinkOverview/\">\n            <div>\n                <span clas" +
                    "s=\"value\"><b>");
            @__w.Write( System.Web.HttpUtility.HtmlEncode(Count) );
            @__w.Write("</b></span>\n                <br class=\"clear\"/><br />\n                <span cla" +
                    "ss=\"title\">");
            @__w.Write( System.Web.HttpUtility.HtmlEncode(Text) );
            @__w.Write("</span>\n            </div>\n        </a>\n    </div>\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(widgets_numberofconnectedhubs_aspx @__ctrl) {
            @__ctrl.EnableViewState = false;
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1 = this.@__BuildControlWidgetForm();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.Response.CacheControl = "no-cache";
            this.Response.AddHeader("Pragma", "no-cache");
            if (!(this.Response.Expires == -1)) {
                this.Response.Expires = -1;
            }
            @__w.Write("\n<style type=\"text/css\">\n    #container");
            @__w.Write( TabControlID );
            @__w.Write(" {\n        width: 100%;\n        padding: 30px 0;\n        text-align: center" +
                    ";\n    }\n    #container");
            @__w.Write( TabControlID );
            @__w.Write(" a.numberLink {\n        color: #333333;\n        text-decoration: none;\n  " +
                    "  }\n    #container");
            @__w.Write( TabControlID );
            @__w.Write(" a.numberLink:hover {\n        color: #FF6600;\n    }\n\n    #container");
            @__w.Write( TabControlID );
            @__w.Write(" span.value {\n        font-size: 30px;\n    }\n    #container");
            @__w.Write( TabControlID );
            @__w.Write(" span.title {\n        font-size: 16px;\n    }\n</style>\n\n");
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\n");
            // The AutoRefresh(60) output comes after the form.
            @__w.Write( AutoRefresh(60) );
            @__w.Write("\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.widgets_numberofconnectedhubs_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 603847200;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
