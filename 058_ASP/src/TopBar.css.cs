/*
 * Serves the top-bar stylesheet through the ASP.NET page pipeline. The render method sets a
 * text/css content type and a seven-day expiry, then writes flexbox rules for the header,
 * navigation bar, license message and popup, search box and right-hand tools. It inserts
 * LS.General.PathPrefix into three search-icon URLs. The constructor prepares the shared
 * dependency list once per type, FrameworkInitialize installs rendering and attaches that list,
 * and ProcessRequest defers to the base page.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    /// Read-only session access lets the page read session values without holding the session for
    /// writing, so concurrent stylesheet requests do not block each other on it.
    /// </summary>
    public class css_topbar_css_aspx : global::System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time build of __fileDependencies. It is set to true only after the list
        /// has been stored.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Static state shared by all instances. It is filled in the constructor and consumed by
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// Each instance records its own app-relative path. Only the first instance, while
        /// __initialized is false, wraps that path into the shared dependency list.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public css_topbar_css_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/css/TopBar.css.aspx";
            if ((ASP.css_topbar_css_aspx.@__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/css/TopBar.css.aspx";
                ASP.css_topbar_css_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.css_topbar_css_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Typed access to the request's profile. The cast fails with InvalidCastException when the
        /// profile is not a DefaultProfile.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Turns off name-based binding of page event methods, so no handler runs unless attached
        /// explicitly. Output comes from the render delegate.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Typed access to the application object. The cast throws if that object is not a
        /// global_asax.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Sets UTF-8 output, removes view state and event validation, initialises culture, and
        /// finally routes rendering to __Render__control1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(ASP.css_topbar_css_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // Must come last in setup: from here on, the page body is produced only by the
            // delegate, not by child controls.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control1));
        }

        /// <summary>
        /// Writes the sheet as alternating fixed text and prefix writes. Each fixed fragment before
        /// a prefix ends inside url(' and the fragment after it continues with the image file name.
        /// </summary>
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            // Declares the body as text/css so that browsers accept it as a stylesheet even though
            // the page pipeline produced it.
            global::System.Web.HttpContext.Current.Response.AddHeader("Content-Type", "text/css");
            
            #line 2 "..\..\css\TopBar.css.aspx"
   // The expiry is given in minutes: 1440 * 7 = 10080, which allows clients to cache the response
   // for seven days.
   Response.Expires = 1440*7; 
#line default
#line hidden
            // Layout is nested flex containers. Inside #TopBar, #Frame463 has order 0 and the
            // divider has order 1, so the divider shows below the frame whatever the markup order.
            // #LicensePopup starts hidden with display none and sits above other content at
            // z-index 10000. The var(--global-…) values resolve only if some other rule on the
            // page defines those custom properties.
            @__w.Write("\n\n#TopBar {\n    display: flex;\n    flex-direction: column;\n    align-item" +
                    "s: flex-start;\n    padding: 0px;\n    position: fixed;\n    width: 100%;\n    l" +
                    "eft: 0px;\n    top: 0px;\n    z-index: 100;\n}\n\n#Horizontal-devider {\n    pos" +
                    "ition: static;\n    height: 2px;\n    background: #E9E9E9;\n    flex: none;\n  " +
                    "  order: 1;\n    flex-grow: 0;\n    margin: 0px 0px;\n    width: 100%;\n}\n\n#Fr" +
                    "ame463 {\n    display: flex;\n    flex-direction: column;\n    align-items: flex" +
                    "-start;\n    padding: 0px;\n    position: static;\n    height: 88px;\n    left:" +
                    " 0px;\n    top: 0px;\n    flex: none;\n    order: 0;\n    flex-grow: 0;\n    margin" +
                    ": 0px 0px;\n    width: 100%;\n}\n\n#Header {\n    display: flex;\n    flex-directi" +
                    "on: row;\n    justify-content: space-between;\n    align-items: center;\n    posit" +
                    "ion: static;\n    height: 56px;\n    left: 0px;\n    top: 0px;\n    background: #" +
                    "222831;\n    flex: none;\n    order: 0;\n    flex-grow: 0;\n    margin: 0px 0px;" +
                    "\n    width: 100%;\n}\n\n#NavBar {\n    display: flex;\n    flex-direction: row;\n" +
                    "    align-items: center;\n    padding: 0px;\n    position: static;\n    height: 32" +
                    "px;\n    background: #FFFFFF;\n    flex: none;\n    order: 1;\n    flex-grow: 0;" +
                    "\n    margin: 0px;\n    width: 100%;\n}\n\n#Frame1 {\n    display: flex;\n    fl" +
                    "ex-direction: row;\n    align-items: center;\n    padding: 0px;\n    position: s" +
                    "tatic;\n    height: 19px;\n    flex: none;\n    order: 0;\n    flex-grow: 0;\n   " +
                    " margin: 0px 16px;\n}\n\n#Frame9 {\n    display: flex;\n    flex-direction: row;" +
                    "\n    align-items: flex-start;\n    padding: 0px;\n    position: static;\n    heigh" +
                    "t: 32px;\n    flex: none;\n    order: 1;\n    flex-grow: 0;\n    margin-right: 22" +
                    "px;\n    background: #222831;\n}\n\n#Logo {\n    position: static;\n    flex: non" +
                    "e;\n    order: 0;\n    flex-grow: 0;\n}\n\n#MenuVersion {\n    position: static;" +
                    "\n    height: 18px;\n    font-family: \'Inter\';\n    font-style: normal;\n    fon" +
                    "t-weight: 400;\n    font-size: 12px;\n    line-height: 150%;\n    display: flex;" +
                    "\n    align-items: center;\n    text-align: center;\n    font-feature-settings: " +
                    "\'salt\' on;\n    color: #FFFFFF;\n    flex: none;\n    order: 1;\n    flex-grow: " +
                    "0;\n    margin: 3px 10px 0px 4px;\n}\n\n/* License message */\n\n#TrialMessage {" +
                    "\n    position: static;\n    height: 12px;\n    font-family: \'Inter\';\n    fon" +
                    "t-style: normal;\n    font-weight: 400;\n    font-size: 12px;\n    line-height: 1" +
                    "00%;\n    font-feature-settings: \'salt\' on;\n    color: #F7F7F7;\n    flex: none;" +
                    "\n    order: 2;\n    flex-grow: 0;\n    width: auto;\n    white-space: nowrap;\n " +
                    "   margin-right: 16px;\n}\n\n#TrialMessage table {\n    border-left: solid 1px " +
                    "var(--global-neutral-10);\n}\n\n#TrialMessage a {\n    color: var(--global-oran" +
                    "ge-50-base);\n    font-weight: 600;\n}\n\n#TrialMessage img {\n    padding: 0px" +
                    " 4px;\n    margin-top: 1px;\n}\n\n#LicensePopup {\n    position: fixed;\n    top" +
                    ": 41px;\n    left: 250px;\n    background-color: var(--global-white-100);\n    z" +
                    "-index: 10000;\n    padding: 16px;\n    border: 1px solid var(--global-neutral-30" +
                    ");\n    box-shadow: 0px 4px 100px rgba(176, 178, 181, 0.25);\n    border-radius: " +
                    "6px;\n    color: var(--global-neutral-90);\n    display: none;\n    user-select: " +
                    "none;\n    max-width: 256px;\n}\n\n#LicensePopup * {\n    float: left;\n    \n}" +
                    "\n\n#LicensePopup div {\n    word-wrap: break-word;\n    max-width: 220px;\n    " +
                    "white-space: break-spaces;\n    line-height: 125%;\n}\n\n#LicensePopup a {\n   " +
                    " padding: 7px 8px;\n    background: var(--global-neutral-90);\n    border-radius" +
                    ": 4px;\n    color: var(--global-white-100);\n    margin-top: 12px;\n}\n\n#LicenseP" +
                    "opup a:hover {\n    background: var(--global-neutral-100);\n    color: var(--globa" +
                    "l-white-100);\n    text-decoration: none;\n}\n\n/* Search */\n\n#formc {\n    di" +
                    "splay: flex;\n    flex-direction: row;\n    align-items: flex-start;\n    padding" +
                    ": 0px;\n    position: static;\n    height: 32px;\n    flex: none;\n    order: 2;\n " +
                    "   flex-grow: 0;\n    margin: 0px 8px;\n}\n\n#q {\n    display: flex;\n    flex-d" +
                    "irection: row;\n    align-items: center;\n    padding: 4px 4px 4px 30px;\n    posi" +
                    "tion: static;\n    width: 200px;\n    height: 32px;\n    left: 0px;\n    top: 0px" +
                    ";\n    border: 1px solid #FFFFFF;\n    box-sizing: border-box;\n    border-radius" +
                    ": 6px;\n    flex: none;\n    order: 0;\n    flex-grow: 0;\n    margin: 0px 0px;\n   " +
                    " outline: none;\n    background: #ffffff url(\'");
            
            #line 265 "..\..\css\TopBar.css.aspx"
                                       // The prefix is written unencoded and followed by
                                       // images/search12.png. For example, a prefix of ../ gives
                                       // url('../images/search12.png').
                                       @__w.Write(LS.General.PathPrefix());

