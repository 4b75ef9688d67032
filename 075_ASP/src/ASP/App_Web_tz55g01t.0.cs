/*
 * Serves a configuration popup page that holds three server-side forms and, on a first
 * (non-postback) request, renders just one of them, chosen by the request's "action" value.
 * FrameworkInitialize builds the control tree: each builder method creates a control, stores it in
 * the same-named inherited member and returns it to its parent form. Two render delegates then
 * write the markup, reaching child controls by position, so the order in which children are added
 * must match the indexes those delegates use. The Icon drop-down is a plain HTML select filled
 * from the files in ~/actions on every render. A factory class at the end constructs page
 * instances with direct constructor calls.
 */
namespace ASP {
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.IO;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.HtmlControls;
    using System.Web.Mobile;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.MobileControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using System.Xml.XPath;
    
    
    /// <summary>
    /// The page type derives from the inherited Configuration_AssetPages_AssetpagesActions class
    /// and marks itself as needing session state.
    /// </summary>
    public class configuration_assetpages_assetpagesactions_aspx : global::Configuration_AssetPages_AssetpagesActions, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by all instances; set to true once the first constructor has filled
        /// __fileDependencies, so later constructors skip that work.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Holds the wrapped dependency list built once in the constructor; FrameworkInitialize
        /// adds it to every instance.
        /// </summary>
        private static object __fileDependencies;

        [System.Diagnostics.DebuggerNonUserCode()]
        public configuration_assetpages_assetpagesactions_aspx() {
            this.AppRelativeVirtualPath = "~/configuration/AssetPages/AssetpagesActions.aspx";
            // Only the first instance builds the list, which covers the markup file and its
            // code-behind file.
            if ((global::ASP.configuration_assetpages_assetpagesactions_aspx.__initialized == false)) {
                string[] fileDependencies = new string[] {
                        "~/configuration/AssetPages/AssetpagesActions.aspx",
                        "~/configuration/AssetPages/AssetpagesActions.aspx.cs"};
                global::ASP.configuration_assetpages_assetpagesactions_aspx.__fileDependencies = this.GetWrappedFileDependencies(fileDependencies);
                global::ASP.configuration_assetpages_assetpagesactions_aspx.__initialized = true;
            }
        }
        
