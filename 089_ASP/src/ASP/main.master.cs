/*
 * Defines the master page that lays out every content page: a doctype, a head built from fixed
 * meta, link and script tags, and a body holding a top bar, the server form and hidden helper
 * markup. FrameworkInitialize calls __BuildControlTree, which calls the __BuildControl methods.
 * These create the controls, store them in the master's fields, and attach render delegates, which
 * write raw HTML in place of normal child rendering. The head's delegate renders the head's
 * children first and then an inline script that copies user, license, session and application
 * values into window globals. The form's delegate writes CSRF markup, optional warning pages and
 * the MainContent placeholder. The two content placeholders are filled from the templates the
 * content page supplies.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace ASP
{
    /// <summary>
    /// Derives from main, so the fields assigned here (metatags, master_Head, HeadContent,
    /// MainContent, serverform) and values read while rendering (Updatecheck, sendData, hdcache,
    /// hdSettings, hdshortcuts, ScanServers, license and the rest) are inherited members of that
    /// base type; the build methods below must assign those fields before anything else touches
    /// them.
    /// </summary>
    public class main_master : global::main
    {
        
        /// <summary>
        /// Holds the content page's template for the head region; it stays null when the page
        /// supplies none, and then the HeadContent placeholder is left empty.
        /// </summary>
        private System.Web.UI.ITemplate __Template_HeadContent;
        
        /// <summary>
        /// Holds the content page's template for the main region, filled the same way as the head
        /// template but instantiated inside the server form rather than the head.
        /// </summary>
        private System.Web.UI.ITemplate __Template_MainContent;

        private static bool __initialized;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public main_master()
        {
            // Gives the master its app-relative path so the runtime can resolve "~" URLs and
            // relative references against ~/main.master rather than against the content page using
            // it.
            this.AppRelativeVirtualPath = "~/main.master";
            if ((main_master.__initialized == false))
            {
                main_master.__initialized = true;
            }
            // Registers the region names the content page's Content controls may target; the names
            // are stored in lowercase while the placeholders built below carry the IDs HeadContent
            // and MainContent.
            this.ContentPlaceHolders.Add("headcontent");
            this.ContentPlaceHolders.Add("maincontent");
        }
        
        /// <summary>
        /// TemplateInstance.Single marks the template as instantiated only once, which lets
        /// controls declared inside the content page's region be reached directly by ID; MasterPage
        /// as container type means data-binding expressions inside the template see the master as
        /// their container.
        /// </summary>
        [global::System.Web.UI.TemplateContainerAttribute(typeof(System.Web.UI.MasterPage))]
        [global::System.Web.UI.TemplateInstanceAttribute(global::System.Web.UI.TemplateInstance.Single)]
        public virtual System.Web.UI.ITemplate Template_HeadContent
        {
            get
            {
                return this.__Template_HeadContent;
            }
            set
            {
                this.__Template_HeadContent = value;
            }
        }
        
        [global::System.Web.UI.TemplateContainerAttribute(typeof(System.Web.UI.MasterPage))]
        [global::System.Web.UI.TemplateInstanceAttribute(global::System.Web.UI.TemplateInstance.Single)]
        public virtual System.Web.UI.ITemplate Template_MainContent
        {
            get
            {
                return this.__Template_MainContent;
            }
            set
            {
                this.__Template_MainContent = value;
            }
        }
        
        /// <summary>
        /// Builds the Content-Type meta tag declaring UTF-8; it is the first child added to the
        /// head, and the head's render loop emits children in order, so this tag precedes every
        /// link and script the head writes.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private HtmlMeta __BuildControl__control2()
        {
	        HtmlMeta __ctrl;

#line 149 "main.master"
__ctrl = new System.Web.UI.HtmlControls.HtmlMeta();

#line default
#line hidden
	        HtmlMeta @__parser = __ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__parser)).SetAttribute("http-equiv", "Content-Type");

#line 149 "main.master"
            // The charset here should agree with the response encoding; the meta only tells the
            // browser how to read the bytes and does not change how the server encodes them.
            @__parser.Content = "text/html; charset=utf-8";

#line default
#line hidden
	        return __ctrl;
        }
        
        /// <summary>
        /// Creates an empty placeholder and stores it in the metatags field, so code holding that
        /// field can add controls before rendering; whatever it holds renders in the head right
        /// after the Content-Type meta and before the static links.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private PlaceHolder __BuildControlmetatags()
        {
	        PlaceHolder __ctrl;

#line 218 "main.master"
__ctrl = new System.Web.UI.WebControls.PlaceHolder();

#line default
#line hidden

#line 218 "main.master"
// The field is assigned before the ID, so the field already refers to this instance when the ID is
// given.
this.metatags = __ctrl;

#line default
#line hidden
	        __ctrl.ID = "metatags";
	        return __ctrl;
        }
        
        /// <summary>
        /// Creates a child-less placeholder whose only job is to host the render delegate below;
        /// with a delegate set, the placeholder's child rendering calls __Render__control3 instead
        /// of rendering children.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private PlaceHolder __BuildControl__control3()
        {
	        PlaceHolder __ctrl;

#line 221 "main.master"
__ctrl = new System.Web.UI.WebControls.PlaceHolder();

#line default
#line hidden
	        __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control3));
	        return __ctrl;
        }

        /// <summary>
        /// Writes the favicon, every stylesheet and every library script for the head as literal
        /// HTML. Each URL is PathPrefix() followed by a fixed relative path. The text is joined
        /// with no separator, so the prefix must end with a slash: a prefix "../" yields
        /// "../favicon.ico". Many URLs also carry the HtmlEncoded GetWebversion(false) value as
        /// their query string. The URL therefore changes whenever that value changes, and browsers
        /// then fetch the file again instead of reusing a cached copy.
        /// </summary>
        private void __Render__control3(HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {

#line 222 "main.master"
            __w.Write("\n        <link rel=\"shortcut icon\" href=\"");

#line default
#line hidden

#line 223 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 223 "main.master"
            __w.Write("favicon.ico\" type=\"image/x-icon\" />\n        <link rel=\"stylesheet\" type=\"text/c" +
                    "ss\" href=\"");

#line default
#line hidden

#line 224 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 224 "main.master"
            __w.Write("css/style.aspx?");

#line default
#line hidden

#line 224 "main.master"
            // The version value is HtmlEncoded because it lands inside a double-quoted href
            // attribute; an ampersand in it would otherwise be read as the start of an entity.
            __w.Write(System.Web.HttpUtility.HtmlEncode(global::LS.General.GetWebversion(false)));

#line default
#line hidden

#line 224 "main.master"
            __w.Write("\" />\n        <script type=\"text/javascript\">\n            window.dateForma" +
                    "t = \"");

#line default
#line hidden

#line 226 "main.master"
            // window.dateFormat receives the current user's DateFormat exactly as stored, inside a
            // double-quoted JavaScript string; later scripts such as the date helpers loaded below
            // can read it as a global once this block has run.
            __w.Write(global::LS.User.Current().DateFormat);

#line default
#line hidden

#line 226 "main.master"
            // From here on the order of tags matters: jQuery must load before jquery.browser, the
            // editor, the form, validation, timepicker and UI plugins, because those scripts
            // attach themselves to the global jQuery object when they execute and would fail if it
            // were still undefined.
            __w.Write("\";\n        </script>\n\n        <link rel=\"stylesheet\" type=\"text/css\" href=\"");

#line default
#line hidden

#line 229 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 229 "main.master"
            __w.Write("css/ralvorix/jquery-ui-1.13.2.custom.css\" />\n        <link href=\"");

#line default
#line hidden

#line 230 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 230 "main.master"
            __w.Write("cleditor/jquery.cleditor.css\" rel=\"stylesheet\" type=\"text/css\"/>\n        <link hr" +
                    "ef=\"");

#line default
#line hidden

#line 231 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 231 "main.master"
            __w.Write("css/tableMultiselect.css\" rel=\"stylesheet\" type=\"text/css\"/>\n        <link href" +
                    "=\"");

#line default
#line hidden

#line 232 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 232 "main.master"
            __w.Write("css/jquery-ui-timepicker-addon-1.6.3.css\" rel=\"stylesheet\" type=\"text/css\"/>\n  " +
                    "      <link href=\"");

#line default
#line hidden

#line 233 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 233 "main.master"
            __w.Write("css/slimselect.min-1.27.1.css\" rel=\"stylesheet\" type=\"text/css\"/>\n        <script s" +
                    "rc=\"");

#line default
#line hidden

#line 234 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 234 "main.master"
            __w.Write("js/enums.js\" type=\"text/javascript\"></script>\n        <script src=\"");

#line default
#line hidden

#line 235 "main.master"
            // The jQuery core script is the first script after enums.js, so every later plugin in
            // this block finds jQuery already defined.
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 235 "main.master"
            __w.Write("js/jquery-3.6.0.min.js\" type=\"text/javascript\" language=\"javascript\"></script>\n " +
                    "       <script src=\"");

#line default
#line hidden

#line 236 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 236 "main.master"
            __w.Write("js/jquery.browser.min.js\" type=\"text/javascript\"></script> \n        <script ty" +
                    "pe=\"text/javascript\" src=\"");

#line default
#line hidden

#line 237 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 237 "main.master"
            __w.Write("cleditor/jquery.cleditor.min.js.aspx?");

#line default
#line hidden

#line 237 "main.master"
            __w.Write(System.Web.HttpUtility.HtmlEncode(global::LS.General.GetWebversion(false)));

#line default
#line hidden

#line 237 "main.master"
            __w.Write("\"></script>\n        <script src=\"");

#line default
#line hidden

#line 238 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 238 "main.master"
            __w.Write("js/DragUpload.js\" type=\"text/javascript\"></script>\n        <script src=\"");

#line default
#line hidden

#line 239 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 239 "main.master"
            __w.Write("js/jquery.MultiFile.js.aspx?");

#line default
#line hidden

#line 239 "main.master"
            __w.Write(System.Web.HttpUtility.HtmlEncode(global::LS.General.GetWebversion(false)));

#line default
#line hidden

#line 239 "main.master"
            __w.Write("\" type=\"text/javascript\"></script>\n        <script src=\"");

#line default
#line hidden

#line 240 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 240 "main.master"
            __w.Write("js/visibility.fallback.js\" type=\"text/javascript\"></script>\n        <script sr" +
                    "c=\"");

#line default
#line hidden

#line 241 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 241 "main.master"
            __w.Write("js/visibility.core.js\" type=\"text/javascript\"></script>\n        <script src=" +
                    "\"");

#line default
#line hidden

#line 242 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 242 "main.master"
            __w.Write("js/visibility.timers.js\" type=\"text/javascript\"></script>\n        \n        <scri" +
                    "pt src=\"");

#line default
#line hidden

#line 244 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 244 "main.master"
            __w.Write("js/ralvorix.js.aspx?");

#line default
#line hidden

#line 244 "main.master"
            __w.Write(System.Web.HttpUtility.HtmlEncode(global::LS.General.GetWebversion(false)));

#line default
#line hidden

#line 244 "main.master"
            // The script URL also carries the user's language and date format, so the server-side
            // script can vary its output by user; the language enum is cast to int first, so a
            // Lang value of 3 is written as "&lang=3".
            __w.Write("&lang=");

#line default
#line hidden

#line 244 "main.master"
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)(global::LS.User.Current().Lang))));

#line default
#line hidden

#line 244 "main.master"
            __w.Write("&dateformat=");

#line default
#line hidden

#line 244 "main.master"
            // The date format is HtmlEncoded here for the attribute context, whereas the
            // main.master.js URL further down UrlEncodes the same value.
            __w.Write(System.Web.HttpUtility.HtmlEncode(global::LS.User.Current().DateFormat));

#line default
#line hidden

#line 244 "main.master"
            __w.Write("\" type=\"text/javascript\" language=\"javascript\"></script>\n        <script src" +
                    "=\"");

#line default
#line hidden

#line 245 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 245 "main.master"
            __w.Write("js/jquery-ui-1.13.2.min.js?");

#line default
#line hidden

#line 245 "main.master"
            __w.Write(System.Web.HttpUtility.HtmlEncode(global::LS.General.GetWebversion(false)));

#line default
#line hidden

#line 245 "main.master"
            __w.Write("\" type=\"text/javascript\" language=\"javascript\"></script>\n        <script src" +
                    "=\"");

#line default
#line hidden

#line 246 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 246 "main.master"
            __w.Write("js/dataTables-1.11.5.js?");

#line default
#line hidden

#line 246 "main.master"
            __w.Write(System.Web.HttpUtility.HtmlEncode(global::LS.General.GetWebversion(false)));

#line default
#line hidden

#line 246 "main.master"
            __w.Write("\" type=\"text/javascript\" language=\"javascript\"></script>\n        <script src" +
                    "=\"");

#line default
#line hidden

#line 247 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 247 "main.master"
            __w.Write("js/jquery.validate-1.19.5.js.aspx?");

#line default
#line hidden

#line 247 "main.master"
            __w.Write(System.Web.HttpUtility.HtmlEncode(global::LS.General.GetWebversion(false)));

#line default
#line hidden

#line 247 "main.master"
            __w.Write("\" type=\"text/javascript\" language=\"javascript\"></script>\n        <script src" +
                    "=\"");

#line default
#line hidden

#line 248 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 248 "main.master"
            __w.Write("js/jquery.form.min.js\" type=\"text/javascript\"></script>\n        <script src=" +
                    "\"");

#line default
#line hidden

#line 249 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 249 "main.master"
            __w.Write("js/jquery-ui-timepicker-addon-1.6.3.js.aspx?");

#line default
#line hidden

#line 249 "main.master"
            __w.Write(System.Web.HttpUtility.HtmlEncode(global::LS.General.GetWebversion(false)));

#line default
#line hidden

#line 249 "main.master"
            __w.Write("\" type=\"text/javascript\"></script>\n        <script src=\"");

#line default
#line hidden

#line 250 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 250 "main.master"
            __w.Write("js/jquery.numeric.js\" type=\"text/javascript\"></script>\n        <script src=\"");

#line default
#line hidden

#line 251 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 251 "main.master"
            __w.Write("js/TabsV.min.js\" type=\"text/javascript\"></script>\n        <script src=\"");

#line default
#line hidden

#line 252 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 252 "main.master"
            __w.Write("js/moment.min.js?");

#line default
#line hidden

#line 252 "main.master"
            __w.Write(System.Web.HttpUtility.HtmlEncode(global::LS.General.GetWebversion(false)));

#line default
#line hidden

#line 252 "main.master"
            __w.Write("\" type=\"text/javascript\"></script>\n        <script src=\"");

#line default
#line hidden

#line 253 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 253 "main.master"
            __w.Write("js/dateFormat.js\" type=\"text/javascript\"></script>\n        <script src=\"");

#line default
#line hidden

#line 254 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 254 "main.master"
            __w.Write("js/jquery.dateFormat.js\" type=\"text/javascript\"></script>\n        <script type=" +
                    "\"text/javascript\" src=\"");

#line default
#line hidden

#line 255 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 255 "main.master"
            __w.Write("js/jquery.ui.datepicker-variable.js.aspx?");

#line default
#line hidden

#line 255 "main.master"
            __w.Write(System.Web.HttpUtility.HtmlEncode(global::LS.General.GetWebversion(false)));

#line default
#line hidden

#line 255 "main.master"
            __w.Write("\"></script>\n        <script type=\"text/javascript\" src=\"");

#line default
#line hidden

#line 256 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 256 "main.master"
            __w.Write("js/slimselect.min-1.27.1.js\"></script>\n        <script src=\"");

#line default
#line hidden

#line 257 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 257 "main.master"
            __w.Write("js/Validate-additional-methods-v6.js?");

#line default
#line hidden

#line 257 "main.master"
            __w.Write(System.Web.HttpUtility.HtmlEncode(global::LS.General.GetWebversion(false)));

#line default
#line hidden

#line 257 "main.master"
            __w.Write("\" type=\"text/javascript\"></script>\n        <script src=\"");

#line default
#line hidden

#line 258 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 258 "main.master"
            __w.Write("js/constants.js?");

#line default
#line hidden

#line 258 "main.master"
            __w.Write(System.Web.HttpUtility.HtmlEncode(global::LS.General.GetWebversion(false)));

#line default
#line hidden

#line 258 "main.master"
            __w.Write("\" type=\"text/javascript\"></script>\n        <link rel=\"stylesheet\" type=\"text/c" +
                    "ss\" href=\"");

#line default
#line hidden

#line 259 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 259 "main.master"
            // Unlike most versioned URLs in this block, which use the bare version as the whole
            // query string, this stylesheet passes it as a named webversion parameter.
            __w.Write("css/main.master.css.aspx?webversion=");

#line default
#line hidden

#line 259 "main.master"
            __w.Write(System.Web.HttpUtility.HtmlEncode(global::LS.General.GetWebversion(false)));

#line default
#line hidden

#line 259 "main.master"
            __w.Write("\"/>\n        <script src=\"");

#line default
#line hidden

#line 260 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 260 "main.master"
            __w.Write("js/MenuNotifications.js.aspx?");

#line default
#line hidden

#line 260 "main.master"
            __w.Write(System.Web.HttpUtility.HtmlEncode(global::LS.General.GetWebversion(false)));

#line default
#line hidden

#line 260 "main.master"
            __w.Write("\" type=\"text/javascript\"></script>\n        <script type=\"text/javascript\" src=\"");

#line default
#line hidden

#line 261 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 261 "main.master"
            __w.Write("js/Chart.min.js?");

#line default
#line hidden

#line 261 "main.master"
            __w.Write(System.Web.HttpUtility.HtmlEncode(global::LS.General.GetWebversion(false)));

#line default
#line hidden

#line 261 "main.master"
            __w.Write("\"></script>\n        <script type=\"text/javascript\" src=\"");

#line default
#line hidden

#line 262 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 262 "main.master"
            __w.Write("js/chartjs-plugin-datalabels.js?");

#line default
#line hidden

#line 262 "main.master"
            __w.Write(System.Web.HttpUtility.HtmlEncode(global::LS.General.GetWebversion(false)));

#line default
#line hidden

#line 262 "main.master"
            __w.Write("\"></script>\n        <script type=\"text/javascript\" src=\"");

#line default
#line hidden

#line 263 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 263 "main.master"
            __w.Write("js/chartjs-plugin-legend.js?");

#line default
#line hidden

#line 263 "main.master"
            __w.Write(System.Web.HttpUtility.HtmlEncode(global::LS.General.GetWebversion(false)));

#line default
#line hidden

#line 263 "main.master"
            __w.Write("\"></script>\n        <script type=\"text/javascript\" src=\"");

#line default
#line hidden

#line 264 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 264 "main.master"
            __w.Write("js/chartjs-helpers.js?");

#line default
#line hidden

#line 264 "main.master"
            __w.Write(System.Web.HttpUtility.HtmlEncode(global::LS.General.GetWebversion(false)));

#line default
#line hidden

#line 264 "main.master"
            __w.Write("\"></script>\n    ");

#line default
#line hidden
        }
        
        /// <summary>
        /// Builds the head-region placeholder and fills it from the content page. Whenever
        /// ContentTemplates is non-null, the template is re-read from the key "HeadContent", which
        /// overwrites anything set through Template_HeadContent. Only a non-null template is
        /// instantiated into the placeholder, which adds the content page's controls as its
        /// children. When ContentTemplates is null, the value set through the property is used as
        /// is.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private ContentPlaceHolder __BuildControlHeadContent()
        {
	        ContentPlaceHolder __ctrl;

#line 267 "main.master"
__ctrl = new System.Web.UI.WebControls.ContentPlaceHolder();

#line default
#line hidden

#line 267 "main.master"
// The HeadContent field is assigned before the ID is set and before the template is instantiated,
// so the field already points at the placeholder while the content controls are created.
this.HeadContent = __ctrl;

#line default
#line hidden

#line 267 "main.master"
    this.HeadContent.ID = "HeadContent";

#line default
#line hidden
	        System.Web.UI.WebControls.ContentPlaceHolder @__ctrl1 = __ctrl;

#line 268 "main.master"
    // ContentTemplates is null when no content page has supplied templates; the check skips the
    // lookup and keeps any template already set through the property.
    if ((this.ContentTemplates != null)) {

#line default
#line hidden

#line 268 "main.master"
        this.__Template_HeadContent = ((System.Web.UI.ITemplate)(this.ContentTemplates["HeadContent"]));

#line default
#line hidden

#line 268 "main.master"
        ;
    }

#line default
#line hidden

#line 269 "main.master"
    if ((this.__Template_HeadContent != null)) {

#line default
#line hidden

#line 269 "main.master"
// InstantiateInContentPlaceHolder adds the template's controls as children of the placeholder, so
// they render wherever this placeholder sits inside the head.
this.InstantiateInContentPlaceHolder(@__ctrl1, this.__Template_HeadContent);

#line default
#line hidden

#line 269 "main.master"
        ;
    }

#line default
#line hidden
	        return @__ctrl1;
        }
        
        /// <summary>
        /// Builds the head element and its children in a fixed order: Content-Type meta, metatags
        /// placeholder, static links and scripts placeholder, then the HeadContent placeholder.
        /// Last, it replaces the head's rendering with __Rendermaster_Head. Because that delegate
        /// renders children before writing its own script, anything the content page puts in
        /// HeadContent reaches the browser before the window globals are assigned. Scripts in
        /// HeadContent that run while the page parses therefore cannot yet read window.pathPrefix
        /// or the other values.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private HtmlHead __BuildControlmaster_Head()
        {
	        HtmlHead __ctrl;

#line 145 "main.master"
__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");

#line default
#line hidden

#line 145 "main.master"
// The master_Head field is set before the children are added, so it refers to the finished head
// once this method returns.
this.master_Head = __ctrl;

#line default
#line hidden

#line 145 "main.master"
    this.master_Head.ID = "master_Head";

#line default
#line hidden
	        HtmlHead @__ctrl1 = __ctrl;
	        HtmlMeta @__ctrl2;

#line default
#line hidden

#line 146 "main.master"
    @__ctrl2 = this.__BuildControl__control2();

#line default
#line hidden
	        IParserAccessor @__parser = ((IParserAccessor)(@__ctrl1));

#line 146 "main.master"
// Added as the head's first child, so the Content-Type meta renders before everything else in the
// head.
@__parser.AddParsedSubObject(@__ctrl2);

#line default
#line hidden

#line 216 "main.master"
    {

#line default
#line hidden
	        PlaceHolder @__ctrl3;

#line 217 "main.master"
    @__ctrl3 = this.__BuildControlmetatags();

#line default
#line hidden
	        IParserAccessor @__parser1 = ((IParserAccessor)(@__ctrl1));

#line 217 "main.master"
// Adding the metatags placeholder second keeps anything placed in it after the Content-Type meta
// and before the stylesheets and scripts.
@__parser1.AddParsedSubObject(@__ctrl3);

#line default
#line hidden

#line 219 "main.master"
    }

#line default
#line hidden

#line 219 "main.master"
    ;

#line default
#line hidden

#line 219 "main.master"
    {

#line default
#line hidden
	        PlaceHolder @__ctrl4;


#line 220 "main.master"
    @__ctrl4 = this.__BuildControl__control3();

#line default
#line hidden
	        IParserAccessor @__parser2 = ((IParserAccessor)(@__ctrl1));

#line 220 "main.master"
// The static links and scripts go in third, so they load before any markup a content page adds
// through HeadContent.
@__parser2.AddParsedSubObject(@__ctrl4);

#line default
#line hidden

#line 265 "main.master"
    }

#line default
#line hidden

#line 265 "main.master"
    ;

#line default
#line hidden

#line 265 "main.master"
    {
		        ContentPlaceHolder @__ctrl5;

#line 266 "main.master"
    @__ctrl5 = this.__BuildControlHeadContent();

#line default
#line hidden
		        IParserAccessor @__parser3 = ((IParserAccessor)(@__ctrl1));

#line 266 "main.master"
// HeadContent is added last, so a content page's own head markup follows the shared libraries and
// can rely on jQuery and the other scripts already being loaded.
@__parser3.AddParsedSubObject(@__ctrl5);

#line default
#line hidden

#line 370 "main.master"
    }

#line default
#line hidden

#line 370 "main.master"
    ;

#line default
#line hidden

#line 370 "main.master"
    // The delegate is attached after all children exist; from then on the head no longer renders
    // its children by itself, which is why __Rendermaster_Head renders them in its own loop.
    this.master_Head.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Rendermaster_Head));
	        return __ctrl;
        }

        /// <summary>
        /// Renders the head's children and then writes the inline script that publishes page state
        /// as window globals, followed by the main.master script URL and the per-user notification
        /// and shortcut scripts.
        /// </summary>
        private void __Rendermaster_Head(HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
	        // The loop reads Controls.Count at render time, so controls added to the head after
	        // build, not only the four added above, are rendered too, in collection order.
	        for (int i = 0; i < parameterContainer.Controls.Count; i++) {
		        parameterContainer.Controls[i].RenderControl(__w);
	        }
	
#line 372 "main.master"
            __w.Write("\n        <script type=\"text/javascript\">\n            //path prefix set g" +
                    "lobally for use through entire website\n            window.pathPrefix = \'");

#line default
#line hidden

#line 374 "main.master"
            // The prefix is written unencoded inside a single-quoted JavaScript string and becomes
            // window.pathPrefix, which page scripts use to build URLs relative to the site root.
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 374 "main.master"
            __w.Write("\';\n\n            window.bannershown = \'");

#line default
#line hidden

#line 376 "main.master"
            // The C# boolean is written as True or False, and the emitted JavaScript compares that
            // text to 'True', so window.bannershown ends up a real boolean. For example, with no
            // bannershown entry in the session and an application banner "Maintenance", True is
            // written and 'True' === 'True' yields true.
            __w.Write(Session["bannershown"] == null && (string)Application["banner"] != "");

#line default
#line hidden

#line 376 "main.master"
            __w.Write("\' === \'True\';\n            window.banner = \'");

#line default
#line hidden

#line 377 "main.master"
            // The banner text is first JavaScriptStringEncoded to survive the single-quoted string
            // and then HtmlEncoded; ToString() is called directly, so the application must hold a
            // banner entry before any page renders, or this throws.
            __w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.JavaScriptStringEncode(Application["banner"].ToString())));

#line default
#line hidden

#line 377 "main.master"
            __w.Write("\';\n            window.updatecheck = \'");

#line default
#line hidden

#line 378 "main.master"
            // The same 'True' comparison turns the written text into a boolean; any value whose
            // text is not exactly True, such as False or an empty string, makes window.updatecheck
            // false. The sendData and showrolechanges flags below follow the same pattern.
            __w.Write(Updatecheck);

#line default
#line hidden

#line 378 "main.master"
            __w.Write("\' === \'True\';\n            window.sendData = \'");

#line default
#line hidden

#line 379 "main.master"
            __w.Write(sendData);

#line default
#line hidden

#line 379 "main.master"
            __w.Write("\' === \'True\';\n            window.showrolechanges = \'");

#line default
#line hidden

#line 380 "main.master"
            __w.Write(showrolechanges);

#line default
#line hidden

#line 380 "main.master"
            __w.Write("\' === \'True\';\n            window.checkorder = \'");

#line default
#line hidden

#line 381 "main.master"
            // The license's update check order reference is JavaScriptStringEncoded so quotes or
            // backslashes in it cannot end the single-quoted string early.
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(license.UpdateCheckOrderReference));

#line default
#line hidden

#line 381 "main.master"
            __w.Write("\';\n            window.assetstate = \'");

#line default
#line hidden

#line 382 "main.master"
            __w.Write(System.Web.HttpUtility.HtmlEncode(global::LS.User.Current().AssetState));

#line default
#line hidden

#line 382 "main.master"
            __w.Write("\';\n            window.maxFileSize = \'");

#line default
#line hidden

#line 383 "main.master"
                // Reads maxRequestLength from the httpRuntime section, which that setting
                // expresses in kilobytes; any exception, including the null reference when the
                // as-cast fails, is caught, leaving window.maxFileSize as an empty string while
                // the rest of the script still renders.
                try { __w.Write((System.Configuration.ConfigurationManager.GetSection("system.web/httpRuntime") as System.Web.Configuration.HttpRuntimeSection).MaxRequestLength); } catch {}

#line default
#line hidden

#line 383 "main.master"
            __w.Write("\';\n            ");

#line default
#line hidden

#line 384 "main.master"
             // Only users with the Update permission get window.serviceversions; for everyone else
             // the assignment is never written and the global stays undefined.
             if (global::LS.User.Current().IsInRole(global::LS.Enums.Permission.Update)) { 

#line default
#line hidden

#line 384 "main.master"
            // In the emitted script, window.serviceversions becomes '' when window.updatecheck is
            // false and the parsed object otherwise; the JSON is placed inside single quotes, so
            // JSON.parse receives the serialized text of serviceversions.
            __w.Write("\n            window.serviceversions = !window.updatecheck ? \'\' : JSON.parse(\'"
                    );

#line default
#line hidden

#line 385 "main.master"
            __w.Write(Newtonsoft.Json.JsonConvert.SerializeObject(serviceversions));

#line default
#line hidden

#line 385 "main.master"
            __w.Write("\');\n            ");

#line default
#line hidden

#line 386 "main.master"
             } 

#line default
#line hidden

#line 386 "main.master"
            __w.Write("\n            window.sqlv = \'");

#line default
#line hidden

#line 387 "main.master"
            // Writes the string "0" when SQLServer is true and "1" otherwise; window.wserver below
            // uses the same inverted mapping for IISServer.
            __w.Write(SQLServer ? "0" : "1");

#line default
#line hidden

#line 387 "main.master"
            __w.Write("\';\n            window.wserver = \'");

#line default
#line hidden

#line 388 "main.master"
            __w.Write(IISServer ? "0" : "1");

#line default
#line hidden

#line 388 "main.master"
            __w.Write("\';\n            window.OS = \'");

#line default
#line hidden

#line 389 "main.master"
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(OS));

#line default
#line hidden

#line 389 "main.master"
            __w.Write("\';\n            window.DotNetVersion = \'");

#line default
#line hidden

#line 390 "main.master"
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(DotNetVersion));

#line default
#line hidden

#line 390 "main.master"
            __w.Write("\';\n            window.ShowCloudIntroduction = \'");

#line default
#line hidden

#line 391 "main.master"
            // Encoded as 1 or 0 rather than True/False, so scripts test this global as a numeric
            // string, unlike the 'True' flags above.
            __w.Write(System.Web.HttpUtility.HtmlEncode((ShowCloudIntroduction ? 1 : 0)));

#line default
#line hidden

#line 391 "main.master"
            __w.Write("\';\n            window.LoginPopup = \'");

#line default
#line hidden

#line 392 "main.master"
            // When the current user has no LoginPopup, an empty string is written; otherwise the
            // popup's Title is HtmlEncoded into the string.
            __w.Write(System.Web.HttpUtility.HtmlEncode(global::LS.User.Current().LoginPopup != null ? global::LS.User.Current().LoginPopup.Title : ""));

#line default
#line hidden

#line 392 "main.master"
            __w.Write("\';\n        </script>\n        \n        <script type=\"text/javascript\" src=\"" +
                    "");

#line default
#line hidden

#line 395 "main.master"
            // The main.master script URL carries the user's context as query parameters:
            // canconfigure and agent as 1/0, uid, lang as an int, dt, the number of rows in
            // ScanServers, the application's LanguageUpdate value and webversion. Anything that
            // changes one of these values produces a different script URL.
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 395 "main.master"
            __w.Write("js/main.master.js.aspx?canconfigure=");

#line default
#line hidden

#line 395 "main.master"
            __w.Write(global::LS.User.Current().IsInRole(global::LS.Enums.Permission.Update) ? "1" : "0");

#line default
#line hidden

#line 395 "main.master"
            __w.Write("&agent=");

#line default
#line hidden

#line 395 "main.master"
            __w.Write(global::LS.User.Current().IsAgent() ? "1" : "0");

#line default
#line hidden

#line 395 "main.master"
            __w.Write("&uid=");

#line default
#line hidden

#line 395 "main.master"
            __w.Write(global::LS.User.Current().UserId);

#line default
#line hidden

#line 395 "main.master"
            __w.Write("&lang=");

#line default
#line hidden

#line 395 "main.master"
            __w.Write(((int)(global::LS.User.Current().Lang)));

#line default
#line hidden

#line 395 "main.master"
            __w.Write("&dt=");

#line default
#line hidden

#line 395 "main.master"
            // dt is UrlEncoded because it is a query value; a DateFormat of "dd/MM/yyyy" becomes
            // "dd%2fMM%2fyyyy".
            __w.Write(System.Web.HttpUtility.UrlEncode(global::LS.User.Current().DateFormat));

#line default
#line hidden

#line 395 "main.master"
            __w.Write("&servers=");

#line default
#line hidden

#line 395 "main.master"
            __w.Write(ScanServers.Rows.Count);

#line default
#line hidden

#line 395 "main.master"
            __w.Write("&langupdate=");

#line default
#line hidden

#line 395 "main.master"
            // ToString() is called directly, so Application["LanguageUpdate"] must be set before
            // rendering or this throws.
            __w.Write(Application["LanguageUpdate"].ToString());

#line default
#line hidden

#line 395 "main.master"
            __w.Write("&webversion=");

#line default
#line hidden

#line 395 "main.master"
            __w.Write(System.Web.HttpUtility.HtmlEncode(webversion));

#line default
#line hidden

#line 395 "main.master"
            __w.Write("\"></script>\n        <script type=\"text/javascript\">\n\n            function " +
                    "notificationsInit() {\n                ");

#line default
#line hidden

#line 398 "main.master"
                 // notificationsInit gets a body only for agents; for other users the emitted
                 // function is empty, so calling it does nothing.
                 if (global::LS.User.Current().IsAgent()) { 

#line default
#line hidden

#line 398 "main.master"
                     // For each tab in hdcache.TabTicketCount, JavaScript is emitted that updates
                     // the count badge of the tab element with id "filtertab" plus the key, but
                     // only when that element exists and is not the selected tab.
                     foreach (KeyValuePair<string, int> kvp in hdcache.TabTicketCount) { 

#line default
#line hidden

#line 398 "main.master"
            __w.Write("\n                if($(\'#filtertab");

#line default
#line hidden

#line 399 "main.master"
            __w.Write(kvp.Key);

#line default
#line hidden

#line 399 "main.master"
            __w.Write("\').length > 0) if(!$(\'#filtertab");

#line default
#line hidden

#line 399 "main.master"
            __w.Write(kvp.Key);

#line default
#line hidden

#line 399 "main.master"
            __w.Write("\').parent().hasClass(\'selectedtab\')) {\n                    if ($(\'#filtertab");

#line default
#line hidden

#line 400 "main.master"
            __w.Write(kvp.Key);

#line default
#line hidden

#line 400 "main.master"
            __w.Write(" .otherfilteramount\').length === 0) {\n                        $(\'#filtertab");

#line default
#line hidden

#line 401 "main.master"
            __w.Write(kvp.Key);

#line default
#line hidden

#line 401 "main.master"
            // On the first update the tab gets a span showing the count in parentheses, for
            // example " (5)".
            __w.Write("\').append(\'<span class=\"otherfilteramount\"> (");

#line default
#line hidden

#line 401 "main.master"
            __w.Write(kvp.Value);

#line default
#line hidden

#line 401 "main.master"
            // On later calls the old total is read back by stripping the parentheses from the
            // span's HTML, so " (5)" parses to 5, and the previous change span is removed first.
            __w.Write(")</span>\');\n                    }\n                    else {\n                 " +
                    "       var total = parseInt($(\'#filtertab");

#line default
#line hidden

#line 404 "main.master"
            __w.Write(kvp.Key);

#line default
#line hidden

#line 404 "main.master"
            __w.Write(" .otherfilteramount\').html().replace(\'(\', \'\').replace(\')\', \'\'));\n    " +
                    "                    $(\'#filtertab");

#line default
#line hidden

#line 405 "main.master"
            __w.Write(kvp.Key);

#line default
#line hidden

#line 405 "main.master"
            __w.Write(" .otherfilteramountchange\').remove();\n                        var addage " +
                    "= parseInt(\'");

#line default
#line hidden

#line 406 "main.master"
            __w.Write(kvp.Value);

#line default
#line hidden

#line 406 "main.master"
            // The change is the new count minus the displayed total; a new value of 8 against 5
            // appends " +3", a new value of 2 appends " -3", and a difference of 0 appends
            // nothing.
            __w.Write("\') - total;\n                        if (addage != 0) $(\'#filtertab");

#line default
#line hidden

#line 407 "main.master"
            __w.Write(kvp.Key);

#line default
#line hidden

#line 407 "main.master"
            __w.Write("\').append(\'<span class=\"otherfilteramountchange\"> \' + (addage > 0 ? \'+\' : \'\') + " +
                    "addage + \'</span>\');\n                    }\n                }\n              " +
                    "  ");

#line default
#line hidden

#line 410 "main.master"
                     } 

#line default
#line hidden

#line 410 "main.master"
                 } 

#line default
#line hidden

#line 410 "main.master"
            __w.Write("\n            }\n\n            ");

#line default
#line hidden

#line 413 "main.master"
             // Keyboard shortcuts are emitted only when the helpdesk setting "shortcuts" is true;
             // bool.Parse throws unless that text is True or False in any letter case.
             if (bool.Parse(hdSettings.Rows[0]["shortcuts"].ToString())) { 

#line default
#line hidden

#line 413 "main.master"
                 // Non-agents only need the global setting; agents additionally need "shortcuts"
                 // true in the first row of the agentconfig table in their session, which must
                 // then exist and have at least one row.
                 if (!global::LS.User.Current().IsAgent() || (global::LS.User.Current().IsAgent() && bool.Parse(((System.Data.DataTable)Session["agentconfig"]).Rows[0]["shortcuts"].ToString()))) { 

#line default
#line hidden

#line 413 "main.master"
            // Pressing a modifier or key codes 16, 17, 18 or 91 (Shift, Ctrl, Alt, left Meta) sets
            // shorcutignore, so combinations like Ctrl+C never trigger a shortcut. On keyup a
            // shortcut runs only when no input, textarea or select has focus, no single-select
            // dropdown is open, and no #DialogLoader element exists.
            __w.Write("\n            $(document).on(\'keydown\', \'body\', function(e) {\n                i" +
                    "f (e.shiftKey || e.ctrlKey || e.altKey || e.metaKey || e.which == 16 || e.which =" +
                    "= 17 || e.which == 18 || e.which == 91) shorcutignore = true;\n            });\n " +
                    "           $(document).on(\'keyup\', \'body\', function(e) {\n                if(e.s" +
                    "hiftKey || e.ctrlKey || e.altKey || e.metaKey || e.which == 16 || e.which == 17 |" +
                    "| e.which == 18 || e.which == 91) shorcutignore = true;\n                if (!$(\"inpu" +
                    "t,textarea,select\").is(\":focus\") && $(\'.ss-single-selected.ss-open-below\').length =" +
                    "= 0 && $(\'.ss-single-selected.ss-open-above\').length == 0 && $(\'#DialogLoader\').len" +
                    "gth == 0 && !shorcutignore) {\n                    ");

#line default
#line hidden

#line 419 "main.master"
                         // One if block is emitted per shortcut, in the order of
                         // hdshortcuts.Values; its Code is compared with == to e.which, so the
                         // string '72' matches the numeric key code 72.
                         foreach (LS.Models.Helpdesk.HDShortcut shortcut in hdshortcuts.Values) { 

#line default
#line hidden

#line 419 "main.master"
            __w.Write("\n                    if (e.which == \'");

#line default
#line hidden

#line 420 "main.master"
            __w.Write(System.Web.HttpUtility.HtmlEncode(shortcut.Code));

#line default
#line hidden

#line 420 "main.master"
            __w.Write("\') {\n                        ");

#line default
#line hidden

#line 421 "main.master"
                             // The branch body is chosen on the server by ShortcutID, including
                             // permission checks; an ID with no case, or a permission check that
                             // fails, leaves the emitted if block empty, so that key does nothing
                             // for this user.
                             switch (shortcut.ShortcutID) {

#line default
#line hidden

#line 422 "main.master"
                                 case 1:

#line default
#line hidden

#line 422 "main.master"
            __w.Write("window.location = \'");

#line default
#line hidden

#line 422 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 422 "main.master"
            __w.Write("Default.aspx\';");

#line default
#line hidden

#line 422 "main.master"
                                    break;
                                case 2:

#line default
#line hidden

#line 424 "main.master"
            __w.Write("window.location = \'");

#line default
#line hidden

#line 424 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 424 "main.master"
            __w.Write("helpdesk/Tickets.aspx?fid=");

#line default
#line hidden

#line 424 "main.master"
            // Only the first element of GetPrevTabs() is used as the tickets page's fid, so it
            // must return at least one element or rendering throws.
            __w.Write(global::LS.WS.HelpdeskActions2.GetPrevTabs()[0]);

#line default
#line hidden

#line 424 "main.master"
            __w.Write("\';");

#line default
#line hidden

#line 424 "main.master"
                                    break;
                                case 3:
                                    // Only agents with the TicketTypes permission get the calendar
                                    // navigation; for others this shortcut is emitted with an
                                    // empty body.
                                    if (global::LS.User.Current().IsAgent() && global::LS.User.Current().IsInRole(global::LS.Enums.Permission.TicketTypes)) {

#line default
#line hidden

#line 427 "main.master"
            __w.Write("\n                        window.location = \'");

#line default
#line hidden

#line 428 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 428 "main.master"
            __w.Write("Calendar/Default.aspx\';\n                        ");

#line default
#line hidden

#line 429 "main.master"
                                    }

#line default
#line hidden

#line 429 "main.master"
                                    break;
                                case 4:
                                    // The knowledgebase shortcut requires kbenabled; when
                                    // kbagentonly is true it additionally requires the user to be
                                    // an agent. Both settings go through bool.Parse and throw on
                                    // other text.
                                    if (bool.Parse(hdSettings.Rows[0]["kbenabled"].ToString())) {
                                        if (!bool.Parse(hdSettings.Rows[0]["kbagentonly"].ToString()) || global::LS.User.Current().IsAgent()) {

#line default
#line hidden

#line 432 "main.master"
            __w.Write("\n                        window.location = \'");

#line default
#line hidden

#line 433 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 433 "main.master"
            __w.Write("Knowledgebase/Default.aspx\';\n                        ");

#line default
#line hidden

#line 434 "main.master"
                                        }
                                    }

#line default
#line hidden

#line 435 "main.master"
                                    break;
                                case 5:

#line default
#line hidden

#line 436 "main.master"
            __w.Write("window.location = \'");

#line default
#line hidden

#line 436 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 436 "main.master"
            __w.Write("helpdesk/NewTicket.aspx?tid=");

#line default
#line hidden

#line 436 "main.master"
            // The new-ticket shortcut's tid comes from the session's newticket entry; the cast to
            // Dictionary and the unboxing to int both throw if the entry is missing or holds
            // anything other than a boxed int.
            __w.Write(((int)(((System.Collections.Generic.Dictionary<string, object>)(global::LS.User.Current().SessionObjects))["newticket"])));

#line default
#line hidden

#line 436 "main.master"
            __w.Write("\';");

#line default
#line hidden

#line 436 "main.master"
                                    break;
                                case 6:

#line default
#line hidden

#line 437 "main.master"
            __w.Write("StandardDialog(\'");

#line default
#line hidden

#line 437 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 437 "main.master"
            __w.Write("GlobalActions.aspx?action=shortcutinfo\', \'");

#line default
#line hidden

#line 437 "main.master"
            // The dialog title comes from Tr.Do with JavaScriptEncoding and is placed inside a
            // single-quoted JavaScript argument.
            __w.Write(global::LS.Tr.Do("Helpdesk shortcuts info", LS.Tr.TranslationEncoding.JavaScriptEncoding));

#line default
#line hidden

#line 437 "main.master"
            __w.Write("\');");

#line default
#line hidden

#line 437 "main.master"
                                    break;
                                case 7:
                                    // For users with the Client permission, the selected tab is
                                    // reached through its parent's previous sibling, which must
                                    // contain a notselectedtab element; for others the selected
                                    // tab's own previous sibling must have that class. In both
                                    // cases the browser follows the first link found there.
                                    if (global::LS.User.Current().IsInRole(global::LS.Enums.Permission.Client)) {

#line default
#line hidden

#line 439 "main.master"
            __w.Write("if($(\'.selectedtab\').parent().prev().find(\'.notselectedtab\').length > 0) { window.lo" +
                    "cation = $(\'.selectedtab\').parent().prev().find(\'a:first-child\').attr(\'href\'); } ");

#line default
#line hidden

#line 439 "main.master"
                                    } else {

#line default
#line hidden

#line 440 "main.master"
            __w.Write("if($(\'.selectedtab\').prev().hasClass(\'notselectedtab\')) { window.location = $(\'.sel" +
                    "ectedtab\').prev().find(\'a:first-child\').attr(\'href\'); } ");

#line default
#line hidden

#line 441 "main.master"
                                    }

#line default
#line hidden

#line 441 "main.master"
                                    break;
                                case 8:
                                    // Mirrors the previous-tab shortcut, looking at the next
                                    // sibling instead, with the same split between Client users
                                    // and everyone else.
                                    if (global::LS.User.Current().IsInRole(global::LS.Enums.Permission.Client)) {

#line default
#line hidden

#line 443 "main.master"
            __w.Write("if($(\'.selectedtab\').parent().next().find(\'.notselectedtab\').length > 0) { window." +
                    "location = $(\'.selectedtab\').parent().next().find(\'a:first-child\').attr(\'href\'); " +
                    "} ");

#line default
#line hidden

#line 443 "main.master"
                                    } else {

#line default
#line hidden

#line 444 "main.master"
            __w.Write("if($(\'.selectedtab\').next().hasClass(\'notselectedtab\')) { window.location = $(\'." +
                    "selectedtab\').next().find(\'a:first-child\').attr(\'href\'); } ");

#line default
#line hidden

#line 445 "main.master"
                                    }

#line default
#line hidden

#line 445 "main.master"
                                    break;
                                case 9:

#line default
#line hidden

#line 446 "main.master"
            // Triggering click on an id that is not on the page selects nothing, and jQuery then
            // does nothing, so this shortcut is harmless on pages without a close button; the edit
            // shortcut below behaves the same way.
            __w.Write("$(\'#closeticket2\').trigger(\'click\');");

#line default
#line hidden

#line 446 "main.master"
                                    break;
                                case 10:

#line default
#line hidden

#line 447 "main.master"
            __w.Write("$(\'#editticketdetails\').trigger(\'click\');");

#line default
#line hidden

#line 447 "main.master"
                                    break;
                                case 11:

#line default
#line hidden

#line 449 "main.master"
            __w.Write("\n                        StandardDialog(\'");

#line default
#line hidden

#line 450 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 450 "main.master"
            __w.Write("helpdesk/HelpdeskActions.aspx?action=jumptoticket\', \'");

#line default
#line hidden

#line 450 "main.master"
            __w.Write(global::LS.Tr.Do("Go to ticket nr", LS.Tr.TranslationEncoding.JavaScriptEncoding));

#line default
#line hidden

#line 450 "main.master"
            // The jump dialog's callback parses the server's JSON reply: without Error it
            // navigates to the ticket whose id is in Emsg; otherwise it shows Emsg in the dialog's
            // button pane, appending to an existing .verror block or creating one, and returns
            // false.
            __w.Write("\', function (data) {\n                            var dat = JSON.parse(data);" +
                    "\n                            if (!dat.Error) {\n                                " +
                    "window.location = \'");

#line default
#line hidden

#line 452 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 452 "main.master"
            __w.Write("helpdesk/ticket.aspx?tid=\' + dat.Emsg;\n                            }  \n        " +
                    "                    else {\n                                $(\'.verror\').html(" +
                    "\'\');\n                                if ($(\'#DialogLoader\').parent().find(\'.ui-" +
                    "dialog-buttonpane .verror\').length > 0) $(\'#DialogLoader\').parent().find(\'.ui-dial" +
                    "og-buttonpane .verror\').html($(\'#DialogLoader\').parent().find(\'.ui-dialog-buttonpa" +
                    "ne .verror\').html() + \'<span class=\"rred\">\' + dat.Emsg + \'</span>\');\n           " +
                    "                     else $(\'#DialogLoader\').parent().find(\'.ui-dialog-buttonpane" +
                    "\').prepend(\'<div class=\"verror\" data-cy=\"errormessage\" style=\"float: left;\"><span" +
                    " class=\"rred\">\' + dat.Emsg + \'</span><br></div>\');\n                            " +
                    "    return false;\n                            }\n                        });\n    " +
                    "                    ");

#line default
#line hidden

#line 460 "main.master"
                                    break;
                            }

#line default
#line hidden

#line 461 "main.master"
            __w.Write("\n                    }\n                    ");

#line default
#line hidden

#line 463 "main.master"
                         }

#line default
#line hidden

#line 463 "main.master"
            // Every keyup, including ones that ran a shortcut, schedules shorcutignore back to
            // false after 1000 ms, so after a modifier is released shortcuts stay blocked for
            // about one second.
            __w.Write("\n                }\n                setTimeout(function() { shorcutignore = fal" +
                    "se; }, 1000);\n            });\n            ");

#line default
#line hidden

#line 466 "main.master"
                 } 

#line default
#line hidden

#line 467 "main.master"
             } 

#line default
#line hidden

#line 467 "main.master"
            __w.Write("\n        </script>\n    ");

#line default
#line hidden
        }
        
        /// <summary>
        /// Builds the main-region placeholder in the same way as the head region: the MainContent
        /// field is set first, a non-null ContentTemplates replaces the template with its
        /// "MainContent" entry, and only a non-null template is instantiated into it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private ContentPlaceHolder __BuildControlMainContent()
        {
	        ContentPlaceHolder __ctrl;

#line 526 "main.master"
__ctrl = new System.Web.UI.WebControls.ContentPlaceHolder();

#line default
#line hidden

#line 526 "main.master"
this.MainContent = __ctrl;

#line default
#line hidden

#line 526 "main.master"
    this.MainContent.ID = "MainContent";

#line default
#line hidden
	        System.Web.UI.WebControls.ContentPlaceHolder @__ctrl1 = __ctrl;

#line 527 "main.master"
    if ((this.ContentTemplates != null)) {

#line default
#line hidden

#line 527 "main.master"
        this.__Template_MainContent = ((System.Web.UI.ITemplate)(this.ContentTemplates["MainContent"]));

#line default
#line hidden

#line 527 "main.master"
        ;
    }

#line default
#line hidden

#line 528 "main.master"
    if ((this.__Template_MainContent != null)) {

#line default
#line hidden

#line 528 "main.master"
this.InstantiateInContentPlaceHolder(@__ctrl1, this.__Template_MainContent);

#line default
#line hidden

#line 528 "main.master"
        ;
    }

#line default
#line hidden
	        return @__ctrl1;
        }
        
        /// <summary>
        /// Builds the single server form that wraps all main content. It sets the ID, a static
        /// client ID, the name and autocomplete off, adds MainContent as its only parsed child, and
        /// then replaces its rendering with __Renderserverform, which must render that child
        /// itself.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private HtmlForm __BuildControlserverform()
        {
	        HtmlForm __ctrl;

#line 470 "main.master"
__ctrl = new System.Web.UI.HtmlControls.HtmlForm();

#line default
#line hidden

#line 470 "main.master"
this.serverform = __ctrl;

#line default
#line hidden

#line 470 "main.master"
    this.serverform.ID = "serverform";
    this.serverform.ClientIDMode = ClientIDMode.Static; // as .NET 4 renders a master's form: id="serverform", which the pages' scripts submit (Mono renders ctl00_serverform)

#line default
#line hidden

#line 470 "main.master"
    // The name attribute matches the static ID, so scripts can address the form as serverform by
    // either id or name.
    this.serverform.Name = "serverform";

#line default
#line hidden

#line 470 "main.master"
    ((System.Web.UI.IAttributeAccessor)(this.serverform)).SetAttribute("autocomplete", "off");

#line default
#line hidden
	        HtmlForm @__ctrl1 = __ctrl;
	        System.Web.UI.WebControls.ContentPlaceHolder @__ctrl2;

#line default
#line hidden

#line 525 "main.master"
    @__ctrl2 = this.__BuildControlMainContent();

#line default
#line hidden
	        IParserAccessor @__parser = ((IParserAccessor)(@__ctrl1));

#line 525 "main.master"
@__parser.AddParsedSubObject(@__ctrl2);

#line default
#line hidden

#line 533 "main.master"
this.serverform.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderserverform));
	        return __ctrl;
        }

        /// <summary>
        /// Writes the form's inner HTML: CSRF markup first, then the license-warning and
        /// notification pages when their flags are set, then the Maincontent div around the content
        /// page's output, and finally the load, arrow and ac elements.
        /// </summary>
        private void __Renderserverform(HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
	
#line 472 "main.master"
            __w.Write("\n            ");

#line default
#line hidden

#line 473 "main.master"
            // The CSRF markup is written as the form's first content, so every postback submitted
            // through this form carries it whatever the content page renders.
            __w.Write(LS.General.GetCsrfHtml());

#line default
#line hidden

#line 473 "main.master"
            __w.Write("\n            ");

#line default
#line hidden

#line 474 "main.master"
             if (ShowLicenseWarning) { 

#line default
#line hidden

#line 474 "main.master"
                // Runs FeatureError.aspx in the current request with the feature number taken from
                // the GlobalWarning enum value cast to int.
                Server.Execute(global::LS.General.PathPrefix() + "FeatureError.aspx?feature=" + (int)global::LS.Features.FeatureAreas.GlobalWarning); 

#line default
#line hidden

#line 474 "main.master"
             } 

#line default
#line hidden

#line 476 "main.master"
             if (HasNotifications) { 

#line default
#line hidden

#line 476 "main.master"
                // Notification.aspx is executed only when HasNotifications is true, so the
                // notification markup renders after any license warning and before the main
                // content.
                Server.Execute(global::LS.General.PathPrefix() + "Notification.aspx"); 

#line default
#line hidden

#line 476 "main.master"
             } 

#line default
#line hidden

#line 477 "main.master"
            __w.Write("\n            <div id=\"Maincontent\">\n                ");

#line default
#line hidden

#line 479 "main.master"
            // Controls[0] is the MainContent placeholder, the only child added in
            // __BuildControlserverform; inserting another control ahead of it would render that
            // control here instead of the page content.
            parameterContainer.Controls[0].RenderControl(__w);

#line default
#line hidden

#line 479 "main.master"
            __w.Write("\n            </div>\n              <div id=\"load\">\n            <div id=\"arrow" +
                    "\"></div>\n            <div id=\"ac\"></div>\n          </div>\n        ");

#line default
#line hidden
        }
        
        /// <summary>
        /// Builds the body element with the server form as its only parsed child and attaches
        /// __Render__control4, which writes the layout around that form.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private HtmlGenericControl __BuildControl__control4()
        {
	        HtmlGenericControl __ctrl;

#line 537 "main.master"
__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("body");

#line default
#line hidden
	        HtmlGenericControl @__ctrl1 = __ctrl;
	        HtmlForm @__ctrl2;

#line 538 "main.master"
    @__ctrl2 = this.__BuildControlserverform();

#line default
#line hidden
	        IParserAccessor @__parser = ((IParserAccessor)(@__ctrl1));

#line 538 "main.master"
@__parser.AddParsedSubObject(@__ctrl2);

#line default
#line hidden

#line 534 "main.master"
    @__ctrl1.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control4));
	        return __ctrl;
        }

        /// <summary>
        /// Writes the body: the minwidth wrapper with the executed top bar page and then the form,
        /// followed by hidden balloon elements, the snooze select, an optional inactive-agent
        /// notice and a script that focuses #q.
        /// </summary>
        private void __Render__control4(HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {

#line 535 "main.master"
            __w.Write("\n    <div id=\"minwidth\">\n        ");

#line default
#line hidden

#line 536 "main.master"
        // TopBar.aspx runs in the current request before the form renders, so its markup sits
        // inside the minwidth wrapper ahead of the form.
        Server.Execute(global::LS.General.PathPrefix() + "MainMaster/TopBar.aspx");
        

#line default
#line hidden

#line 540 "main.master"
            // Controls[0] is the server form added in __BuildControl__control4; it is the body's
            // only parsed child.
            parameterContainer.Controls[0].RenderControl(__w);

#line default
#line hidden

#line 541 "main.master"
            // These hidden elements are written on every page so scripts can show them on demand.
            // In the snooze select the option values match their labels in minutes: -5 and -10 are
            // labelled as minutes before start, and positive values count forward, for example 30
            // for 30 minutes.
            __w.Write("\n    </div>\n    <div id=\"infoBalloon\" style=\"display: none;\">\n        <div s" +
                    "tyle=\"width: 16px; height: 16px; position: fixed\"></div>\n        <p style=\"padd" +
                    "ing: 0px 10px; font-family: Helvetica; float: left;\"></p>\n    </div>\n    <div " +
                    "id=\"infoBalloonImage\" style=\"max-width: 570px; position: fixed; display: none; z-" +
                    "index:1001; background-color: white; border: 1px solid #016799; box-shadow: 0 4px " +
                    "8px #888888;\">\n        <div style=\"width: 16px; height: 16px; position: fixed\">" +
                    "</div>\n        <p style=\"padding: 0px 10px; font-family: Helvetica; float: left;" +
                    "\"></p>\n    </div>\n    <select id=\"snoozeselect\" style=\"display: none;\" class=" +
                    "\"stylish\">\n        <optgroup class=\"removableoptgroup\">\n            <option " +
                    "value=\"-5\">5 ");

#line default
#line hidden

#line 554 "main.master"
            __w.Write(global::LS.Tr.Do("minutes", LS.Tr.TranslationEncoding.AttributeEncoding).ToLower());

#line default
#line hidden

#line 554 "main.master"
            __w.Write(" ");

#line default
#line hidden

#line 554 "main.master"
            __w.Write(global::LS.Tr.Do("before start", LS.Tr.TranslationEncoding.AttributeEncoding));

#line default
#line hidden

#line 554 "main.master"
            __w.Write("</option>\n            <option value=\"-10\">10 ");

#line default
#line hidden

#line 555 "main.master"
            __w.Write(global::LS.Tr.Do("minutes", LS.Tr.TranslationEncoding.AttributeEncoding).ToLower());

#line default
#line hidden

#line 555 "main.master"
            __w.Write(" ");

#line default
#line hidden

#line 555 "main.master"
            __w.Write(global::LS.Tr.Do("before start", LS.Tr.TranslationEncoding.AttributeEncoding));

#line default
#line hidden

#line 555 "main.master"
            __w.Write("</option>\n        </optgroup>\n        <optgroup label=\"--------------------\">\n            <option value=\"5\">5 ");

#line default
#line hidden

#line 557 "main.master"
            __w.Write(global::LS.Tr.Do("minutes", LS.Tr.TranslationEncoding.AttributeEncoding).ToLower());

#line default
#line hidden

#line 557 "main.master"
            __w.Write("</option>\n            <option value=\"10\">10 ");

#line default
#line hidden

#line 558 "main.master"
            __w.Write(global::LS.Tr.Do("minutes", LS.Tr.TranslationEncoding.AttributeEncoding).ToLower());

#line default
#line hidden

#line 558 "main.master"
            __w.Write("</option>\n            <option value=\"15\">15 ");

#line default
#line hidden

#line 559 "main.master"
            __w.Write(global::LS.Tr.Do("minutes", LS.Tr.TranslationEncoding.AttributeEncoding).ToLower());

#line default
#line hidden

#line 559 "main.master"
            __w.Write("</option>\n            <option value=\"30\">30 ");

#line default
#line hidden

#line 560 "main.master"
            __w.Write(global::LS.Tr.Do("minutes", LS.Tr.TranslationEncoding.AttributeEncoding).ToLower());

#line default
#line hidden

#line 560 "main.master"
            __w.Write("</option>\n        </optgroup>\n        <optgroup label=\"--------------------\">\n            ");

#line default
#line hidden

#line 562 "main.master"
             // i doubles from 1 and stops before 16, so it takes 1, 2, 4 and 8, producing options
             // with values 60, 120, 240 and 480 labelled as 1, 2, 4 and 8 hours.
             for (int i = 1; i < 9; i = i * 2) { 

#line default
#line hidden

#line 562 "main.master"
            __w.Write("\n                <option value=\"");

#line default
#line hidden

#line 563 "main.master"
            __w.Write(i * 60);

#line default
#line hidden

#line 563 "main.master"
            __w.Write("\">");

#line default
#line hidden

#line 563 "main.master"
            __w.Write(i);

#line default
#line hidden

#line 563 "main.master"
            __w.Write(" ");

#line default
#line hidden

#line 563 "main.master"
            __w.Write(global::LS.Tr.Do("hours", LS.Tr.TranslationEncoding.AttributeEncoding).ToLower());

#line default
#line hidden

#line 563 "main.master"
            __w.Write("</option>    \n            ");

#line default
#line hidden

#line 564 "main.master"
             } 

#line default
#line hidden

#line 564 "main.master"
            // The remaining values continue in minutes: 720 is half a day, 1440 one day up to 5760
            // for four days, 10080 one week and 20160 two weeks.
            __w.Write("\n            <option value=\"720\">0.5 ");

#line default
#line hidden

#line 565 "main.master"
            __w.Write(global::LS.Tr.Do("days", LS.Tr.TranslationEncoding.AttributeEncoding).ToLower());

#line default
#line hidden

#line 565 "main.master"
            __w.Write("</option>\n        </optgroup>\n        <optgroup label=\"--------------------\">\n            <option value=\"1440\">1 ");

#line default
#line hidden

#line 567 "main.master"
            __w.Write(global::LS.Tr.Do("day", LS.Tr.TranslationEncoding.AttributeEncoding).ToLower());

#line default
#line hidden

#line 567 "main.master"
            __w.Write("</option>\n            <option value=\"2880\">2 ");

#line default
#line hidden

#line 568 "main.master"
            __w.Write(global::LS.Tr.Do("days", LS.Tr.TranslationEncoding.AttributeEncoding).ToLower());

#line default
#line hidden

#line 568 "main.master"
            __w.Write("</option>\n            <option value=\"4320\">3 ");

#line default
#line hidden

#line 569 "main.master"
            __w.Write(global::LS.Tr.Do("days", LS.Tr.TranslationEncoding.AttributeEncoding).ToLower());

#line default
#line hidden

#line 569 "main.master"
            __w.Write("</option>\n            <option value=\"5760\">4 ");

#line default
#line hidden

#line 570 "main.master"
            __w.Write(global::LS.Tr.Do("days", LS.Tr.TranslationEncoding.AttributeEncoding).ToLower());

#line default
#line hidden

#line 570 "main.master"
            __w.Write("</option>\n        </optgroup>\n        <optgroup label=\"--------------------\">\n            <option value=\"10080\">1 ");

#line default
#line hidden

#line 572 "main.master"
            __w.Write(global::LS.Tr.Do("week", LS.Tr.TranslationEncoding.AttributeEncoding).ToLower());

#line default
#line hidden

#line 572 "main.master"
            __w.Write("</option>\n            <option value=\"20160\">2 ");

#line default
#line hidden

#line 573 "main.master"
            __w.Write(global::LS.Tr.Do("weeks", LS.Tr.TranslationEncoding.AttributeEncoding).ToLower());

#line default
#line hidden

#line 573 "main.master"
            __w.Write("</option>\n        </optgroup>\n    </select>\n    ");

#line default
#line hidden

#line 575 "main.master"
             // The inactive-agent notice shows only when the helpdesk is not disabled, the current
             // user is Inactive and the session has no inactiveagenterror entry. disablehelpdesk
             // is unboxed directly to bool, so that column must hold a boolean, and the hdsetup
             // table needs at least one row.
             if (!((bool)((System.Data.DataTable)Application["hdsetup"]).Rows[0]["disablehelpdesk"]) && LS.User.Current().Inactive && Session["inactiveagenterror"] == null) { 

#line default
#line hidden

#line 575 "main.master"
            __w.Write("\n        <div id=\"inactiveagenterror\" style=\"position: fixed; top: 40px; right:1" +
                    "0px; padding: 10px; border-radius: 3px; background-color: #ffffff; color: #ff0000;" +
                    " cursor: pointer; box-shadow: 0 4px 8px #888888; border: 1px solid #b6b6b6; z-inde" +
                    "x: 1001;\">\n            \n            <span style=\"float: left; margin-left: 4" +
                    "px;\">");

#line default
#line hidden

#line 577 "main.master"
            __w.Write(LS.Tr.Do("You are currently an inactive helpdesk agent", LS.Tr.TranslationEncoding.AttributeEncoding));

#line default
#line hidden

#line 577 "main.master"
            __w.Write(".</span><br class=\"clear\"/>\n            <table>\n                <tr>\n           " +
                    "         <td><img width=\"16\" height=\"16\" src=\"");

#line default
#line hidden

#line 580 "main.master"
            __w.Write(global::LS.General.PathPrefix());

#line default
#line hidden

#line 580 "main.master"
            __w.Write("images/evinformation.png\" alt=\"\" align=\"absbottom\" style=\"float: left; margin-t" +
                    "op: 2px;\"></td>\n                    <td><span style=\"color: #000000; float: lef" +
                    "t; margin-top: 2px;\"><a href=\"https://community.example/t5/billing-related" +
                    "-questions/you-are-currently-an-inactive-helpdesk-agent/ta-p/64416\" target=\"_blank" +
                    "\">");

#line default
#line hidden

#line 581 "main.master"
            __w.Write(LS.Tr.Do("Click here", LS.Tr.TranslationEncoding.AttributeEncoding));

#line default
#line hidden

#line 581 "main.master"
            __w.Write("</a> ");

#line default
#line hidden

#line 581 "main.master"
            __w.Write(LS.Tr.Do("to resolve this notification", LS.Tr.TranslationEncoding.AttributeEncoding));

#line default
#line hidden

#line 581 "main.master"
            __w.Write(".</span></td>\n                </tr>\n            </table>\n            <br c" +
                    "lass=\"clear\"/>\n            <a href=\"#\" class=\"btn\" style=\"margin-left: 3px;\">");

#line default
#line hidden

#line 584 "main.master"
            __w.Write(LS.Tr.Do("OK", LS.Tr.TranslationEncoding.AttributeEncoding));

#line default
#line hidden

#line 584 "main.master"
            __w.Write("</a>\n        </div>\n    ");

#line default
#line hidden

#line 586 "main.master"
             } 

#line default
#line hidden

#line 586 "main.master"
            // This script runs as the browser reaches it at the end of the body, so #q must be in
            // the markup written above, such as the top bar; if it is not on the page, the trigger
            // does nothing.
            __w.Write("\n<script type=\"text/javascript\">\n    $(\'#q\').trigger(\'focus\');\n</script>\n" +
                    "    ");

#line default
#line hidden
        }
        
        /// <summary>
        /// Builds the whole page tree under the master: a doctype and opening html literal, the
        /// head, a whitespace literal, the body and the closing html literal, in that order. View
        /// state is turned off for the master. Child controls inherit a Disabled ViewStateMode
        /// unless they set their own, and EnableViewState false also turns it off for every child.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(main_master __ctrl)
        {
	        __ctrl.ViewStateMode = System.Web.UI.ViewStateMode.Disabled;
	        __ctrl.EnableViewState = false;

#line 1 "main.master"

#line default
#line hidden

#line 1 "main.master"
System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));

#line default
#line hidden

#line 1 "main.master"
// The doctype and opening html tag are a plain literal, since the html element has no server
// control of its own.
@__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n<!DOCTYPE html>\n<html>\n"));

#line default
#line hidden

#line 144 "main.master"
        {

#line default
#line hidden
	        HtmlHead @__ctrl2;

#line 145 "main.master"
        // The head is built first, which assigns master_Head and HeadContent before the body is
        // built.
        @__ctrl2 = this.__BuildControlmaster_Head();

#line default
#line hidden
	        IParserAccessor @__parser1 = ((IParserAccessor)(__ctrl));

#line 145 "main.master"
@__parser1.AddParsedSubObject(@__ctrl2);

#line default
#line hidden

#line 468 "main.master"
        }

#line default
#line hidden

#line 468 "main.master"
        ;

#line default
#line hidden

#line 469 "main.master"
        // Called on this instead of through __parser, but when FrameworkInitialize passes this as
        // __ctrl both add to the same control, so the whitespace literal lands between head and
        // body.
        this.AddParsedSubObject(new System.Web.UI.LiteralControl("\n    "));

#line default
#line hidden
	        HtmlGenericControl @__ctrl1;

#line 1 "main.master"
// Building the body in turn builds the server form and MainContent, so those fields are assigned
// once this returns.
@__ctrl1 = this.__BuildControl__control4();

#line default
#line hidden

#line 1 "main.master"
@__parser.AddParsedSubObject(@__ctrl1);

#line default
#line hidden

#line 1 "main.master"
@__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n</html>\n"));

#line default
#line hidden
        }
        
        /// <summary>
        /// Runs the base initialization first and then builds the full control tree into this
        /// master, so all fields assigned by the build methods are set as soon as framework
        /// initialization finishes.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
        }
    }
}
