/*
 * Serves the knowledge-base stylesheet as an ASP.NET page. On each request the render method marks
 * the response as text/css with a seven-day expiry and writes a long, mostly fixed block of CSS.
 * That block is split at three background-image URLs, where the value of LS.General.PathPrefix is
 * written just before each image path. The first constructor computes a static file-dependency
 * list. FrameworkInitialize then installs the render method and attaches that list, and
 * ProcessRequest passes the request to the base page.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    /// Implementing IReadOnlySessionState gives the page read access to session state without
    /// exclusive write access, so requests for this stylesheet do not queue behind other requests
    /// that write the same session.
    /// </summary>
    public class css_knowledgebase_css_aspx : global::System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// False until the first constructor run builds the dependency list. After that, every
        /// instance skips the rebuild.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Static, so one list serves all instances. It holds the wrapped form of the page's own
        /// virtual path and is read back in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// Sets this instance's virtual path on every construction, but builds the dependency array
        /// only while __initialized is false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public css_knowledgebase_css_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/css/Knowledgebase.css.aspx";
            if ((ASP.css_knowledgebase_css_aspx.@__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/css/Knowledgebase.css.aspx";
                // Stored before the flag is set, so a later instance that sees the flag as true
                // finds the list already in place.
                ASP.css_knowledgebase_css_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.css_knowledgebase_css_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Casts the context profile to DefaultProfile. If the configured profile has another type,
        /// the cast throws InvalidCastException.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// False disables automatic wiring of page event methods by name, which leaves rendering to
        /// the delegate set in __BuildControlTree.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Exposes the running application object typed as global_asax. The cast throws if the
        /// application instance has a different type.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Called once per instance from FrameworkInitialize. It configures the page for plain CSS
        /// output and then installs the render delegate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(ASP.css_knowledgebase_css_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            // View state and event validation are switched off, so no hidden form fields or
            // validation data are added to the CSS output.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // Culture is initialised before the render delegate is installed, so any
            // culture-dependent formatting during rendering uses the request culture.
            this.InitializeCulture();
            // After this call the page renders through __Render__control1 instead of child
            // controls, so that method alone decides the response body.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control1));
        }

        /// <summary>
        /// Writes the stylesheet in order. Each fixed CSS fragment ends mid-declaration, and the
        /// next write supplies the path prefix that completes an image URL.
        /// </summary>
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            // Marks the body as CSS. A browser that received it under another content type could
            // refuse to apply it as a stylesheet.
            global::System.Web.HttpContext.Current.Response.AddHeader("Content-Type", "text/css");
            
            #line 2 "..\..\css\Knowledgebase.css.aspx"
 // Response.Expires takes minutes: 1440 * 7 = 10080, which lets clients cache the sheet for seven
 // days.
 Response.Expires = 1440*7; 
#line default
#line hidden
            // Fixed rules for page layout, menus, the time picker and the category list. The text
            // stops right after background: url(" so that the prefix written next begins the image
            // path.
            @__w.Write("\n\na {\n    border:none;\n    outline:none;\n}   \nhtml, body, #minwidth\n{\n    " +
                    "height: 100%;   \n}\n            \n#hdcontent \n{\n    margin-top: 102px;" +
                    "\n}\n\n#MainContent_hdmenubar \n{\n    height: 25px;\n}\n\n#fastactionsba" +
                    "r \n{\n    height: 35px; \n    width: 100%; \n    box-shadow: -1px 1px 3px 0 #" +
                    "CCCCCC;\n    position: fixed;\n    left: 0px;\n    z-index: 90;\n    background" +
                    "-color: #FFFFFF;\n    border-bottom: 1px solid #CCCCCC;\n}\n#underactionsbar " +
                    "\n{\n    height: 2px;\n    margin-bottom: 4px;\n    width: 100%;\n}\n#kbcateg" +
                    "oriesleft tr td div \n{\n    padding: 5px; \n}\n.menubar {\n    position: f" +
                    "ixed;\n    z-index: 90;\n    height: 41px;\n    left: 0px;\n}\na.disabled {\n" +
                    "    color: grey;             \n}\na.disabled:hover {\n    color: grey;\n   " +
                    " text-decoration: none;\n    cursor: auto;\n}\n/* css for timepicker */\n.ui-" +
                    "timepicker-div .ui-widget-header { margin-bottom: 8px; }\n.ui-timepicker-div d" +
                    "l { text-align: left; }\n.ui-timepicker-div dl dt { height: 25px; margin-bottom" +
                    ": -25px; }\n.ui-timepicker-div dl dd { margin: 0 10px 10px 65px; }\n.ui-timepick" +
                    "er-div td { font-size: 90%; }\n.ui-tpicker-grid-label { background: none; border" +
                    ": none; margin: 0; padding: 0; }\n\n.ui-timepicker-rtl{ direction: rtl; }\n.ui-ti" +
                    "mepicker-rtl dl { text-align: right; }\n#configtable #kbsearchbtnleft:hover \n{" +
                    "\n    color: #333;\n    text-decoration: none;\n}\n.ui-timepicker-rtl dl dd { m" +
                    "argin: 0 65px 10px 10px; }\n#hdMenuLeft dt\n{\n    font-weight: bold;\n    mar" +
                    "gin-left: 10px;\n    margin-top: 3px;\n    margin-bottom: 2px;\n    cursor: poi" +
                    "nter;\n}\n#hdMenuLeft dd\n{\n    margin-left: 5px;\n    margin-bottom: 15px;" +
                    "\n    user-select: none;\n}\n#hdMenuLeft dd ul \n{\n    padding: 0px;\n    lis" +
                    "t-style: none;   \n}\n#hdMenuLeft dd label {\n    display: block;\n    margin-" +
                    "bottom: 5px;\n    font-weight: bold;\n}\n#hdMenuLeft dd input {\n    width: 25p" +
                    "x;\n    height: 13px;\n    padding: 0;\n    margin:0;\n    vertical-align: bot" +
                    "tom;\n    top: -1px;\n    *overflow: hidden;\n}\n        \n#kbCategories {\n  " +
                    "  float: left;\n    width: 100%;\n    background: none no-repeat scroll 0 center" +
                    " #F4F4F4;\n    -moz-border-radius: 7px;\n    border-radius: 7px;\n    font-size:" +
                    " 12px;\n    text-align: left;\n    color: #333333;\n    font-family: Arial,Helv" +
                    "etica,sans-serif;\n    font-style: normal;\n    font-variant: normal;\n    margi" +
                    "n-top: 10px;\n    padding-bottom: 25px;\n}\n\n#kbCategoriesWrapper {\n    backgr" +
                    "ound-color: white;\n    margin: 5px 10px 10px 10px;\n    -moz-border-radius: 4px;" +
                    "\n    border-radius: 4px;\n    float: left;\n    padding-bottom: 15px;\n}\n    " +
                    "\n.kbCategoriesItem {\n    width: 370px;\n    float: left;\n    border-radius: " +
                    "5px 5px 5px 5px;\n    box-shadow: 5px 5px 10px #DDDDDD;\n    background: none rep" +
                    "eat scroll 0 0 #FFFFFF;\n    margin-right: 15px;\n    margin-top: 10px;\n    pad" +
                    "ding-bottom: 7px;\n}\n    \n.kbCategoriesItem a {\n    text-decoration: none;" +
                    "\n    margin: 5px;\n}\n    \n.kbCategoriesTitle {\n    border-bottom: 1px solid" +
                    " #F2F2F2;\n    color: #ffffff;\n    font-size: 14px;\n    margin: 0px 0px 10px 0p" +
                    "x;\n    min-width: 300px;\n    padding-bottom: 5px;\n    padding-top: 5px;\n}\n  " +
                    "  \n.kbCategoriesTitle a span:first-child {\n    font-weight: bold;\n}\n        " +
                    "\n.kbCategoriesItem table tr td a:hover {\n    text-decoration: underline;\n}" +
                    "\n        \n.kbPost, .kbPostB  \n{\n    overflow: hidden;\n    position: relat" +
                    "ive;\n    float: left;\n    padding-top: 3px;\n    width: 325px;\n    cursor: poi" +
                    "nter;\n}\n        \n.kbPost {\n    background: url(\"");
            
            #line 200 "..\..\css\Knowledgebase.css.aspx"
   // Written as-is, with no encoding, and directly followed by images/file.gif. For example, a
   // prefix of ../ yields url("../images/file.gif").
   @__w.Write(LS.General.PathPrefix());

