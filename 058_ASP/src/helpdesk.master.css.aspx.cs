/*
 * Builds the main help-desk layout stylesheet through an ASP.NET page. It follows the same
 * lifecycle as the credentials stylesheet: a one-time static dependency list, FrameworkInitialize
 * registering the render delegate, and __Render__control1 writing the body. Unlike that page, the
 * output changes per request. Four offsets come from LS.General.GetMenuHeight(), two blocks depend
 * on the request value "aa", three depend on "agent", and one image URL is built with
 * LS.General.PathPrefix(). After the page class comes FastObjectFactory_app_web_mheqgi43, whose
 * private static methods each construct one stylesheet page and return it as an object.
 */
namespace ASP {
    #line 1 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
    using System;
    
    #line default
    #line hidden
    
    #line 1 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
    
    #line default
    #line hidden
    
    #line 1 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
    
    #line default
    #line hidden
    
    #line 1 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
    
    #line default
    #line hidden
    
    #line 1 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
    
    #line default
    #line hidden
    
    #line 1 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
    using System.Web;
    
    #line default
    #line hidden
    
    #line 1 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
    using System.Web.Profile;
    
    #line default
    #line hidden
    
    #line 1 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
    using System.Web.Security;
    
    #line default
    #line hidden
    
    #line 1 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
    using System.Web.UI;
    
    #line default
    #line hidden
    
    #line 1 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
    using System.Web.UI.HtmlControls;
    
    #line default
    #line hidden
    
    #line 1 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
    using System.Web.UI.WebControls;
    
    #line default
    #line hidden
    
    #line 1 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
    using System.Web.UI.WebControls.WebParts;
    
    #line default
    #line hidden
    
    #line 1 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
    
    #line default
    #line hidden
    
    #line 1 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
    using LS.Web.UI;
    
    #line default
    #line hidden
    
    
    #line 4 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
    