#line default
#line hidden
            // Closes the default #q rule and opens the focus rule, which swaps in the dark search
            // icon and a cyan border.
            @__w.Write("images/search12.png\') no-repeat scroll left 10px center;\n}\n\n#q:focus {\n   " +
                    " border: 1px solid var(--global-cyan-50);\n    background: #ffffff url(\'");
            
            #line 269 "..\..\css\TopBar.css.aspx"
                                                          // Second prefix insertion, used for the dark icon
                                                          // shown while the search box has focus.
                                                          @__w.Write(LS.General.PathPrefix());

#line default
#line hidden
            // Closes the focus rule and opens the hover rule, which shows the same dark icon as
            // the focus state.
            @__w.Write("images/search12-dark.png\') no-repeat scroll left 10px center;\n}\n\n#q:hover {" +
                    "\n    background: #ffffff url(\'");
            
            #line 273 "..\..\css\TopBar.css.aspx"
                                    // Third and last prefix insertion, for the hover icon.
                                    @__w.Write(LS.General.PathPrefix());

#line default
#line hidden
            // Fixed remainder of the sheet: placeholder colours that darken on hover and focus,
            // then the right-hand flex groups for the cloud link, tools and user details, and a
            // menu strip 34px high whose horizontal overflow is hidden.
            @__w.Write("images/search12-dark.png\') no-repeat scroll left 10px center;\n}\n\n#q::placeh" +
                    "older {\n    color: var(--global-neutral-60);\n}\n\n#q:hover::placeholder {\n  " +
                    "  color: var(--global-neutral-90);\n}\n\n#q:focus::placeholder {\n    color: var" +
                    "(--global-neutral-100);\n}\n\n/* Right part */\n\n#CloudLinkInfo {\n    display" +
                    ": flex;\n    flex-direction: row;\n    align-items: flex-start;\n    padding: 0px;" +
                    "\n    position: static;\n    height: 32px;\n    flex: none;\n    order: 0;\n    flex" +
                    "-grow: 0;\n    margin: 0px 24px;\n}\n\n#Frame8 {\n    display: flex;\n    flex-dire" +
                    "ction: row;\n    align-items: center;\n    padding: 0px;\n    position: static;\n " +
                    "   height: 32px;\n    flex: none;\n    order: 1;\n    flex-grow: 0;\n}\n\n#CloudLi" +
                    "nkButton {\n    display: flex;\n    flex-direction: row;\n    align-items: flex-s" +
                    "tart;\n    padding: 0px;\n    position: static;\n    width: 184px;\n    height: 3" +
                    "2px;\n    left: 208px;\n    top: 0px;\n    flex: none;\n    order: 1;\n    flex-grow: " +
                    "0;\n    margin: 0px 8px;\n}\n\n#BarTool {\n    display: flex;\n    flex-direction" +
                    ": row;\n    align-items: flex-start;\n    padding: 0px;\n    position: static;\n " +
                    "   height: 25px;\n    flex: none;\n    order: 0;\n    flex-grow: 0;\n    margin: 0" +
                    "px 16px;\n}\n\n#userdetails {\n    position: static;\n    width: 24px;\n    heig" +
                    "ht: 24px;\n    flex: none;\n    order: 1;\n    flex-grow: 0;\n    margin-top: 1px;" +
                    "\n}\n\n#mainlsmenu {\n    width: 100%;\n    overflow-x: hidden;\n    height: 34px;" +
                    "\n}\n");
        }

        /// <summary>
        /// Base initialisation first, then the render delegate, then the dependency list that the
        /// constructor stored.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.css_topbar_css_aspx.@__fileDependencies);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Returns a fixed constant that does not depend on instance state.
            return 369184611;
        }

        /// <summary>
        /// Passes straight to the base handler, which runs initialisation and then the render
        /// delegate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