#line default
#line hidden
            // Closes the first .kbPost URL and rule, then opens the URL for posts inside category
            // items, which use the same image at a different offset.
            @__w.Write("images/file.gif\") no-repeat scroll 8px 12px transparent;\n    padding-left: 2" +
                    "5px;\n    margin-left: 10px;\n    padding-bottom: 10px;\n}\n\n.kbCategories" +
                    "Item .kbPost {\n    background: url(\"");
            
            #line 205 "..\..\css\Knowledgebase.css.aspx"
   // The second insertion of the prefix, with the same image file as before but for the
   // .kbCategoriesItem .kbPost rule.
   @__w.Write(LS.General.PathPrefix());

#line default
#line hidden
            // Closes that rule and opens the .kbPostB background URL, which points to a larger
            // image file.
            @__w.Write("images/file.gif\") no-repeat scroll 8px 17px transparent;\n}\n        \n.kbP" +
                    "ostB\n{\n    background: url(\"");
            
            #line 209 "..\..\css\Knowledgebase.css.aspx"
   // The third and last prefix insertion, followed by images/fileBigger.gif.
   @__w.Write(LS.General.PathPrefix());

#line default
#line hidden
            // The rest of the sheet is fixed: post borders and hover shadows, category
            // highlighting, the header and container boxes, the splitter gradient with vendor
            // prefixes, and attachment chips.
            @__w.Write("images/fileBigger.gif\") no-repeat scroll 10px 15px transparent;\n    background-" +
                    "position-x: 11px;\n    background-position-y: 13px;\n    padding-left: 40px;\n " +
                    "   background-color: #ffffff;\n}\n        \n.kbPostB, .kbPost \n{\n    border: " +
                    "solid 1px #ddd;\n    border-radius: 3px;\n    overflow: hidden;\n    padding-top" +
                    ": 10px;\n    margin-right: 15px;\n    margin-bottom: 15px;\n}\n        \n.kbPost" +
                    "B p \n{\n    color: grey;\n    float: left;\n    margin-left: 25px;\n}\n      " +
                    "  \n#kbtitle a:hover \n{\n    text-decoration: none;   \n}\n        \n.kblin" +
                    "k \n{\n    white-space: pre-wrap;  \n    word-wrap: break-word;\n    white-spac" +
                    "e: normal;\n    display: block;\n}\n        \n#kbcategoriesleft tr \n{\n    cu" +
                    "rsor: pointer;   \n}\n        \n#kbcategoriesleft tr:hover\n{\n    background" +
                    "-color: #F5F5F5;   \n}\n        \n#kbcategoriesleft tr.active\n{\n    backgroun" +
                    "d-color: #777;   \n    color: white;\n    font-weight: bold;\n}\n        \n.ca" +
                    "tlink\n{\n    color: #ffffff!important;\n}\n.catlink:hover \n{\n    color: #" +
                    "eee!important;   \n}\n        \n#kbheader \n{\n    line-height: 25px;\n    pad" +
                    "ding:5px 15px;\n    margin: -1px -1px 0px -1px;\n    border: solid 1px #ccc;\n  " +
                    "  border-top: none;\n    background-color: #f7f7f7;\n}\n#kbcontainer \n{\n    bac" +
                    "kground-color: #ffffff;\n    border: solid 1px #ccc;\n    border-radius: 2px;\n" +
                    "\n}\n.datasplitter \n{\n    width: 935px;\n    border: 0;\n    height: 1px;\n    " +
                    "background-image: -webkit-linear-gradient(left, rgba(0,60,180,0.15), rgba(0,60,180," +
                    "0.15), rgba(0,60,180,0.05));\n    background-image: -moz-linear-gradient(left, rgba" +
                    "(0,60,180,0.15), rgba(0,60,180,0.15), rgba(0,60,180,00.05));\n    background-imag" +
                    "e: -o-linear-gradient(left, rgba(0,60,180,0.15), rgba(0,60,180,0.15), rgba(0,60,18" +
                    "0,0.05));\n    float: left;       \n}\n.kbPostB:hover, .kbPost:hover\n{\n    bo" +
                    "x-shadow: 2px 2px 2px #ccc;\n}\n#ticketfiles div \n{\n    background-color: #e" +
                    "df2f5;\n    border: 1px solid #b1c6f5;\n    border-radius: 3px;\n    color: #00000" +
                    "0;\n    float: left;\n    font-family: Arial,Helvetica,sans-serif;\n    font-size:" +
                    " 12px;\n    height: 20px;\n    margin-bottom: 4px;\n    margin-left: 6px;\n    ma" +
                    "rgin-top: 4px;\n    padding: 2px 4px 0 3px;\n    box-shadow: 1px 1px 1px #dfdfdf;" +
                    "\n}\n");
        }

        /// <summary>
        /// The order matters: base initialisation first, then the control tree that sets the render
        /// delegate, then the dependency list that the constructor placed in the static field.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.css_knowledgebase_css_aspx.@__fileDependencies);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Returns a fixed constant, the same for every instance of this type.
            return 369184611;
        }

        /// <summary>
        /// Adds no work of its own; the base page runs the full lifecycle, which ends in the render
        /// delegate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