    #line default
    #line hidden
    
    
    /// <summary>
    /// Runs through the normal Page lifecycle. IReadOnlySessionState makes session read-only here,
    /// and the render path reads request values but never the session.
    /// </summary>
    public class css_helpdesk_master_css_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, 
        System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time fill of __fileDependencies: the first constructor sets it, and every
        /// later instance sees true and skips the work.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// The shared dependency list for ~/css/helpdesk.master.css.aspx. It is null until the
        /// first constructor runs, and FrameworkInitialize hands it to AddWrappedFileDependencies
        /// on every instance.
        /// </summary>
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public css_helpdesk_master_css_aspx() {
            string[] dependencies;
            // Gives the framework this handler's .aspx location; the dependency entry below
            // repeats the same path and must stay in step with it.
            this.AppRelativeVirtualPath = "~/css/helpdesk.master.css.aspx";
            // Only an instance that finds the flag false builds the list; later ones leave the
            // stored object alone.
            if ((css_helpdesk_master_css_aspx.__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/css/helpdesk.master.css.aspx";
                // Converts the one-element path array into the wrapped form that
                // FrameworkInitialize attaches, registering the source .aspx as a dependency of
                // this page.
                css_helpdesk_master_css_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                css_helpdesk_master_css_aspx.__initialized = true;
            }
        }
        
        #line 1 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
        /// <summary>
        /// Returns Context.Profile cast to DefaultProfile, throwing if it holds another type.
        /// Nothing in the stylesheet output reads it.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        #line default
        #line hidden

        #line 1 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
        /// <summary>
        /// Disables by-name binding of handlers such as Page_Load, so the rendered text depends
        /// only on the delegate registered in __BuildControlTree.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        #line default
        #line hidden

        /// <summary>
        /// Auto-generated property.
        /// </summary>
        #line 1 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
protected global_asax ApplicationInstance {
            // Returns the running application as global_asax; an application object of another
            // type makes this cast throw.
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }

        #line default
#line hidden

        
        /// <summary>
        /// Receives the page itself from FrameworkInitialize, so these settings apply to this
        /// instance before it renders.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(css_helpdesk_master_css_aspx @__ctrl) {
            
            #line 3 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
            // Output is UTF-8. View state and event validation are switched off on the next lines,
            // because the response is plain CSS with no form or controls.
            __ctrl.ResponseEncoding = "utf-8";
            
            #line default
            #line hidden
            
            #line 4 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
            __ctrl.EnableViewState = false;
            
            #line default
            #line hidden
            
            #line 5 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
            __ctrl.EnableEventValidation = false;
            
            #line default
            #line hidden
            
            #line 1 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
            // Culture setup happens before the render delegate exists, so any culture chosen for
            // the request is in place when the text is written.
            this.InitializeCulture();
            
            #line default
            #line hidden
            
            #line 1 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
            // From here on, rendering the page means calling __Render__control1 with the response
            // writer instead of rendering child controls.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Writes the stylesheet strictly in sequence, so each conditional block ends up inside
        /// whichever rule is open at that moment; for example, the "aa" branches write declarations
        /// inside .menubar and .newmessagesdiv. Splitting or reordering a literal can therefore
        /// break a rule.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 6 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
 
    // Marks the body as text/css so browsers load it as a stylesheet despite the .aspx handler.
    HttpContext.Current.Response.AddHeader("Content-Type", "text/css");
    // Ten thousand and eighty minutes is seven days. Browser caches key on the full URL, so ?aa=1
    // and other query strings get separate copies, but a new GetMenuHeight() value reaches a
    // client only after its cached copy expires.
    Response.Expires = 10080; 

            
            #line default
            #line hidden
            
            #line 13 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
 
  
            
            #line default
            #line hidden
            
            #line 15 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
               
             
            
            #line default
            #line hidden
            
            #line 17 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
   
             
            
            #line default
            #line hidden
            
            #line 19 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
   
             
            
            #line default
            #line hidden
            
            #line 21 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
   
             
            
            #line default
            #line hidden
            
            #line 23 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
   
             
            
            #line default
            #line hidden
            
            #line 25 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
   
             
            
            #line default
            #line hidden
            
            #line 27 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
   
             
            
            #line default
            #line hidden
            
            #line 29 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
   
             
            
            #line default
            #line hidden
            
            #line 31 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
               
             
            
            #line default
            #line hidden
            
            #line 33 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
   
             
            
            #line default
            #line hidden
            
            #line 35 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
   
             
            
            #line default
            #line hidden
            
            #line 37 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
   
             
            
            #line default
            #line hidden
            
            #line 39 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
   
             
            
            #line default
            #line hidden
            
            #line 41 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
   
             
            
            #line default
            #line hidden
            
            #line 43 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
   
             
            
            #line default
            #line hidden
            
            #line 632 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
  
 

#line default
#line hidden
            
            #line 634 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
  
 

#line default
#line hidden
            // Opens with a link reset and then #hdcontent, stopping right after "margin-top: " so
            // that the computed offset becomes the value.
            __w.Write(@"
a {
    border:none;
    outline:none;
}


#hdcontent 
{
    margin-top: ");
            
            #line 645 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
          // Content starts 64px below the menu height. With a height of 40 this writes margin-top:
          // 104px, just past the fast-actions bar ending at 102px (traced below). HtmlEncode only
          // turns the integer into text; its digits pass through unchanged.
          __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetMenuHeight() + 64));
            
            #line default
            #line hidden
            // Finishes #hdcontent with margin-left: 201px, which equals the 200px #hdMenuLeft
            // width plus its 1px right border, so content starts exactly beside the menu. It then
            // opens #hdMenuLeft and stops at "top: ".
            __w.Write("px;\r\n    height: 100%;\r\n    margin-left: 201px;\r\n    overflow: auto;\r\n}\r\n" +
                    "            \r\n#hdMenuLeft \r\n{\r\n    border-right: 1px solid #B6B6B6;\r\n    h" +
                    "eight: 100%;\r\n    left: 0;\r\n    position: fixed;\r\n    width: 200px;\r\n    back" +
                    "ground-color: #ffffff;\r\n    z-index: 80;\r\n    top: ");
            
            #line 657 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
          // Puts the left menu at menu height + 31, which is 71px for a height of 40. That is
          // inside the fast-actions bar's 67–102px span, where the bar's z-index of 90 draws it
          // above the menu's 80.
          __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetMenuHeight() + 31));
            
            #line default
            #line hidden
            // Closes #hdMenuLeft and opens #MainContent_hdmenubar up to its top value.
            __w.Write("px;\r\n}\r\n            \r\n#MainContent_hdmenubar\r\n{\r\n    top: ");
            
            #line 662 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
          // No offset is added: the menubar starts at the raw menu height, such as 40px, and its
          // 25px height carries it to 65px.
          __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetMenuHeight()));
            
            #line default
            #line hidden
            // Closes the menubar rule and starts the fixed, 35px-high #fastactionsbar, leaving its
            // top for the next write.
            __w.Write("px;\r\n    height: 25px;\r\n}\r\n\r\n#fastactionsbar \r\n{\r\n    height: 35px; \r\n    w" +
                    "idth: 100%; \r\n    box-shadow: -1px 1px 2px 0 #CCCCCC;\r\n    position: fixed;\r\n " +
                    "   top: ");
            
            #line 670 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
          // Adding 27 places the bar at 67px for a height of 40, 2px below the menubar's 65px
          // edge. Its 35px height then reaches 102px, and the +64 content margin starts 2px later.
          __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetMenuHeight() + 27));
            
            #line default
            #line hidden
            // A long static run: the action, sort, option and follow-up dropdown lists start
            // hidden and absolutely positioned, followed by their items, image and text
            // truncation, and hover and active colours. It then opens .menubar and stops inside
            // it, so the branch below supplies its size and background.
            __w.Write("px;\r\n    left: 0px;\r\n    z-index: 90;\r\n    background-color: #FFFFFF;\r\n    b" +
                    "order-bottom: 1px solid #CCCCCC;\r\n}\r\n#underactionsbar \r\n{\r\n    height: 1px;\r\n" +
                    "    margin-bottom: 4px;\r\n    width: 100%;\r\n}\r\n#fastactionsbar a.prevbtn, #fasta" +
                    "ctionsbar a.nextbtn\r\n{\r\n    color: #080808;\r\n}\r\n            \r\n#kbcategoriesl" +
                    "eft tr td div \r\n{\r\n    padding: 5px; \r\n}\r\n#ticketactions, #sortbtn, #ticketo" +
                    "ptions\r\n{\r\n    cursor: pointer;   \r\n}\r\n#ticketactionslist, #sortlist, #ticketo" +
                    "ptions ul, #pagealterfollowup ul\r\n{\r\n    display: none;  \r\n    list-style: non" +
                    "e;\r\n    box-shadow: 0 4px 8px #888888;\r\n    background-color: white;\r\n    positi" +
                    "on: absolute;\r\n    top: 13px;\r\n    padding: 0;\r\n    border: solid 1px #b6b6b6; \r" +
                    "\n    border-top: none;\r\n}\r\n#ticketactionslist li ul\r\n{  \r\n    list-style: none" +
                    ";\r\n    box-shadow: 0 4px 8px #888888;\r\n    background-color: white;\r\n    positio" +
                    "n: absolute;\r\n    padding: 0;\r\n    border: solid 1px #b6b6b6; \r\n    border-top" +
                    ": none;\r\n}\r\n#ticketactionslist li, #ticketoptions ul li, #pagealterfollowup ul li" +
                    "\r\n{\r\n    padding: 8px 10px; \r\n    margin: 0px 2px;  \r\n    white-space: nowrap;\r" +
                    "\n    color: black;\r\n    text-align: left;\r\n    padding-right: 30px;\r\n}\r\n\r\n#st" +
                    "ateMenu {\r\n    overflow-y: auto;\r\n    max-height: 500px;\r\n}\r\n\r\n#sortlist li \r" +
                    "\n{\r\n    padding: 8px 6px; \r\n    white-space: nowrap;\r\n    color: black;\r\n    t" +
                    "ext-align: left;\r\n}\r\n            \r\n#addfollowup ul li \r\n{\r\n    width: 160px; " +
                    "  \r\n}\r\n#ticketoptions ul li A:hover, #singlefollowup ul li:hover\r\n{\r\n    text" +
                    "-decoration: none;\r\n}\r\n#flagoptions li \r\n{\r\n    width: 80px;   \r\n}\r\n#ticke" +
                    "tactionslist li img, #sortlist liimg, #ticketoptions ul li img, #pagealterfollowup u" +
                    "l li img\r\n{\r\n    margin-right: 5px;   \r\n}\r\n#ticketactionslist li img, #ticketa" +
                    "ctionslist li span, #sortlist li span, #sortlist li img, #ticketoptions ul li img, #" +
                    "ticketoptions ul li span, #pagealterfollowup ul li span, #pagealterfollowup ul li img" +
                    "\r\n{\r\n    max-width: 185px;\r\n    overflow: hidden;\r\n    text-overflow: ellipsis;" +
                    "\r\n}\r\n#ticketactionslist li:hover, #sortlist li:hover, #ticketoptions ul li:hover" +
                    ", #pagealterfollowup ul li:hover\r\n{\r\n        background-color: whitesmoke;   \r\n}" +
                    "\r\n#ticketactionslist li:active:not(.arrowmenu), #sortlist li:active, #ticketoptions" +
                    " ul li:active:not(.arrowmenu)\r\n{\r\n    color: black;\r\n    background-color: #aaa" +
                    ";   \r\n}\r\n.menubar {\r\n    position: fixed;\r\n    ");
            
            #line 780 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
 // Request's indexer searches the query string, form, cookies and server variables for "aa". Only
 // the exact string "1" selects the taller white menubar; any other value, including a missing one
 // (null), takes the else branch.
 if (Request["aa"] == "1") { 
            
            #line default
            #line hidden
            // The "aa" = 1 variant: white background, z-index 90 and a height of 41px.
            __w.Write("\r\n        background-color: #ffffff;\r\n        z-index: 90;\r\n        height: 41p" +
                    "x;\r\n    ");
            
            #line 784 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
 } else { 
            
            #line default
            #line hidden
            // Default variant: same z-index 90, no background image and a height of 23px.
            __w.Write("\r\n        z-index: 90;\r\n        background-image: none;\r\n        height: 23" +
                    "px;\r\n    ");
            
            #line 788 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
 }
            
            #line default
            #line hidden
            // After either branch, left: 0px closes .menubar, and .newmessagesdiv opens with
            // absolute positioning so that the next test can place it.
            __w.Write("\r\n\r\n    left: 0px;\r\n}\r\n                 \r\n.newmessagesdiv\r\n{\r\n    position: a" +
                    "bsolute;\r\n    ");
            
            #line 796 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
 // Repeats the "aa" test so the new-messages marker follows whichever menubar height was chosen
 // above.
 if (Request["aa"] == "1") { 
            
            #line default
            #line hidden
            // For the 41px bar, the marker sits 10px from the top and 8px past the right edge.
            __w.Write("\r\n        right: -8px;\r\n        top: 10px;\r\n    ");
            
            #line 798 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
 } else { 
            
            #line default
            #line hidden
            // For the 23px bar, it sits lower at 18px and 5px past the right edge.
            __w.Write("\r\n        right: -5px;\r\n        top: 18px;  \r\n    ");
            
            #line 800 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
 }
            
            #line default
            #line hidden
            // Disabled-link colours and sort-list padding, then li.active opens its
            // background-image url(' and stops for the path prefix.
            __w.Write("\r\n}\r\n            \r\na.disabled {\r\n    color: grey;             \r\n}\r\na.disa" +
                    "bled:hover {\r\n    color: grey;\r\n    text-decoration: none;\r\n    cursor: auto" +
                    ";\r\n}\r\n            \r\n#sortlist {\r\n    padding-left: 5px;    \r\n}\r\n            " +
                    "\r\n#sortlist li \r\n{\r\n    padding-left: 20px;\r\n}\r\n#sortlist li.active\r\n{\r\n    " +
                    "background-image:url(\'");
            
            #line 816 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
                             // Prefixes the sort-highlight image path; "/hd/" would give
                             // url('/hd/images/hand.png').
                             __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Static rules for the hand image placement, timepicker spacing, filter categories and
            // the left-menu definition list and inputs. The text ends inside #selectcustomfilter
            // span so that the agent test can add a declaration.
            __w.Write("images/hand.png\');\r\n    background-repeat:no-repeat;\r\n    background-position" +
                    ":left center;\r\n}\r\n#configtable #kbsearchbtnleft:hover \r\n{\r\n    color: #333;" +
                    "\r\n    text-decoration: none;\r\n}\r\n.ui-timepicker-rtl dl dd { margin: 0 65px 10p" +
                    "x 10px; }\r\n            \r\n#hdtitle:hover \r\n{\r\n    text-decoration: none;   \r" +
                    "\n}\r\n\r\n/* default left menu filters */\r\n            \r\n.filtercategory {\r\n    b" +
                    "ackground: whitesmoke;\r\n    padding: 3px 7px;\r\n    border-radius: 3px;\r\n    mar" +
                    "gin: 3px 5px 5px 10px;\r\n    border: 1px solid rgb(213, 213, 213);\r\n}\r\n          " +
                    "  \r\n#hdMenuLeft dt\r\n{\r\n    font-weight: bold;\r\n    cursor: pointer;\r\n}\r\n#hdMe" +
                    "nuLeft dd\r\n{\r\n    margin-left: 5px;\r\n    margin-bottom: 15px;\r\n    -webkit-user" +
                    "-select: none; /* Chrome/Safari */        \r\n    -moz-user-select: none; /* Firefo" +
                    "x */\r\n}\r\n#hdMenuLeft dd ul \r\n{\r\n    padding: 0px;\r\n    list-style: none;   \r" +
                    "\n}\r\n#ticketfilters dd ul\r\n{\r\n    margin: 0;\r\n}\r\n#ticketfilters dd ul#agentfilte" +
                    "rs, #ticketfilters dd ul#clientfilters \r\n{\r\n    margin-left: 2px;\r\n    margin-b" +
                    "ottom: 5px;\r\n}\r\n#hdMenuLeft dd label {\r\n    display: block;\r\n    margin-bottom:" +
                    " 5px;\r\n    font-weight: bold;\r\n}\r\n#hdMenuLeft dd input {\r\n    vertical-align: b" +
                    "ottom;\r\n    top: -1px;\r\n    overflow: hidden;\r\n}\r\n#ticketfilters input[type=\'te" +
                    "xt\'] {\r\n    font-size: 11px; \r\n}\r\n\r\n#selectcustomfilter span\r\n{\r\n\t");
            
            #line 908 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
 // Only "agent" equal to "1" gives custom-filter labels a pointer cursor; for any other value,
 // including a missing one, the rule is written with no declarations.
 if (Request["agent"] == "1") { 
            
            #line default
            #line hidden
            __w.Write("\r\n\t\tcursor: pointer;\r\n\t");
            
            #line 910 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
 } 
            
            #line default
            #line hidden
            // Closes the span rule and opens the custom-filter dropdown, absolutely placed at top:
            // 26px and left: 291px.
            __w.Write("\r\n}\r\n\r\n#selectcustomfilter > div\r\n{\r\n    position: absolute; \r\n    top: 26px; " +
                    "\r\n    left: 291px; \r\n    ");
            
            #line 916 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
 // For any "agent" value other than "1", a second left: 164px follows inside the same rule and
 // overrides the earlier 291px. Agent requests keep 291px and all others get 164px.
 if (Request["agent"] != "1") {
            
            #line default
            #line hidden
            __w.Write("left: 164px;");
            
            #line 916 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
                                            }
            
            #line default
            #line hidden
            // Finishes the dropdown: white background, padding, rounded bottom corners, shadow and
            // a border with no top edge.
            __w.Write("\r\n    background-color: white; \r\n    padding: 5px;\r\n    border-radius: 0px 0p" +
                    "x 5px 5px;\r\n    box-shadow: 0 4px 8px #888888;\r\n    border: solid 1px #b6b6b6; \r\n" +
                    "    border-top: none;\r\n}\r\n\r\n");
            
            #line 921 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
 // The same condition writes a separate rule with left: 164px !important, so for non-agent
 // requests the 164px offset also beats non-important left values on that element from other
 // rules.
 if (Request["agent"] != "1") {
            
            #line default
            #line hidden
            __w.Write("\r\n\t#selectcustomfilter > div\r\n\t{\r\n\t\tleft: 164px !important;\r\n\t}\r\n");
            
            #line 925 "K:\Templates\Helpdesk\helpdesk\css\helpdesk.master.css.aspx"
}
            
            #line default
            #line hidden
            // The last static block covers filter menu items, agent and client lists, status
            // filters, tabs, related knowledge-base entries, buttons, multiselect tables, the
            // dashboard tab overlay, agent badges and custom-field dropdowns. Nothing is written
            // after it.
            __w.Write("\r\n            \r\n#selectcustomfilter > div ul li\r\n{\r\n    padding: 5px;\r\n    colo" +
                    "r: #000000;\r\n    cursor: pointer;\r\n    text-align: left;\r\n    word-wrap: normal" +
                    ";\r\n    white-space: nowrap;\r\n}\r\n            \r\n#selectcustomfilter > div ul li:ho" +
                    "ver\r\n{\r\n    background-color: whitesmoke;\r\n}\r\n\r\n#agentslist, #clientslist\r\n{\r\n" +
                    "    list-style: none;\r\n    font-size: 11px;\r\n    border: solid 1px lightgrey;\r\n" +
                    "    border-top: none;\r\n    width: 110px;\r\n    display: none;\r\n    position: abs" +
                    "olute;\r\n    background-color: white;\r\n    overflow-y: auto;\r\n    z-index: 100;" +
                    "\r\n    left: 0px;\r\n    overflow: hidden;  \r\n}\r\n#agentslist li, #clientslist li\r\n" +
                    "{\r\n    margin-left: 3px;\r\n    cursor: pointer;\r\n    word-wrap: break-word;\r\n  " +
                    "  display: none;\r\n    margin-top: 1px;\r\n}\r\n#statusfilters > li, #priorityfilters " +
                    "> li {\r\n    margin-bottom: 6px;\r\n}\r\n#statusfilters\r\n{\r\n    margin-top:10px;" +
                    "\r\n}\r\n#statusfilters tr\r\n{\r\n    height:26px;\r\n}\r\n#tickettabs \r\n{\r\n    float" +
                    ": left;\r\n    width: 9999px;\r\n    list-style: none;\r\n    margin: 0px;\r\n    padd" +
                    "ing: 0px;\r\n}\r\n#tickettabs li \r\n{\r\n    float: left;\r\n}\r\n            \r\n#tickettab" +
                    "s div.selectedtab a:hover\r\n{\r\n    text-decoration: none;   \r\n}\r\n#tickettabs li " +
                    "div.notselectedtab > a > img, a.selecttab > img {\r\n    padding-right: 3px;\r\n}\r" +
                    "\n            \r\n#relatedkb\r\n{\r\n    padding: 0px;\r\n    list-style: none;   \r\n" +
                    "    margin-top: 0px;\r\n    overflow-x: hidden;\r\n    overflow-y: auto;\r\n    height" +
                    ": 150px;\r\n    width: 151px;\r\n    margin-top: 10px;\r\n    margin-left: 0px;\r\n    m" +
                    @"argin-top: 164px;
    position: fixed;
    top: 0;
    left: 0;
}
#relatedkb li
{
    border-bottom: solid 1px #ddd; 
    height: 28px;
    padding: 5px;
    width: 141px;
    overflow: hidden;
    text-overflow: ellipsis;
    white-space: normal;
    font-size: 11px;
    cursor: pointer;
    word-break: break-all;
    word-break: break-word;
    -webkit-hyphens: auto;
    -moz-hyphens: auto;
    hyphens: auto;  
}
#relatedkb li:hover
{
    background-color: #F5F5F5;
}
#relatedkb li a
{
    height: 28px;
    width: 100px;
    text-overflow: ""..."";
    word-wrap: break-word;
    white-space: pre;
    float: left;
}
#relatedkb li div
{
    float: left;
    width: 22px;
}
#relatedkb li a:hover
{
    color: black;
}
#relatedkb li span
{
    float: left;
}
            
