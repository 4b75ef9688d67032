/*
 * Serves the small popup form fragments used to add custom scanning entries: a file entry, a
 * registry entry, or a file-or-directory entry. The first page instance records the markup and
 * code-behind file dependencies in static fields. FrameworkInitialize then builds a control tree
 * holding three forms in a fixed order and attaches those dependencies to each instance. All
 * output goes through one render delegate, which writes nothing unless the request is a first load
 * whose action value names one of the three forms; in that case it writes only that form and a
 * short trailer. A second namespace holds a factory that returns new instances of this page and of
 * a sibling default page.
 */
namespace ASP {
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// Derives from the code-behind class, and the build methods below store their controls in its
    /// inherited fields (txtfilename, fEnabled, Rrootkey, txtRegpath, txtRegvalue, REnabled,
    /// Form1), so code-behind logic reads the very instances placed in the tree. The class also
    /// acts as the IHttpHandler that serves the page.
    /// </summary>
    [CompilerGlobalScopeAttribute()]
    public class scanning_customscanning_customscanningactions_aspx : global::Scanning_CustomScanning_CustomScanningActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set to true by the first constructor call, so the dependency list is built once per
        /// application domain rather than once per request.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Wrapped dependency list shared by all instances. The constructor fills it and
        /// FrameworkInitialize attaches it, so it has to be set before any instance initializes.
        /// </summary>
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public scanning_customscanning_customscanningactions_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Scanning/CustomScanning/CustomScanningActions.aspx";
            // Only the first instance builds the list; later instances reuse the static value. The
            // two paths are the markup file and its code-behind, so a change to either one is
            // tracked.
            if ((global::ASP.scanning_customscanning_customscanningactions_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/Scanning/CustomScanning/CustomScanningActions.aspx";
                dependencies[1] = "~/Scanning/CustomScanning/CustomScanningActions.aspx.cs";
                global::ASP.scanning_customscanning_customscanningactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.scanning_customscanning_customscanningactions_aspx.@__initialized = true;
            }
        }
        