        /// <summary>
        /// Builds the vendor text box; ApplyStyleSheetSkin runs before ID, CssClass and style are
        /// set, so these explicit values win over any stylesheet skin.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControlvendor() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.vendor = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "vendor";
            @__ctrl.CssClass = "required";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:320px;");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControlassetlink() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.assetlink = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "assetlink";
            @__ctrl.CssClass = "required";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:320px;");
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the first, unnamed form with Vendor and Support link inputs; the label markup is
        /// added as LiteralControl children between the text boxes, and no render delegate is set,
        /// so the form renders its children in the order they were added.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n    <label  style=\"width:90px;\">Vendor:</label>\n    "));
            System.Web.UI.WebControls.TextBox __ctrl1;
            __ctrl1 = this.__BuildControlvendor();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n    <br class=\"clear\"/>\n    <label  style=\"width:90px;\">Support link:</label>\n" +
                        "    "));
            System.Web.UI.WebControls.TextBox __ctrl2;
            __ctrl2 = this.__BuildControlassetlink();
            @__parser.AddParsedSubObject(__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n    <br class=\"clear\"/>\n"));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControldescription() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.description = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "description";
            @__ctrl.CssClass = "required";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:320px;");
            return @__ctrl;
        }
        
        /// <summary>
        /// The action text box has the same setup as description: "required" class and 320px width.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControlaction() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.action = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "action";
            @__ctrl.CssClass = "required";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:320px;");
            return @__ctrl;
        }
        
        /// <summary>
        /// The sort order field starts at "1000" and carries two CSS classes, "required digits", in
        /// one class attribute; it is narrower (60px) than the other inputs.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControlsortorder() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.sortorder = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "sortorder";
            @__ctrl.Text = "1000";
            @__ctrl.CssClass = "required digits";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:60px;");
            return @__ctrl;
        }
        
        /// <summary>
        /// Enabled is the only check box that starts checked; Confirmation, advanced and
        /// ishyperlink start unchecked.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlenabled() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.enabled = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "enabled";
            @__ctrl.Text = "Enabled";
            @__ctrl.Checked = true;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlConfirmation() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.Confirmation = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Confirmation";
            @__ctrl.Text = "Ask for confirmation";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControladvanced() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.advanced = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "advanced";
            @__ctrl.Text = "Advanced action";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlishyperlink() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.ishyperlink = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ishyperlink";
            @__ctrl.Text = "Render as Hyperlink";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the second form, which adds only its seven input controls as children (no
        /// literals); __Render__control3 writes all labels and addresses these children as
        /// Controls[0] to Controls[6], so reordering the AddParsedSubObject calls would put inputs
        /// under the wrong labels.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            System.Web.UI.WebControls.TextBox __ctrl1;
            __ctrl1 = this.__BuildControldescription();
            System.Web.UI.WebControls.TextBox __ctrl2;
            __ctrl2 = this.__BuildControlaction();
            System.Web.UI.WebControls.TextBox __ctrl3;
            __ctrl3 = this.__BuildControlsortorder();
            System.Web.UI.WebControls.CheckBox __ctrl4;
            __ctrl4 = this.__BuildControlenabled();
            System.Web.UI.WebControls.CheckBox __ctrl5;
            __ctrl5 = this.__BuildControlConfirmation();
            System.Web.UI.WebControls.CheckBox __ctrl6;
            __ctrl6 = this.__BuildControladvanced();
            System.Web.UI.WebControls.CheckBox __ctrl7;
            __ctrl7 = this.__BuildControlishyperlink();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(__ctrl2);
            @__parser.AddParsedSubObject(__ctrl3);
            @__parser.AddParsedSubObject(__ctrl4);
            @__parser.AddParsedSubObject(__ctrl5);
            @__parser.AddParsedSubObject(__ctrl6);
            @__parser.AddParsedSubObject(__ctrl7);
            // Replaces default child rendering with __Render__control3, which also emits the Icon
            // select that exists only as written markup.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control3));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the second form's contents: a label, then the child at the matching index (0
        /// description, 1 action, 2 sortorder, 3 to 6 the four check boxes), with the Icon select
        /// written between action and sortorder.
        /// </summary>
        private void __Render__control3(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n    <label  style=\"width:80px;\">Description:</label>\n    ");
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("\n    <br class=\"clear\"/>\n    <label  style=\"width:80px;\">Action:</label>" +
                    "\n    ");
            parameterContainer.Controls[1].RenderControl(__w);
            __w.Write("\n    <br class=\"clear\"/>\n    \n     <label  style=\"width:80px;\">Icon: </l" +
                    "abel>\n    <select title=\"Icon\" name=\"Icon\" style=\"width:320px;\" >");
            
            // Server.MapPath turns the app-relative folder into a physical path; GetFiles lists
            // only files at the top of that folder and throws DirectoryNotFoundException if the
            // folder is missing.
            System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(Server.MapPath("~/actions"));
            System.IO.FileInfo[] fileinfo = dirInfo.GetFiles();
            for (int i = 0; (i < fileinfo.Length); i = (i + 1)) {
                // Thumbs.db is left out of the options; every other file becomes one option.
                if ((fileinfo[i].Name != "Thumbs.db")) {
                    __w.Write("<option value=\"");
                    // The file name is HTML-encoded both as the option value and as its text, so a
                    // file named a&b.gif is written as a&amp;b.gif.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(fileinfo[i].Name));
                    __w.Write("\"  ");
                    // action.gif is preselected when present; without it no option carries
                    // selected, and the browser shows the first listed file.
                    if ((fileinfo[i].Name == "action.gif")) {
                        __w.Write(" selected=\"selected\" ");
                    }
                    __w.Write("  >");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(fileinfo[i].Name));
                    __w.Write("</option>");
                }
            }
            __w.Write("</select><br class=\"clear\" />\n    \n    <label  style=\"width:80px;\">Sortor" +
                    "der:</label>\n    ");
            parameterContainer.Controls[2].RenderControl(__w);
            __w.Write("\n    <br class=\"clear\"/>\n    \n    ");
            parameterContainer.Controls[3].RenderControl(__w);
            __w.Write("\n    <br class=\"clear\" />    \n    ");
            parameterContainer.Controls[4].RenderControl(__w);
            __w.Write("\n    <br class=\"clear\" />    \n    ");
            parameterContainer.Controls[5].RenderControl(__w);
            __w.Write("\n    <br class=\"clear\" />    \n    ");
            parameterContainer.Controls[6].RenderControl(__w);
            // The placeholder tokens here are shown to the user as plain text; nothing in this
            // method substitutes them.
            __w.Write("\n    <br />\n    <br class=\"clear\" />\n<table border=\"0\" cellspacing=\"0\" cel" +
                    "lpadding=\"1\">\n  <tr>\n    <td valign=\"top\"><strong>Action parameters:</strong" +
                    "></td>\n    <td valign=\"top\">{actionpath}, {smartname}, {assetname}, {dnsname}," +
                    "<br />\n      {computer}, {domain}, {tag}, {username}, {mac},<br />\n      {user" +
                    "domain}, {ipaddress}, {fqdn}, {scanserver}, {assetid}<br />\n      <br /></td>" +
                    "\n  </tr>\n  <tr>\n    <td colspan=\"2\" valign=\"top\">{smartname} changes to" +
                    " IP address, FQDN or Assetname based on asset type.</td>\n    </tr>\n</table>" +
                    "\n");
        }
        
        /// <summary>
        /// Builds the state name text box, styled like the other required 320px inputs.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControlstatename() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.statename = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "statename";
            @__ctrl.CssClass = "required";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:320px;");
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the third form; of the three forms it is the only one given an ID and stored in
        /// an inherited member.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmAddAssetState() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.frmAddAssetState = @__ctrl;
            @__ctrl.ID = "frmAddAssetState";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n        <label  style=\"width:80px;\">State name:</label>\n        "));
            System.Web.UI.WebControls.TextBox __ctrl1;
            __ctrl1 = this.__BuildControlstatename();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n    "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Sets page options, then builds the three forms and adds them as the page's children in
        /// the order 0, 1, 2 that __Render__control1 relies on.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(global::ASP.configuration_assetpages_assetpagesactions_aspx __ctrl) {
            // View state and event validation are turned off for the whole page before any child
            // control exists.
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            // InitializeCulture runs before the forms are built, so culture settings are in place
            // while the controls are created.
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm __ctrl1;
            __ctrl1 = this.__BuildControl__control2();
            System.Web.UI.HtmlControls.HtmlForm __ctrl2;
            __ctrl2 = this.__BuildControl__control3();
            System.Web.UI.HtmlControls.HtmlForm __ctrl3;
            __ctrl3 = this.__BuildControlfrmAddAssetState();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(__ctrl2);
            @__parser.AddParsedSubObject(__ctrl3);
            // The page itself renders through __Render__control1 instead of rendering all three
            // forms.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// Picks at most one form to render; on a postback none of the branches match, and the page
        /// writes no form markup.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // These three settings together mark the response as not cacheable; Expires of -1
            // minutes makes it already expired.
            this.Response.CacheControl = "no-cache";
            this.Response.AddHeader("Pragma", "no-cache");
            this.Response.Expires = (-1);
            // Request["action"] searches the query string, then form fields, cookies and server
            // variables, so ?action=addtsysassetlinks renders form 0 (vendor and support link) and
            // returns.
            if (((this.IsPostBack == false) 
                        && (this.Request["action"] == "addtsysassetlinks"))) {
                parameterContainer.Controls[0].RenderControl(__w);
                __w.Write("\n\n");
                return;
            }
            // For example, ?action=addassetaction renders form 1 with the description, action,
            // icon, sort order and check box fields; an unknown or absent action renders nothing.
            if (((this.IsPostBack == false) 
                        && (this.Request["action"] == "addassetaction"))) {
                parameterContainer.Controls[1].RenderControl(__w);
                __w.Write("\n  \n  ");
                return;
            }
            // The last branch needs no return because nothing follows it.
            if (((this.IsPostBack == false) 
                        && (this.Request["action"] == "addassetstate"))) {
                parameterContainer.Controls[2].RenderControl(__w);
                __w.Write("\n");
            }
        }
        
        /// <summary>
        /// The page framework calls this during page setup; the control tree must exist before
        /// request processing continues.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            // Registers the markup and code-behind files stored in the static list as dependencies
            // of this page.
            this.AddWrappedFileDependencies(global::ASP.configuration_assetpages_assetpagesactions_aspx.__fileDependencies);
            // ValidateInput turns on request validation for the form, query string and cookie
            // collections; values are checked when they are read.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 455266460;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
namespace __ASP {
    // Fast object factory class. Used to construct objects without using reflection.
    internal class FastObjectFactory_app_web_tz55g01t {
        
        private FastObjectFactory_app_web_tz55g01t() {
        }
        
        /// <summary>
        /// Returns a new instance of the other page type in the ASP namespace.
        /// </summary>
        private static object Create_ASP_configuration_assetpages_default_aspx() {
            return new ASP.configuration_assetpages_default_aspx();
        }
        
        /// <summary>
        /// Returns a new instance of this page, running its constructor and therefore the one-time
        /// dependency setup on first use.
        /// </summary>
        private static object Create_ASP_configuration_assetpages_assetpagesactions_aspx() {
            return new ASP.configuration_assetpages_assetpagesactions_aspx();
        }
    }
}