a 
{
    cursor: pointer;   
}

          
#ticketoptions ul li a
{
    color: black;
}
pre { overflow: auto; width: 850px; white-space: pre-wrap; }
            
#sendmessage:hover, #savenewticket:hover 
{
    box-shadow: 0px 0px 1px #DEDEDE inset,1px 1px 3px rgb(116, 116, 116);  
}
#sendmessage:active, #savenewticket:active 
{
    box-shadow: 1px 1px 1px #333 inset;   
}
            
.menuleftevent
{
    word-wrap: break-word;
    white-space: nowrap !important;
    overflow: hidden;    
}
            
.filterselectall 
{
    float: right;
    display: none;
    margin-right: 3px;
    font-size: 10px;
}
#selectcustomfilter ul li 
{
    position: relative;   
}
#selectcustomfilter ul li a 
{
    -moz-border-bottom-colors: none;
    -moz-border-left-colors: none;
    -moz-border-right-colors: none;
    -moz-border-top-colors: none;
    background-color: #f5f5f5;
    background-image: -moz-linear-gradient(center top , #ffffff, #e6e6e6);
    background-repeat: repeat-x;
    border-color: #cccccc #cccccc #bbbbbb;
    border-image: none;
    border-radius: 4px;
    border-style: solid;
    border-width: 1px;
    box-shadow: 0 1px 0 rgba(255, 255, 255, 0.2) inset, 0 1px 2px rgba(0, 0, 0, 0.05);
    color: #333333;
    display: inline-block;
    font-size: 12px;
    margin-bottom: 0;
    outline: medium none !important;
    text-align: center;
    text-shadow: 0 1px 1px rgba(255, 255, 255, 0.75);
    vertical-align: middle;
    position: absolute;
    right: 0px;
    top: 2px;
    line-height: 10px;
    padding: 2px 5px 1px;
}
#selectcustomfilter ul li a:focus {
    outline: medium none !important;
    outline: thin dotted #333333;
    outline-offset: -2px;
}
#selectcustomfilter ul li a:hover, #selectcustomfilter ul li a:active, #selectcustomfilter ul li a.active, #selectcustomfilter ul li a.disabled, #selectcustomfilter ul li a[disabled] {
    -moz-transition: background-position 0.1s linear 0s;
    background-color: #E6E6E6;
    background-position: 0 -15px;
    color: #333333;
    text-decoration: none;
}
#selectcustomfilter ul li a.active, #selectcustomfilter ul li a:active {
    background-color: #E6E6E6;
    background-image: none;
    box-shadow: 0 2px 4px rgba(0, 0, 0, 0.15) inset, 0 1px 2px rgba(0, 0, 0, 0.05);
    outline: 0 none;
}
            
