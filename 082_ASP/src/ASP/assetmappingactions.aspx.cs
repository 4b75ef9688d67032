/*
 * Builds the control tree for a popup page that holds two forms: a device form (OID text box, type
 * drop-down, model, manufacturer, overwrite checkbox) and an asset type form (name plus three icon
 * file names). FrameworkInitialize builds both forms, registers the page's file dependencies and
 * turns on request input validation. Each builder stores its control in a protected field declared
 * in the base class, whose Page_Load reads them. At render time the "action" request value picks
 * which single form is written, and on a postback nothing is rendered. The constructor fills the
 * shared static dependency list once per type.
 */
#pragma warning disable 1591

namespace ASP
{
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    /// Inherits the control fields and the permission-checked Page_Load from
    /// configuration_Authorization_AuthorActions, so this class only has to build and render the
    /// markup.
    /// </summary>
    public class configuration_assetmapping_assetmappingactions_aspx : global::configuration_Authorization_AuthorActions, System.Web.IHttpHandler
    {
        #region Source code

        /// <summary>
        /// Each builder follows one pattern: create the control, assign the base-class field first
        /// so Page_Load code can reach it, apply the skin, then set ID and attributes before the
        /// parent form adds it.
        /// </summary>
        protected TextBox @__BuildControlOID() {
            TextBox __ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.OID = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            @__ctrl.ID = "OID";
            // The "required" class is only a CSS class; no server-side validator is attached to
            // this box.
            @__ctrl.CssClass = "required";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:240px;");
            return @__ctrl;
        }
        
        /// <summary>
        /// The drop-down is built empty, so its items must be added elsewhere, for instance during
        /// Page_Load.
        /// </summary>
        protected DropDownList @__BuildControlassetType() {
            DropDownList __ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.assetType = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "assetType";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:240px;");
            return @__ctrl;
        }
        
        protected TextBox @__BuildControlmodel() {
            TextBox __ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.model = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            @__ctrl.ID = "model";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:240px;");
            return @__ctrl;
        }
        
        protected TextBox @__BuildControlmanufacturer() {
            TextBox __ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.manufacturer = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            @__ctrl.ID = "manufacturer";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:240px;");
            return @__ctrl;
        }
        
        protected CheckBox @__BuildControlallowOverwrite() {
            CheckBox __ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.allowOverwrite = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            @__ctrl.ID = "allowOverwrite";
            return @__ctrl;
        }
        
        /// <summary>
        /// Children are added in the order they appear in the form, so the label literal before
        /// each control fixes where that control shows up in the rendered output.
        /// </summary>
        protected HtmlForm @__BuildControlAddevice() {
            HtmlForm __ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.Addevice = @__ctrl;
            @__ctrl.ID = "Addevice";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("<br />\n    <label style=\"width:90px;\">Snmp OID: </label>\n    "));
            System.Web.UI.WebControls.TextBox @__ctrl1 = this.@__BuildControlOID();
            __parser.AddParsedSubObject(@__ctrl1);
            
