/*
 * Builds a master page that nests inside ~/main.master, fills that parent's HeadContent and
 * MainContent regions with its own markup, and exposes two placeholders, helpdeskhead and
 * helpdeskcontent, for child pages. FrameworkInitialize calls __BuildControlTree, which sets the
 * parent master and registers one template builder per parent region. When a builder runs, it
 * creates the matching placeholder, takes the child page's template for it from ContentTemplates,
 * instantiates it, and attaches a render delegate. That delegate writes fixed HTML around the
 * placeholder. The head delegate also runs a role check for the current user before writing its
 * styles.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    ///knowledgebase_knowledgebaseoptions_knowledgebaseoptions_master 的包含模板类型。
    ///</summary>
    public class knowledgebase_knowledgebaseoptions_knowledgebaseoptions_master : global::Knowledgebase_KnowledgebaseOptions_KnowledgebaseOptions {
        
        /// <summary>
        /// Holds the child page's template for helpdeskhead. It is null when the child supplies no
        /// content for that placeholder, and the placeholder then stays empty.
        /// </summary>
        private global::System.Web.UI.ITemplate @__Template_helpdeskhead;
        
        private global::System.Web.UI.ITemplate @__Template_helpdeskcontent;
        
        private static bool @__initialized;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public knowledgebase_knowledgebaseoptions_knowledgebaseoptions_master() {
            // Sets this master's own location, which the page framework uses to resolve relative
            // paths such as the MasterPageFile set in __BuildControlTree.
            this.AppRelativeVirtualPath = "~/Knowledgebase/KnowledgebaseOptions/KnowledgebaseOptions.master";
            if ((global::ASP.knowledgebase_knowledgebaseoptions_knowledgebaseoptions_master.@__initialized == false)) {
                global::ASP.knowledgebase_knowledgebaseoptions_knowledgebaseoptions_master.@__initialized = true;
            }
            // Content controls on child pages can target these two names only because they are
            // registered here, and each must equal the ID given to the matching placeholder in its
            // build method.
            this.ContentPlaceHolders.Add("helpdeskhead");
            this.ContentPlaceHolders.Add("helpdeskcontent");
        }
        
        /// <summary>
        ///类型“ASP.knowledgebase_knowledgebaseoptions_knowledgebaseoptions_master”的自动属性
        ///</summary>
        [global::System.Web.UI.TemplateInstanceAttribute(global::System.Web.UI.TemplateInstance.Single)]
        [global::System.Web.UI.TemplateContainerAttribute(typeof(global::System.Web.UI.MasterPage))]
        public virtual global::System.Web.UI.ITemplate Template_helpdeskhead {
            // Besides this setter, the field can be overwritten in __BuildControlhelpdeskhead
            // whenever ContentTemplates is non-null.
            get {
                return this.@__Template_helpdeskhead;
            }
            set {
                this.@__Template_helpdeskhead = value;
            }
        }
        
        /// <summary>
        ///类型“ASP.knowledgebase_knowledgebaseoptions_knowledgebaseoptions_master”的辅助功能
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ContentPlaceHolder __BuildControlhelpdeskhead() {
            global::System.Web.UI.WebControls.ContentPlaceHolder @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ContentPlaceHolder();
            // Stores the new placeholder in the protected field declared on the base class, so
            // code in that class can reach it once the tree is built.
            this.@helpdeskhead = @__ctrl;
            // Binds the placeholder to this master so it resolves paths and naming against this
            // template control rather than the content page.
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "helpdeskhead";
            // When no templates were supplied, the field keeps any value previously assigned
            // through Template_helpdeskhead.
            if ((this.@ContentTemplates != null)) {
                // The lookup yields null when the child page has no content for helpdeskhead,
                // which skips the instantiation step below.
                this.@__Template_helpdeskhead = ((global::System.Web.UI.ITemplate)(this.@ContentTemplates["helpdeskhead"]));
            }
            if ((this.@__Template_helpdeskhead != null)) {
                // Builds the child page's helpdeskhead controls as children of this placeholder.
                this.InstantiateInContentPlaceHolder(@__ctrl, this.@__Template_helpdeskhead);
            }
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlContent1(global::System.Web.UI.Control @__ctrl) {
            // Runs when the parent master instantiates its HeadContent region. The placeholder
            // becomes the region container's only parsed child, which is why __RenderContent1 can
            // reach it as Controls[0].
            global::System.Web.UI.WebControls.ContentPlaceHolder @helpdeskhead1;
            @helpdeskhead1 = this.@__BuildControlhelpdeskhead();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@helpdeskhead1);
            // The delegate replaces the container's default child rendering, so the placeholder
            // appears only at the point where __RenderContent1 renders it.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        /// <summary>
        /// Writes the HeadContent output as fixed text around the child's head content, with the
        /// permission check at the start.
        /// </summary>
        private void __RenderContent1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\n    ");
 
    // The check runs on every render of the head region, so every page using this master passes it
    // before any styles are written. Its effect on failure is defined by CheckRoleRedirect.
    LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Configuration);

            // These rules style the #navigationLeft and #contentSite elements that
            // __RenderContent2 writes, so the ids in both methods must stay the same.
            @__w.Write("\n" +
                    "\n" +
                    "    <style type=\"text/css\">\n" +
                    "\n" +
                    "        body {\n" +
                    "            font-family: Arial, sans-serif;\n" +
                    "            font-size: 12px;\n" +
                    "            margin: 1px 0px 20px 0px;\n" +
                    "            color: #333333;\n" +
                    "            min-width: 1000px;\n" +
                    "            padding: 0;\n" +
                    "            margin: 0;\n" +
                    "        }\n" +
                    "        html {\n" +
                    "             padding: 0;\n" +
                    "             margin: 0;\n" +
                    "        }\n" +
                    "\n" +
                    "       /* MENU LEFT */\n" +
                    "        #navigationLeft {\n" +
                    "            position: fixed;\n" +
                    "            left: 0px;\n" +
                    "            width: 185px;                       /*EDITED*/\n" +
                    "\t\t\theight:100%;\n" +
                    "\t\t\tborder-right: 1px solid #B6B6B6;\n" +
                    "\t\t\tbackground-color: white;\n" +
                    "\t\t\tz-index: 10;\n" +
                    "        }\n" +
                    "        \n" +
                    "        /* SITE CONTENT */\n" +
                    "        #contentSite {\n" +
                    "            position: static;\n" +
                    "            left: auto;\n" +
                    "            top: auto;\n" +
                    "            padding: 0px;\n" +
                    "            margin: 0px;\n" +
                    "                  \n" +
                    "            margin-left: 180px;\n" +
                    "            margin-bottom: 10px;\n" +
                    "            border-top: none;\n" +
                    "            min-height: 575px;\n" +
                    "            padding-left: 10px;\n" +
                    "            padding-bottom: 10px;\n" +
                    "            float: none;\n" +
                    "            width: auto;\n" +
                    "        }\n" +
                    "\n" +
                    "       h3{ \n" +
                    "            color: black;          \n" +
                    "            font-size: 12px;\n" +
                    "            font-weight: bold;\n" +
                    "            margin-left: -10px; \n" +
                    "\t\t\tpadding-left: 10px;     \n" +
                    "            text-align: left;\n" +
                    "            width: 100%;\n" +
                    "        }\n" +
                    "        .content \n" +
                    "        {\n" +
                    "             float: left;\n" +
                    "            width: 100%;\n" +
                    "        }\n" +
                    "        #navigationLeft \n" +
                    "        {\n" +
                    "            overflow-y: auto;\n" +
                    "        }\n" +
                    "        #navigationLeft a.active\n" +
                    "        { \n" +
                    "            color: #FF6600;\n" +
                    "        } \n" +
                    "</style>\n" +
                    "    ");
            // Renders the helpdeskhead placeholder, so child head content follows the style block.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\n");
        }
        
        /// <summary>
        ///类型“ASP.knowledgebase_knowledgebaseoptions_knowledgebaseoptions_master”的自动属性
        ///</summary>
        [global::System.Web.UI.TemplateContainerAttribute(typeof(global::System.Web.UI.MasterPage))]
        [global::System.Web.UI.TemplateInstanceAttribute(global::System.Web.UI.TemplateInstance.Single)]
        public virtual global::System.Web.UI.ITemplate Template_helpdeskcontent {
            get {
                return this.@__Template_helpdeskcontent;
            }
            set {
                this.@__Template_helpdeskcontent = value;
            }
        }
        
        /// <summary>
        ///类型“ASP.knowledgebase_knowledgebaseoptions_knowledgebaseoptions_master”的辅助功能
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ContentPlaceHolder __BuildControlhelpdeskcontent() {
            // Mirrors __BuildControlhelpdeskhead for the helpdeskcontent placeholder, assigning
            // the base class field and reading the child template from ContentTemplates under the
            // same key as its ID.
            global::System.Web.UI.WebControls.ContentPlaceHolder @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ContentPlaceHolder();
            this.@helpdeskcontent = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "helpdeskcontent";
            if ((this.@ContentTemplates != null)) {
                // A null result here, when the child page has no content for helpdeskcontent,
                // leaves the placeholder empty.
                this.@__Template_helpdeskcontent = ((global::System.Web.UI.ITemplate)(this.@ContentTemplates["helpdeskcontent"]));
            }
            if ((this.@__Template_helpdeskcontent != null)) {
                this.InstantiateInContentPlaceHolder(@__ctrl, this.@__Template_helpdeskcontent);
            }
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlContent2(global::System.Web.UI.Control @__ctrl) {
            // Runs when the parent master instantiates MainContent. Only the helpdeskcontent
            // placeholder is added, which __RenderContent2 relies on when it indexes Controls[0].
            global::System.Web.UI.WebControls.ContentPlaceHolder @helpdeskcontent1;
            @helpdeskcontent1 = this.@__BuildControlhelpdeskcontent();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@helpdeskcontent1);
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        private void __RenderContent2(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            // Starts the left navigation table. The header text and the two link rows are written
            // in separate calls so the path prefix can be placed between the pieces.
            @__w.Write("\n    <div id=\"navigationLeft\" >\n        <table width=\"100%\" border=\"0\" cellspacing=\"0" +
                    "\" cellpadding=\"0\" id=\"configtable\">\n            <tr>\n                <td class=\"" +
                    "configcategory\" style=\"border-bottom:1px solid #b6b6b6;\">\n                    ");
            @__w.Write("Knowledgebase Configuration");
            @__w.Write("\n                </td>\n            </tr>\n            <tr>\n                " +
                    "<td >\n                    <table width=\"100%\" border=\"0\" cellpadding=\"2\" cell" +
                    "spacing=\"0\">\n                        <tr>\n                            <td width" +
                    "=\"16\"><img src=\"");
            // Each image and link URL starts with PathPrefix. For a prefix of /app/, the image
            // source becomes /app/images/cards--pencil.png.
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/cards--pencil.png\" width=\"16\" height=\"16\" align=\"absbottom\" /></td>\n   " +
                    "                         <td class=\"stippel\"><a href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("Knowledgebase/KnowledgebaseOptions/Default.aspx\" id=\"kboptions\">Knowledgebase Optio" +
                    "ns</a></td>\n                        </tr>\n                    </table>\n   " +
                    "             </td>\n            </tr>\n            <tr>\n                <td >" +
                    "\n                    <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacin" +
                    "g=\"0\">\n                        <tr>\n                            <td width=" +
                    "\"16\"><img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/card-import.png\" width=\"16\" height=\"16\" align=\"absbottom\" /></td>\n      " +
                    "                      <td class=\"stippel\"><a href=\"");
            // Uses the same prefix for the import link, which must stay consistent with the image
            // paths above.
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("Knowledgebase/KnowledgebaseOptions/ImportKnowledgebase.aspx\" id=\"kbimport\">Import Art" +
                    "icles</a></td>\n                        </tr>\n                    </table>" +
                    "\n                </td>\n            </tr>\n        </table>\n    </div>" +
                    "\n    <div id=\"contentSite\">\n        ");
            // Renders the child page's main content inside the contentSite div.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\n    </div>\n");
        }
        
        /// <summary>
        ///knowledgebase_knowledgebaseoptions_knowledgebaseoptions_master 的构建控制树方法。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(global::ASP.knowledgebase_knowledgebaseoptions_knowledgebaseoptions_master @__ctrl) {
            // Makes this a nested master whose own output is placed into ~/main.master's regions.
            @__ctrl.MasterPageFile = "~/main.master";
            // The keys HeadContent and MainContent must match placeholder IDs in main.master, or
            // these templates are not placed in the page.
            this.AddContentTemplate("HeadContent", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("MainContent", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // Only whitespace literals are parsed directly into this master, because all visible
            // markup is supplied through the two content templates.
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\n"));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\n\n"));
        }
        
        /// <summary>
        ///knowledgebase_knowledgebaseoptions_knowledgebaseoptions_master 的 FrameworkInitialize 方法。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base initialization runs before the control tree is built, so the tree is
            // assembled on a fully initialized master.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
        }
    }
}

#pragma warning restore 1591