.errTooltip {
    color: tomato;
    border: none;
    font-size: 13px;
    font-weight: bold;
    box-shadow: 1px 1px 3px rgb(148, 148, 148);
    border-radius: 3px;
}
            
.filtercatfilled {
    position: absolute;
    left: -13px;
    top: -13px;
}
#filtersdiv {
    box-shadow: inset 0 20px 20px -25px #ccc;
}
#tickettabs.ui-sortable li.filtertab a:first-child img {
    cursor: move;
}
            
.multiselect
{
    border: 1px solid #CFCFCF;
    border-radius: 3px;
    width: 252px;
    border-spacing: 0px;
    display: inline-table;
    box-shadow: 1px 1px 2px rgb(175, 175, 175);
}
            
.multiselect td
{
    padding: 2px 3px;
    cursor: pointer;
}
            
.multiselect .checked
{
    background: #D5E4FF;
}
#hddashboardtabdiv {
    z-index: 95;
    border: 0 none;
    border-radius: 5px;
    line-height: 16px;
    outline: 0 none;
    overflow: hidden;
    padding: 8px;
    position: absolute;
    top: 0px;
    left: 0px;
    background-color: #181818;
}
#hddashboardtabdiv > div:nth-child(1) {
    zoom: 1;
	position: absolute;
	top: 0px;
	left: 0px;
	z-index: 95;
	filter: alpha(opacity=50);
    opacity: 0.6;
}
#hddashboardtabdiv > div:nth-child(2) {
    float: left;
    z-index: 96;
    position: relative;
    background-color: white;
}
#tickettabs li > div {
    float: left;
}
#tickettabs .selectedtab, #tickettabs .notselectedtab {
    height:18px;
}
#hdMenuLeft > table > tbody > tr {
    height: 29px;
}
.agentstatusicon {
    position: absolute;
    top: 24px;
    left: 23px;
    border: solid 1px #ffffff;
    border-radius: 50px;
    background-color: #ffffff;
    border-radius: 20px;
}
.agentassignedcount {
    background-color: #aaa;
    position: absolute;
    right: 7px;
    top: 7px;
    border-radius: 3px;
    padding: 2px;
    font-size: 12px;
    color: white;
    height: 14px;
}
.customfield .dropdown-menu li a {
    max-width: 350px;
    overflow: hidden;
    text-overflow: ellipsis;
}
");
        }
        
        /// <summary>
        /// The base call runs first, then __BuildControlTree applies settings and the render
        /// delegate, and the shared dependency object is attached last.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            // Every instance attaches the one object stored by the first constructor.
            this.AddWrappedFileDependencies(css_helpdesk_master_css_aspx.@__fileDependencies);
        }
        
        /// <summary>
        /// A fixed constant returned for every instance of this page type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -1665821364;
        }
        
        /// <summary>
        /// Hands the context to Page.ProcessRequest, which runs the lifecycle and ends in
        /// __Render__control1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