        // Rendering Logic
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtfilename() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            // The control is assigned to the inherited field before any setup, so the field and
            // the tree hold the same object.
            this.txtfilename = @__ctrl;
            // The theme skin is applied first, so the ID, CssClass and style set after it take
            // precedence over any skin values for those properties.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtfilename";
            @__ctrl.CssClass = "required";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:300px;");
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlfEnabled() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.fEnabled = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "fEnabled";
            @__ctrl.Text = "Enabled";
            // The checkbox starts checked when the form first renders, matching the checked
            // default of the plain-HTML checkbox in the third form.
            @__ctrl.Checked = true;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n    <label style=\"width:80px;\">Filename:</label>\n    "));
            System.Web.UI.WebControls.TextBox __ctrl1 = this.@__BuildControltxtfilename();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("   <br class=\"clear\"/><label style=\"width:78px;\">&nbsp;</label>"));
            System.Web.UI.WebControls.CheckBox __ctrl2 = this.@__BuildControlfEnabled();
            @__parser.AddParsedSubObject(__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("<br  class=\"clearall\"/>\n"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Each of the five item builders makes one root-key entry. They are reached only through
        /// the list-filling method below.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control4() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "HKEY_LOCAL_MACHINE";
            @__ctrl.Text = "HKEY_LOCAL_MACHINE";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control5() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "HKEY_CURRENT_USER";
            @__ctrl.Text = "HKEY_CURRENT_USER";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control6() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "HKEY_USERS";
            @__ctrl.Text = "HKEY_USERS";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control7() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "HKEY_CURRENT_CONFIG";
            @__ctrl.Text = "HKEY_CURRENT_CONFIG";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control8() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "HKEY_CLASSES_ROOT";
            @__ctrl.Text = "HKEY_CLASSES_ROOT";
            return @__ctrl;
        }
        
        /// <summary>
        /// Appends the five root-key items to the given collection in the order HKEY_LOCAL_MACHINE,
        /// HKEY_CURRENT_USER, HKEY_USERS, HKEY_CURRENT_CONFIG, HKEY_CLASSES_ROOT. Each item's value
        /// equals its text, so the selected value is the hive name itself. No item is marked
        /// selected, so the list defaults to the first one, HKEY_LOCAL_MACHINE.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control3(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem __ctrl1 = this.@__BuildControl__control4();
            @__ctrl.Add(__ctrl1);
            System.Web.UI.WebControls.ListItem __ctrl2 = this.@__BuildControl__control5();
            @__ctrl.Add(__ctrl2);
            System.Web.UI.WebControls.ListItem __ctrl3 = this.@__BuildControl__control6();
            @__ctrl.Add(__ctrl3);
            System.Web.UI.WebControls.ListItem __ctrl4 = this.@__BuildControl__control7();
            @__ctrl.Add(__ctrl4);
            System.Web.UI.WebControls.ListItem __ctrl5 = this.@__BuildControl__control8();
            @__ctrl.Add(__ctrl5);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlRrootkey() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            // Stored in the inherited field so code-behind can read the chosen root key.
            this.Rrootkey = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Rrootkey";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:180px;");
            // Passes the dropdown's live Items collection, so the entries are added in place
            // rather than copied in afterwards.
            this.@__BuildControl__control3(@__ctrl.Items);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtRegpath() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtRegpath = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtRegpath";
            // The path box carries the required CSS class, as the filename box does.
            @__ctrl.CssClass = "required";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:340px;");
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtRegvalue() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtRegvalue = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            // Unlike the path box, the value box has no required CSS class.
            @__ctrl.ID = "txtRegvalue";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:340px;");
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlREnabled() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.REnabled = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "REnabled";
            @__ctrl.Text = "Enabled";
            @__ctrl.Checked = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the registry-entry form, child 1 of the page. It is the only form with an ID and
        /// an inherited field, so code-behind can refer to it as Form1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.Form1 = @__ctrl;
            @__ctrl.ID = "Form1";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n    \n    \n    <label style=\"width:70px;\">Rootkey:</label>\n    "));
            System.Web.UI.WebControls.DropDownList __ctrl1 = this.@__BuildControlRrootkey();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n    \n    \n    <br class=\"clear\"/>\n    <label style=\"width:70px;\">Regpath:</label>\n    "));
            System.Web.UI.WebControls.TextBox __ctrl2 = this.@__BuildControltxtRegpath();
            @__parser.AddParsedSubObject(__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n    <br class=\"clear\"/>\n    <label style=\"width:70px;\">Regvalue:</label>\n    "));
            System.Web.UI.WebControls.TextBox __ctrl3 = this.@__BuildControltxtRegvalue();
            @__parser.AddParsedSubObject(__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("   \n    <br class=\"clear\"/>\n    <label style=\"width:68px;\">&nbsp;</label>"));
            System.Web.UI.WebControls.CheckBox __ctrl4 = this.@__BuildControlREnabled();
            @__parser.AddParsedSubObject(__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n    \n"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the file-or-directory form, child 2, from literal HTML only. Its linuxFilePath
        /// and isEnabled inputs are not server controls, so their values can be read only as posted
        /// form fields by name. By HTML rules, isEnabled is posted only when the box is checked.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControl__control9() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n        <label style=\"width:80px;\">File or directory:</label>\n        <input class=\"required\" style=\"width: 300px; margin-bottom: 5px;\" name=\"linuxFilePath\" /> \n        <br class=\"clear\"/>\n        <label style=\"width:78px;\">&nbsp;</label>\n        <input type=\"checkbox\" checked=\"checked\" name=\"isEnabled\"/>\n        <label>Enabled</label><br  class=\"clearall\"/>\n    "));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(scanning_customscanning_customscanningactions_aspx @__ctrl) {
            // Turns off view state and event validation for the whole page, so posted values are
            // not checked against what was rendered. Note that the checkbox and text defaults are
            // set again on every build.
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // The order of these three additions fixes their indexes in Controls at 0, 1 and 2,
            // which the render delegate reads by position. Reordering them would make an action
            // render the wrong form.
            System.Web.UI.HtmlControls.HtmlForm __ctrl1 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.HtmlControls.HtmlForm __ctrl2 = this.@__BuildControlForm1();
            @__parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.HtmlControls.HtmlForm __ctrl3 = this.@__BuildControl__control9();
            @__parser.AddParsedSubObject(__ctrl3);
            // Once a render delegate is set, the page writes its children only through that
            // delegate. None of the three forms renders unless the delegate asks for it.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the page output. It chooses at most one form by the action request value and
        /// ignores all other content.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            this.Response.CacheControl = "no-cache";
            this.Response.AddHeader("Pragma", "no-cache");
            this.Response.Expires = -1;
            // Every branch requires a first load, so on a postback nothing beyond the headers is
            // written. Example: action=frmaddTsysregistry skips this branch and renders
            // Controls[1], the registry form. The string comparison is exact and case-sensitive,
            // so an unknown or differently cased action produces an empty body.
            if (((this.IsPostBack == false) 
                        && (this.Request["action"] == "frmaddTsysfiles"))) {
                parameterContainer.Controls[0].RenderControl(__w);
                // Lists the path placeholders that may be typed into the filename box. The hint is
                // written only alongside the file-entry form.
                __w.Write(" <br />\n<strong>Parameters:</strong> %windir%, %programfiles%, %programfiles(x86" +
                        ")%<br />\n");
                // Returning here stops the later checks. The three action strings differ from one
                // another, so at most one form is ever written.
                return;
            }
            if (((this.IsPostBack == false) 
                        && (this.Request["action"] == "frmaddTsysregistry"))) {
                parameterContainer.Controls[1].RenderControl(__w);
                __w.Write("\n");
                return;
            }
            if (((this.IsPostBack == false) 
                        && (this.Request["action"] == "formaddlinuxfilescanning"))) {
                // This is the last check, so it needs no return.
                parameterContainer.Controls[2].RenderControl(__w);
                __w.Write(" <br />\n");
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.scanning_customscanning_customscanningactions_aspx.@__fileDependencies);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1939662493;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Hands the request to the base Page processing, which runs the page life cycle,
            // including the render delegate above.
            base.ProcessRequest(context);
        }
    }
}
namespace __ASP {
    
    
    /// <summary>
    /// Holds static creator methods, each returning a new page instance. The private empty
    /// constructor keeps the factory class itself from being instantiated.
    /// </summary>
    internal class FastObjectFactory_app_web_djlyobly
    {
        private FastObjectFactory_app_web_djlyobly()
        {
        }
        /// <summary>
        /// Returns a new instance of the sibling default page type.
        /// </summary>
        private static object Create_ASP_scanning_customscanning_default_aspx()
        {
            return new ASP.scanning_customscanning_default_aspx();
        }
        /// <summary>
        /// Returns a new instance of the actions page defined above. Each call creates a separate
        /// object whose constructor sets up the shared dependency list if it is still unset.
        /// </summary>
        private static object Create_ASP_scanning_customscanning_customscanningactions_aspx()
        {
            return new ASP.scanning_customscanning_customscanningactions_aspx();
        }
    }
}
