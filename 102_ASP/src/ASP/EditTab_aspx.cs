/*
 * Builds and renders the edit-tab dialog page. The first constructor call records the page's
 * markup and code-behind files as dependencies in static fields that every later instance reuses.
 * FrameworkInitialize then builds a form holding a caption label, the tab-name input, an error
 * span, a hidden tab-id field and a hidden panel that wraps a shared-tab checkbox. It attaches
 * render delegates that write fixed markup around those children by position. Each builder also
 * stores its control in the matching protected field of EditTab, so EditTab's Page_Load can pass
 * the controls to LoadEdit.
 */
namespace ASP
{
    using System;
    using System.Security;
    using System.Web;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    
    public class edittab_aspx : global::EditTab, System.Web.IHttpHandler
    {

        /// <summary>
        /// Static, so the check in the constructor builds the dependency list once for the type
        /// rather than once per request.
        /// </summary>
        private static bool @__initialized;

        private static object @__fileDependencies;
        [System.Diagnostics.DebuggerNonUserCode()]
        public edittab_aspx()
        {
            this.AppRelativeVirtualPath = "~/EditTab.aspx";
            // Only an instance that finds the flag false builds the list; later instances skip
            // this, and FrameworkInitialize reuses the stored object.
            if ((ASP.edittab_aspx.@__initialized == false))
            {
                System.Collections.Generic.List<string> dependencies = new System.Collections.Generic.List<string>();
                dependencies.Add("~/EditTab.aspx");
                dependencies.Add("~/EditTab.aspx.cs");
                ASP.edittab_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies.ToArray());
                ASP.edittab_aspx.@__initialized = true;
            }
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControl__control2()
        {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            // The skin is applied before Text is assigned, so the caption set on the next line
            // replaces any Text value the skin supplies.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.Text = "Tab name:";
            return @__ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtTabs()
        {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            // This fills the protected txtTabs field declared in EditTab; without it, LoadEdit
            // would receive null for the name input.
            this.txtTabs = @__ctrl;
            @__ctrl.Attributes.Add("type", "text");
            @__ctrl.ID = "txtTabs";
            // HtmlInputText renders entries in Attributes verbatim, so this pair appears on the
            // input exactly as written.
            @__ctrl.Attributes.Add("CssClass", "txtTabs required nospecialsigns");
            // This matches the client script's threshold. Once the value reaches 255 characters,
            // the browser stops further input and the keyup handler shows #errorMsg.
            @__ctrl.MaxLength = 255;
            @__ctrl.Attributes.Add("required", "required");
            @__ctrl.Attributes.Add("data-cy", "dashboard-edittab-tabname");
            return @__ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlerrorMsg2()
        {
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("span");
            this.errorMsg2 = @__ctrl;
            @__ctrl.ID = "errorMsg2";
            @__ctrl.Attributes.Add("style", "color: tomato;");
            return @__ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HiddenField @__BuildControltxtTabID()
        {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.txtTabID = @__ctrl;
            @__ctrl.ID = "txtTabID";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlisGlobal()
        {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.isGlobal = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "isGlobal";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Panel @__BuildControlglobalConfig()
        {
            System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Panel();
            this.globalConfig = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "globalConfig";
            // The panel starts hidden, so neither it nor the isGlobal checkbox inside it renders
            // unless Visible is set to true later in the request. EditTab hands this panel to
            // LoadEdit.
            @__ctrl.Visible = false;
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("<label>"));

            System.Web.UI.WebControls.CheckBox @__ctrl1;
            // The checkbox is added between literal label tags, so its caption text is part of the
            // same label element.
            @__ctrl1 = this.@__BuildControlisGlobal();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(" Shared Tab (Visible for all users)</label>"));
            return @__ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1()
        {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            // On submit the browser loads the response into the window or frame named frmwidget,
            // not into this page.
            @__ctrl.Target = "frmwidget";
            @__ctrl.Action = "post";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));

            System.Web.UI.WebControls.Label @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);

            System.Web.UI.HtmlControls.HtmlInputText @__ctrl2;
            @__ctrl2 = this.@__BuildControltxtTabs();
            @__parser.AddParsedSubObject(@__ctrl2);

            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl3;
            @__ctrl3 = this.@__BuildControlerrorMsg2();
            @__parser.AddParsedSubObject(@__ctrl3);

            System.Web.UI.WebControls.HiddenField @__ctrl4;
            @__ctrl4 = this.@__BuildControltxtTabID();
            @__parser.AddParsedSubObject(@__ctrl4);

            System.Web.UI.WebControls.Panel @__ctrl5;
            @__ctrl5 = this.@__BuildControlglobalConfig();
            @__parser.AddParsedSubObject(@__ctrl5);
            // This delegate replaces the form's default child rendering. The order of the five
            // AddParsedSubObject calls above fixes the Controls indices that __Renderform1 reads.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }
        /// <summary>
        /// Writes children by index: 0 is the label, 1 the name input, 2 errorMsg2, 3 the hidden
        /// tab id and 4 the panel. The literal errorMsg span written between 1 and 2 is the one the
        /// page script toggles. Reordering the builder calls would shift these indices.
        /// </summary>
        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer)
        {
            @__w.Write("\n    <div>\n  \n      ");
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\n        ");
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("<br />\n        <span id=\"errorMsg\" style=\"color: tomato; display: none;\">Maxim" +
"um length reached.</span>\n        ");
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write("\n      ");
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write("   \n      <br />\n      <br/>\n      <a href=\"#\" class=\"btn\" id=\"btnDeleteT" +
"ab\" onclick=\"DeleteTab(this);return false;\" data-cy=\"dashboard-deletetab\"><img s" +
"rc=\"");
 // The image path is prefixed with LS.General.PathPrefix(), so the delete icon resolves relative
 // to that prefix.
 @__w.Write(LS.General.PathPrefix());
@__w.Write("images/delete.png\" /> Delete this tab</a>\n      <br /> <br />\n      ");
            parameterContainer.Controls[4].RenderControl(@__w);
            @__w.Write("\n    </div>\n    ");
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(edittab_aspx @__ctrl)
        {
            @__ctrl.ResponseEncoding = "utf-8";
            // View state is turned off for the whole page, so control values are not round-tripped
            // through a hidden field.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();

            System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.@__BuildControlform1();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            // After this, the page renders only through __Render__control1 rather than by walking
            // its child controls.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer)
        {
 // On a postback nothing is written, neither the script nor the form, so the response carries none
 // of this markup.
 if (!IsPostBack) {
// The script wires keyup on the tab-name input to show #errorMsg once the length is 255 or more
// and hide it otherwise. For example, 254 characters keep it hidden and 255 show it. On document
// ready it adds a data-cy attribute to any element with id dialogOK.
@__w.Write("\n\n<script>\n    var tabName = document.getElementById(\'txtTabs\');\n    tabName" +
".onkeyup = function () {\n        if (tabName.value.length >= 255) {\n            $(\"" +
"#errorMsg\").show();\n        } else {\n            $(\"#errorMsg\").hide();\n     " +
"   };\n    };\n    $(document).ready(function () {\n        $(\"#dialogOK\").attr(" +
"\"data-cy\", \"dashboard-edittab-okbutton\");\n    });\n</script>\n    ");
            // Controls[0] is the form added in __BuildControlTree, the page's only parsed child.
            parameterContainer.Controls[0].RenderControl(__w);
 __w.Write("\n\n    ");
 }
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            // The control tree must be built before the stored dependencies are attached, so that
            // the controls exist for the rest of the page lifecycle.
            @__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.edittab_aspx.@__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode()
        {
            // Returns a fixed constant for this page type rather than computing one at run time.
            return 1713371375;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(HttpContext context)
        {
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