namespace __ASP {
    
    
    /// <summary>
    ///FastObjectFactory_app_web_mheqgi43 class.
    ///</summary>
    internal class FastObjectFactory_app_web_mheqgi43 {
        /// <summary>
        /// The private constructor blocks instances; every member is static.
        /// </summary>
        private FastObjectFactory_app_web_mheqgi43() {
        }
        /// <summary>
        /// Each Create_ method calls one page class's parameterless constructor and returns the new
        /// page as object, so every call gives a fresh page. For the two classes whose code appears
        /// above, the first such construction also fills that class's shared dependency list.
        /// </summary>
        private static object Create_ASP_css_knowledgebase_css_aspx() {
            return new ASP.css_knowledgebase_css_aspx();
        }
        /// <summary>
        /// Returns a new layout-stylesheet page; that constructor sets its virtual path each time.
        /// </summary>
        private static object Create_ASP_css_helpdesk_master_css_aspx() {
            return new ASP.css_helpdesk_master_css_aspx();
        }
        private static object Create_ASP_css_design_tokens_css_aspx() {
            return new ASP.css_design_tokens_css_aspx();
        }
        private static object Create_ASP_css_report_css_aspx() {
            return new ASP.css_report_css_aspx();
        }
        private static object Create_ASP_css_client_master_css_aspx() {
            return new ASP.css_client_master_css_aspx();
        }
        private static object Create_ASP_css_topbar_css_aspx() {
            return new ASP.css_topbar_css_aspx();
        }
        /// <summary>
        /// Returns a new credentials-stylesheet page, running the same one-time dependency setup on
        /// first use.
        /// </summary>
        private static object Create_ASP_css_firstrun_admincredentials_css_aspx() {
            return new ASP.css_firstrun_admincredentials_css_aspx();
        }
        private static object Create_ASP_css_navbar_css_aspx() {
            return new ASP.css_navbar_css_aspx();
        }
        private static object Create_ASP_css_websiteaccessgroups_css_aspx() {
            return new ASP.css_websiteaccessgroups_css_aspx();
        }
        private static object Create_ASP_css_ticket_css_aspx() {
            return new ASP.css_ticket_css_aspx();
        }
        private static object Create_ASP_css_navigation_css_aspx() {
            return new ASP.css_navigation_css_aspx();
        }
        private static object Create_ASP_css_main_master_css_aspx() {
            return new ASP.css_main_master_css_aspx();
        }
        private static object Create_ASP_css_style_aspx() {
            return new ASP.css_style_aspx();
        }
        private static object Create_ASP_css_newticket_css_aspx() {
            return new ASP.css_newticket_css_aspx();
        }
    }
}