            __parser.AddParsedSubObject(new LiteralControl("\n    <br class=\"clear\" />\n    <label style=\"width:90px;\">Devicetype: </" +
                    "label>\n    "));
            System.Web.UI.WebControls.DropDownList @__ctrl2 = this.@__BuildControlassetType();
            __parser.AddParsedSubObject(@__ctrl2);
            
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n    <br class=\"clear\"/>\n    <label style=\"width:90px;\">Model: </label>\n" +
                    "    "));
            System.Web.UI.WebControls.TextBox @__ctrl3 = this.@__BuildControlmodel();
            __parser.AddParsedSubObject(@__ctrl3);
            
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n    <br class=\"clear\" />\n    <label style=\"width:90px;\">Manufacturer:" +
                    " </label>\n    "));
            System.Web.UI.WebControls.TextBox @__ctrl4 = this.@__BuildControlmanufacturer();
            __parser.AddParsedSubObject(@__ctrl4);
            
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n    <br class=\"clear\" />\n    <label style=\"width:90px;\">Allow overwrit" +
                    "e: </label>\n    "));
            System.Web.UI.WebControls.CheckBox @__ctrl5 = this.@__BuildControlallowOverwrite();
            __parser.AddParsedSubObject(@__ctrl5);
            
            // The closing literal adds a trailing newline after the checkbox so the form markup
            // ends cleanly.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
            return @__ctrl;
        }
        
        protected TextBox @__BuildControlname() {
            TextBox __ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.name = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            @__ctrl.ID = "name";
            @__ctrl.CssClass = "required";
            return @__ctrl;
        }
        
        protected TextBox @__BuildControlicon10() {
            TextBox __ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.icon10 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            @__ctrl.ID = "icon10";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("value", "network10.png");
            @__ctrl.CssClass = "required";
            return @__ctrl;
        }
        
        protected TextBox @__BuildControlicon16() {
            TextBox __ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.icon16 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            @__ctrl.ID = "icon16";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("value", "network16.png");
            @__ctrl.CssClass = "required";
            return @__ctrl;
        }
        
        protected TextBox @__BuildControlicon48() {
            TextBox __ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.icon48 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            @__ctrl.ID = "icon48";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("value", "network48.png");
            @__ctrl.CssClass = "required";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the asset type form; its three icon boxes each start with a network icon file
        /// name of the matching size.
        /// </summary>
        protected HtmlForm @__BuildControlForm1() {
            HtmlForm __ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.Form1 = @__ctrl;
            @__ctrl.ID = "Form1";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n        <label style=\"width:80px;\">Name: </label>\n        "));
            System.Web.UI.WebControls.TextBox @__ctrl6 = this.@__BuildControlname();
            __parser.AddParsedSubObject(@__ctrl6);
            
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n        <br class=\"clear\" />\n        <label style=\"width:80px;\">Icon 1" +
                    "0x10: </label>\n        "));
            System.Web.UI.WebControls.TextBox @__ctrl7 = this.@__BuildControlicon10();
            __parser.AddParsedSubObject(@__ctrl7);
            
            __parser.AddParsedSubObject(new LiteralControl("\n        <br class=\"clear\"/>\n        <label style=\"width:80px;\">Icon 1" +
                    "6x16: </label>\n        "));
            System.Web.UI.WebControls.TextBox @__ctrl8 = this.@__BuildControlicon16();
            __parser.AddParsedSubObject(@__ctrl8);
            
            __parser.AddParsedSubObject(new LiteralControl("\n        <br class=\"clear\"/>\n        <label style=\"width:80px;\">Icon 4" +
                    "8x48: </label>\n        "));
            System.Web.UI.WebControls.TextBox @__ctrl9 = this.@__BuildControlicon48();
            __parser.AddParsedSubObject(@__ctrl9);
            
            __parser.AddParsedSubObject(new LiteralControl("\n    "));
            return @__ctrl;
        }
        
        /// <summary>
        /// View state and event validation are switched off for the whole page. InitializeCulture
        /// runs before any control is built, so culture-dependent setup is already in place.
        /// </summary>
        private void @__BuildControlTree(configuration_assetmapping_assetmappingactions_aspx __ctrl) {
            __ctrl.ResponseEncoding = "utf-8";
            
            __ctrl.EnableViewState = false;
            
            __ctrl.EnableEventValidation = false;
            
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            this.InitializeCulture();
            // Addevice is added first and Form1 second, so they become Controls[0] and
            // Controls[1]; __Render__control1 uses exactly these indices.
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl1 = this.@__BuildControlAddevice();
            @__parser.AddParsedSubObject(@__ctrl1);
            
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlForm1();
            @__parser.AddParsedSubObject(@__ctrl2);
            
            // The render delegate replaces the default rendering of all children, so neither form
            // appears unless the delegate writes it.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// The three response settings stop browsers and proxies from caching the popup; Expires =
        /// -1 marks the response as already expired.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            Response.CacheControl = "no-cache"; Response.AddHeader("Pragma", "no-cache"); Response.Expires = -1;
            
            // The request indexer looks through the query string, form, cookies and server
            // variables in turn, and the comparison is case-sensitive. For example,
            // "?action=adddevice" on a first GET writes Controls[0] (the device form), while
            // "AddDevice" or any postback writes nothing.
            if (Request["action"] == "adddevice" && !IsPostBack) {
                
            parameterContainer.Controls[0].RenderControl(@__w);
            
            @__w.Write("\n\n");
            
            }
            else if (Request["action"] == "addassettype" && !IsPostBack) {
                
            // "addassettype" selects Controls[1], the asset type form built by
            // __BuildControlForm1.
            parameterContainer.Controls[1].RenderControl(@__w);
            
            @__w.Write("\n");
            
            }
        }

        /// <summary>
        /// The tree has to exist before the dependencies are attached. Because ValidateInput comes
        /// last, later reads of request collections are checked, including the "action" lookup at
        /// render time.
        /// </summary>
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            @__BuildControlTree(this);
            this.AddWrappedFileDependencies(@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        public override int GetTypeHashCode() {
            return -259234436;
        }
        
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        #endregion
        #region Source dependencies
        
        /// <summary>
        /// Static, so the flag and the dependency list are shared by every instance of this page
        /// type.
        /// </summary>
        private static bool @__initialized = false;
        
        private static object @__fileDependencies;
        
        public configuration_assetmapping_assetmappingactions_aspx() {
            this.AppRelativeVirtualPath = @"~/configuration/AssetMapping/AssetMappingActions.aspx";
            // Only the first construction computes the wrapped dependencies for the .aspx and its
            // code file. Later instances reuse the stored object that FrameworkInitialize
            // attaches.
            if ((global::ASP.configuration_assetmapping_assetmappingactions_aspx.@__initialized == false)) {
                global::ASP.configuration_assetmapping_assetmappingactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                            "~/configuration/AssetMapping/AssetMappingActions.aspx",
                            "~/configuration/AssetMapping/AssetMappingActions.aspx.cs"});
                global::ASP.configuration_assetmapping_assetmappingactions_aspx.@__initialized = true;
            }
        }

        #endregion
    }
}

#pragma warning restore 1591
