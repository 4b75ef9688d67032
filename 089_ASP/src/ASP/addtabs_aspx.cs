/*
 * Builds and renders a small form for entering a new tab name, with a shared-tab checkbox that
 * stays hidden unless something makes its panel visible. The constructor records the markup and
 * code-behind files once in a static field, and FrameworkInitialize builds the control tree and
 * registers those files with each instance. The tree-building methods nest child controls into the
 * form, and the form becomes the page's only child. Rendering goes through a delegate that sets
 * no-cache headers, checks site access, and on a first request writes an inline script followed by
 * the form; on a postback it writes nothing.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LS;
namespace ASP
{
    /// <summary>
    /// This handler does not implement IRequiresSessionState, so ASP.NET provides no session state
    /// for its requests.
    /// </summary>
    public class addtabs_aspx : global::AddTabs, System.Web.IHttpHandler
    {
        /// <summary>
        /// Becomes true once the first instance has filled __fileDependencies; it is shared by
        /// every instance of this page type.
        /// </summary>
        private static bool @__initialized;
        /// <summary>
        /// Wrapped list of the two source files, computed in the constructor and added to each
        /// instance in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        [System.Diagnostics.DebuggerNonUserCode()]
        public addtabs_aspx()
        {
            this.AppRelativeVirtualPath = "~/AddTabs.aspx";
            // Only the first construction builds the dependency list; later instances reuse the
            // stored static value.
            if ((ASP.addtabs_aspx.@__initialized == false))
            {
                string[] dependencies;
                dependencies = new string[2];
                dependencies[0] = "~/AddTabs.aspx";
                dependencies[1] = "~/AddTabs.aspx.cs";
                ASP.addtabs_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.addtabs_aspx.@__initialized = true;
            }
        }

        /// <summary>
        /// Creates the plain caption label shown before the text box; it has no ID and is not kept
        /// in a field.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControl__control2()
        {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.Text = "Tab name:";
            return @__ctrl;
        }

        #line 77 "..\..\AddTabs.aspx"
        
        #line default
        #line hidden
        
        #line hidden
        /// <summary>
        /// Creates the tab-name input and stores it in txtTabs so page code can read it. Attributes
        /// set through IAttributeAccessor are written out as given, as HTML attributes.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtTabs()
        {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();

        #line 77 "..\..\AddTabs.aspx"
        this.txtTabs = @__ctrl;

        #line default
        #line hidden
        
        #line hidden
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            @__ctrl.ID = "txtTabs";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("CssClass", "txtTabs required nospecialsigns");
            // MaxLength 255 is the same limit the inline script tests with length >= 255, so the
            // error message appears once the box is full.
            @__ctrl.MaxLength = 255;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("required", "required");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("data-cy", "dashboard-addtab-tabname");
            return @__ctrl;
        }

        #line 89 "..\..\AddTabs.aspx"
        
        #line default
        #line hidden
        
        #line hidden
        /// <summary>
        /// Creates the checkbox, stores it in isGlobal and gives it the ID and name isGlobal; it is
        /// built only as a child of the globalConfig panel.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlisGlobal()
        {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();

        #line 89 "..\..\AddTabs.aspx"
        this.isGlobal = @__ctrl;

        #line default
        #line hidden
        
        #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "isGlobal";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("name", "isGlobal");
            return @__ctrl;
        }

        #line 98 "..\..\AddTabs.aspx"
        
        #line default
        #line hidden
        
        #line hidden
        /// <summary>
        /// Creates the panel that holds the shared-tab option. The panel contains an opening label
        /// literal, then the checkbox, then the caption with the closing label, so the checkbox
        /// sits inside the label element and clicking the caption toggles it in the browser.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Panel @__BuildControlglobalConfig()
        {
            System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Panel();

        #line 98 "..\..\AddTabs.aspx"
        this.globalConfig = @__ctrl;

        #line default
        #line hidden
        
        #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "globalConfig";
            // Starts hidden, so neither the panel nor its checkbox is rendered unless Visible is
            // set to true before rendering.
            @__ctrl.Visible = false;

            #line default
            #line hidden
            
            #line hidden
            // AddParsedSubObject appends children in call order, and that order is the order in
            // which they render.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));

            
            #line 98 "..\..\AddTabs.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("<label>"));

            #line default
            #line hidden
            
            #line hidden

            System.Web.UI.WebControls.CheckBox @__ctrl1;
            @__ctrl1 = this.@__BuildControlisGlobal();


            
            #line 98 "..\..\AddTabs.aspx"
            @__parser.AddParsedSubObject(@__ctrl1);

            #line default
            #line hidden

    
            #line 98 "..\..\AddTabs.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Shared Tab (Visible for all users)</label>"));

            #line default
            #line hidden
            
            #line hidden

            return @__ctrl;
        }
        
        #line default
        #line hidden
        
        #line 75 "..\..\AddTabs.aspx"
        
        #line default
        #line hidden
        
        #line hidden
        /// <summary>
        /// Creates form1 and fills it in markup order: an opening div, the caption label, the
        /// tab-name input, a hidden errorMsg span, the globalConfig panel and the closing div.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1()
        {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();

        #line 75 "..\..\AddTabs.aspx"
        this.form1 = @__ctrl;

        #line default
        #line hidden
        
        #line hidden
            @__ctrl.ID = "form1";

            #line default
            #line hidden
            
            #line hidden
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));

            
            #line 75 "..\..\AddTabs.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n    <div>\n            \n       "));

            #line default
            #line hidden
            
            #line hidden

            System.Web.UI.WebControls.Label @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();


            
            #line 75 "..\..\AddTabs.aspx"
            @__parser.AddParsedSubObject(@__ctrl1);

            #line default
            #line hidden

    
            #line 75 "..\..\AddTabs.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n                  \n       "));

            #line default
            #line hidden
            
            #line hidden

            System.Web.UI.HtmlControls.HtmlInputText @__ctrl2;
            @__ctrl2 = this.@__BuildControltxtTabs();


            
            #line 75 "..\..\AddTabs.aspx"
            @__parser.AddParsedSubObject(@__ctrl2);

            #line default
            #line hidden

    
            #line 75 "..\..\AddTabs.aspx"
            // The errorMsg span starts with display none; the inline script written at render time
            // shows and hides it by its id.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("<br />\n       <span id=\"errorMsg\" style=\"color: tomato; di" +
                    "splay: none;\">Maximum length reached.</span>\n       <br />\n       "));

            #line default
            #line hidden
            
            #line hidden

            System.Web.UI.WebControls.Panel @__ctrl3;
            @__ctrl3 = this.@__BuildControlglobalConfig();


            
            #line 75 "..\..\AddTabs.aspx"
            @__parser.AddParsedSubObject(@__ctrl3);

            #line default
            #line hidden

    
            #line 75 "..\..\AddTabs.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n       <br /> <br />\n    </div>\n    "));

            #line default
            #line hidden
            
            #line hidden
            return @__ctrl;
        }
        
        #line default
        #line hidden
        
        #line 112 "..\..\AddTabs.aspx"
        
        #line default
        #line hidden
        
        #line hidden
        /// <summary>
        /// Sets page-wide options and attaches form1 as the single parsed child of the page. The
        /// render delegate then takes the place of default child rendering, so the page output is
        /// whatever __Render__control1 writes.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(ASP.addtabs_aspx @__ctrl)
        {
            @__ctrl.ResponseEncoding = "utf-8";
            // View state and event validation are both off, so postbacks carry no view state and
            // posted values are not checked against the rendered controls.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();

            System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.@__BuildControlform1();

            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Because form1 is the first and only child added, parameterContainer.Controls[0] in
            // the render delegate is this form.
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }

        /// <summary>
        /// Writes the page output in place of normal child rendering. The three response settings
        /// tell browsers and proxies not to reuse a cached copy, and CheckWebsiteAccess runs before
        /// any markup is written.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer)
        {
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;
            LS.General.CheckWebsiteAccess();
            if (!IsPostBack)
            {
                
            #line default
            #line hidden
            // The script uses jQuery, but the markup written here includes no script tag for it,
            // so $ must already be defined wherever this output runs. It also sets a data-cy
            // attribute on an element with id dialogOK, which is not part of this markup.
            @__w.Write(@"

<script>
    var tabName = document.getElementById('txtTabs');
    tabName.onkeyup = function () {
        if (tabName.value.length >= 255) {
            $(""#errorMsg"").show();
        } else {
            $(""#errorMsg"").hide();
        };
    };
    $(document).ready(function () {
        $(""#dialogOK"").attr(""data-cy"", ""dashboard-addtab-okbutton"");
    });
</script>
    ");

            
            #line 123 "..\..\AddTabs.aspx"
                // Renders form1 explicitly. Without this call the form would never appear, because
                // the delegate stops the automatic rendering of children.
                parameterContainer.Controls[0].RenderControl(__w);

            #line default
            #line hidden
            @__w.Write("\n\n    ");

            
            #line 125 "..\..\AddTabs.aspx"
            }

            #line default
            #line hidden
        }

        /// <summary>
        /// Builds the control tree first, then registers the static file list that the constructor
        /// computed.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.addtabs_aspx.@__fileDependencies);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode()
        {
            return 455136870;
        }

        /// <summary>
        /// Hands the request to the page pipeline, which runs FrameworkInitialize, the page life
        /// cycle and finally the render delegate.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context)
        {
            base.ProcessRequest(context);
        }
    }
}
