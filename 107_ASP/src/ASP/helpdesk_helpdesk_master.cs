/*
 * Builds and renders the helpdesk master page that sits inside ~/main.master. FrameworkInitialize
 * calls __BuildControlTree, which hands two compiled templates to the outer master's HeadContent
 * and MainContent regions. When the outer master instantiates those templates,
 * __BuildControlContent1 and __BuildControlContent2 create this master's own placeholders and menu
 * bar div, then attach render delegates. From then on nearly all markup comes from plain string
 * writes in __RenderContent1, __Renderhdmenubar and __RenderContent2, which choose tabs, menus and
 * filter panels from inherited state (tabid, filterid, opentabs, filtertabs, hdlook, hdSettings),
 * Application and Session entries, and the current user's role checks. The delegates render child
 * controls by position, so the order in which children are added during the build must match the
 * Controls[0] and Controls[1] lookups at render time.
 */
namespace ASP {
    using System;
    using System.Linq;

    // Source File: ~/helpdesk/helpdesk.master
    public class helpdesk_helpdesk_master: global::helpdesk_helpdesk {
        /// <summary>
        /// Backing field for the template a content page supplies for the helpdeskhead region.
        /// __BuildControlhelpdeskhead reloads it from ContentTemplates and instantiates it into the
        /// placeholder. If no content page fills that region, it stays null and the placeholder
        /// renders empty.
        /// </summary>
        private System.Web.UI.ITemplate __Template_helpdeskhead;
        /// <summary>
        /// Backing field for the template a content page supplies for the helpdeskcontent region.
        /// It is loaded and instantiated by __BuildControlhelpdeskcontent the same way the head
        /// template is loaded, and it stays null when no content page provides that region.
        /// </summary>
        private System.Web.UI.ITemplate __Template_helpdeskcontent;
        /// <summary>
        /// Static flag that is shared by every instance in the AppDomain. The constructor sets it
        /// to true the first time the class is constructed.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// The constructor sets the app-relative path that the framework uses to resolve relative
        /// URLs for this master. It then registers the two placeholder names that content pages may
        /// target. These names must match the IDs assigned in the two placeholder builders and the
        /// keys looked up in ContentTemplates. If a name differed, a content page's Content control
        /// for that region would have no matching placeholder.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public helpdesk_helpdesk_master() {
            this.AppRelativeVirtualPath = "~/helpdesk/helpdesk.master";
            // The static flag changes once per AppDomain. Later instances see true and skip the
            // assignment, and nothing else in the constructor depends on it.
            if ((global::ASP.helpdesk_helpdesk_master.@__initialized == false)) {
                global::ASP.helpdesk_helpdesk_master.@__initialized = true;
            }
            // The order of registration here does not decide the render order. The render
            // delegates pick children by index, and that index comes from the order in which they
            // are added in the __BuildControlContent methods.
            this.ContentPlaceHolders.Add("helpdeskhead");
            this.ContentPlaceHolders.Add("helpdeskcontent");
        }
        
        /// <summary>
        /// Exposes the head template as a property. TemplateInstance.Single makes controls declared
        /// inside the template reachable as members of the page, because the template is
        /// instantiated at most once. A value assigned through the setter is overwritten by
        /// __BuildControlhelpdeskhead whenever ContentTemplates is non-null, because that method
        /// reassigns the backing field from the dictionary before it instantiates the template.
        /// </summary>
        [System.Web.UI.TemplateContainer(typeof(System.Web.UI.MasterPage))]
        [System.Web.UI.TemplateInstanceAttribute(System.Web.UI.TemplateInstance.Single)]
        public virtual System.Web.UI.ITemplate Template_helpdeskhead {
            get {
                return this.__Template_helpdeskhead;
            }
            // Any template stored here is used only if ContentTemplates is null when the
            // placeholder is built. Otherwise the dictionary entry for helpdeskhead replaces it,
            // even when that entry is null.
            set {
                this.__Template_helpdeskhead = value;
            }
        }
        
        /// <summary>
        /// Exposes the main-body template with the same single-instance semantics as the head
        /// template. The setter has the same limitation: __BuildControlhelpdeskcontent overwrites
        /// the backing field from ContentTemplates whenever that dictionary exists.
        /// </summary>
        [System.Web.UI.TemplateContainer(typeof(System.Web.UI.MasterPage))]
        [System.Web.UI.TemplateInstanceAttribute(System.Web.UI.TemplateInstance.Single)]
        public virtual System.Web.UI.ITemplate Template_helpdeskcontent {
            get {
                return this.__Template_helpdeskcontent;
            }
            // A template assigned here survives only when ContentTemplates is null at build time.
            // Otherwise the helpdeskcontent entry from the dictionary takes its place.
            set {
                this.__Template_helpdeskcontent = value;
            }
        }
        
        /// <summary>
        /// Creates the helpdeskhead ContentPlaceHolder, stores it in the inherited helpdeskhead
        /// field and fills it from the content page's template when one exists.
        /// __BuildControlContent1 adds the returned control as the first and only child of the
        /// HeadContent container, which is why __RenderContent1 renders it as Controls[0].
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ContentPlaceHolder __BuildControlhelpdeskhead() {
            System.Web.UI.WebControls.ContentPlaceHolder __ctrl;

            __ctrl = new System.Web.UI.WebControls.ContentPlaceHolder();
            // Storing the placeholder in the inherited field gives page code a typed reference to
            // it. The assignment happens before the template is instantiated, so the field is
            // already set while the template's controls are being created.
            this.helpdeskhead = __ctrl;
            // Setting TemplateControl to this master ties the placeholder to the master's template
            // context. Relative paths used by controls inside it therefore resolve against
            // ~/helpdesk/helpdesk.master rather than against some other template.
            __ctrl.TemplateControl = this;
            __ctrl.ID = "helpdeskhead";
            // ContentTemplates is null when no content page supplied templates. In that case the
            // lookup is skipped and the backing field keeps whatever it held before, which is null
            // unless the property setter was used.
            if ((this.ContentTemplates != null)) {
                this.__Template_helpdeskhead = ((System.Web.UI.ITemplate)(this.ContentTemplates["helpdeskhead"]));
            }
            // If no template exists for this key, the placeholder stays empty. The head output
            // then goes straight from the helpdesk stylesheet link to the inline style block.
            if ((this.__Template_helpdeskhead != null)) {
                this.InstantiateInContentPlaceHolder(__ctrl, this.__Template_helpdeskhead);
            }
            return __ctrl;
        }
        
        /// <summary>
        /// Builds the body of the HeadContent template. The CompiledTemplateBuilder calls it with
        /// the container the outer master provides. It adds the helpdeskhead placeholder as that
        /// container's only parsed child and then replaces the container's child rendering with
        /// __RenderContent1. Because of the delegate, the container does not render the placeholder
        /// by itself, so __RenderContent1 must render Controls[0] explicitly at the point where the
        /// content page's head markup belongs.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlContent1(System.Web.UI.Control __ctrl) {
            // The placeholder is built first so that its template is already instantiated when it
            // is attached. Any controls in the content page's head template therefore exist before
            // rendering starts.
            System.Web.UI.WebControls.ContentPlaceHolder contentPlaceHolder1 = this.__BuildControlhelpdeskhead();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(contentPlaceHolder1);
            // Once this delegate is set, the framework calls __RenderContent1 where it would
            // otherwise render the container's children, and passes __ctrl as parameterContainer.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent1));
        }
        
        /// <summary>
        /// Writes the head section in a fixed order. First come stylesheet and script references
        /// rooted at LS.General.PathPrefix(). Next is a helpdesk stylesheet whose query string
        /// carries the viewer's header and role flags, then the content page's head placeholder,
        /// then an inline style block coloured from hdlook. Last comes inline script that puts
        /// settings on window before the helpdesk master script tag. Because the inline script runs
        /// first, the window values already exist when helpdesk.master.js.aspx executes.
        /// </summary>
        private void __RenderContent1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n    <link href=\"");
            // Every relative URL in this method starts with the value of LS.General.PathPrefix(),
            // and the path after it is written as written here. For example, the first link
            // becomes that prefix followed by css/jquery.multiselect.css.
            __w.Write(LS.General.PathPrefix());
            __w.Write("css/jquery.multiselect.css\" rel=\"stylesheet\" />\r\n    <link href=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("css/jquery.multiselect.filter.css\" rel=\"stylesheet\" />\r\n    <link href=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("fullcalendar/fullcalendar.css?");
            // The HTML-encoded value of LS.General.GetWebversion(false) forms the whole query
            // string. The URL therefore changes whenever that value changes, and the browser
            // fetches a fresh copy instead of reusing a cached one.
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __w.Write("\" rel=\"stylesheet\" />\r\n    <link href=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("fullcalendar/fullcalendar.print.css\" rel=\"stylesheet\" media=\"print\" />\r\n    <link" +
                    " href=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("css/select2.css\" rel=\"stylesheet\" type=\"text/css\"/>\r\n    <script src=\"");
            __w.Write(LS.General.PathPrefix());
            // References ending in .aspx pass through the ASP.NET pipeline before they reach the
            // browser, so their content can vary per request. References without that suffix are
            // served as static files.
            __w.Write("js/jquery-ui-timepicker-addon-1.6.3.js.aspx\" type=\"text/javascript\"></script>\r\n   " +
                    " <script src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("js/jquery.textarea-expander.js\" type=\"text/javascript\"></script>\r\n    <script sr" +
                    "c=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("js/globalize.js\" type=\"text/javascript\"></script>   \r\n    <script src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("fullcalendar/fullcalendar.js.aspx?");
            // The calendar script carries the same version query string as the calendar
            // stylesheet, so both refresh together when the version value changes.
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __w.Write("\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("js/JSON2.js\" type=\"text/javascript\" language=\"javascript\"></script>\r\n    <scrip" +
                    "t src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("js/jquery.ui.datepicker-eng.js\" type=\"text/javascript\"></script> \r\n    <script sr" +
                    "c=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("js/jquery.multiselect.js\" type=\"text/javascript\"></script>  \r\n    <script src=\""
                        + "");
            __w.Write(LS.General.PathPrefix());
            __w.Write("js/jquery.multiselect.filter.js\" type=\"text/javascript\"></script>   \r\n    <scrip" +
                    "t src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("js/select2.js\" type=\"text/javascript\" ></script>\r\n    <script src=\"");
            __w.Write(LS.General.PathPrefix());
            // The datepicker script is an .aspx resource with the version appended. It changes
            // with the same version value as the calendar files.
            __w.Write("js/jquery.ui.datepicker-variable.js.aspx?");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __w.Write("\" type=\"text/javascript\" ></script>\r\n    <link href=\"");
            __w.Write(LS.General.PathPrefix());
            // The helpdesk stylesheet URL carries four parameters (customheader, aa, agent,
            // webversion). The .aspx handler can vary its output by them, and the browser caches
            // each combination as a separate URL.
            __w.Write("css/helpdesk.master.css.aspx?customheader=");
            // The customheader flag comes from the customheader column of the first row of the
            // hdlook DataTable in Application state, passed through LS.Utils.FixDbNull<bool>.
            // Rows[0] requires that table to have at least one row. If it has none, the indexer
            // throws and the head fails to render.
            __w.Write(LS.Utils.FixDbNull<bool>(((System.Data.DataTable)(this.Application["hdlook"])).Rows[0]["customheader"])
? "1" : "0");
            __w.Write("&aa=");
            // aa reports the Administrator permission and agent reports IsAgent for the current
            // user, each as 1 or 0. A non-admin agent with a custom header therefore requests
            // customheader=1&aa=0&agent=1.
            __w.Write(LS.User.Current().IsInRole(LS.Enums.Permission.Administrator)? "1" : "0");
            __w.Write("&agent=");
            __w.Write(LS.User.Current().IsAgent()? "1" : "0");
            __w.Write("&webversion=");
            // The version is written a second time so the stylesheet URL also changes when the
            // version value changes, in the same way as the calendar files.
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __w.Write("\" rel=\"stylesheet\" type=\"text/css\"/>\r\n");
            // Renders the helpdeskhead placeholder at this point, between the helpdesk stylesheet
            // link and the inline style block. Index 0 is valid because __BuildControlContent1
            // added exactly one child to this container.
            parameterContainer.Controls[0].RenderControl(__w);
            // The inline style block comes after the content page's head output. For rules of
            // equal specificity, these #underactionsbar, #tickettabs and #actionsbarright
            // declarations therefore win over both the linked stylesheets and anything the content
            // page put in its head.
            __w.Write("\r\n    <style type=\"text/css\">\r\n        #underactionsbar \r\n        {\r\n\t       " +
                    " ");
            // Background of #underactionsbar: administrators get white whether or not a custom
            // header is set. Non-administrators with a custom header get its selectedtabcolor.
            // Everyone else gets a grey bar pulled up by one pixel.
            if (LS.User.Current().IsInRole(LS.Enums.Permission.Administrator)) {
                __w.Write("\r\n\t\t        background-color: #ffffff;\r\n\t        ");
            }
            else {
                // The same first-row customheader lookup as in the stylesheet URL, read from
                // Application state again at this point.
                if (LS.Utils.FixDbNull<bool>(((System.Data.DataTable)(this.Application["hdlook"])).Rows[0]["customheader"])) {
                    __w.Write("\r\n\t\t\t        background-color:");
                    // The stored colour is HTML-encoded before it is placed in the CSS value. A
                    // value such as #3366cc passes through unchanged.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(((System.Data.DataTable)(this.Application["hdlook"])).Rows[0]["selectedtabcolor"]));
                    __w.Write(";\r\n\t\t        ");
                }
                else {
                    // Default for non-administrators without a custom header. The negative top
                    // margin moves the bar up by 1px.
                    __w.Write("\r\n\t\t\t        background-color: #cccccc;\r\n\t\t\t        margin-top: -1px;\r\n\t\t   " +
                            "     ");
                }
            }
            __w.Write("\r\n        }\r\n        #tickettabs a\r\n        {\r\n\t        ");
            // Link colours for the tabs use tabtext only for non-administrators with a custom
            // header. In every other case the rule body stays empty and the linked stylesheets
            // decide the colour.
            if (((LS.User.Current().IsInRole(LS.Enums.Permission.Administrator) == false) 
                        && LS.Utils.FixDbNull<bool>(((System.Data.DataTable)(this.Application["hdlook"])).Rows[0]["customheader"]))) {
                __w.Write("\r\n\t\t        color:");
                __w.Write(System.Web.HttpUtility.HtmlEncode(((System.Data.DataTable)(this.Application["hdlook"])).Rows[0]["tabtext"]));
                __w.Write("\r\n\t        ");
            }
            __w.Write("\r\n        }\r\n        #tickettabs div.selectedtab a\r\n        {\r\n\t        ");
            // The selected tab's link colour follows the same gate and takes selectedtabtext
            // instead of tabtext.
            if (((LS.User.Current().IsInRole(LS.Enums.Permission.Administrator) == false) 
                        && LS.Utils.FixDbNull<bool>(((System.Data.DataTable)(this.Application["hdlook"])).Rows[0]["customheader"]))) {
                __w.Write("\r\n\t\t        color:");
                __w.Write(System.Web.HttpUtility.HtmlEncode(((System.Data.DataTable)(this.Application["hdlook"])).Rows[0]["selectedtabtext"]));
                __w.Write("\r\n\t        ");
            }
            __w.Write("\r\n        }\r\n\r\n        #actionsbarright \r\n        {\r\n\t        ");
            // #actionsbarright gets its colour from the custom header settings for
            // non-administrators who have one. Administrators and users without a custom header
            // fall into the fixed dark branch below.
            if (((LS.User.Current().IsInRole(LS.Enums.Permission.Administrator) == false) 
                        && LS.Utils.FixDbNull<bool>(((System.Data.DataTable)(this.Application["hdlook"])).Rows[0]["customheader"]))) {
                // bool.Parse needs the singlebg column to read True or False, ignoring case. A
                // DBNull value converts to an empty string and makes Parse throw a
                // FormatException. When true, the bar takes colorbg; otherwise it takes
                // colorgradient2.
                if ((bool.Parse(((System.Data.DataTable)(this.Application["hdlook"])).Rows[0]["singlebg"].ToString()) == true)) {
                    __w.Write("\r\n\t\t\t        background-color: ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(((System.Data.DataTable)(this.Application["hdlook"])).Rows[0]["colorbg"]));
                    __w.Write(";\r\n\t\t        ");
                }
                else {
                    __w.Write("\r\n\t\t\t        background-color: ");
                    // The second gradient colour is used as a single flat background here. No
                    // gradient is built in this rule.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(((System.Data.DataTable)(this.Application["hdlook"])).Rows[0]["colorgradient2"]));
                    __w.Write(";\r\n\t\t        ");
                }
            }
            else {
                // Two background-color declarations are written in a row. CSS keeps the later one
                // when it is valid, so selectedtabcolor normally wins, and #232323 applies only
                // when that value is empty or not a usable colour.
                __w.Write("\r\n\t\t        background-color: #232323;\r\n\t\t        background-color:");
                __w.Write(System.Web.HttpUtility.HtmlEncode(((System.Data.DataTable)(this.Application["hdlook"])).Rows[0]["selectedtabcolor"]));
                __w.Write(";\r\n\t        ");
            }
            __w.Write("\r\n\t        border-left: 1px solid #B6B6B6; \r\n        }\r\n    </style>\r\n    <script t" +
                    "ype=\"text/javascript\">\r\n        window.askforemail = \'");
            // askforemail and websiteaccess are written as their .NET text. A bool prints as True
            // or False, so the comparison against 'True' turns each into a JavaScript boolean. For
            // example, true becomes 'True' === 'True', which evaluates to true.
            __w.Write(askforemail);
            __w.Write("\' === \'True\';\r\n        window.websiteaccess = \'");
            __w.Write(websiteaccess);
            __w.Write("\' === \'True\';\r\n        window.hdticketid = \'");
            // hdticketid and the four tab colours are HTML-encoded and placed inside quotes.
            // Client script therefore receives them as strings, including the ticket id.
            __w.Write(System.Web.HttpUtility.HtmlEncode(TicketID));
            __w.Write("\';\r\n        window.selectedtabcolor = \'");
            // These colours come from the inherited hdlook indexer rather than from the
            // Application hdlook table used in the style block above.
            __w.Write(System.Web.HttpUtility.HtmlEncode(hdlook["selectedtabcolor"]));
            __w.Write("\';\r\n        window.selectedtabtext = \'");
            __w.Write(System.Web.HttpUtility.HtmlEncode(hdlook["selectedtabtext"]));
            __w.Write("\';\r\n        window.tabcolor = \'");
            __w.Write(System.Web.HttpUtility.HtmlEncode(hdlook["tabcolor"]));
            __w.Write("\';\r\n        window.tabtext = \'");
            __w.Write(System.Web.HttpUtility.HtmlEncode(hdlook["tabtext"]));
            __w.Write("\';\r\n        window.currency = \'");
            // The currency symbol comes from the current culture of the rendering thread. It
            // follows whatever culture is active for this request and is HTML-encoded through
            // Server.HtmlEncode.
            __w.Write(System.Web.HttpContext.Current.Server.HtmlEncode(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol));
            __w.Write("\';\r\n        window.firstDayOfWeek = \'");
            // The user's first day of week is written as its text form inside quotes, so client
            // code gets a string rather than a number.
            __w.Write(LS.User.Current().Firstdayofweek);
            __w.Write("\';\r\n        window.tabscount = \'");
            // tabscount holds the number of filter tabs only. Ticket and special tabs from
            // opentabs, which also appear in the strip, are not included.
            __w.Write(filtertabs.Count);
            __w.Write("\';\r\n    </script>\r\n    <script src=\"");
            __w.Write(LS.General.PathPrefix());
            // The helpdesk master script URL repeats the stylesheet's customheader, agent and aa
            // flags and adds lang, langupdate and dateformat. The .aspx handler can therefore
            // tailor the script to the language, the date format and the role combination.
            __w.Write("js/helpdesk.master.js.aspx?customheader=");
            // Here customheader comes from bool.Parse on the inherited hdlook indexer, not from
            // FixDbNull on the Application table. A value that is not True or False throws at this
            // point.
            __w.Write((bool.Parse(hdlook["customheader"].ToString())? "1" : "0"));
            __w.Write("&agent=");
            __w.Write(LS.User.Current().IsAgent()? "1" : "0");
            __w.Write("&aa=");
            __w.Write(LS.User.Current().IsInRole(LS.Enums.Permission.Administrator)? "1" : "0");
            __w.Write("&lang=");
            __w.Write(LS.User.Current().Lang);
            __w.Write("&langupdate=");
            // Application["LanguageUpdate"] must be present. Calling ToString on a missing entry
            // throws a NullReferenceException and stops the head from rendering.
            __w.Write(this.Application["LanguageUpdate"].ToString());
            __w.Write("&webversion");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __w.Write("&dateformat=");
            // The user's date format is HTML-encoded into the query string, so the script can
            // match the server-side date formatting.
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.User.Current().DateFormat));
            __w.Write("\" type=\"text/javascript\" ></script>\r\n");
        }
        
        /// <summary>
        /// Creates the div with id hdmenubar and class menubar, stores it in the inherited
        /// hdmenubar field, and sends its inner markup to __Renderhdmenubar. The div has no parsed
        /// children, so the delegate writes its entire content.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlGenericControl __BuildControlhdmenubar() {
            System.Web.UI.HtmlControls.HtmlGenericControl __ctrl;
            
            __ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
            // The inherited field gives page code a typed handle on the menu bar div.
            this.hdmenubar = __ctrl;
            __ctrl.TemplateControl = this;
            __ctrl.ID = "hdmenubar";
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("class", "menubar");
            // With the delegate set, the div still writes its own opening and closing tags.
            // __Renderhdmenubar supplies everything between them in place of the usual child
            // rendering.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderhdmenubar));
            return __ctrl;
        }
        
        /// <summary>
        /// Writes the tab strip in three parts. First come the open ticket and special tabs from
        /// opentabs, then the saved filter tabs from filtertabs while the user's TabsLock is held,
        /// and finally a New Tab link for agents. Tab keys choose the markup: -1 links to the
        /// calendar, -3 to the knowledgebase, -4 to the dashboard, keys below -4 to NewTicket.aspx,
        /// and keys above -1 to ticket.aspx. Key -2 gets a frame with no link. The tab whose key
        /// equals tabid, or for filter tabs filterid, is drawn as selected.
        /// </summary>
        private void __Renderhdmenubar(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Opens the menuheader div, an inner div and the tickettabs list. Only the list is
            // closed in this method. The two divs stay open until __RenderContent2 writes their
            // closing tags after this control renders.
            __w.Write("\r\n            <div id=\"menuheader\">\r\n                <div>\r\n                <ul styl" +
                    "e=\"float:left; ");
            // Without websiteaccess, the list gets a 2px top margin and a 12px font. With
            // websiteaccess, the style attribute contains only the float.
            __w.Write(System.Web.HttpUtility.HtmlEncode((websiteaccess? "" : "margin-top: 2px; font-size: 12px;")));
            __w.Write("\" id=\"tickettabs\">\r\n                    <li style=\"width: 2px; float: left;\"></li>\r" +
                    "\n");
            int tabcount = 0;
            // Walks opentabs by position. ElementAt re-enumerates from the start on each call, and
            // the strip follows the collection's enumeration order.
            for (int i = 0; (i < opentabs.Count); i = (i + 1)) {
                System.Collections.Generic.KeyValuePair<int, string> localtab = new System.Collections.Generic.KeyValuePair<int, string>(0, "0");
                if ((i == opentabs.Count)) {
                    string sql = "SELECT subject FROM htblticket WHERE ticketid=@p1";
                    System.Data.IDbDataParameter[] spar;
                    spar = new System.Data.IDbDataParameter[1];
                    spar[0] = LS.DB.NewDBParameter("@p1", TicketID);
                    System.Data.DataTable dt = LS.DB.ExecuteDataset(sql, spar);
                    if ((dt.Rows.Count == 0)) {
                        continue;
                    }
                    localtab = new System.Collections.Generic.KeyValuePair<int, string>(this.TicketID, dt.Rows[0][0].ToString());
                }
                else {
                    // The key and subject of the tab at position i are copied into localtab, and
                    // all later checks in this iteration use that copy.
                    int localtabid = opentabs.ElementAt<System.Collections.Generic.KeyValuePair<int, string>>(i).Key;
                    localtab = new System.Collections.Generic.KeyValuePair<int, string>(localtabid, opentabs.ElementAt<System.Collections.Generic.KeyValuePair<int, string>>(i).Value);
                }
                // Keys of -4 and above pass this first test. A key below -4 passes only when
                // TicketID equals that same key. For example, with opentabs holding -6 and -9 and
                // TicketID -6, only -6 goes on to the next checks, so the strip shows at most the
                // new-ticket tab that is currently open.
                if (((localtab.Key >= -4) 
                            || ((this.TicketID <= -5) 
                            && (this.TicketID == localtab.Key)))) {
                    // Key -1 needs an agent who also holds the Calendar permission. All other keys
                    // skip this test.
                    if (((localtab.Key != -1) 
                                || (LS.User.Current().IsAgent() 
                                && LS.User.Current().IsInRole(LS.Enums.Permission.Calendar)))) {
                        // Key -4 is left out for administrators. Other users get the dashboard
                        // tab.
                        if (((localtab.Key != -4) 
                                    || (LS.User.Current().IsInRole(LS.Enums.Permission.Administrator) == false))) {
                            // Each tab that reaches this point is written as a list item.
                            __w.Write("\r\n    <li ");
                            // Only the dashboard item gets an id, hddashboardtab, and relative
                            // positioning. The hidden hddashboardtabdiv written at the end of
                            // __RenderContent2 uses the same naming.
                            if ((localtab.Key == -4)) {
                                __w.Write("id=\"hddashboardtab\" style=\"position: relative;\"");
                            }
                            __w.Write(">\r\n    ");
                            tabcount = (tabcount + 1);
                            // Key -3 requires the kbenabled setting and either an agent viewer or
                            // kbagentonly set to false. bool.Parse needs both settings to read
                            // True or False. For example, with kbenabled True and kbagentonly
                            // True, a non-agent viewer gets no knowledgebase link. Other keys skip
                            // this test.
                            if (((localtab.Key != -3) 
                                        || (bool.Parse(hdSettings["kbenabled"].ToString()) 
                                        && (LS.User.Current().IsAgent() 
                                        || (bool.Parse(hdSettings["kbagentonly"].ToString()) == false))))) {
                                // With websiteaccess, each tab is framed by 3px-wide left and
                                // right edge images. The selected tab uses the w images with a
                                // white bottom border, and the others use the plain images with a
                                // grey border.
                                if (websiteaccess) {
                                    // A tab counts as selected when its key equals the inherited
                                    // tabid. Only one opentabs entry can match, unless the same
                                    // key appears twice.
                                    if ((localtab.Key == tabid)) {
                                        __w.Write("\r\n           <div style=\"margin-left: 4px; ");
                                        // Ticket tabs (key above -1) write display: none on their
                                        // left edge, so they are present in the markup but hidden.
                                        // Special tabs keep their edges visible.
                                        if ((localtab.Key > -1)) {
                                            __w.Write("display: none;");
                                        }
                                        __w.Write("\">\r\n           <img src=\"");
                                        __w.Write(LS.General.PathPrefix());
                                        __w.Write("images/tablw.png\" width=\"3\" height=\"21\" style=\"border-bottom: 1px soli" +
                                                "d #FFFFFF;\" alt=\"\"/></div>\r\n        ");
                                    }
                                    else {
                                        __w.Write("\r\n            <div style=\"margin-left: 4px; ");
                                        if ((localtab.Key > -1)) {
                                            __w.Write("display: none;");
                                        }
                                        __w.Write("\">\r\n            <img src=\"");
                                        __w.Write(LS.General.PathPrefix());
                                        __w.Write("images/tabl.png\" width=\"3\" height=\"21\" style=\"border-bottom: 1px solid" +
                                                " #cccccc;\" alt=\"\"/></div>\r\n        ");
                                    }
                                }
                                __w.Write("\r\n\r\n<div \r\n    ");
                                // The tab body's style follows the same split: background images
                                // when websiteaccess is set, or a rounded block coloured from
                                // hdlook when it is not.
                                if (websiteaccess) {
                                    if ((localtab.Key == tabid)) {
                                        __w.Write("\r\n            class=\"selectedtab\" style=\"height:18px;background-image:u" +
                                                "rl(");
                                        __w.Write(LS.General.PathPrefix());
                                        __w.Write("images/tabbackw.png);border-bottom:1px solid #FFFFFF;padding:3px 5px 0px 5px;" +
                                                " position: relative; ");
                                        // Ticket tab bodies are also written hidden, which matches
                                        // their edge images.
                                        if ((localtab.Key > -1)) {
                                            __w.Write("display: none;");
                                        }
                                        __w.Write("\"\r\n        ");
                                    }
                                    else {
                                        __w.Write("\r\n            class=\"notselectedtab\" style=\"height:18px;background-image" +
                                                ":url(");
                                        __w.Write(LS.General.PathPrefix());
                                        __w.Write("images/tabback.png);border-bottom:1px solid #cccccc;padding:3px 5px 0px 5px;" +
                                                " position: relative; ");
                                        if ((localtab.Key > -1)) {
                                            __w.Write("display: none;");
                                        }
                                        __w.Write("\"\r\n        ");
                                    }
                                }
                                else {
                                    // Without websiteaccess, the selected tab's background is
                                    // selectedtabcolor and the others use tabcolor. Both are
                                    // HTML-encoded from hdlook, with 5px rounded top corners.
                                    if ((localtab.Key == tabid)) {
                                        __w.Write("\r\n            class=\"selectedtab\" style=\"height:18px;background-color:");
                                        __w.Write(System.Web.HttpUtility.HtmlEncode(hdlook["selectedtabcolor"]));
                                        __w.Write(";padding:2px 7px;position:relative;margin-right: 3px;border-radius: 5px 5px 0 " +
                                                "0; ");
                                        if ((localtab.Key > -1)) {
                                            __w.Write("display: none;");
                                        }
                                        __w.Write("\"\r\n        ");
                                    }
                                    else {
                                        __w.Write("\r\n            class=\"notselectedtab\" style=\"height:18px;background-color:" +
                                                "");
                                        __w.Write(System.Web.HttpUtility.HtmlEncode(hdlook["tabcolor"]));
                                        __w.Write(";padding:2px 7px;position:relative;margin-right: 3px;border-radius: 5px 5px 0 " +
                                                "0; ");
                                        if ((localtab.Key > -1)) {
                                            __w.Write("display: none;");
                                        }
                                        __w.Write("\"\r\n        ");
                                    }
                                }
                                __w.Write("\r\n>\r\n\r\n");
                                // Ticket tabs link to helpdesk/ticket.aspx with tid set to the
                                // key. Key 0 also takes this branch because it is above -1.
                                if ((localtab.Key > -1)) {
                                    __w.Write("\r\n    <a class=\"opentickettab selecttab ");
                                    // Only ticket tabs that are not selected get the updateabletab
                                    // class. The selected ticket tab's class list ends after
                                    // selecttab.
                                    __w.Write(System.Web.HttpUtility.HtmlEncode(((localtab.Key == tabid) == false? "updateabletab" : "")));
                                    __w.Write("\" style=\"cursor: pointer; margin-left: 2px; margin-right: 2px;\" href=\"");
                                    __w.Write(LS.General.PathPrefix());
                                    __w.Write("helpdesk/ticket.aspx?tid=");
                                    // The integer key is written directly as the tid value. For
                                    // example, key 1523 gives ticket.aspx?tid=1523.
                                    __w.Write(localtab.Key);
                                    __w.Write("\" title=\"");
                                    __w.Write(System.Web.HttpUtility.HtmlEncode(localtab.Value));
                                    __w.Write("\">\r\n        <img align=\"absbottom\" alt=\"\" src=\"");
                                    __w.Write(LS.General.PathPrefix());
                                    // The icon path comes from
                                    // LS.WS.HelpdeskActions.GetTicketTypeIcon for this ticket
                                    // number and is written after PathPrefix.
                                    __w.Write(LS.WS.HelpdeskActions.GetTicketTypeIcon(localtab.Key));
                                    __w.Write("\" width=\"16\" height=\"16\"/>#");
                                    __w.Write(localtab.Key);
                                    __w.Write(": ");
                                    // Subjects longer than 20 characters are cut to their first 17
                                    // characters followed by ..., which keeps the label at 20
                                    // characters. A 25-character subject becomes 17 characters
                                    // plus ..., while one of exactly 20 stays whole. The full
                                    // subject remains in the title attribute.
                                    __w.Write(System.Web.HttpUtility.HtmlEncode((((localtab.Value.Length > 20)? (localtab.Value.Substring(0, 17) + "...") : localtab.Value))));
                                    __w.Write(" \r\n    </a>\r\n");
                                }
                                else {
                                    // Key -1 links to Calendar/Default.aspx with the cal.png icon
                                    // and the LS.Tr.Do("Calendar") result as its text.
                                    if ((localtab.Key == -1)) {
                                        __w.Write("\r\n        <a class=\"selecttab\" style=\"cursor: pointer; margin-left: 2px; margin-right: 2px" +
                                                ";\" href=\"");
                                        __w.Write(LS.General.PathPrefix());
                                        __w.Write("Calendar/Default.aspx\">\r\n            <img align=\"absbottom\" alt=\"\" src=\"");
                                        __w.Write(LS.General.PathPrefix());
                                        __w.Write("images/cal.png\" width=\"16\" height=\"16\"/>");
                                        __w.Write(LS.Tr.Do("Calendar"));
                                        __w.Write("\r\n        </a> \r\n");
                                    }
                                    else {
                                        // Key -2 writes nothing here, so its tab frame has no
                                        // link. Of the remaining keys, -3 links to the
                                        // knowledgebase, -4 to helpdesk/default.aspx, and keys
                                        // below -4 to NewTicket.aspx.
                                        if ((localtab.Key != -2)) {
                                            if ((localtab.Key == -3)) {
                                                __w.Write("\r\n            <a class=\"selecttab\" style=\"cursor: pointer; margin-left" +
                                                        ": 2px; margin-right: 2px;\" href=\"");
                                                __w.Write(LS.General.PathPrefix());
                                                __w.Write("Knowledgebase/\">\r\n                <img align=\"absbottom\" alt=\"\" src=\"");
                                                __w.Write(LS.General.PathPrefix());
                                                __w.Write("images/cards-stack.png\" width=\"16\" height=\"16\"/>");
                                                __w.Write(LS.Tr.Do("Knowledgebase"));
                                                __w.Write("\r\n            </a>\r\n");
                                            }
                                            else {
                                                if ((localtab.Key == -4)) {
                                                    __w.Write("\r\n    <a class=\"selecttab\" style=\"cursor: pointer; margin-left: 2px; marg" +
                                                            "in-right: 2px;\" href=\"");
                                                    __w.Write(LS.General.PathPrefix());
                                                    __w.Write("helpdesk/default.aspx\">\r\n        <img align=\"absbottom\" alt=\"\" src=\"");
                                                    __w.Write(LS.General.PathPrefix());
                                                    __w.Write("images/widget.png\" width=\"16\" height=\"16\"/>");
                                                    __w.Write(LS.Tr.Do("Dashboard"));
                                                    __w.Write("\r\n    </a> \r\n");
                                                }
                                                else {
                                                    if ((localtab.Key < -4)) {
                                                        __w.Write("\r\n    <a class=\"selecttab\" style=\"cursor: pointer; margin-left: 2px; marg" +
                                                                "in-right: 2px;\" href=\"");
                                                        __w.Write(LS.General.PathPrefix());
                                                        __w.Write("helpdesk/NewTicket.aspx?tid=");
                                                        // The negative key is passed back as tid, so the
                                                        // new-ticket page receives the same key the tab was
                                                        // stored under, for example tid=-6.
                                                        __w.Write(System.Web.HttpUtility.HtmlEncode(localtab.Key));
                                                        __w.Write("\">\r\n        <img align=\"absbottom\" alt=\"\" src=\"");
                                                        __w.Write(LS.General.PathPrefix());
                                                        __w.Write("images/startnew16.png\" width=\"16\" height=\"16\"/>");
                                                        __w.Write(LS.Tr.Do("New Ticket"));
                                                        __w.Write("\r\n    </a>\r\n");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // Close links are written only for ticket tabs and new-ticket
                                // tabs. Keys -1 through -4 have no close link in the strip.
                                if (((((localtab.Key != -1) 
                                            && (localtab.Key != -2)) 
                                            && (localtab.Key != -3)) 
                                            && (localtab.Key != -4))) {
                                    // The selected tab closes by navigating to Tickets.aspx with c
                                    // set to its key and fid set to element 1 of
                                    // LS.WS.HelpdeskActions2.GetPrevTabs(). That array therefore
                                    // needs at least two elements, or the index throws.
                                    if ((localtab.Key == tabid)) {
                                        __w.Write("\r\n        <a ");
                                        // Key 0 gets the extra id newtickettabclose on top of the
                                        // closingtab class, so this close link can be picked out
                                        // by its id.
                                        if ((localtab.Key == 0)) {
                                            __w.Write("id=\"newtickettabclose\"");
                                        }
                                        __w.Write(" class=\"closingtab\" rel=\"close tab\" href=\"");
                                        __w.Write(LS.General.PathPrefix());
                                        __w.Write("helpdesk/Tickets.aspx?c=");
                                        __w.Write(localtab.Key);
                                        __w.Write("&fid=");
                                        __w.Write(LS.WS.HelpdeskActions2.GetPrevTabs()[1]);
                                        __w.Write("\"><img src=\"");
                                        __w.Write(LS.General.PathPrefix());
                                        __w.Write("images/close.png\" width=\"10\" height=\"10\" border=\"0\" style=\"padding-left:" +
                                                " 4px;\" alt=\"\"/></a>\r\n    ");
                                    }
                                    else {
                                        // Tabs that are not selected get an href of # and carry
                                        // their key in data-id, so clicking does not navigate by
                                        // itself. Key 0 gets the id newtickettabclose instead of
                                        // the closetab class.
                                        __w.Write("\r\n        <a ");
                                        if ((localtab.Key == 0)) {
                                            __w.Write("id=\"newtickettabclose\"");
                                        }
                                        else {
                                            __w.Write("class=\"closetab\"");
                                        }
                                        __w.Write(" rel=\"close tab\" href=\"#\" data-id=\"");
                                        __w.Write(System.Web.HttpUtility.HtmlEncode(localtab.Key));
                                        __w.Write("\"><img src=\"");
                                        __w.Write(LS.General.PathPrefix());
                                        __w.Write("images/close.png\" width=\"10\" height=\"10\" border=\"0\" style=\"padding-left" +
                                                ": 4px;\" alt=\"\"/></a>\r\n    ");
                                    }
                                }
                                __w.Write("\r\n</div>\r\n\r\n    ");
                                // The right-edge image mirrors the left edge: a w image and white
                                // border for the selected tab, plain ones otherwise, hidden for
                                // ticket tabs.
                                if (websiteaccess) {
                                    if ((localtab.Key == tabid)) {
                                        __w.Write("\r\n            <div style=\"");
                                        if ((localtab.Key > -1)) {
                                            __w.Write("display: none;");
                                        }
                                        __w.Write("\">\r\n            <img src=\"");
                                        __w.Write(LS.General.PathPrefix());
                                        __w.Write("images/tabrw.png\" style=\"border-bottom: 1px solid #FFFFFF;\" width=\"3\" hei" +
                                                "ght=\"21\" alt=\"\"/></div>\r\n        ");
                                    }
                                    else {
                                        __w.Write("\r\n            <div style=\"");
                                        if ((localtab.Key > -1)) {
                                            __w.Write("display: none;");
                                        }
                                        __w.Write("\">\r\n            <img src=\"");
                                        __w.Write(LS.General.PathPrefix());
                                        __w.Write("images/tabr.png\" style=\"border-bottom: 1px solid #cccccc;\" width=\"3\" heig" +
                                                "ht=\"21\" alt=\"\"/></div>\r\n        ");
                                    }
                                }
                                // Closes the list item that was opened for this tab.
                                __w.Write("\r\n    </li>\r\n    ");
                            }
                        }
                    }
                }
            }
            // lockTaken and tabsLock follow the Monitor.Enter(obj, ref bool) pattern. The finally
            // block calls Exit only if Enter actually acquired the lock, so an exception thrown
            // during Enter does not release a lock this thread never held.
            bool lockTaken = false;
            object tabsLock = null;
            try {
                // The lock object is the current user's TabsLock. Rendering the filter tabs for a
                // user therefore waits for any other holder of that same object, and vice versa.
                System.Threading.Monitor.Enter(tabsLock = LS.User.Current().TabsLock, ref lockTaken);
                // Iterates over a SortedDictionary copy of filtertabs, so filter tabs appear in
                // ascending key order whatever order filtertabs itself keeps. For example, keys 7,
                // 2 and 5 render as 2, 5, 7.
                foreach (System.Collections.Generic.KeyValuePair<int, System.Data.DataRow> filtertab in new System.Collections.Generic.SortedDictionary<int, System.Data.DataRow>(filtertabs)) {
                    // Each filter tab's key goes into data-fid on its list item and again into the
                    // link's id as filtertab followed by the key.
                    __w.Write("\r\n   <li data-fid=\"");
                    __w.Write(filtertab.Key);
                    __w.Write("\" class=\"filtertab\">");
                    tabcount = (tabcount + 1);
                    if (websiteaccess) {
                        // A filter tab is selected when its key equals filterid. Its edge images
                        // follow the same white-or-grey scheme as the ticket tabs, but filter tabs
                        // are never written hidden.
                        if ((filterid == filtertab.Key)) {
                            __w.Write("\r\n           <div style=\"margin-left: 4px;\">\r\n           <img src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/tablw.png\" width=\"3\" height=\"21\" style=\"border-bottom: 1px solid #FFFFFF" +
                                    ";\" alt=\"\"/></div>\r\n        ");
                        }
                        else {
                            __w.Write("\r\n            <div style=\"margin-left: 4px;\">\r\n            <img src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/tabl.png\" width=\"3\" height=\"21\" style=\"border-bottom: 1px solid #cccccc" +
                                    ";\" alt=\"\"/></div>\r\n        ");
                        }
                    }
                    __w.Write("\r\n    <div \r\n        ");
                    if (websiteaccess) {
                        if ((filterid == filtertab.Key)) {
                            __w.Write("\r\n                class=\"selectedtab\" style=\"background-image:url(");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/tabbackw.png);border-bottom:1px solid #FFFFFF;padding:3px 5px 0px 5px; positio" +
                                    "n: relative;\"\r\n            ");
                        }
                        else {
                            __w.Write("\r\n                class=\"notselectedtab\" style=\"background-image:url(");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/tabback.png);border-bottom:1px solid #cccccc;padding:3px 5px 0px 5px; position:" +
                                    " relative;\"\r\n            ");
                        }
                    }
                    else {
                        // Without websiteaccess, filter tabs take the same hdlook colours and
                        // rounded corners as ticket tabs.
                        if ((filterid == filtertab.Key)) {
                            __w.Write("\r\n                class=\"selectedtab\" style=\"background-color:");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(hdlook["selectedtabcolor"]));
                            __w.Write(";padding:2px 7px;position:relative;margin-right: 3px;border-radius: 5px 5px 0 0;\"\r\n " +
                                    "           ");
                        }
                        else {
                            __w.Write("\r\n                class=\"notselectedtab\" style=\"background-color:");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(hdlook["tabcolor"]));
                            __w.Write(";padding:2px 7px;position:relative;margin-right: 3px;border-radius: 5px 5px 0 0;\"\r\n        " +
                                    "    ");
                        }
                    }
                    __w.Write("\r\n    >\r\n    <a class=\"selecttab\" style=\"cursor: pointer; margin-left: 2px; mar" +
                            "gin-right: 2px;\" href=\"");
                    __w.Write(LS.General.PathPrefix());
                    // Every filter tab links to Tickets.aspx with fid set to its key, so switching
                    // tabs means navigating to a new list view.
                    __w.Write("helpdesk/Tickets.aspx?fid=");
                    __w.Write(filtertab.Key);
                    __w.Write("\" title=\"");
                    // Non-agents get the LS.Tr.Do("My tickets") result as the title of every
                    // filter tab. Agents get the row's title column, HTML-encoded.
                    __w.Write(((LS.User.Current().IsAgent() == false)? LS.Tr.Do("My tickets") : System.Web.HttpUtility.HtmlEncode(filtertab.Value["title"])));
                    __w.Write("\" id=\"filtertab");
                    __w.Write(filtertab.Key);
                    __w.Write("\">\r\n        <img width=\"16\" height=\"16\" align=\"absbottom\" alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/");
                    // Icon choice: non-agents get layers-stack.png. Agents get
                    // book-open-bookmark.png when the row's filterid column is non-empty and
                    // parses above 0, and bookmark.png otherwise. An empty filterid short-circuits
                    // before int.Parse runs. For example, filterid 12 gives
                    // book-open-bookmark.png, and 0 or empty gives bookmark.png.
                    __w.Write((LS.User.Current().IsAgent() == false? "layers-stack.png" : ((filtertab.Value["filterid"].ToString() != "") 
                                    && (int.Parse(filtertab.Value["filterid"].ToString()) > 0)? "book-open-bookmark.png" : "bookmark.png")));
                    __w.Write("\"/>");
                    // Label: a title of "0" shows the LS.Tr.Do("New tab") result for anyone.
                    // Otherwise non-agents see the My tickets text and agents see their encoded
                    // title. If filtercache has an entry under the key as a string, the entry's
                    // value is appended in an otherfilteramount span. For example, key 3 with a
                    // cache entry "3" holding 42 gives the title followed by (42).
                    __w.Write(((((filtertab.Value["title"].ToString() == "0")? LS.Tr.Do("New tab") : ((LS.User.Current().IsAgent() == false)? LS.Tr.Do("My tickets") : System.Web.HttpUtility.HtmlEncode(filtertab.Value["title"])))) 
                                    + (((filtercache.ContainsKey(filtertab.Key.ToString()) == true)? (" <span class=\"otherfilte" +
                                    "ramount\"> (" + (filtercache[filtertab.Key.ToString()] + ")</span>")) : ""))));
                    __w.Write("</a>\r\n\r\n    ");
                    // Only agents with more than one filter tab can close one, so the last
                    // remaining filter tab never has a close link. The selected tab navigates to
                    // Tickets.aspx with cl set to its key, and the others get an href of # with
                    // the key in data-id.
                    if (((filterid == filtertab.Key) 
                                && (LS.User.Current().IsAgent() && (filtertabs.Count > 1)))) {
                        // newfilter is element 0 of GetPrevTabs(). If it equals the tab being
                        // closed, fid falls back to 0. For example, closing tab 5 gives cl=5&fid=0
                        // when the first previous tab is 5, and cl=5&fid=2 when it is 2.
                        int newfilter = LS.WS.HelpdeskActions2.GetPrevTabs()[0];
                        __w.Write("\r\n      <a href=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("helpdesk/Tickets.aspx?cl=");
                        __w.Write(filtertab.Key);
                        __w.Write("&fid=");
                        __w.Write((((newfilter == filtertab.Key)? 0 : newfilter)));
                        __w.Write("\" class=\"closingtab\"><img src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/close.png\" width=\"10\" height=\"10\" border=\"0\" style=\"padding-left: 4px;\" " +
                                "alt=\"\"/></a>\r\n    ");
                    }
                    else {
                        if ((LS.User.Current().IsAgent() && (filtertabs.Count > 1))) {
                            __w.Write("\r\n      <a class=\"closefiltertab\" rel=\"close tab\" href=\"#\" data-id=\"");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(filtertab.Key));
                            __w.Write("\"><img src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/close.png\" width=\"10\" height=\"10\" border=\"0\" style=\"padding-left: 4px;\" " +
                                    "alt=\"\"/></a>\r\n    ");
                        }
                    }
                    __w.Write("\r\n    </div>\r\n\r\n    ");
                    // The right-edge image for filter tabs follows the same selection rule as the
                    // left edge.
                    if (websiteaccess) {
                        if ((filterid == filtertab.Key)) {
                            __w.Write("\r\n            <div>\r\n            <img src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/tabrw.png\" style=\"border-bottom: 1px solid #FFFFFF;\" width=\"3\" height=");
                            __w.Write("\"21\" alt=\"\"/></div>\r\n        ");
                        }
                        else {
                            __w.Write("\r\n            <div>\r\n            <img src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/tabr.png\" style=\"border-bottom: 1px solid #cccccc;\" width=\"3\" height=\"21" +
                                    "\" alt=\"\"/></div>\r\n        ");
                        }
                    }
                    __w.Write("\r\n    </li>  \r\n");
                }
            }
            finally {
                // Releases TabsLock only if this call acquired it. A throw inside the loop still
                // runs this release before the exception leaves the method.
                if (lockTaken) {
                    System.Threading.Monitor.Exit(tabsLock);
                }
            }
            // After the filter tabs, agents get a link to Tickets.aspx?newtab=1. Non-agents get
            // nothing after their filter tabs.
            if (LS.User.Current().IsAgent()) {
                __w.Write("\r\n        <li style=\"text-shadow: none;\">\r\n                <a class=\"newtablin" +
                        "k\" href=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("helpdesk/Tickets.aspx?newtab=1\" style=\"float: left; height: 16px; margin-left: " +
                        "5px; padding: 1px 6px 3px;\" title=\"");
                __w.Write(LS.Tr.Do("New Tab"));
                __w.Write("\"><img width=\"10\" height=\"10\" align=\"absbottom\" alt=\"\" src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/plus.png\" align=\"absbottom\" style=\"float: left; padding-top: 5px;\"/><s" +
                        "pan style=\"float: left; margin-left: 3px; padding-top: 3px; font-size: 11px;\">");
                __w.Write(LS.Tr.Do("New Tab"));
                __w.Write("</span></a>\r\n        </li>\r\n   ");
            }
            // Closes the tab list. The menuheader div and its inner div remain open here and are
            // closed by __RenderContent2 right after it renders this control.
            __w.Write("\r\n</ul>\r\n         ");
        }
        
        /// <summary>
        /// Creates the helpdeskcontent placeholder, exposes it through the inherited field and
        /// fills it from the content page's helpdeskcontent template when present, following the
        /// same pattern as the head builder. __BuildControlContent2 adds it second, so
        /// __RenderContent2 reaches it as Controls[1].
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ContentPlaceHolder __BuildControlhelpdeskcontent() {
            System.Web.UI.WebControls.ContentPlaceHolder __ctrl;

            __ctrl = new System.Web.UI.WebControls.ContentPlaceHolder();
            this.helpdeskcontent = __ctrl;
            __ctrl.TemplateControl = this;
            __ctrl.ID = "helpdeskcontent";
            // As with the head placeholder, a null ContentTemplates skips the lookup and leaves
            // the backing field unchanged.
            if ((this.ContentTemplates != null)) {
                this.__Template_helpdeskcontent = ((System.Web.UI.ITemplate)(this.ContentTemplates["helpdeskcontent"]));
            }
            // With no template for helpdeskcontent, the hdcontent div around this placeholder
            // holds only the hidden ticketdescription element.
            if ((this.__Template_helpdeskcontent != null)) {
                this.InstantiateInContentPlaceHolder(__ctrl, this.__Template_helpdeskcontent);
            }
            return __ctrl;
        }
        
        /// <summary>
        /// Builds the body of the MainContent template for the outer master. The menu bar div
        /// becomes child 0 and the helpdeskcontent placeholder becomes child 1 of the container,
        /// and then __RenderContent2 takes over rendering. This order is what makes the Controls[0]
        /// and Controls[1] lookups in __RenderContent2 hit the right controls. Swapping the two
        /// additions would render the page body where the tab strip belongs.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlContent2(System.Web.UI.Control __ctrl) {
            System.Web.UI.HtmlControls.HtmlGenericControl htmlgenericcontrol1 = this.__BuildControlhdmenubar();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(htmlgenericcontrol1);
            System.Web.UI.WebControls.ContentPlaceHolder __ctrl1 = this.__BuildControlhelpdeskcontent();
            __parser.AddParsedSubObject(__ctrl1);
            // After this delegate is set, the container's children appear only where
            // __RenderContent2 renders them by index.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent2));
        }
        
        /// <summary>
        /// Writes the page body in order: the top bar with the tab strip, and a fast-actions bar
        /// whose buttons and menus depend on tabid, filterid and the user's permissions. Next come
        /// the left menu with ticket filters, knowledgebase search or related articles; the content
        /// page's main placeholder; and, for non-admin agents, a hidden list of recently viewed
        /// tickets. The toolbar shows list actions when filterid is above -99999 or tabid is -2,
        /// and single-ticket actions when tabid is above -1.
        /// </summary>
        private void __RenderContent2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // An empty form element is written before the menu bar.
            __w.Write("\r\n    <!--   START TOP BAR    -->\r\n    <form></form>\r\n            ");
            // Renders the hdmenubar div through its delegate. The clearall div and the two closing
            // div tags written next close the menuheader structure that __Renderhdmenubar left
            // open.
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("\r\n            <div class=\"clearall\"></div>\r\n        </div>\r\n    </div> \r\n    " +
                    "<div id=\"fastactionsbar\">\r\n        ");
            bool clientClose = false;
            // TryParse leaves clientClose false when the clientclose setting's text is not True or
            // False, rather than throwing like the bool.Parse calls elsewhere. The flag then opens
            // state changes and close options for users who lack the TicketChange permission.
            bool.TryParse(hdSettings["clientclose"].ToString(), out clientClose);
            __w.Write("\r\n        <div id=\"underactionsbar\">&nbsp;</div>\r\n        <div style=\"width: 197px" +
                    ";display: inline-block; vertical-align: top;\">\r\n            ");
            // The first button depends on the view. On tabid -1, an agent with CalendarEdit gets
            // New event. On tabid -3, Setup users, or agents with EditKB and at least one true
            // entry in the session's kbcategories map, get New article. Otherwise a New ticket
            // button appears when the helpdesk is enabled and tabid is above -4 or filterid above
            // -99999.
            if (((this.tabid == -1) 
                        && (LS.User.Current().IsAgent() 
                        && LS.User.Current().IsInRole(LS.Enums.Permission.CalendarEdit)))) {
                __w.Write("\r\n                <a href=\"#\" class=\"btn\" id=\"addschedule\"><img src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/cal_add.png\" width=\"16\" height=\"16\" align=\"absbottom\" alt=\"\"/>&nbsp;");
                __w.Write(LS.Strings.CamelCase(LS.Tr.Do("New event")));
                __w.Write("</a> \r\n            ");
            }
            else {
                // Session["kbcategories"] is cast to Dictionary<int, bool> and read only for users
                // outside Setup. If that session entry is missing, ContainsValue is called on null
                // and throws.
                if (((tabid == -3) 
                            && (LS.User.Current().IsInRole(LS.Enums.Permission.Setup) 
                            || (LS.User.Current().IsAgent() 
                            && (LS.User.Current().IsInRole(LS.Enums.Permission.EditKB) && ((System.Collections.Generic.Dictionary<int, bool>)(this.Session["kbcategories"]))
                                .ContainsValue(true)))))) {
                    __w.Write("\r\n                <a href=\"#\" class=\"btn\" id=\"addknowledge\" data-testid=\"button-addk" +
                            "nowledge\" style=\"margin-left: 10px\"><img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/card--plus.png\" width=\"16\" height=\"16\" align=\"absbottom\" alt=\"\"/>&nbsp;");
                    __w.Write(LS.Strings.CamelCase(LS.Tr.Do("New article")));
                    __w.Write("</a> \r\n            ");
                }
                else {
                    // disablehelpdesk is unboxed straight to bool from the first hdsetup row, so
                    // that column must hold a real boolean. A DBNull there throws an
                    // InvalidCastException.
                    if ((bool)((System.Data.DataTable)(this.Application["hdsetup"])).Rows[0]["disablehelpdesk"] == false) {
                        if (((this.tabid > -4) 
                                    || (filterid > -99999))) {
                            __w.Write("\r\n                <a style=\"margin-left: 10px;\" href=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("helpdesk/NewTicket.aspx?tid=");
                            // The new-ticket id comes from the newticket entry of the user's
                            // SessionObjects, unboxed to int. That key must exist, or the
                            // dictionary indexer throws KeyNotFoundException.
                            __w.Write(((int)(((System.Collections.Generic.Dictionary<string, object>)(LS.User.Current().SessionObjects))["newticket"])));
                            __w.Write("\" class=\"btn\"><img src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/startnew16.png\" width=\"16\" height=\"16\" align=\"absbottom\" alt=\"\"/>&nbsp;");
                            __w.Write(LS.Strings.CamelCase(LS.Tr.Do("New ticket")));
                            __w.Write("</a>\r\n            ");
                        }
                    }
                }
            }
            // The Go to ticket button uses the same disablehelpdesk check as the New ticket
            // button.
            if (((bool)((System.Data.DataTable)(this.Application["hdsetup"])).Rows[0]["disablehelpdesk"] == false)) {
                // Go to ticket appears on ticket tabs with a positive id and on list views. Ticket
                // key 0 and the special tabs get it only when filterid is above -99999.
                if (((this.tabid > 0) 
                            || (filterid > -99999))) {
                    __w.Write("\r\n                <a id=\"gototicket\" style=\"margin-left: 5px;\" href=\"#\" class" +
                            "=\"btn\" title=\"");
                    __w.Write(LS.Tr.Do("Go to ticket"));
                    __w.Write("\"><img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/layout--arrow.png\" width=\"16\" height=\"16\" align=\"absbottom\" alt=" +
                            "\"\"/></a>\r\n            ");
                }
            }
            __w.Write("\r\n        </div>\r\n        ");
            if (((this.tabid > -4) 
                        || (filterid > -9999))) {
                __w.Write("\r\n            <div style=\"display: inline-block\">\r\n                <span styl" +
                        "e=\"height: 25px; border-left: solid 1px #b6b6b6;\"></span>\r\n            </div> " +
                        "\r\n        ");
            }
            // List toolbar, used for filter views and for tabid -2. The bulk Actions menu needs an
            // agent with HelpdeskEdit, and inside it each submenu checks its own permissions.
            if (((filterid > -99999) 
                        || (this.tabid == -2))) {
                if ((LS.User.Current().IsAgent() 
                            && LS.User.Current().IsInRole(LS.Enums.Permission.HelpdeskEdit))) {
                    // The selectalltickets checkbox and the ticketactions button sit together in
                    // one inline-block div.
                    __w.Write("\r\n                <div style=\"margin-left: 6px;display: inline-block\">\r\n        " +
                            "            <input type=\"checkbox\" id=\"selectalltickets\" style=\"margin-r" +
                            "ight: 15px; margin-top: 5px;\"/>\r\n                    <div id=\"ticketactions\"" +
                            " class=\"btn unicodefont\" style=\"position: relative; font-weight: bold; margi" +
                            "n-top: -2px;\">\r\n                            <img align=\"absbottom\" alt=\"\" sr" +
                            "c=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/lightning.png\" width=\"16\" height=\"16\"/> ");
                    __w.Write(LS.Tr.Do("Actions"));
                    __w.Write("&nbsp;▾\r\n                            <ul id=\"ticketactionslist\">\r\n            " +
                            "                    ");
                    // The Change submenu is written when at least one of its entries could appear:
                    // clientClose, team leader, TicketChange, TicketOthers or TicketProperties.
                    // Each entry then checks its own condition. For example, a user holding only
                    // TicketOthers sees Change with nothing inside it except Change priority.
                    if (((((clientClose 
                                    || isleader) 
                                || LS.User.Current().IsInRole(LS.Enums.Permission.TicketChange)) 
                                || LS.User.Current().IsInRole(LS.Enums.Permission.TicketOthers)) 
                                || LS.User.Current().IsInRole(LS.Enums.Permission.TicketProperties))) {
                        __w.Write("\r\n                                    <li class=\"arrowmenu\" id=\"ticketch" +
                                "anges\" style=\"position: relative;\">\r\n                                  " +
                                "      <img align=\"absbottom\" alt=\"\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/page_edit.png\" width=\"16\" height=\"16\"/>\r\n                     " +
                                "                   <span style=\"color: black;\">");
                        __w.Write(LS.Tr.Do("Change"));
                        __w.Write("</span>\r\n                                        <img alt=\"\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/arrow_right.png\" style=\"opacity: 0.7; position: absolute;right: 3p" +
                                "x;\"/>\r\n                                        <div style=\"position: a" +
                                "bsolute; display: none; top: -1px; z-index: 200;\">\r\n                    " +
                                "                        <ul style=\"padding: 0px; margin: 0px; border-top" +
                                ": solid 1px #b6b6b6;\">\r\n                                                ");
                        // Change state needs clientClose or TicketChange. Leaders without either
                        // of these see the team and SLA entries but no state list.
                        if ((clientClose 
                                    || LS.User.Current().IsInRole(LS.Enums.Permission.TicketChange))) {
                            __w.Write("\r\n                                                    <li class=" +
                                    "\"arrowmenu\" id=\"closetickets\" style=\"position: relative;\">\r\n      " +
                                    "                                                  <img align=\"absbot" +
                                    "tom\" alt=\"\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/Performanceinfo.png\" width=\"16\" height=\"16\"/>\r\n        " +
                                    "                                                    <span style=\"co" +
                                    "lor: black;\">");
                            __w.Write(LS.Tr.Do("Change state"));
                            __w.Write("</span>\r\n                                                        <img" +
                                    " alt=\"\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/arrow_right.png\" style=\"opacity: 0.7; position: absolute;right" +
                                    ": 3px;\"/>\r\n                                                        <d" +
                                    "iv style=\"position: absolute; display: none; top: -1px; z-index: 200;" +
                                    "\">\r\n                                                            <ul" +
                                    " style=\"padding: 0px; margin: 0px; border-top: solid 1px #b6b6b6;\" id" +
                                    "=\"stateMenu\">\r\n                                                      " +
                                    "          ");
                            foreach (LS.Models.Helpdesk.State s in ticketstates.Values) {
                                // The outer test admits users with clientClose or agents. The
                                // inner test reduces to (agent with TicketChange) or clientClose
                                // or a ReplacementID of 0. For example, an agent without
                                // TicketChange and with clientClose false sees only states whose
                                // ReplacementID is 0.
                                if ((clientClose 
                                            || LS.User.Current().IsAgent())) {
                                    if (((LS.User.Current().IsAgent() 
                                                && ((LS.User.Current().IsAgent() == false) 
                                                || LS.User.Current().IsInRole(LS.Enums.Permission.TicketChange))) 
                                                || (clientClose 
                                                || (s.ReplacementID == 0)))) {
                                        __w.Write("\r\n                                                       " +
                                                "             <li style=\"white-space: nowrap; text-align:" +
                                                " left; text-shadow: none; padding: 3px 15px 3px 2px;\" clas" +
                                                "s=\"closeticketsli\" data-id=\"");
                                        __w.Write(System.Web.HttpUtility.HtmlEncode(s.StateID));
                                        __w.Write("\">\r\n                                                     " +
                                                "           <span class=\"ticketstate\" style=\"");
                                        // Each state's inline style comes from
                                        // LS.WS.HelpdeskActions.GetStateStyle with the state id as
                                        // text and null as the second argument. The name is
                                        // translated into the user's language and HTML-encoded.
                                        __w.Write(LS.WS.HelpdeskActions.GetStateStyle(s.StateID.ToString(), null));
                                        __w.Write("\">");
                                        __w.Write(System.Web.HttpUtility.HtmlEncode(s.GetNameTranslation(LS.User.Current().Lang)));
                                        __w.Write("</span>\r\n                                                   " +
                                                "     </li>\r\n                                               " +
                                                " ");
                                    }
                                }
                            }
                            __w.Write("\r\n                                                            </ul>" +
                                    "\r\n                                                        </div>\r\n" +
                                    "                                                    </li>\r\n        " +
                                    "                                        ");
                        }
                        // Change priority depends only on TicketOthers.
                        if (LS.User.Current().IsInRole(LS.Enums.Permission.TicketOthers)) {
                            __w.Write("\r\n                                                    <li id=\"chang" +
                                    "epriorities\">\r\n                                                     " +
                                    "   <img align=\"absbottom\" alt=\"\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/bar.png\" width=\"16\" height=\"16\"/>\r\n                     " +
                                    "                   <span>");
                            __w.Write(LS.Tr.Do("Change priority"));
                            __w.Write("</span>\r\n                                                    </li>\r" +
                                    "\n                                                ");
                        }
                        // Change type depends only on TicketProperties.
                        if (LS.User.Current().IsInRole(LS.Enums.Permission.TicketProperties)) {
                            __w.Write("\r\n                                                    <li id=\"chang" +
                                    "etypes\">\r\n                                                        <im" +
                                    "g align=\"absbottom\" alt=\"\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/160.png\" width=\"16\" height=\"16\"/>\r\n                     " +
                                    "                   <span>");
                            __w.Write(LS.Tr.Do("Change type"));
                            __w.Write("</span>\r\n                                                    </li" +
                                    ">\r\n                                                ");
                        }
                        // Team changes are open to team leaders even without the TicketTeam
                        // permission.
                        if ((isleader 
                                    || LS.User.Current().IsInRole(LS.Enums.Permission.TicketTeam))) {
                            __w.Write("\r\n                                                    <li class=\"ar" +
                                    "rowmenu\" id=\"changeteams\" style=\"position: relative;\">\r\n              " +
                                    "                                          <img align=\"absbottom\" " +
                                    "alt=\"\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/groups.png\" width=\"16\" height=\"16\"/>\r\n                   " +
                                    "                         <span style=\"color: black;\">");
                            __w.Write(LS.Tr.Do("Change team"));
                            __w.Write("</span>\r\n                                                    </li>\r" +
                                    "\n                                                ");
                        }
                        // The SLA submenu gives leaders or TicketSLA holders three entries: set
                        // the time left, create a custom SLA, or remove the SLA.
                        if ((isleader 
                                    || LS.User.Current().IsInRole(LS.Enums.Permission.TicketSLA))) {
                            __w.Write("\r\n                                                    <li class=\"ar" +
                                    "rowmenu\" id=\"adjustSLAs\" style=\"position: relative;\">\r\n                " +
                                    "                            <img align=\"absbottom\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/alarm-clock-select-remain.png\" alt=\"\" width=\"16\" height=\"16" +
                                    "\"/>\r\n                                                        <span " +
                                    "style=\"color: black;\">");
                            __w.Write(LS.Tr.Do("Change SLA"));
                            __w.Write("</span>\r\n                                                        <img" +
                                    " alt=\"\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/arrow_right.png\" style=\"opacity: 0.7; position: absolute;right" +
                                    ": 3px;\"/>\r\n                                                        <d" +
                                    "iv style=\"position: absolute; display: none; top: -1px; z-index: 200;" +
                                    "\">\r\n                                                            <ul" +
                                    " style=\"padding: 0px; margin: 0px; border-top: solid 1px #b6b6b6;\">\r\n" +
                                    "                                                                <li style=\"w" +
                                    "hite-space: nowrap; text-align: left;\" id=\"increaseslatime\">\r\n      " +
                                    "                                                          <img align=" +
                                    "\"absbottom\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/alarm-clock-select.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n" +
                                    "                                                                    <sp" +
                                    "an>");
                            __w.Write(LS.Tr.Do("Set time left"));
                            __w.Write("</span>\r\n                                                            " +
                                    "    </li>\r\n                                                           " +
                                    " <li style=\" white-space: nowrap; text-align: left;\" id=\"addcustomsla\"" +
                                    ">\r\n                                                                    <" +
                                    "img align=\"absbottom\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/alarm-clock--pencil.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n" +
                                    "                                                                    <sp" +
                                    "an>");
                            __w.Write(LS.Tr.Do("Create custom SLA"));
                            __w.Write("</span>\r\n                                                            " +
                                    "    </li>\r\n                                                           " +
                                    " <li style=\"white-space: nowrap; text-align: left;\" id=\"removesla\">\r\n" +
                                    "                                                                    <im" +
                                    "g align=\"absbottom\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/alarm-clock--minus.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n   " +
                                    "                                                                 <span" +
                                    ">");
                            __w.Write(LS.Tr.Do("Remove SLA"));
                            __w.Write("</span>\r\n                                                         " +
                                    "       </li>\r\n                                                        " +
                                    "</ul>\r\n                                                        </div" +
                                    ">\r\n                                                    </li>\r\n        " +
                                    "                                        ");
                        }
                        __w.Write("\r\n                                            </ul>\r\n                  " +
                                "                      </div>\r\n                                    </li>\r\n" +
                                "                                ");
                    }
                    // The Agents submenu appears with TicketTransfer or TicketSubscriptions.
                    // Assign to me also needs TicketTransferSelf, so a user who holds only
                    // TicketTransferSelf does not see it in this menu.
                    if ((LS.User.Current().IsInRole(LS.Enums.Permission.TicketTransfer) 
                                || LS.User.Current().IsInRole(LS.Enums.Permission.TicketSubscriptions))) {
                        __w.Write("\r\n                                    <li class=\"arrowmenu\" id=\"agentsmenuitem\" " +
                                "style=\"position: relative;\">\r\n                                        <i" +
                                "mg align=\"absbottom\" alt=\"\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/agent.png\" width=\"16\" height=\"16\"/>\r\n                       " +
                                "                 <span style=\"color: black;\">");
                        __w.Write(LS.Tr.Do("Agents"));
                        __w.Write("</span>\r\n                                        <img alt=\"\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/arrow_right.png\" style=\"opacity: 0.7; position: absolute;right: 3px" +
                                ";\"/>\r\n                                        <div style=\"position: " +
                                "absolute; display: none; top: -1px; z-index: 200;\">\r\n                      " +
                                "                      <ul style=\"padding: 0px; margin: 0px; border-top: s" +
                                "olid 1px #b6b6b6;\">\r\n                                                ");
                        if (LS.User.Current().IsInRole(LS.Enums.Permission.TicketTransferSelf)) {
                            __w.Write("\r\n                                                    <li id=\"assign" +
                                    "toself\">\r\n                                                        <img" +
                                    " align=\"absbottom\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/user--arrow.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n         " +
                                    "                                               <span>");
                            __w.Write(LS.Tr.Do("Assign to me"));
                            __w.Write("</span>\r\n                                                    </li>" +
                                    "\r\n                                                ");
                        }
                        // Assign to agent and Unassign come as a pair under TicketTransfer, and in
                        // this list view both are plain items without links.
                        if (LS.User.Current().IsInRole(LS.Enums.Permission.TicketTransfer)) {
                            __w.Write("\r\n                                                    <li id=\"assign" +
                                    "tickets\">\r\n                                                        <im" +
                                    "g align=\"absbottom\" alt=\"\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/user--arrow.png\" width=\"16\" height=\"16\"/>\r\n              " +
                                    "                                      <span>");
                            __w.Write(LS.Tr.Do("Assign to agent"));
                            __w.Write("</span>\r\n                                                    </li>\r" +
                                    "\n                                                    <li id=\"unassign" +
                                    "all\">\r\n                                                        <img " +
                                    "align=\"absbottom\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/user--minus.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n     " +
                                    "                                                   <span>");
                            __w.Write(LS.Tr.Do("Unassign"));
                            __w.Write("</span>\r\n                                                    </li>\r" +
                                    "\n                                                ");
                        }
                        // The subscriber options differ only in their data-type attribute: -1 on
                        // Subscribe self, and 1, 2 and 3 on the three subscriber kinds in the
                        // nested submenu. All of them share the addsubscriber class.
                        if (LS.User.Current().IsInRole(LS.Enums.Permission.TicketSubscriptions)) {
                            __w.Write("\r\n                                                    <li style=\"whi" +
                                    "te-space: nowrap; text-align: left;\" data-type=\"-1\" class=\"addsubscrib" +
                                    "er\">\r\n                                                        <img al" +
                                    "t=\"\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/layer--arrow.png\" width=\"16\" height=\"16\"/>\r\n             " +
                                    "                                           <span>");
                            __w.Write(LS.Tr.Do("Subscribe self"));
                            __w.Write("</span>\r\n                                                    </li>\r" +
                                    "\n                                                    <li class=\"arrowm" +
                                    "enu\" id=\"addsubscriber\" style=\"position: relative;\">\r\n            " +
                                    "                                            <img align=\"absbottom\" al" +
                                    "t=\"\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/layer--arrow.png\" width=\"16\" height=\"16\"/>\r\n             " +
                                    "                                           <span>");
                            __w.Write(LS.Tr.Do("Add ticket subscriber"));
                            __w.Write("</span>\r\n                                                        <im" +
                                    "g alt=\"\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/arrow_right.png\" style=\"opacity: 0.7; position: absolute;right" +
                                    ": 3px;\"/>\r\n                                                        <d" +
                                    "iv style=\"position: absolute; display: none; top: -1px; z-index: 200;" +
                                    "\">\r\n                                                            <ul" +
                                    " style=\"padding: 0px; margin: 0px; border-top: solid 1px #b6b6b6;\">\r" +
                                    "\n                                                                <li s" +
                                    "tyle=\"white-space: nowrap; text-align: left;\" data-type=\"1\" class=\"a" +
                                    "ddsubscriber\">\r\n                                                      " +
                                    "          <img alt=\"\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/agent.png\" width=\"16\" height=\"16\" align=\"absbottom\"/>\r\n  " +
                                    "                                                                  <spa" +
                                    "n>");
                            __w.Write(LS.Tr.Do("Secondary agent"));
                            __w.Write("</span>\r\n                                                            " +
                                    "    </li>\r\n                                                           " +
                                    " <li style=\" white-space: nowrap; text-align: left;\" data-type=\"2\" c" +
                                    "lass=\"addsubscriber\">\r\n                                               " +
                                    "                     <img alt=\"\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/note.gif\" width=\"16\" height=\"16\" align=\"absbottom\"/>\r\n   " +
                                    "                                                                 <span" +
                                    ">");
                            __w.Write(LS.Tr.Do("Limited to internal notes"));
                            __w.Write("</span>\r\n                                                            " +
                                    "    </li>\r\n                                                           " +
                                    " <li style=\"white-space: nowrap; text-align: left;\" data-type=\"3\" cl" +
                                    "ass=\"addsubscriber\">\r\n                                                 " +
                                    "                   <img alt=\"\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/eye.png\" width=\"16\" height=\"16\" align=\"absbottom\"/>\r\n    " +
                                    "                                                                <span>");
                            __w.Write(LS.Tr.Do("Can only view tickets"));
                            __w.Write("</span>\r\n                                                            " +
                                    "</li>\r\n                                                        </ul>" +
                                    "\r\n                                                    </div>\r\n      " +
                                    "                                          </li>\r\n                     " +
                                    "                               <li id=\"removesubscriptions\">\r\n    " +
                                    "                                                    <img align=\"absb" +
                                    "ottom\" alt=\"\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/layers--minus.png\" width=\"16\" height=\"16\"/>\r\n             " +
                                    "                                           <span>");
                            __w.Write(LS.Tr.Do("Remove my subscriptions"));
                            __w.Write("</span>\r\n                                                    </li>" +
                                    "\r\n                                                ");
                        }
                        __w.Write("\r\n                                            </ul>\r\n                  " +
                                "                      </div>\r\n                                    </li>\r\n" +
                                "                                ");
                    }
                    // Follow-up choices are identified by data-length: 0 next to the Today text,
                    // 7, 15 and 30 next to day counts, -1 for no date, -2 for custom and -3 for
                    // remove.
                    if (LS.User.Current().IsInRole(LS.Enums.Permission.TicketFollowup)) {
                        __w.Write("\r\n                                    <li class=\"arrowmenu\" id=\"addfollowu" +
                                "p\" style=\"position: relative;\">\r\n                                       " +
                                " <img align=\"absbottom\" alt=\"\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/flag.png\" width=\"16\" height=\"16\"/>\r\n                           " +
                                "     <span style=\"color: black;\">");
                        __w.Write(LS.Tr.Do("Add/edit follow up"));
                        __w.Write("</span>\r\n                                        <img alt=\"\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/arrow_right.png\" style=\"opacity: 0.7; position: absolute;right: 3p" +
                                "x;\"/>\r\n                                        <div style=\"position: a" +
                                "bsolute; display: none; top: -1px; z-index: 200;\">\r\n                    " +
                                "                        <ul style=\"padding: 0px; margin: 0px; border-top" +
                                ": solid 1px #b6b6b6;\">\r\n                                                " +
                                "    <li style=\"white-space: nowrap; text-align: left;\" class=\"followupedi" +
                                "t\" data-length=\"0\">\r\n                                                    " +
                                "    <img align=\"absbottom\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/flag_red.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n            " +
                                "                                        <span>");
                        __w.Write(LS.Tr.Do("Today"));
                        __w.Write("</span>\r\n                                                    </li>\r\n " +
                                "                                               <li style=\"white-space: no" +
                                "wrap; text-align: left;\" class=\"followupedit\" data-length=\"7\">\r\n        " +
                                "                                                <img align=\"absbottom\" sr" +
                                "c=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/flag_orange.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n           " +
                                "                                         <span>7 ");
                        __w.Write(LS.Tr.Do("days"));
                        __w.Write("</span>\r\n                                                    </li>\r\n  " +
                                "                                              <li style=\"white-space: nowr" +
                                "ap; text-align: left;\" class=\"followupedit\" data-length=\"15\">\r\n          " +
                                "                                          <img align=\"absbottom\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/flag_yellow.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n           " +
                                "                                         <span>15 ");
                        __w.Write(LS.Tr.Do("days"));
                        __w.Write("</span>\r\n                                                    </li>\r\n  " +
                                "                                              <li style=\"white-space: nowr" +
                                "ap; text-align: left;\" class=\"followupedit\" data-length=\"30\">\r\n          " +
                                "                                          <img align=\"absbottom\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/flag_yellow.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n           " +
                                "                                         <span>30 ");
                        __w.Write(LS.Tr.Do("days"));
                        __w.Write("</span>\r\n                                                    </li>\r\n  " +
                                "                                              <li style=\"white-space: nowr" +
                                "ap; text-align: left;\" class=\"followupedit\" data-length=\"-1\">\r\n          " +
                                "                                          <img align=\"absbottom\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/flag_blue.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n             " +
                                "                                       <span>");
                        __w.Write(LS.Tr.Do("No date"));
                        __w.Write("</span>\r\n                                                    </li>\r\n  " +
                                "                                              <li style=\"white-space: nowr" +
                                "ap; text-align: left;\" class=\"followupedit\" data-length=\"-2\">\r\n          " +
                                "                                          <img align=\"absbottom\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/flag_purple.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n            " +
                                "                                        <span>");
                        __w.Write(LS.Tr.Do("Custom..."));
                        __w.Write("</span>\r\n                                                    </li>\r\n  " +
                                "                                              <li style=\"white-space: nowr" +
                                "ap; text-align: left;\" class=\"followupedit\" data-length=\"-3\">\r\n          " +
                                "                                          <img align=\"absbottom\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/flag_grey.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n             " +
                                "                                       <span>");
                        __w.Write(LS.Tr.Do("Remove follow up"));
                        __w.Write("</span>\r\n                                                    </li>\r\n  " +
                                "                                          </ul>\r\n                         " +
                                "               </div>\r\n                                    </li>\r\n         " +
                                "                       ");
                    }
                    // Add asset and Open all in separate tabs are written for every user who gets
                    // this Actions menu, with no further permission check.
                    __w.Write("\r\n                                    \r\n\r\n                                <li i" +
                            "d=\"addasset\">\r\n                                    <img align=\"absbottom\" src=\"" +
                            "");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/block--plus.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n               " +
                            "     <span>");
                    __w.Write(LS.Tr.Do("Add asset"));
                    __w.Write("</span>\r\n                                </li>\r\n                               " +
                            " <li id=\"tickstonewtab\">\r\n                                    <img align=\"absb" +
                            "ottom\" alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/layer--plus.png\" width=\"16\" height=\"16\"/>\r\n                      " +
                            "  <span>");
                    __w.Write(LS.Tr.Do("Open all in separate tabs"));
                    __w.Write("</span>\r\n                                </li>\r\n                               " +
                            " ");
                    // Ignore Ticket in the bulk menu depends only on TicketSpam, whatever the
                    // current spam state of the selected tickets.
                    if (LS.User.Current().IsInRole(LS.Enums.Permission.TicketSpam)) {
                        __w.Write("\r\n                                    <li id=\"spamtickets\">\r\n           " +
                                "                             <img align=\"absbottom\" alt=\"\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/layout_ignore.png\" width=\"16\" height=\"16\"/>\r\n                " +
                                "                        <span>");
                        __w.Write(LS.Tr.Do("Ignore Ticket"));
                        __w.Write("</span>\r\n                                    </li>\r\n                    " +
                                "            ");
                    }
                    // Set and unset personal appear together under TicketPersonal as a nested
                    // submenu.
                    if (LS.User.Current().IsInRole(LS.Enums.Permission.TicketPersonal)) {
                        __w.Write("\r\n                                    <li class=\"arrowmenu\" id=\"setperso" +
                                "nal\" style=\"position: relative;\">\r\n                                      " +
                                "  <img align=\"absbottom\" alt=\"\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/user_comment.png\" width=\"16\" height=\"16\"/>\r\n                   " +
                                "                     <span style=\"color: black;\">");
                        __w.Write(LS.Tr.Do("Set/unset personal"));
                        __w.Write("</span>\r\n                                        <img alt=\"\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/arrow_right.png\" style=\"opacity: 0.7; position: absolute;right: 3p" +
                                "x;\"/>\r\n                                        <div style=\"position: a" +
                                "bsolute; display: none; top: -1px; z-index: 200;\">\r\n                    " +
                                "                        <ul style=\"padding: 0px; margin: 0px; border-top" +
                                ": solid 1px #b6b6b6;\">\r\n                                                 " +
                                "   <li style=\"white-space: nowrap; text-align: left;\" id=\"setpersonalon\"" +
                                ">\r\n                                                        <img align=\"ab" +
                                "sbottom\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/user_comment.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n         " +
                                "                                               <span>");
                        __w.Write(LS.Tr.Do("Set personal"));
                        __w.Write("</span>\r\n                                                    </li>\r\n  " +
                                "                                              <li style=\"white-space: no" +
                                "wrap; text-align: left;\" id=\"setpersonaloff\">\r\n                           " +
                                "                 <img align=\"absbottom\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/user_comment_del.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n       " +
                                "                                                 <span>");
                        __w.Write(LS.Tr.Do("Unset personal"));
                        __w.Write("</span>\r\n                                                    </li>\r\n " +
                                "                                           </ul>\r\n                             " +
                                "       </div>\r\n                                    </li>\r\n                 " +
                                "               ");
                    }
                    // Merging needs both the allowmerging setting, parsed with bool.Parse, and the
                    // TicketMerge permission. A setting that is not True or False throws.
                    if ((bool.Parse(hdSettings["allowmerging"].ToString()) 
                                && LS.User.Current().IsInRole(LS.Enums.Permission.TicketMerge))) {
                        __w.Write("\r\n                                    <li id=\"mergetickets\">\r\n         " +
                                "                               <img align=\"absbottom\" alt=\"\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/arrow-merge.png\" width=\"16\" height=\"16\"/>\r\n                  " +
                                "                      <span>");
                        __w.Write(LS.Tr.Do("Merge tickets"));
                        __w.Write("</span>\r\n                                    </li>\r\n                    " +
                                "            ");
                    }
                    // Bulk delete needs an agent with TicketDelete. The agent check repeats here
                    // even though the enclosing menu already requires an agent.
                    if ((LS.User.Current().IsAgent() 
                                && LS.User.Current().IsInRole(LS.Enums.Permission.TicketDelete))) {
                        __w.Write("\r\n                                    <li id=\"deletetickets\">\r\n         " +
                                "                               <img align=\"absbottom\" alt=\"\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/layers-delete.png\" width=\"16\" height=\"16\"/>\r\n                  " +
                                "                      <span>");
                        __w.Write(LS.Tr.Do("Delete tickets"));
                        __w.Write("</span>\r\n                                    </li>\r\n                    " +
                                "            ");
                    }
                    __w.Write("\r\n                            </ul>\r\n                    </div>\r\n         " +
                            "       </div>\r\n            ");
                }
                // On filter views a custom-filter selector follows. Agents get it as a button with
                // a dropdown list, and non-agents get a plain bold label. In the only other case
                // that reaches here, tabid -2, an empty summaryresults div is written instead.
                if ((filterid > -99999)) {
                    __w.Write("\r\n                <div ");
                    if (LS.User.Current().IsAgent()) {
                        __w.Write("class=\"btn\"");
                    }
                    __w.Write(" style=\"font-weight: bold; display: inline-block; margin-left: 20px; margin-" +
                            "top: ");
                    // The selector's top margin is 5px for non-agents and -2px for agents, because
                    // only the agent version is a button.
                    __w.Write((((LS.User.Current().IsAgent() == false)? "5" : "-2")));
                    __w.Write("px; position: relative;\" id=\"selectcustomfilter\">\r\n                    ");
                    if (LS.User.Current().IsAgent()) {
                        __w.Write("<span style=\"float: left;\"><img  align=\"absbottom\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/book-bookmark.png\" width=\"16\" height=\"16\" alt=\"\"/>&nbsp;</span>");
                    }
                    __w.Write("\r\n                    <span id=\"ticketstitle\" data-id=\"0\">");
                    // The title span starts with data-id 0 and shows the filtered all-tickets text
                    // for agents or the My tickets text for others.
                    __w.Write((LS.User.Current().IsAgent()? LS.Tr.Do("All tickets (filtered)") : LS.Tr.Do("My tickets")));
                    __w.Write("</span>\r\n                    <span id=\"ticketsshown\"></span>\r\n                " +
                            "    ");
                    if (LS.User.Current().IsAgent()) {
                        __w.Write("\r\n                        &nbsp;<span id=\"ticketstitlearrow\" class=\"unicode" +
                                "font\">▾</span>\r\n                        <span>\r\n                           " +
                                " <a style=\"display: none;\" id=\"delcustomfilter\" href=\"#\"><img src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/delete.png\" alt=\"Delete\" width=\"10\" height=\"10\"/></a>\r\n       " +
                                "                 </span>\r\n                        <div style=\"display: " +
                                "none; position: absolute; top: 25px; left: 0px; min-width: 200px;\">\r\n    " +
                                "                        <ul style=\"list-style: none; margin: 0px 20px 0px" +
                                " 0px; padding: 0; width: 100%; position: relative; max-height: 500px; over" +
                                "flow-y: auto;\">\r\n                                ");
                        // Writes one list item per row of customticketfilters. data-edit is 1 when
                        // the user has Setup or owns the row and 0 otherwise, where ownership is
                        // checked by comparing the row's userid with UserId as strings.
                        foreach (System.Data.DataRow dr in customticketfilters.Rows) {
                            __w.Write("\r\n                                    <li data-id=\"");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(dr["filterid"]));
                            __w.Write("\" data-edit=\"");
                            __w.Write((((LS.User.Current().IsInRole(LS.Enums.Permission.Setup) 
                                            || (dr["userid"].ToString() == LS.User.Current().UserId.ToString()))? "1" : "0")));
                            __w.Write("\">");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(dr["title"]));
                            __w.Write("<a class=\"filterToNewTab\" style=\"float: right;\" href=\"");
                            __w.Write(LS.General.PathPrefix());
                            // The arrow link opens a saved filter in a new tickets tab through
                            // Tickets.aspx with ff set to the filter id, separate from clicking
                            // the list item itself.
                            __w.Write("helpdesk/Tickets.aspx?ff=");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(dr["filterid"]));
                            __w.Write("\"><img src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/book-open-bookmark-arrow.png\" width=\"16\" height=\"16\" align=\"ab" +
                                    "sbottom\" alt=\"\" title=\"");
                            __w.Write(LS.Tr.Do("Open in new tickets tab"));
                            __w.Write("\"/></a></li>\r\n                                ");
                        }
                        __w.Write("\r\n                            </ul>\r\n                        </div>\r" +
                                "\n                    ");
                    }
                    __w.Write("\r\n                </div>\r\n            ");
                }
                else {
                    __w.Write("\r\n                <div id=\"summaryresults\" style=\"display: inline-block; " +
                            "font-weight: bold; margin-left: 30px; margin-top: 5px;\"></div>\r\n            ")
                    ;
                }
                // Previous and Next start with the disabled class, and the pagetickets span
                // between them is written empty.
                __w.Write("\r\n\r\n            <div style=\"margin-top: 5px; margin-left: 25px;display: inline-bl" +
                        "ock\">\r\n                <a href=\"#\" id=\"prevtickets\" class=\"disabled prevbtn\"><img" +
                        " width=\"12\" height=\"12\" align=\"middle\" style=\"margin-left: -1px; margin-right:" +
                        " 5px;\" src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("css/images/back_enabled.png\"/>&nbsp;");
                __w.Write(LS.Tr.Do("Previous"));
                __w.Write("</a>\r\n                <span> - </span>\r\n                <span id=\"pagetickets\" s" +
                        "tyle=\"font-weight: bold; margin-left: 5px; margin-right: 5px;\"></span>\r\n          " +
                        "      <span> - </span>\r\n                <a href=\"#\" id=\"nexttickets\" class=\"disab" +
                        "led nextbtn\">");
                __w.Write(LS.Tr.Do("Next"));
                __w.Write("&nbsp;<img width=\"12\" height=\"12\" align=\"middle\" style=\"margin-right: -1px; margi" +
                        "n-left: 5px;\" src=\"");
                __w.Write(LS.General.PathPrefix());
                // The per-page choices are 100, 250, 500 and 1000, with 100 preselected.
                __w.Write("css/images/forward_enabled.png\"></a>\r\n            </div>\r\n        \r\n           " +
                        " <div style=\"float: right; margin-right: 15px; margin-top: 0px;\">\r\n               " +
                        " <select id=\"ticketsperpage\">\r\n                    <option value=\"100\" selected=" +
                        "\"selected\">100</option>\r\n                    <option value=\"250\">250</option>\r\n   " +
                        "                 <option value=\"500\">500</option>\r\n                    <option val" +
                        "ue=\"1000\">1000</option>\r\n                </select>\r\n            </div>\r\n\r\n      " +
                        "      ");
                // Sort controls appear only on filter views, not on tabid -2. The direction link
                // starts with data-sortorder desc, and the sort column list starts hidden.
                if ((filterid > -99999)) {
                    __w.Write("\r\n                <a href=\"#\" id=\"sortorder\" data-sortorder=\"desc\" style=\"flo" +
                            "at: right; margin-right: 10px; margin-top: 4px; height: 20px; color: black;\"><img" +
                            " alt=\"\" align=\"absbottom\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/sort_decrease.png\" width=\"16\" height=\"16\"/>&nbsp;");
                    __w.Write(LS.Tr.Do("Sort Z to A"));
                    __w.Write("</a>\r\n                <div id=\"sortbtn\" class=\"btn unicodefont\" style=\"float: righ" +
                            "t; position: relative; font-weight: bold; margin-top: 0px; margin-right: 7px;\">\r\n " +
                            "                   <div id=\"sortbtncurrent\">");
                    __w.Write(LS.Tr.Do("Sort"));
                    __w.Write("</div>\r\n                    <ul id=\"sortlist\" style=\"display: none;\">\r\n     " +
                            "                   <li id=\"Li1\" class=\"active\" title=\"");
                    __w.Write(LS.Tr.Do("Ticket number"));
                    __w.Write("\"><span>");
                    __w.Write(LS.Tr.Do("Ticket number"));
                    __w.Write("</span></li>\r\n                        <li id=\"Li2\" title=\"");
                    __w.Write(LS.Tr.Do("Subject"));
                    __w.Write("\"><span>");
                    __w.Write(LS.Tr.Do("Subject"));
                    __w.Write("</span></li>\r\n                        <li id=\"Li3\" title=\"");
                    __w.Write(LS.Tr.Do("User name"));
                    __w.Write("\"><span>");
                    __w.Write(LS.Tr.Do("User name"));
                    __w.Write("</span></li>\r\n                        <li id=\"Li4\" title=\"");
                    __w.Write(LS.Tr.Do("Last changed"));
                    __w.Write("\"><span>");
                    __w.Write(LS.Tr.Do("Last changed"));
                    __w.Write("</span></li>\r\n                        <li id=\"Li5\" title=\"");
                    __w.Write(LS.Tr.Do("Type"));
                    __w.Write("\"><span>");
                    __w.Write(LS.Tr.Do("Type"));
                    __w.Write("</span></li>\r\n                        <li id=\"Li6\" title=\"");
                    __w.Write(LS.Tr.Do("Agent name"));
                    __w.Write("\"><span>");
                    __w.Write(LS.Tr.Do("Agent name"));
                    __w.Write("</span></li>\r\n                        <li id=\"Li7\" title=\"");
                    __w.Write(LS.Tr.Do("State"));
                    __w.Write("\"><span>");
                    __w.Write(LS.Tr.Do("State"));
                    __w.Write("</span></li>\r\n                        <li id=\"Li8\" title=\"");
                    __w.Write(LS.Tr.Do("Priority"));
                    __w.Write("\"><span>");
                    __w.Write(LS.Tr.Do("Priority"));
                    __w.Write("</span></li>\r\n                        ");
                    // Agents get three more sort fields, Li9 to Li11, after the eight shared ones.
                    if (LS.User.Current().IsAgent()) {
                        __w.Write("\r\n                            <li id=\"Li9\" title=\"");
                        __w.Write(LS.Tr.Do("SLA time left"));
                        __w.Write("\"><span>");
                        __w.Write(LS.Tr.Do("SLA time left"));
                        __w.Write("</span></li>\r\n                            <li id=\"Li10\" title=\"");
                        __w.Write(LS.Tr.Do("Follow up"));
                        __w.Write("\"><span>");
                        __w.Write(LS.Tr.Do("Follow up"));
                        __w.Write("</span></li>\r\n                            <li id=\"Li11\" title=\"");
                        __w.Write(LS.Tr.Do("Last user note"));
                        __w.Write("\"><span>");
                        __w.Write(LS.Tr.Do("Last user note"));
                        __w.Write("</span></li>\r\n                        ");
                    }
                    __w.Write("\r\n                    </ul>\r\n                    <input type=\"hidden\" id=\"so" +
                            "rtcolumn\" value=\"0\"/>\r\n                </div>\r\n            ");
                }
            }
            else {
                // Single-ticket toolbar, written when tabid is above -1 and the list toolbar
                // condition failed.
                if ((this.tabid > -1)) {
                    // ticketEditable starts true and is narrowed only when the request carries
                    // tid. Without tid, every edit check below treats the ticket as editable. A
                    // tid that is not numeric makes int.Parse throw a FormatException.
                    bool ticketEditable = true;
                    if ((this.Request["tid"] != null)) {
                        ticketEditable = LS.Controllers.Helpdesk.TicketController.HasEditRights(int.Parse(this.Request["tid"]));
                    }
                    // Go to last note links to the #noteanchor fragment, so it scrolls within the
                    // page and does not navigate.
                    __w.Write("\r\n        <div style=\"margin-left: 15px; display: inline-block;\">\r\n         " +
                            "   <span style=\" margin-right: 20px;\"><a href=\"#noteanchor\" id=\"gotolastnote\" " +
                            "name=\"gotolastnote\" class=\"btn\"><img align=\"absbottom\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/arrowbottom.png\" alt=\"\" width=\"16\" height=\"16\"/> ");
                    __w.Write(LS.Tr.Do("Go to last note"));
                    __w.Write("</a></span>\r\n            ");
                    // The Actions menu appears for non-agents, or for agents who hold
                    // HelpdeskEdit.
                    if (((LS.User.Current().IsAgent() == false) 
                                || LS.User.Current().IsInRole(LS.Enums.Permission.HelpdeskEdit))) {
                        __w.Write("\r\n                <div id=\"ticketoptions\" style=\"position: relative; font-w" +
                                "eight: bold\" class=\"btn unicodefont\"><img align=\"absbottom\" alt=\"\" src" +
                                "=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/lightning.png\" width=\"16\" height=\"16\"/> ");
                        __w.Write(LS.Tr.Do("Actions"));
                        __w.Write("&nbsp;▾\r\n                    <ul style=\"display: none;\">");
                        // The Change submenu appears with clientClose alone. Otherwise the ticket
                        // must be editable and the user must be a leader or hold TicketChange,
                        // TicketOthers, TicketProperties or TicketChangeOther.
                        if (((clientClose 
                                        || (ticketEditable 
                                        && (isleader 
                                        || (LS.User.Current().IsInRole(LS.Enums.Permission.TicketChange) 
                                        || (LS.User.Current().IsInRole(LS.Enums.Permission.TicketOthers) 
                                        || (LS.User.Current().IsInRole(LS.Enums.Permission.TicketProperties) 
                                        || LS.User.Current().IsInRole(LS.Enums.Permission.TicketChangeOther))))))))) {
                            __w.Write("\r\n                            <li class=\"arrowmenu\" id=\"ticketchanges\"" +
                                    " style=\"position: relative;\">\r\n                                <img al" +
                                    "ign=\"absbottom\" alt=\"\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/page_edit.png\" width=\"16\" height=\"16\"/>\r\n               " +
                                    "                 <span style=\"color: black;\">");
                            __w.Write(LS.Tr.Do("Change"));
                            __w.Write("</span>\r\n                                <img alt=\"\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/arrow_right.png\" style=\"opacity: 0.7; position: absolute;right: " +
                                    "3px;\"/>\r\n                                <div style=\"position: abso" +
                                    "lute; display: none; top: -15px; z-index: 200;\">\r\n                  " +
                                    "                  <ul style=\"padding: 0px; margin: 0px; border-top:" +
                                    " solid 1px #b6b6b6;\">\r\n                                        ");
                            // Change state needs clientClose, or an editable ticket together with
                            // TicketChange.
                            if ((clientClose 
                                        || (ticketEditable 
                                        && LS.User.Current().IsInRole(LS.Enums.Permission.TicketChange)))) {
                                __w.Write("\r\n                                            <li class=\"arrowme" +
                                        "nu\" id=\"closetickets\" style=\"position: relative;\">\r\n             " +
                                        "                                   <img align=\"absbottom\" alt=\"\"" +
                                        " src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/Performanceinfo.png\" width=\"16\" height=\"16\"/>\r\n         " +
                                        "                                       <span style=\"color: black;\"" +
                                        ">");
                                __w.Write(LS.Tr.Do("Change state"));
                                __w.Write("</span>\r\n                                                <img alt" +
                                        "=\"\" src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/arrow_right.png\" style=\"opacity: 0.7; position: absolute;ri" +
                                        "ght: 3px;\"/>\r\n                                                <div" +
                                        " style=\"position: absolute; display: none; top: -15px; z-index: 20" +
                                        "0;\">\r\n                                                    <ul " +
                                        "id=\"stateMenu\" style=\"padding: 0px; margin: 0px; border-top: soli" +
                                        "d 1px #b6b6b6;\"> \r\n                                               " +
                                        "         ");
                                foreach (LS.Models.Helpdesk.State s in ticketstates.Values) {
                                    // A state passes when ((agent with TicketChange) or
                                    // clientClose) and the ticket is editable, or when its
                                    // ReplacementID is 0. For example, with clientClose true on a
                                    // non-editable ticket, only states whose ReplacementID is 0
                                    // appear.
                                    if ((((((LS.User.Current().IsAgent() 
                                                    && ((LS.User.Current().IsAgent() == false) 
                                                    || LS.User.Current().IsInRole(LS.Enums.Permission.TicketChange))) 
                                                    || clientClose)) 
                                                    && (ticketEditable != false)) 
                                                    || (s.ReplacementID == 0))) {
                                        // StateID 1 is listed only when hasCloseRights is true.
                                        // Every other state that passed the test above is written.
                                        if ((hasCloseRights 
                                                    || (s.StateID != 1))) {
                                            __w.Write("\r\n                                                       " +
                                                    " <li style=\"white-space: nowrap; text-align: left; text" +
                                                    "-shadow: none; padding: 3px 15px 3px 2px;\" class=\"closet" +
                                                    "icketli\" data-id=\"");
                                            __w.Write(System.Web.HttpUtility.HtmlEncode(s.StateID));
                                            __w.Write("\"><span class=\"ticketstate\" style=\"");
                                            __w.Write(LS.WS.HelpdeskActions.GetStateStyle(s.StateID.ToString(), null));
                                            __w.Write("\">");
                                            // Here the translated state name also goes through
                                            // LS.Strings.UCaseFirst, unlike the bulk list menu.
                                            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.UCaseFirst(s.GetNameTranslation(LS.User.Current().Lang))));
                                            __w.Write("</span></li>\r\n                                             " +
                                                    "           ");
                                        }
                                    }
                                }
                                __w.Write("\r\n                                                    </ul>\r" +
                                        "\n                                                </div>\r\n       " +
                                        "                                     </li>\r\n                    " +
                                        "                    ");
                            }
                            // From here on the single-ticket entries require an agent, even though
                            // non-agents can open this menu. A non-agent's Change submenu can hold
                            // at most the state list.
                            if ((LS.User.Current().IsAgent() 
                                        && LS.User.Current().IsInRole(LS.Enums.Permission.TicketOthers))) {
                                if (ticketEditable) {
                                    __w.Write("\r\n                                            <li id=\"changep" +
                                            "riority\">\r\n                                                <img" +
                                            " align=\"absbottom\" alt=\"\" src=\"");
                                    __w.Write(LS.General.PathPrefix());
                                    __w.Write("images/bar.png\" width=\"16\" height=\"16\"/>\r\n                 " +
                                            "               <span>");
                                    __w.Write(LS.Tr.Do("Change priority"));
                                    __w.Write("</span>\r\n                                            </li>\r" +
                                            "\n                                        ");
                                }
                            }
                            if ((LS.User.Current().IsAgent() 
                                        && LS.User.Current().IsInRole(LS.Enums.Permission.TicketProperties))) {
                                if (ticketEditable) {
                                    __w.Write("\r\n                                            <li id=\"chang" +
                                            "etype\">\r\n                                                <img al" +
                                            "ign=\"absbottom\" alt=\"\" src=\"");
                                    __w.Write(LS.General.PathPrefix());
                                    __w.Write("images/160.png\" width=\"16\" height=\"16\"/>\r\n                 " +
                                            "               <span>");
                                    __w.Write(LS.Tr.Do("Change type"));
                                    __w.Write("</span>\r\n                                            </li>\r" +
                                            "\n                                        ");
                                }
                            }
                            if ((LS.User.Current().IsAgent() 
                                        && (isleader 
                                        || LS.User.Current().IsInRole(LS.Enums.Permission.TicketTeam)))) {
                                if (ticketEditable) {
                                    __w.Write("\r\n                                            <li class=\"arro" +
                                            "wmenu\" id=\"changeteams\" style=\"position: relative;\">\r\n       " +
                                            "                                         <img align=\"absbottom\"" +
                                            " alt=\"\" src=\"");
                                    __w.Write(LS.General.PathPrefix());
                                    __w.Write("images/groups.png\" width=\"16\" height=\"16\"/>\r\n             " +
                                            "                           <span style=\"color: black;\">");
                                    __w.Write(LS.Tr.Do("Change team"));
                                    __w.Write("</span>\r\n                                            </li>\r" +
                                            "\n                                        ");
                                }
                            }
                            // Leaders or TicketSLA holders on editable tickets get the SLA entry
                            // with its three choices.
                            if ((LS.User.Current().IsAgent() 
                                        && (isleader 
                                        || LS.User.Current().IsInRole(LS.Enums.Permission.TicketSLA)))) {
                                if (ticketEditable) {
                                    // The SLA entry is written with display: none, so in this view
                                    // it exists in the markup but starts hidden.
                                    __w.Write("\r\n                                            <li class=\"arro" +
                                            "wmenu\" id=\"adjustSLAs\" style=\"position: relative; display: none;" +
                                            "\">\r\n                                                <img align" +
                                            "=\"absbottom\" src=\"");
                                    __w.Write(LS.General.PathPrefix());
                                    __w.Write("images/alarm-clock-select-remain.png\" alt=\"\" width=\"16\" heig" +
                                            "ht=\"16\"/>\r\n                                                <spa" +
                                            "n style=\"color: black;\">");
                                    __w.Write(LS.Tr.Do("Change SLA"));
                                    __w.Write("</span>\r\n                                                <im" +
                                            "g alt=\"\" src=\"");
                                    __w.Write(LS.General.PathPrefix());
                                    __w.Write("images/arrow_right.png\" style=\"opacity: 0.7; position: absolute;" +
                                            "right: 3px;\"/>\r\n                                               " +
                                            " <div style=\"position: absolute; display: none; top: -15px; z-" +
                                            "index: 200;\">\r\n                                             " +
                                            "       <ul style=\"padding: 0px; margin: 0px; border-top: solid" +
                                            " 1px #b6b6b6;\">\r\n                                             " +
                                            "           <li style=\"white-space: nowrap; text-align: left;\"" +
                                            " id=\"increaseslatime\">\r\n                                    " +
                                            "                <img align=\"absbottom\" src=\"");
                                    __w.Write(LS.General.PathPrefix());
                                    __w.Write("images/alarm-clock-select.png\" alt=\"\" width=\"16\" height=\"16\"" +
                                            "/>\r\n                                                            " +
                                            "        <span>");
                                    __w.Write(LS.Tr.Do("Set time left"));
                                    __w.Write("</span>\r\n                                                     " +
                                            "       </li>\r\n                                                 " +
                                            "       <li style=\" white-space: nowrap; text-align: left;\" id=" +
                                            "\"addcustomsla\">\r\n                                           " +
                                            "         <img align=\"absbottom\" src=\"");
                                    __w.Write(LS.General.PathPrefix());
                                    __w.Write("images/alarm-clock--pencil.png\" alt=\"\" width=\"16\" height=\"16\"" +
                                            "/>\r\n                                                            " +
                                            "        <span>");
                                    __w.Write(LS.Tr.Do("Create custom SLA"));
                                    __w.Write("</span>\r\n                                                     " +
                                            "       </li>\r\n                                                 " +
                                            "       <li style=\"white-space: nowrap; text-align: left;\" id=" +
                                            "\"removesla\">\r\n                                              " +
                                            "          <img align=\"absbottom\" src=\"");
                                    __w.Write(LS.General.PathPrefix());
                                    __w.Write("images/alarm-clock--minus.png\" alt=\"\" width=\"16\" height=\"16\"" +
                                            "/>\r\n                                                            " +
                                            "        <span>");
                                    __w.Write(LS.Tr.Do("Remove SLA"));
                                    __w.Write("</span>\r\n                                                     " +
                                            "       </li>\r\n                                                 " +
                                            "   </ul>\r\n                                                    <" +
                                            "/div>\r\n                                            </li>\r\n     " +
                                            "                                   ");
                                }
                            }
                            __w.Write("\r\n                                    </ul>\r\n                        " +
                                    "        </div>\r\n                            </li>\r\n                    " +
                                    "    ");
                        }
                        // Exactly one element with id addccclient is written in this menu. Agents
                        // with TicketCC on an editable ticket get it inside the Users submenu. In
                        // every other case the hidden standalone item below is written, because
                        // the two conditions are exact complements.
                        if ((LS.User.Current().IsAgent() 
                                    && LS.User.Current().IsInRole(LS.Enums.Permission.TicketCC))) {
                            if (ticketEditable) {
                                __w.Write("\r\n                            <li class=\"arrowmenu\" id=\"clientacti" +
                                        "onsmenu\" style=\"position: relative;\">\r\n                         " +
                                        "       <img align=\"absbottom\" src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/userswidget.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n     " +
                                        "                           <span style=\"color: black;\">");
                                __w.Write(LS.Tr.Do("Users"));
                                __w.Write("</span>\r\n                                <img alt=\"\" src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/arrow_right.png\" style=\"opacity: 0.7; position: absolute;ri" +
                                        "ght: 3px;\"/>\r\n                                <div style=\"posi" +
                                        "tion: absolute; display: none; top: -15px; z-index: 200;\">\r\n     " +
                                        "                               <ul style=\"padding: 0px; margin: 0" +
                                        "px; border-top: solid 1px #b6b6b6;\">\r\n                             " +
                                        "           <li style=\"white-space: nowrap; text-align: left;\" id=\"" +
                                        "changeuser\">\r\n                                                <im" +
                                        "g align=\"absbottom\" src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/groups.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n          " +
                                        "                                          <span>");
                                __w.Write(LS.Tr.Do("Change user"));
                                __w.Write("</span>\r\n                                            </li>\r\n  " +
                                        "                                          <li style=\"white-space:" +
                                        " nowrap; text-align: left;\" id=\"edittickclient\">\r\n               " +
                                        "                                 <img align=\"absbottom\" src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/user-edit.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n       " +
                                        "                                                 <span>");
                                __w.Write(LS.Tr.Do("Edit user data"));
                                __w.Write("</span>\r\n                                            </li>\r\n  " +
                                        "                                          <li style=\"white-space:" +
                                        " nowrap; text-align: left;\" id=\"addccclient\">\r\n               " +
                                        "                                 <img align=\"absbottom\" src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/users--plus.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n       " +
                                        "                                                 <span>");
                                __w.Write(LS.Tr.Do("Add CC user(s)"));
                                __w.Write("</span>\r\n                                            </li>\r\n  " +
                                        "                                          <li style=\"white-space:" +
                                        " nowrap; text-align: left;\" id=\"removeccclient\">\r\n              " +
                                        "                                  <img align=\"absbottom\" src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/user-delete.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n       " +
                                        "                                                 <span>");
                                __w.Write(LS.Tr.Do("Remove CC user(s)"));
                                __w.Write("</span>\r\n                                            </li>\r\n" +
                                        "                                         </ul>\r\n                    " +
                                        "            </div>\r\n                            </li>\r\n             " +
                                        "           ");
                            }
                        }
                        // The complement of the Users submenu condition. This version adds the
                        // clientaddaccclient class and a fixed width, and starts hidden.
                        if (((LS.User.Current().IsAgent() == false) 
                                    || ((ticketEditable == false) 
                                    || (LS.User.Current().IsInRole(LS.Enums.Permission.TicketCC) == false)))) {
                            __w.Write("\r\n                            <li style=\"white-space: nowrap; width: 18" +
                                    "5px; text-align: left; display: none;\" id=\"addccclient\" class=\"clientad" +
                                    "daccclient\">\r\n                                <img align=\"absbottom\"" +
                                    " src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/users--plus.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n          " +
                                    "                      <span>");
                            __w.Write(LS.Tr.Do("Add CC user"));
                            __w.Write("</span>\r\n                            </li>\r\n                        ");
                        }
                        // The single-ticket Agents submenu follows the same permission split as
                        // the bulk one, but it also needs an editable ticket.
                        if (LS.User.Current().IsAgent()) {
                            if ((LS.User.Current().IsInRole(LS.Enums.Permission.TicketTransfer) 
                                            || LS.User.Current().IsInRole(LS.Enums.Permission.TicketSubscriptions))) {
                                if (ticketEditable) {
                                    __w.Write("\r\n                                <li class=\"arrowmenu\" id=" +
                                            "\"agentsmenuitem\" style=\"position: relative;\">\r\n            " +
                                            "                        <img align=\"absbottom\" alt=\"\" src=\"");
                                    __w.Write(LS.General.PathPrefix());
                                    __w.Write("images/agent.png\" width=\"16\" height=\"16\"/>\r\n             " +
                                            "                  <span style=\"color: black;\">");
                                    __w.Write(LS.Tr.Do("Agents"));
                                    __w.Write("</span>\r\n                                    <img alt=\"\" sr" +
                                            "c=\"");
                                    __w.Write(LS.General.PathPrefix());
                                    __w.Write("images/arrow_right.png\" style=\"opacity: 0.7; position: absolut" +
                                            "e;right: 3px;\"/>\r\n                                    <div st" +
                                            "yle=\"position: absolute; display: none; top: -15px; z-index: 2" +
                                            "00;\">\r\n                                        <ul style=\"p" +
                                            "adding: 0px; margin: 0px; border-top: solid 1px #b6b6b6;\">\r\n " +
                                            "                                           ");
                                    if (LS.User.Current().IsInRole(LS.Enums.Permission.TicketTransferSelf)) {
                                        __w.Write("\r\n                                                    <l" +
                                                "i id=\"assigntoself\">\r\n                                     " +
                                                "                   <img align=\"absbottom\" src=\"");
                                        __w.Write(LS.General.PathPrefix());
                                        __w.Write("images/user--arrow.png\" alt=\"\" width=\"16\" height=\"16\"/>\r" +
                                                "\n                                                        <s" +
                                                "pan>");
                                        __w.Write(LS.Tr.Do("Assign to me"));
                                        __w.Write("</span>\r\n                                              " +
                                                "      </li>\r\n                                            " +
                                                "    ");
                                    }
                                    // In this view, Assign to agent and Unassign are links to
                                    // HelpdeskActions.aspx with action set to assigntickets or
                                    // unassign. Unassign starts hidden.
                                    if (LS.User.Current().IsInRole(LS.Enums.Permission.TicketTransfer)) {
                                        __w.Write("\r\n                                                    <li" +
                                                " id=\"assign\">\r\n                                          " +
                                                "              <img align=\"absbottom\" src=\"");
                                        __w.Write(LS.General.PathPrefix());
                                        __w.Write("images/user--arrow.png\" alt=\"\" width=\"16\" height=\"16\"/>\r" +
                                                "\n                                                        <s" +
                                                "pan><a href=\"");
                                        __w.Write(LS.General.PathPrefix());
                                        __w.Write("helpdesk/HelpdeskActions.aspx?action=assigntickets\" style=\"" +
                                                "color: #000;\">");
                                        __w.Write(LS.Tr.Do("Assign to agent"));
                                        __w.Write("</a></span>\r\n                                            " +
                                                "        </li>\r\n                                           " +
                                                " <li id=\"unassign\" style=\"display: none;\">\r\n            " +
                                                "                                            <img align=" +
                                                "\"absbottom\" src=\"");
                                        __w.Write(LS.General.PathPrefix());
                                        __w.Write("images/user--minus.png\" alt=\"\" width=\"16\" height=\"16\"/>" +
                                                "\r\n                                                        <" +
                                                "span><a href=\"");
                                        __w.Write(LS.General.PathPrefix());
                                        __w.Write("/helpdesk/HelpdeskActions.aspx?action=unassign\" style=\"col" +
                                                "or: #000;\">");
                                        __w.Write(LS.Tr.Do("Unassign"));
                                        __w.Write("</a></span>\r\n                                            " +
                                                "        </li>\r\n                                           " +
                                                " ");
                                    }
                                    // Subscribe self is shown directly, while the add-subscriber
                                    // submenu with its three data-type kinds starts hidden.
                                    if (LS.User.Current().IsInRole(LS.Enums.Permission.TicketSubscriptions)) {
                                        __w.Write("\r\n                                                    <l" +
                                                "i style=\"white-space: nowrap; width: 185px; text-align: le" +
                                                "ft;\" data-type=\"-1\" class=\"addsubscriber\">\r\n            " +
                                                "                                            <img alt=" +
                                                "\"\" src=\"");
                                        __w.Write(LS.General.PathPrefix());
                                        __w.Write("images/layer--arrow.png\" width=\"16\" height=\"16\"/>\r\n  " +
                                                "                                                      <s" +
                                                "pan>");
                                        __w.Write(LS.Tr.Do("Subscribe self"));
                                        __w.Write("</span>\r\n                                               " +
                                                "     </li>\r\n                                             " +
                                                "       <li class=\"arrowmenu\" id=\"addsubscriber\" style=\"" +
                                                "position: relative; display: none;\">\r\n                     " +
                                                "                       <img align=\"absbottom\" alt=\"\" sr" +
                                                "c=\"");
                                        __w.Write(LS.General.PathPrefix());
                                        __w.Write("images/layer--arrow.png\" width=\"16\" height=\"16\"/>\r\n    " +
                                                "                                                    <span>");
                                        __w.Write(LS.Tr.Do("Add ticket subscriber"));
                                        __w.Write("</span>\r\n                                               " +
                                                "     <img alt=\"\" src=\"");
                                        __w.Write(LS.General.PathPrefix());
                                        __w.Write("images/arrow_right.png\" style=\"opacity: 0.7; position: ab" +
                                                "solute;right: 3px;\"/>\r\n                                   " +
                                                "                 <div style=\"position: absolute; display" +
                                                ": none; top: -15px; z-index: 200;\">\r\n                        " +
                                                "                            <ul style=\"padding: 0px; margi" +
                                                "n: 0px; border-top: solid 1px #b6b6b6;\">\r\n                   " +
                                                "                                         <li style=\"white-" +
                                                "space: nowrap; text-align: left;\" data-type=\"1\" class=\"add" +
                                                "subscriber\">\r\n                                             " +
                                                "               <img alt=\"\" src=\"");
                                        __w.Write(LS.General.PathPrefix());
                                        __w.Write("images/agent.png\" width=\"16\" height=\"16\" align=\"absbottom" +
                                                "\"/>\r\n                                                       " +
                                                "         <span>");
                                        __w.Write(LS.Tr.Do("Secondary agent"));
                                        __w.Write("</span>\r\n                                                " +
                                                "        </li>\r\n                                            " +
                                                "            <li style=\" white-space: nowrap; text-align: le" +
                                                "ft;\" data-type=\"2\" class=\"addsubscriber\">\r\n          " +
                                                "                                                  <img alt" +
                                                "=\"\" src=\"");
                                        __w.Write(LS.General.PathPrefix());
                                        __w.Write("images/note.gif\" width=\"16\" height=\"16\" align=\"absbottom" +
                                                "\"/>\r\n                                                       " +
                                                "         <span>");
                                        __w.Write(LS.Tr.Do("Limited to internal notes"));
                                        __w.Write("</span>\r\n                                                " +
                                                "        </li>\r\n                                            " +
                                                "            <li style=\"white-space: nowrap; text-align: le" +
                                                "ft;\" data-type=\"3\" class=\"addsubscriber\">\r\n          " +
                                                "                                                  <img alt" +
                                                "=\"\" src=\"");
                                        __w.Write(LS.General.PathPrefix());
                                        __w.Write("images/eye.png\" width=\"16\" height=\"16\" align=\"absbottom" +
                                                "\"/>\r\n                                                       " +
                                                "         <span>");
                                        __w.Write(LS.Tr.Do("Can only view ticket"));
                                        __w.Write("</span>\r\n                                                " +
                                                "        </li>\r\n                                            " +
                                                "        </ul>\r\n                                            <" +
                                                "/div>\r\n                                                    <" +
                                                "/li>\r\n                                          ");
                                    }
                                    __w.Write("\r\n                                        </ul>\r\n       " +
                                            "                             </div>\r\n                         " +
                                            "       </li>\r\n                                ");
                                }
                            }
                        }
                        // The single-ticket follow-up submenu uses the same data-length values as
                        // the bulk one, with each label wrapped in an href="#" link.
                        if ((LS.User.Current().IsAgent() 
                                    && LS.User.Current().IsInRole(LS.Enums.Permission.TicketFollowup))) {
                            if (ticketEditable) {
                                __w.Write("\r\n                            <li class=\"arrowmenu\" id=\"addfollow" +
                                        "up\" style=\"position: relative;\">\r\n                          " +
                                        "      <img align=\"absbottom\" alt=\"\" src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/flag.png\" width=\"16\" height=\"16\"/>\r\n                  " +
                                        "          <span style=\"color: black;\">");
                                __w.Write(LS.Tr.Do("Add/edit follow up"));
                                __w.Write("</span>\r\n                                <img alt=\"\" src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/arrow_right.png\" style=\"opacity: 0.7; position: absolute;rig" +
                                        "ht: 3px;\"/>\r\n                                <div style=\"position" +
                                        ": absolute; display: none; top: -15px; z-index: 200;\">\r\n         " +
                                        "                           <ul style=\"padding: 0px; margin: 0px; b" +
                                        "order-top: solid 1px #b6b6b6;\">\r\n                                     " +
                                        "   <li style=\"white-space: nowrap; text-align: left;\" class=\"follow" +
                                        "upedit\" data-length=\"0\">\r\n                                      " +
                                        "      <img align=\"absbottom\" src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/flag_red.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n         " +
                                        "                               <span><a href=\"#\"  style=\"color: #00" +
                                        "0;\">");
                                __w.Write(LS.Tr.Do("Today"));
                                __w.Write("</a></span>\r\n                                            </li>" +
                                        "\r\n                                            <li style=\"white-s" +
                                        "pace: nowrap; text-align: left;\" class=\"followupedit\" data-length=" +
                                        "\"7\">\r\n                                                <img align=" +
                                        "\"absbottom\" src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/flag_orange.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n       " +
                                        "                                         <span><a href=\"#\"  style" +
                                        "=\"color: #000;\">7 ");
                                __w.Write(LS.Tr.Do("days"));
                                __w.Write("</a></span>\r\n                                            </li>\r" +
                                        "\n                                            <li style=\"white-sp" +
                                        "ace: nowrap; text-align: left;\" class=\"followupedit\" data-length=" +
                                        "\"15\">\r\n                                                <img align=" +
                                        "\"absbottom\" src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/flag_yellow.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n        " +
                                        "                                        <span><a href=\"#\"  style=\"" +
                                        "color: #000;\">15 ");
                                __w.Write(LS.Tr.Do("days"));
                                __w.Write("</a></span>\r\n                                            </li>\r" +
                                        "\n                                            <li style=\"white-sp" +
                                        "ace: nowrap; text-align: left;\" class=\"followupedit\" data-length=" +
                                        "\"30\">\r\n                                                <img align=" +
                                        "\"absbottom\" src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/flag_yellow.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n        " +
                                        "                                        <span><a href=\"#\"  style=\"" +
                                        "color: #000;\">30 ");
                                __w.Write(LS.Tr.Do("days"));
                                __w.Write("</a></span>\r\n                                            </li>\r" +
                                        "\n                                            <li style=\"white-sp" +
                                        "ace: nowrap; text-align: left;\" class=\"followupedit\" data-length=" +
                                        "\"-1\">\r\n                                                <img align=" +
                                        "\"absbottom\" src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/flag_blue.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n           " +
                                        "                                 <span><a href=\"#\"  style=\"color:" +
                                        " #000;\">");
                                __w.Write(LS.Tr.Do("No date"));
                                __w.Write("</a></span>\r\n                                            </li>" +
                                        "\r\n                                            <li style=\"white-sp" +
                                        "ace: nowrap; text-align: left;\" class=\"followupedit\" data-length=" +
                                        "\"-2\">\r\n                                                <img align=" +
                                        "\"absbottom\" src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/flag_purple.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n        " +
                                        "                                        <span><a href=\"#\"  style=\"" +
                                        "color: #000;\">");
                                __w.Write(LS.Tr.Do("Custom..."));
                                __w.Write("</a></span>\r\n                                            </li>" +
                                        "\r\n                                            <li style=\"white-sp" +
                                        "ace: nowrap; text-align: left;\" class=\"followupedit\" data-length=" +
                                        "\"-3\">\r\n                                                <img align=" +
                                        "\"absbottom\" src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/flag_grey.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n          " +
                                        "                               <span><a href=\"#\"  style=\"color: #0" +
                                        "00;\">");
                                __w.Write(LS.Tr.Do("Remove follow up"));
                                __w.Write("</a></span>\r\n                                            </li>" +
                                        "\r\n                                         </ul>\r\n               " +
                                        "                 </div>\r\n                            </li>\r\n       " +
                                        "                 ");
                            }
                        }
                        // Agent-only items for one ticket: Add event (needs CalendarEdit) links to
                        // CalendarActions.aspx with action scheduleinfo and tid set to TicketID,
                        // and Add asset links to HelpdeskActions.aspx with action addasset. Both
                        // need an editable ticket.
                        if (LS.User.Current().IsAgent()) {
                            if (LS.User.Current().IsInRole(LS.Enums.Permission.CalendarEdit)) {
                                if (ticketEditable) {
                                    __w.Write("\r\n                                <li id=\"addtask\">\r\n         " +
                                            "                           <img align=\"absbottom\" src=\"");
                                    __w.Write(LS.General.PathPrefix());
                                    __w.Write("images/date.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n        " +
                                            "                        <span><a href=\"");
                                    __w.Write(LS.General.PathPrefix());
                                    __w.Write("Calendar/CalendarActions.aspx?action=scheduleinfo&tid=");
                                    __w.Write(System.Web.HttpUtility.HtmlEncode(TicketID));
                                    __w.Write("\" style=\"color: #000;\">");
                                    __w.Write(LS.Tr.Do("Add event"));
                                    __w.Write("</a></span>\r\n                                </li>\r\n       " +
                                            "                 ");
                                }
                            }
                            if (ticketEditable) {
                                __w.Write("\r\n                            <li id=\"addasset\">\r\n             " +
                                        "                   <img align=\"absbottom\" src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/block--plus.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n     " +
                                        "               <span><a href=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("helpdesk/HelpdeskActions.aspx?action=addasset&tid=");
                                __w.Write(System.Web.HttpUtility.HtmlEncode(TicketID));
                                __w.Write("\" style=\"color: #000;\">");
                                __w.Write(LS.Tr.Do("Add asset"));
                                __w.Write("</a></span>\r\n                            </li>\r\n               " +
                                        "             ");
                            }
                        }
                        // Creating a knowledgebase article from a ticket needs an agent with
                        // EditKB and a session kbcategories map that holds at least one true
                        // value. The ticket must also be editable.
                        if (((LS.User.Current().IsAgent() 
                                    && (LS.User.Current().IsInRole(LS.Enums.Permission.EditKB) 
                                    && (((System.Collections.Generic.Dictionary<int, bool>)(this.Session["kbcategories"]))
                                    .Count > 0))) 
                                    && ((System.Collections.Generic.Dictionary<int, bool>)(this.Session["kbcategories"]))
                                    .ContainsValue(true))) {
                            if (ticketEditable) {
                                __w.Write("\r\n                            <li id=\"addaskbarticle\">\r\n         " +
                                        "                       <img align=\"absbottom\" src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/card--plus.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n    " +
                                        "                            <span style=\"color: black;\">");
                                __w.Write(LS.Tr.Do("Create knowledgebase article"));
                                __w.Write("</span>\r\n                            </li>\r\n                  " +
                                        "      ");
                            }
                        }
                        if ((LS.User.Current().IsAgent() 
                                    && LS.User.Current().IsInRole(LS.Enums.Permission.TicketSpam))) {
                            if (ticketEditable) {
                                // declarespam is offered when ticketData has at least one row and
                                // its first row's spam column is false. With no rows, or with spam
                                // true, undoIgnore is written instead. spam is unboxed straight to
                                // bool, so a DBNull there throws.
                                if ((System.Linq.Enumerable.Any(System.Data.DataTableExtensions.AsEnumerable(ticketData)) 
                                            && ((bool)(ticketData.Rows[0]["spam"]) == false))) {
                                    __w.Write("\r\n                                    <li id=\"declarespam\">\r" +
                                            "\n                                        <img align=\"absbot" +
                                            "tom\" src=\"");
                                    __w.Write(LS.General.PathPrefix());
                                    __w.Write("images/layout_ignore.png\" alt=\"\" width=\"16\" height=\"16\"/" +
                                            ">\r\n                                        <span style=\"colo" +
                                            "r: black;\">");
                                    __w.Write(LS.Tr.Do("Ignore Ticket"));
                                    __w.Write("</span>\r\n                                    </li>\r\n    " +
                                            "                            ");
                                }
                                else {
                                    __w.Write("\r\n                                    <li id=\"undoIgnore\">" +
                                            "\r\n                                        <img align=\"absb" +
                                            "ottom\" src=\"");
                                    __w.Write(LS.General.PathPrefix());
                                    __w.Write("images/layout_enabled.png\" alt=\"\" width=\"16\" height=\"16\"" +
                                            "/>\r\n                                        <span style=\"co" +
                                            "lor: black;\">");
                                    __w.Write(LS.Tr.Do("Undo ignore"));
                                    __w.Write("</span>\r\n                                    </li>\r\n       " +
                                            "                         ");
                                }
                            }
                        }
                        if ((LS.User.Current().IsAgent() 
                                    && LS.User.Current().IsInRole(LS.Enums.Permission.TicketPersonal))) {
                            if (ticketEditable) {
                                __w.Write("\r\n                            <li id=\"setpersonaloff\" style=\"displa" +
                                        "y: none;\">\r\n                                <img align=\"absbott" +
                                        "om\" alt=\"\" src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/user_comment_del.png\" width=\"16\" height=\"16\"/>\r\n          " +
                                        "                      <span>");
                                __w.Write(LS.Tr.Do("Unset personal"));
                                __w.Write("</span>\r\n                            </li>\r\n                   " +
                                        "     ");
                            }
                        }
                        // Merge, duplicate and delete are agent-only and each needs its own
                        // permission plus an editable ticket. Merge also depends on the
                        // allowmerging setting.
                        if (LS.User.Current().IsAgent()) {
                            if ((bool.Parse(hdSettings["allowmerging"].ToString()) 
                                        && LS.User.Current().IsInRole(LS.Enums.Permission.TicketMerge))) {
                                if (ticketEditable) {
                                    __w.Write("\r\n                                <li id=\"merge\">\r\n        " +
                                            "                            <img align=\"absbottom\" src=\"");
                                    __w.Write(LS.General.PathPrefix());
                                    __w.Write("images/arrow-merge.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n  " +
                                            "                          <span><a href=\"#\"  style=\"color: #000;\"" +
                                            ">");
                                    __w.Write(LS.Tr.Do("Merge ticket"));
                                    __w.Write("</a></span>\r\n                                </li>\r\n      " +
                                            "                  ");
                                }
                            }
                            if (LS.User.Current().IsInRole(LS.Enums.Permission.TicketDuplicate)) {
                                if (ticketEditable) {
                                    __w.Write("\r\n                                <li id=\"duplicateticket\">" +
                                            "\r\n                                    <img align=\"absbotto" +
                                            "m\" src=\"");
                                    __w.Write(LS.General.PathPrefix());
                                    __w.Write("images/startnew16_arrow.png\" alt=\"\" width=\"16\" height=\"16" +
                                            "\"/>\r\n                                    <span style=\"color:" +
                                            " black;\">");
                                    __w.Write(LS.Tr.Do("Duplicate ticket"));
                                    __w.Write("</span>\r\n                                </li>\r\n          " +
                                            "                      ");
                                }
                            }
                            if (LS.User.Current().IsInRole(LS.Enums.Permission.TicketDelete)) {
                                if (ticketEditable) {
                                    __w.Write("\r\n                                <li id=\"deleteticket\">\r" +
                                            "\n                                    <img align=\"absbottom" +
                                            "\" alt=\"\" src=\"");
                                    __w.Write(LS.General.PathPrefix());
                                    __w.Write("images/layers-delete.png\" width=\"16\" height=\"16\"/>\r\n     " +
                                            "                               <span>");
                                    __w.Write(LS.Tr.Do("Delete ticket"));
                                    __w.Write("</span>\r\n                                </li>\r\n        " +
                                            "                ");
                                }
                            }
                        }
                        // Print preview is written for every user who gets this Actions menu, with
                        // no permission or editability check.
                        __w.Write("\r\n                        <li id=\"printpreview\">\r\n                     " +
                                "       <img align=\"absbottom\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/printers.png\" alt=\"\" width=\"16\" height=\"16\"/>\r\n            " +
                                "                <span style=\"color: black;\">");
                        __w.Write(LS.Tr.Do("Print preview"));
                        __w.Write("</span>\r\n                        </li>\r\n                    </ul>\r\n  " +
                                "              </div>\r\n                ");
                        // The Close Ticket button needs hasCloseRights. When clientClose is false
                        // it also carries data-needscheck="1", which marks the button for an extra
                        // check before closing.
                        if ((hasCloseRights != false)) {
                            __w.Write("\r\n                    <a href=\"#\" id=\"closeticket2\" class=\"btn\" ");
                            if ((clientClose == false)) {
                                __w.Write("data-needscheck=\"1\"");
                            }
                            __w.Write(" style=\"font-weight: bold; color: #000000; margin-left: 20px;\"><img al" +
                                    "ign=\"absbottom\" alt=\"\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/tick.png\" width=\"16\" height=\"16\"/>&nbsp;");
                            __w.Write(LS.Tr.Do("Close Ticket"));
                            __w.Write("</a>\r\n                ");
                        }
                    }
                    // The Edit button needs an agent with HelpdeskEdit on an editable ticket. The
                    // beingedited span next to it starts hidden.
                    if (((LS.User.Current().IsAgent() != false) 
                                && (LS.User.Current().IsInRole(LS.Enums.Permission.HelpdeskEdit) 
                                && (ticketEditable != false)))) {
                        __w.Write("\r\n            <div style=\"display: inline-block; margin-left: 20px;\"><a cl" +
                                "ass=\"btn\" href=\"#\" id=\"editticketdetails\" style=\"position: static; color" +
                                ": #333333;\"><img alt=\"\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/edit.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;<span>" +
                                "");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Edit")));
                        __w.Write("</span></a><span id=\"beingedited\" style=\"display: none;\"></span></div>\r\n  " +
                                "          ");
                    }
                    if (LS.User.Current().IsAgent()) {
                        if ((ticketEditable != false)) {
                            __w.Write("\r\n                <div id=\"singlefollowup\" title=\"Follow up\" style=" +
                                    "\"display: ");
                            // singleticket[0] is either empty or a days|colour pair. When it is
                            // empty, the follow-up block is hidden and no flag icon or label is
                            // written.
                            __w.Write((((singleticket[0] != "")? "inline-block" : "none")));
                            __w.Write("; border-radius: 2px; margin-left: 20px;\">\r\n                    <a s" +
                                    "tyle=\"font-weight: bold;\" class=\"btn\">\r\n                        ");
                            if ((singleticket[0] != "")) {
                                __w.Write("\r\n                            <img align=\"absbottom\" src=\"");
                                __w.Write(LS.General.PathPrefix());
                                __w.Write("images/flag_");
                                // The part after the bar names the flag image. For example,
                                // "7|orange" gives images/flag_orange.png.
                                __w.Write(singleticket[0].Split(new char[] {
                                                '|'})[1]);
                                __w.Write(".png\" alt=\"\" width=\"16\" height=\"16\"/>&nbsp;");
                                __w.Write(LS.Tr.Do("Follow up"));
                                // For the colour blue, no suffix is added. For other colours, a
                                // days part of "0" appends the LS.Tr.Do("today") result, and any
                                // other value appends that number followed by the LS.Tr.Do("days")
                                // result. For example, "7|orange" yields the follow-up text, then
                                // ": 7 " and the days text, while "0|red" yields ": " and the
                                // today text.
                                __w.Write((((singleticket[0].Split(new char[] {
                                                    '|'})[1] != "blue")? (": " + (((singleticket[0].Split(new char[] {
                                                    '|'})[0] != "0")? (singleticket[0].Split(new char[] {
                                                        '|'})[0] + (" " + LS.Tr.Do("days"))) : LS.Tr.Do("today")))) : "")));
                                __w.Write("\r\n                            &nbsp;▾\r\n                        ");
                            }
                            __w.Write("\r\n                    </a>\r\n                </div>\r\n                <div " +
                                    "id=\"singleslastatus\" style=\"display:inline-block; border-radius: 2px; m" +
                                    "argin-left: 15px;\">\r\n                    <span>");
                            // singleticket[1] is written as-is into the SLA status span beside the
                            // follow-up block.
                            __w.Write(singleticket[1]);
                            __w.Write("</span>\r\n                </div>\r\n            ");
                        }
                    }
                    __w.Write("\r\n        </div>\r\n        ");
                }
            }
            // On tabid -3 an empty kbtitle div is written. On the dashboard (-4), agents get an
            // Add Widgets link and an empty testdialog container instead.
            if ((this.tabid == -3)) {
                __w.Write("\r\n            <div id=\"kbtitle\" style=\"font-weight: bold; margin-left: 10px; " +
                        "margin-top: 5px; display: inline-block\" data-cy=\"knowledgebase-allcategories\">" +
                        "</div>\r\n        ");
            }
            else {
                if (((this.tabid == -4) 
                            && LS.User.Current().IsAgent())) {
                    __w.Write("\r\n            <span class=\"sml\" style=\"margin-left: 5px; float: left;\">" +
                            "\r\n                <a href=\"#\" id=\"addc\" style=\"cursor: pointer;\"><img al" +
                            "t=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/plus.png\" width=\"11\" height=\"11\" />&nbsp;");
                    __w.Write(LS.Tr.Do("Add Widgets"));
                    __w.Write("</a>\r\n            </span>\r\n            <div id=\"testdialog\"></div>\r\n            " +
                            "\r\n        ");
                }
            }
            // Ends the top bar. Everything before this line belongs to the fast-actions area.
            __w.Write("\r\n    </div>\r\n\r\n    <!--  END TOP BAR -->\r\n    \r\n    ");
            // The left menu uses the same tabid and filterid test as the New ticket button. Filter
            // views get the filter panel, tabid -3 gets knowledgebase search and categories, tabid
            // below -4 or equal to 0 gets a related-articles list, and other ticket tabs get an
            // empty placeholder table.
            if (((tabid > -4) 
                        || (filterid > -99999))) {
                __w.Write("\r\n        <div id=\"hdMenuLeft\">\r\n            ");
                if ((filterid > -99999)) {
                    __w.Write("\r\n                <table id=\"configtable\" style=\"width: 100%; z-index: 105;\"" +
                            ">\r\n                    ");
                    // hasdemotickets adds a Demo data row whose body is produced by Server.Execute
                    // on HelpdeskSetupActions.aspx with action deletedemodatadisplay and config
                    // -1. When that row is present, the Ticket filters header also gets a top
                    // border.
                    if (hasdemotickets) {
                        __w.Write("\r\n                        <tr>\r\n                            <td class=\"conf" +
                                "igcategory\" id=\"demodata\" style=\"border-bottom:1px solid #b6b6b6; cursor: " +
                                "pointer;\">\r\n                                <div style=\"float: left;\">");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Demo data")));
                        __w.Write("&nbsp;</div>\r\n                                &nbsp;\r\n                            " +
                                "    <img style=\"width: 16px; height: 16px;\" alt=\"\" align=\"absbottom\" src" +
                                "=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/lightbulb.png\" />\r\n                                <span style=\"f" +
                                "loat: right;\" class=\"unicodefont active\">▾</span>\r\n                       " +
                                "     </td>\r\n                        </tr>\r\n                        <tr cl" +
                                "ass=\"demodatamsg\">\r\n                            <td>\r\n               " +
                                "                 ");
                        // Server.Execute runs the given page inside the current request. The path
                        // is built from PathPrefix, so that prefix must yield a path the server
                        // can resolve within this application.
                        this.Server.Execute((LS.General.PathPrefix() 
                                        + "configuration/HelpdeskSetup/HelpdeskSetupActions.aspx?action=deletedemodatadi" +
                                        "splay&config=-1"));
                        __w.Write("\r\n                            </td>\r\n                        </tr>\r\n   " +
                                "                 ");
                    }
                    __w.Write("\r\n                    <tr>\r\n                        <td class=\"configcat" +
                            "egory\" id=\"ticketfiltermenu\" style=\"border-bottom:1px solid #b6b6b6; cursor" +
                            ": pointer;");
                    if (hasdemotickets) {
                        __w.Write("border-top:1px solid #b6b6b6;");
                    }
                    __w.Write("\">\r\n                            <div style=\"float: left; width: 81px;\">");
                    __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Ticket filters")));
                    __w.Write("&nbsp;</div><span style=\"float: right;\" class=\"unicodefont\">▴</span>\r\n         " +
                            "               </td>\r\n                    </tr>\r\n                    <tr>" +
                            "\r\n                        <td>\r\n                            <table>\r\n     " +
                            "                           <tr>\r\n                                    <td><a href=\"#\" id=\"executefilters\" cl" +
                            "ass=\"btn\" style=\"color: #333333; text-decoration: none; margin-left: 5px; ma" +
                            "rgin-top: 5px;\" disabled=\"disabled\" title=\"");
                    // Apply filter starts with the disabled attribute, and Clear filter sits
                    // beside it with only an icon.
                    __w.Write(LS.Tr.Do("Apply filter"));
                    __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/lightning.png\" alt=\"\">");
                    __w.Write(LS.Tr.Do("Apply filter"));
                    __w.Write("</a></td>\r\n                                    <td><a href=\"#\" id=\"clearfil" +
                            "ters\" class=\"btn\" style=\"color: #333333; text-decoration: none; margin-left: " +
                            "2px; margin-top: 5px; height: 16px; padding-top: 4px;padding: 4px 4px;\" title=" +
                            "\"");
                    __w.Write(LS.Tr.Do("Clear filter"));
                    __w.Write("\"><img width=\"14\" height=\"14\" align=\"absbottom\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/minus16.png\" alt=\"\"></a></td>\r\n                                    <t" +
                            "d>");
                    // Only agents get the Save filter button, in the third cell of the button row.
                    if (LS.User.Current().IsAgent()) {
                        __w.Write("<a class=\"btn\" style=\"float: right; font-weight: normal; color: #333333; " +
                                "text-decoration: none; margin-left: 2px; margin-top: 5px;padding: 4px 4px;\" " +
                                "href=\"#\" id=\"addcustomfilter\" title=\"");
                        __w.Write(LS.Tr.Do("Save filter"));
                        __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/save.png\" alt=\"\"></a>");
                    }
                    __w.Write("</td>\r\n                                </tr>\r\n                            </tabl" +
                            "e>\r\n                        </td>\r\n                    </tr>\r\n               " +
                            "     ");
                    // Agents also get a Select columns button whose counter starts at 0.
                    if (LS.User.Current().IsAgent()) {
                        __w.Write("\r\n                        <tr>\r\n                            <td>\r\n        " +
                                "                        <table>\r\n                                    <tr>" +
                                "\r\n                                        <td>\r\n                          " +
                                "                  <a href=\"#\" id=\"showncustomfields\" class=\"btn\" style=\"c" +
                                "olor: #333333; text-decoration: none; margin-left:5px; margin-top: 5px; margi" +
                                "n-bottom: 5px; max-width: 170px; white-space: normal;\"><img width=\"8\" height" +
                                "=\"16\" align=\"absbottom\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/layout.png\" alt=\"\"> <img width=\"8\" height=\"16\" align=\"absbottom" +
                                "\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/customfields.png\" alt=\"\">&nbsp;");
                        __w.Write(LS.Tr.Do("Select columns"));
                        __w.Write("&nbsp;(<span>0</span>)</a>\r\n                                        </td>" +
                                "\r\n                                    </tr>\r\n                               " +
                                " </table>\r\n                            </td>\r\n                        </tr" +
                                ">\r\n                    ");
                    }
                    // The filter panel scrolls on its own inside a 215px-wide, full-height div,
                    // separately from the page content.
                    __w.Write("\r\n            </table>\r\n            <div style=\"overflow-y: auto; overflo" +
                            "w-x: hidden; height: 100%; width: 215px; float: left;\" id=\"filtersdiv\">\r\n      " +
                            "          <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r" +
                            "\n                        <tr style=\"margin-top: 10px;\">\r\n                  " +
                            "          <td>\r\n                                <input type=\"hidden\" id=\"ticke" +
                            "tFilter\" style=\"width: 170px;\" placeholder=\"");
                    __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Search")));
                    __w.Write("...\" autocomplete=\"off\"/>\r\n                                <dl id=\"ticketfilters" +
                            "\" style=\"width: 200px;\">\r\n                                    <dt class=\"fil" +
                            "tercategory\" unselectable=\"on\">\r\n                                        ");
                    __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Search")));
                    __w.Write("&nbsp;     \r\n                                        <img class=\"infoImageBall" +
                            "oon\" style=\"cursor: help; margin-right-left: 5px; margin-top: 3px;\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    // The rel attribute starts with a literal 1 followed directly by the
                    // LS.Tr.Do("search_help") result, with no separator between them.
                    __w.Write("images/unknown16.png\" width=\"12\" height=\"12\" rel=\"1");
                    __w.Write(LS.Tr.Do("search_help"));
                    __w.Write("\"/>\r\n                                        <img class=\"infoImageBalloon buildinginde" +
                            "x\" width=\"12\" height=\"12\" alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/sign_error.png\" style=\"cursor: help; margin-left: 5px; margin-top: 3px;" +
                            " ");
                    // The indexing warning icon is hidden when Application["BuildingIndex"] is
                    // missing or false. A value that is present is unboxed to bool.
                    if (((this.Application["BuildingIndex"] == null) 
                                || ((bool)(this.Application["BuildingIndex"]) == false))) {
                        __w.Write(" display: none;");
                    }
                    __w.Write("\" rel=\"1");
                    // The warning's text depends on the HdUpdateThread app setting being exactly
                    // "1". Any other value, including a missing key, selects the indexing-off
                    // text.
                    __w.Write((((System.Configuration.ConfigurationManager.AppSettings["HdUpdateThread"] == "1")? "Busy indexing tickets" : "Ticket indexing is turned off")));
                    __w.Write(".\">\r\n                                        <span class=\"");
                    // filteritems holds one flag per section: 10 for search, 0 for date, 1 status,
                    // 2 type, 3 priority, 4 team, 5 agent, 6 user and 7 source. The follow-up and
                    // Other sections further down reuse index 0. A false entry marks the section
                    // collapsed and hides its dd.
                    if ((filteritems[10] == false)) {
                        __w.Write("collapsed ");
                    }
                    __w.Write("unicodefont\">&#x25B");
                    // The arrow is built as a character reference: &#x25BE; (▾) when the section
                    // is open and &#x25B4; (▴) when it is collapsed.
                    __w.Write((filteritems[10]? "E" : "4"));
                    __w.Write(";</span>\r\n                                    </dt>\r\n                        " +
                            "            <dd ");
                    if ((filteritems[10] == false)) {
                        __w.Write("style=\"display: none;\"");
                    }
                    __w.Write(">\r\n                                        <div style=\"position: relative;" +
                            "\">\r\n                                            <input type=\"text\" id=\"ticket" +
                            "searchleft\" placeholder=\"");
                    __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Search")));
                    __w.Write("...\" style=\"width: 170px; margin-left: 5px; font-size: 13px; padding-right: " +
                            "5px; height: 22px; padding-left: 5px;\" class=\"stylish\"/>\r\n                     " +
                            "       <label id=\"ticketsearcherr\" style=\"display: none; padding: 3px 5px; col" +
                            "or: #ff0000; position: absolute; top: 23px; left: 30px; background-color: #ffffff" +
                            "; border: solid 1px #cccccc; border-radius: 3px; box-shadow: 1px 1px 1px #aaa; w" +
                            "idth: 132px; font-weight: 100;\">");
                    __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Empty")));
                    __w.Write("!</label>\r\n                                        </div>\r\n              " +
                            "                      </dd>\r\n                                    <dt class=" +
                            "\"filtercategory\" unselectable=\"on\">");
                    __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Date filter")));
                    __w.Write("&nbsp;<span class=\"");
                    if ((filteritems[0] == false)) {
                        __w.Write("collapsed ");
                    }
                    __w.Write(" unicodefont\">&#x25B");
                    __w.Write((filteritems[0]? "E" : "4"));
                    __w.Write(";</span><a href=\"#\" data-sel=\"0\" class=\"filterselectall\" ");
                    // The select-all link gets display: block only for an open section. Collapsed
                    // sections leave it to the stylesheet.
                    if ((filteritems[0] != false)) {
                        __w.Write("style=\"display: block;\"");
                    }
                    __w.Write(" title=\"");
                    __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Select all")));
                    __w.Write("\"><img alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/tick.png\" width=\"14\" height=\"14\"/></a><div style=\"position: relative;" +
                            "\"><img alt=\"\" class=\"filtercatfilled\" style=\"display: none;\" width=\"8\" hei" +
                            "ght=\"8\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/asterisk_y.png\" title=\"");
                    __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Has some filters")));
                    __w.Write("\"/></div></dt>\r\n                                    <dd ");
                    if ((filteritems[0] == false)) {
                        __w.Write("style=\"display: none;\"");
                    }
                    __w.Write(" id=\"datefilterdd\">\r\n                                        <div>\r\n     " +
                            "                                       <table style=\"margin: 5px;\">\r\n         " +
                            "                                       <tr>\r\n                                 " +
                            "                   <td><label for=\"datefromon\" style=\"width: 100%;\">");
                    __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("From")));
                    __w.Write(":&nbsp;</label></td>\r\n                                                    <td>" +
                            "<input type=\"checkbox\" id=\"datefromon\" name=\"datefromon\"/></td>\r\n               " +
                            "                                     <td><input type=\"text\" autocomplete=\"of" +
                            "f\" id=\"datefromfilter\" name=\"datefromfilter\" class=\"datepicker stylish\" sty" +
                            "le=\"width: 100px;\"/></td>\r\n                                                </" +
                            "tr>\r\n                                                <tr>\r\n                   " +
                            "                                 <td><label for=\"datetoon\" style=\"width: 1" +
                            "00%;\">");
                    __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("To")));
                    __w.Write(":</label></td>\r\n                                                    <td><inpu" +
                            "t type=\"checkbox\" id=\"datetoon\" name=\"datetoon\"/></td>\r\n                      " +
                            "                              <td><input type=\"text\" autocomplete=\"off\" " +
                            "id=\"datetofilter\" name=\"datetofilter\" class=\"datepicker stylish\" style=\"widt" +
                            "h: 100px;\" value=\"");
                    // The To date defaults to the current time formatted with the user's
                    // DateFormat. If that format string makes ToString throw, the empty catch
                    // leaves the value attribute empty and rendering carries on.
                    try {
                        __w.Write(System.Web.HttpUtility.HtmlEncode(System.DateTime.Now.ToString(LS.User.Current().DateFormat)));
                    }
                    catch {
                    }
                    __w.Write("\"/></td>\r\n                                                </tr>\r\n             " +
                            "                               </table>\r\n                                     " +
                            "   </div>\r\n                                    </dd>\r\n                       " +
                            "             <dt class=\"filtercategory\" unselectable=\"on\">\r\n                 " +
                            "                       ");
                    __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Status")));
                    __w.Write("&nbsp;\r\n                                        <span class=\"");
                    if ((filteritems[1] == false)) {
                        __w.Write("collapsed ");
                    }
                    __w.Write("unicodefont\">&#x25B");
                    __w.Write((filteritems[1]? "E" : "4"));
                    __w.Write(";</span>\r\n                                        <a href=\"#\" data-sel=" +
                            "\"0\" class=\"filterselectall\" ");
                    if ((filteritems[1] != false)) {
                        __w.Write("style=\"display: block;\"");
                    }
                    __w.Write(" title=\"");
                    __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Select all")));
                    __w.Write("\"><img alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/tick.png\" width=\"14\" height=\"14\"/></a>\r\n                            " +
                            "            <div style=\"position: relative;\"><img class=\"filtercatfilled\" sty" +
                            "le=\"display: none;\" width=\"8\" height=\"8\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/asterisk_y.png\" title=\"");
                    __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Has some filters")));
                    __w.Write("\"/></div>\r\n                                    </dt>\r\n                        " +
                            "            <dd  ");
                    if ((filteritems[1] == false)) {
                        __w.Write("style=\"display: none;\"");
                    }
                    __w.Write(">\r\n                                        <table id=\"statusfilters\" cellspac" +
                            "ing=\"0\" cellpadding=\"1\">\r\n                                            ");
                    foreach (LS.Models.Helpdesk.State s in ticketstates.Values) {
                        // Agents see every state. Other users see only states whose ReplacementID
                        // is 0, the same rule the type list below applies.
                        if (((LS.User.Current().IsAgent() != false) 
                                    || (s.ReplacementID == 0))) {
                            __w.Write("\r\n                                                    <tr data-id=\"" +
                                    "");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(s.StateID));
                            __w.Write("\">\r\n                                                        <td valign=" +
                                    "\"top\"><input type=\"checkbox\" id=\"status");
                            // Each state's id is used three times, for the checkbox id, its name
                            // and the label's for, so clicking the label toggles the matching
                            // checkbox.
                            __w.Write(System.Web.HttpUtility.HtmlEncode(s.StateID));
                            __w.Write("\" name=\"status");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(s.StateID));
                            __w.Write("\"/></td>\r\n                                                        <" +
                                    "td valign=\"top\"><label for=\"status");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(s.StateID));
                            __w.Write("\"><span class=\"ticketstate\" style=\"");
                            __w.Write(LS.WS.HelpdeskActions.GetStateStyle(s.StateID.ToString(), null));
                            __w.Write(";  \" title=\"");
                            // The title shows the stored Name, while the visible text shows the
                            // translation for the user's language, so hovering can reveal a
                            // different wording.
                            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.UCaseFirst(s.Name)));
                            __w.Write("\"><p style=\"text-overflow: ellipsis; overflow:hidden;max-width: 130px;" +
                                    " padding:0;margin:0;\">");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.UCaseFirst(s.GetNameTranslation(LS.User.Current().Lang))));
                            __w.Write("</p></span></label></td>\r\n                                          " +
                                    "          </tr>  \r\n                                                " +
                                    "");
                        }
                    }
                    __w.Write("\r\n                                        </table>\r\n                        " +
                            "            </dd>\r\n                                    <dt class=\"filterc" +
                            "ategory\" unselectable=\"on\">");
                    __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Type")));
                    __w.Write("&nbsp;<span class=\"");
                    if ((filteritems[2] == false)) {
                        __w.Write("collapsed ");
                    }
                    __w.Write(" unicodefont\">&#x25B");
                    __w.Write((filteritems[2]? "E" : "4"));
                    __w.Write(";</span><a href=\"#\" data-sel=\"0\" class=\"filterselectall\" ");
                    if ((filteritems[2] != false)) {
                        __w.Write("style=\"display: block;\"");
                    }
                    __w.Write(" title=\"");
                    __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Select all")));
                    __w.Write("\"><img alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/tick.png\" width=\"14\" height=\"14\"/></a><div style=\"position: relative;" +
                            "\"><img alt=\"\" class=\"filtercatfilled\" style=\"display: none;\" width=\"8\" heigh" +
                            "t=\"8\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/asterisk_y.png\" title=\"");
                    __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Has some filters")));
                    __w.Write("\"/></div></dt>\r\n                                    <dd ");
                    if ((filteritems[2] == false)) {
                        __w.Write("style=\"display: none;\"");
                    }
                    __w.Write(">\r\n                                        <table id=\"typefilters\" cellspacin" +
                            "g=\"0\" cellpadding=\"1\">\r\n                                            ");
                    // Types come from filteredtickettypes rather than from a full type list, and
                    // non-agents again see only those with ReplacementID 0.
                    foreach (LS.Models.Helpdesk.TicketType t in filteredtickettypes.Values) {
                        if (((LS.User.Current().IsAgent() != false) 
                                    || (t.ReplacementID == 0))) {
                            __w.Write("\r\n                                                    <tr data-id=\"" +
                                    "");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(t.TicketTypeID));
                            __w.Write("\">\r\n                                                        <td valign" +
                                    "=\"top\"><input type=\"checkbox\" id=\"type");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(t.TicketTypeID));
                            __w.Write("\" name=\"type");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(t.TicketTypeID));
                            __w.Write("\"/></td>\r\n                                                        <td" +
                                    " valign=\"top\"><label style=\"font-weight: bold;white-space: nowrap;overfl" +
                                    "ow: hidden;text-overflow: ellipsis;width: 144px;\" for=\"type");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(t.TicketTypeID));
                            __w.Write("\" title=\"");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.UCaseFirst(t.GetNameTranslation(LS.User.Current().Lang))));
                            __w.Write("\"><img align=\"absbottom\" alt=\"\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("helpdesk/icons/");
                            // The type icon file name is HTML-encoded and placed under
                            // helpdesk/icons/.
                            __w.Write(System.Web.HttpUtility.HtmlEncode(t.Icon));
                            __w.Write("\" width=\"16\" height=\"16\"/>&nbsp;");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.UCaseFirst(t.GetNameTranslation(LS.User.Current().Lang))));
                            __w.Write("</label></td>\r\n                                                    </tr>  \r\n " +
                                    "                                               ");
                        }
                    }
                    __w.Write("\r\n                                        </table>\r\n                       " +
                            "     </dd>\r\n                                    ");
                    // The priority, team, agent, user and source sections are written only for
                    // agents.
                    if (LS.User.Current().IsAgent()) {
                        __w.Write("\r\n                                        <dt class=\"filtercategory\" un" +
                                "selectable=\"on\">");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Priority")));
                        __w.Write("&nbsp;<span class=\"");
                        if ((filteritems[3] == false)) {
                            __w.Write("collapsed ");
                        }
                        __w.Write(" unicodefont\">&#x25B");
                        __w.Write((filteritems[3]? "E" : "4"));
                        __w.Write(";</span><a href=\"#\" data-sel=\"0\" class=\"filterselectall\" ");
                        if ((filteritems[3] != false)) {
                            __w.Write("style=\"display: block;\"");
                        }
                        __w.Write(" title=\"");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Select all")));
                        __w.Write("\"><img alt=\"\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/tick.png\" width=\"14\" height=\"14\"/></a><div style=\"position: rela" +
                                "tive;\"><img class=\"filtercatfilled\" style=\"display: none;\" width=\"8\" heigh" +
                                "t=\"8\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/asterisk_y.png\" title=\"");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Has some filters")));
                        __w.Write("\"/></div></dt>\r\n                                        <dd ");
                        if ((filteritems[3] == false)) {
                            __w.Write("style=\"display: none;\"");
                        }
                        __w.Write(">\r\n                                            <table id=\"priorityfilters\"" +
                                " cellspacing=\"0\" cellpadding=\"1\">\r\n                                     " +
                                "           ");
                        foreach (LS.Models.Helpdesk.Priority p in priorities.Values) {
                            __w.Write("\r\n                                                    <tr data-id=\"" +
                                    "");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(p.PriorityID));
                            __w.Write("\">\r\n                                                        <td valign" +
                                    "=\"top\"><input type=\"checkbox\" id=\"priority");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(p.PriorityID));
                            __w.Write("\" name=\"priority");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(p.PriorityID));
                            __w.Write("\"/></td>\r\n                                                        <td" +
                                    " valign=\"top\"><label for=\"priority");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(p.PriorityID));
                            __w.Write("\" ><span class=\"ticketpriority\" style=\"");
                            // Priority styling comes from GetPriorityStyle, and the fixed overflow
                            // and max-width rules are appended after it in the same style
                            // attribute.
                            __w.Write(LS.WS.HelpdeskActions.GetPriorityStyle(p.PriorityID.ToString(), null));
                            __w.Write(" overflow: hidden;max-width: 140px;float: left;\" title=\"");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.UCaseFirst(p.GetNameTranslation(LS.User.Current().Lang))));
                            __w.Write("\">");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.UCaseFirst(p.GetNameTranslation(LS.User.Current().Lang))));
                            __w.Write("</span></label></td>\r\n                                              " +
                                    "      </tr>  \r\n                                                " +
                                    "");
                        }
                        __w.Write("\r\n                                            </table>\r\n                " +
                                "                        </dd>\r\n                                    \r\n  " +
                                "                                      <dt class=\"filtercategory\" unselect" +
                                "able=\"on\">");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Agentteam")));
                        __w.Write("&nbsp;<span class=\"");
                        if ((filteritems[4] == false)) {
                            __w.Write("collapsed ");
                        }
                        __w.Write(" unicodefont\">&#x25B");
                        __w.Write((filteritems[4]? "E" : "4"));
                        __w.Write(";</span><a href=\"#\" data-sel=\"0\" class=\"filterselectall\" ");
                        if ((filteritems[4] != false)) {
                            __w.Write("style=\"display: block;\"");
                        }
                        __w.Write(" title=\"");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Select all")));
                        __w.Write("\"><img alt=\"\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/tick.png\" width=\"14\" height=\"14\"/></a><div style=\"position: rela" +
                                "tive;\"><img alt=\"\" class=\"filtercatfilled\" style=\"display: none;\" width=\"8\"" +
                                " height=\"8\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/asterisk_y.png\" title=\"");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Has some filters")));
                        __w.Write("\"/></div></dt>\r\n                                        <dd ");
                        if ((filteritems[4] == false)) {
                            __w.Write("style=\"display: none;\"");
                        }
                        __w.Write(">\r\n                                            <table id=\"teamfilters\" cel" +
                                "lspacing=\"0\" cellpadding=\"1\">\r\n                                        " +
                                "        ");
                        foreach (LS.Models.Helpdesk.Team t in teams.Values) {
                            __w.Write("\r\n                                                    <tr data-id=\"" +
                                    "");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(t.TeamID));
                            __w.Write("\">\r\n                                                        <td valign" +
                                    "=\"top\"><input type=\"checkbox\" id=\"team");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(t.TeamID));
                            __w.Write("\" name=\"team");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(t.TeamID));
                            __w.Write("\"/></td>\r\n                                                        <td" +
                                    " valign=\"top\"><label style=\"color: ");
                            // Each team label is coloured with the team's own HTML-encoded Color
                            // value.
                            __w.Write(System.Web.HttpUtility.HtmlEncode(t.Color));
                            __w.Write(";text-overflow: ellipsis;overflow: hidden;max-width: 140px;display: block" +
                                    ";white-space:nowrap;\" for=\"team");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(t.TeamID));
                            __w.Write("\" title=\"");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.UCaseFirst(t.GetNameTranslation(LS.User.Current().Lang))));
                            __w.Write("\">");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.UCaseFirst(t.GetNameTranslation(LS.User.Current().Lang))));
                            __w.Write("</label></td>\r\n                                                    </tr> " +
                                    " \r\n                                                ");
                        }
                        __w.Write("\r\n                                            </table>\r\n                " +
                                "                        </dd>\r\n                                        <dt" +
                                " class=\"filtercategory\" unselectable=\"on\">");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Agent")));
                        __w.Write("&nbsp;<span class=\"");
                        if ((filteritems[5] == false)) {
                            __w.Write("collapsed ");
                        }
                        __w.Write(" unicodefont\">&#x25B");
                        __w.Write((filteritems[5]? "E" : "4"));
                        __w.Write(";</span><div style=\"position: relative;\"><img class=\"filtercatfilled\" sty" +
                                "le=\"display: none;\" width=\"8\" height=\"8\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/asterisk_y.png\" title=\"");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Has some filters")));
                        __w.Write("\"/></div></dt>\r\n                                        <dd ");
                        if ((filteritems[5] == false)) {
                            __w.Write("style=\"display: none;\"");
                        }
                        __w.Write(">\r\n                                            <ul id=\"agentfilters\"></ul" +
                                ">\r\n                                            <input type=\"text\" id=\"add" +
                                "agentfilter\" name=\"addagentfilter\" placeholder=\"");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Search")));
                        __w.Write("...\" autocomplete=\"off\" style=\"width: 150px;margin-left: 6px\" class=\"styli" +
                                "sh\"/>\r\n                                            <img id=\"clearagentfilter" +
                                "\" style=\"opacity: 0.5; cursor: pointer\" alt=\"\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/minus.png\"/>\r\n                                            <div style" +
                                "=\"position: relative;\">\r\n                                                <ul" +
                                " id=\"agentslist\" style=\"width: 170px;\">\r\n                                  " +
                                "                  ");
                        // Agent names from agents are written into agentslist. The clientslist for
                        // users is written empty.
                        foreach (LS.Models.Helpdesk.Agent a in agents.Values) {
                            __w.Write("\r\n                                                        <li>");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(a.Client.Name));
                            __w.Write("</li>  \r\n                                                    ");
                        }
                        __w.Write("\r\n                                                </ul>\r\n                 " +
                                "                           </div>\r\n                                        <" +
                                "/dd>\r\n                                        <dt class=\"filtercategory\" " +
                                "unselectable=\"on\">");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("User")));
                        __w.Write("&nbsp;<span class=\"");
                        if ((filteritems[6] == false)) {
                            __w.Write("collapsed ");
                        }
                        __w.Write(" unicodefont\">&#x25B");
                        __w.Write((filteritems[6]? "E" : "4"));
                        __w.Write(";</span><div style=\"position: relative;\"><img class=\"filtercatfilled\" sty" +
                                "le=\"display: none;\" width=\"8\" height=\"8\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/asterisk_y.png\" title=\"");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Has some filters")));
                        __w.Write("\"/></div></dt>\r\n                                        <dd ");
                        if ((filteritems[6] == false)) {
                            __w.Write("style=\"display: none;\"");
                        }
                        __w.Write(">\r\n                                            <ul id=\"clientfilters\"></u" +
                                "l>\r\n                                            <input type=\"text\" id=\"ad" +
                                "dclientfilter\" name=\"addclientfilter\" placeholder=\"");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Search")));
                        __w.Write("...\" autocomplete=\"off\" style=\"width: 150px;margin-left: 6px;\" class=\"s" +
                                "tylish\"/>\r\n                                            <img id=\"clearclientf" +
                                "ilter\" style=\"opacity: 0.5;  cursor: pointer\" alt=\"\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/minus.png\"/>\r\n                                            <div styl" +
                                "e=\"position: relative;\">\r\n                                               " +
                                " <ul id=\"clientslist\" style=\"width: 170px;\">\r\n                             " +
                                "                   </ul>\r\n                                            </d" +
                                "iv>\r\n                                        </dd>\r\n                       " +
                                "             \r\n                                        <dt class=\"fil" +
                                "tercategory\" unselectable=\"on\">");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Source")));
                        __w.Write("&nbsp;<span class=\"");
                        if ((filteritems[7] == false)) {
                            __w.Write("collapsed ");
                        }
                        __w.Write(" unicodefont\">&#x25B");
                        __w.Write((filteritems[7]? "E" : "4"));
                        __w.Write(";</span><a href=\"#\" data-sel=\"0\" class=\"filterselectall\" ");
                        if ((filteritems[7] != false)) {
                            __w.Write("style=\"display: block;\"");
                        }
                        __w.Write(" title=\"");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Select all")));
                        __w.Write("\"><img alt=\"\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/tick.png\" width=\"14\" height=\"14\"/></a><div style=\"position: rela" +
                                "tive;\"><img class=\"filtercatfilled\" style=\"display: none;\" width=\"8\" heigh" +
                                "t=\"8\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/asterisk_y.png\" title=\"");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Has some filters")));
                        __w.Write("\"/></div></dt>\r\n                                        <dd ");
                        if ((filteritems[7] == false)) {
                            __w.Write("style=\"display: none;\"");
                        }
                        __w.Write(">\r\n                                            <ul id=\"sourcefilters\">\r" +
                                "\n                                                ");
                        // One checkbox is written per source in hdsource. Source names come from
                        // GetNameTranslation(null) rather than the user's language.
                        foreach (LS.Models.Helpdesk.HDSource hds in hdsource.Values) {
                            __w.Write("\r\n                                                    <li data-id=\"" +
                                    "");
                            __w.Write(hds.SourceID);
                            __w.Write("\"><label><input type=\"checkbox\" id=\"source");
                            __w.Write(hds.SourceID);
                            __w.Write("\" name=\"source");
                            __w.Write(hds.SourceID);
                            __w.Write("\"/><img align=\"absbottom\" alt=\"\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("helpdesk/icons/");
                            __w.Write(hds.Icon);
                            __w.Write("\" width=\"16\" height=\"16\"/>&nbsp;");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.UCaseFirst(hds.GetNameTranslation(null))));
                            __w.Write("</label></li>   \r\n                                                ");
                        }
                        __w.Write("\r\n                                            </ul>\r\n                 " +
                                "                       </dd>\r\n                                    ");
                    }
                    // The follow-up section is agent-only and offers four radio values, 0 to 3,
                    // with 0 (no specific rule) checked by default.
                    if (LS.User.Current().IsAgent()) {
                        __w.Write("\r\n                                        <dt class=\"filtercategory\" u" +
                                "nselectable=\"on\">");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Follow up")));
                        __w.Write("&nbsp;<span class=\"");
                        if ((filteritems[0] == false)) {
                            __w.Write("collapsed ");
                        }
                        __w.Write(" unicodefont\">&#x25B");
                        __w.Write((filteritems[0]? "E" : "4"));
                        __w.Write(";</span><div style=\"position: relative;\"><img class=\"filtercatfilled\" sty" +
                                "le=\"display: none;\" width=\"8\" height=\"8\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/asterisk_y.png\" title=\"");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Has some filters")));
                        __w.Write("\"/></div></dt>\r\n                                        <dd style=\"");
                        if ((filteritems[0] == false)) {
                            __w.Write("display: none;");
                        }
                        __w.Write(" margin-bottom: 20px;\">\r\n                                            <ul" +
                                " id=\"followupfilters\">\r\n                                                <" +
                                "li><label><input type=\"radio\" name=\"followupfilter\" value=\"0\" checked=\"c" +
                                "hecked\"/><img align=\"absbottom\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/flag.png\" alt=\"\" width=\"16\" height=\"16\"/>&nbsp;");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("No specific rule")));
                        __w.Write("</label></li>\r\n                                                <li><label" +
                                "><input type=\"radio\" name=\"followupfilter\" value=\"1\"/><img align=\"absbotto" +
                                "m\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/flag--arrow.png\" alt=\"\" width=\"16\" height=\"16\"/>&nbsp;");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Follow ups only")));
                        __w.Write("</label></li>  \r\n                                                <li><lab" +
                                "el><input type=\"radio\" name=\"followupfilter\" value=\"2\"/><img align=\"absbot" +
                                "tom\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/flag--exclamation.png\" alt=\"\" width=\"16\" height=\"16\"/>&nbsp;");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Current and overdue")));
                        __w.Write("</label></li>\r\n                                                <li><labe" +
                                "l><input type=\"radio\" name=\"followupfilter\" value=\"3\"/><img align=\"absbot" +
                                "tom\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/flag--minus.png\" alt=\"\" width=\"16\" height=\"16\"/>&nbsp;");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Hide follow ups")));
                        __w.Write("</label></li>\r\n                                            </ul>\r\n      " +
                                "                                  </dd>\r\n\r\n                               " +
                                "         ");
                        // The custom fields come from
                        // HDCustomFieldController.GetClonedCachedCustomFields(). When the result
                        // is empty, the whole Custom field section is skipped.
                        System.Collections.Generic.Dictionary<int, LS.Models.Helpdesk.HDCustomField> customfields = LS.Controllers.Helpdesk.HDCustomFieldController.GetClonedCachedCustomFields();
                        if ((customfields.Count > 0)) {
                            __w.Write("\r\n                                            <dt class=\"filterc" +
                                    "ategory\" unselectable=\"on\">");
                            __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Custom field")));
                            // Unlike the other sections, Custom field always starts collapsed and
                            // ignores filteritems. Its dd is written with display: none.
                            __w.Write("&nbsp;<span class=\"collapsed unicodefont\">&#x25B4;</span><a href=\"#" +
                                    "\" data-sel=\"0\" class=\"filterselectall\" title=\"");
                            __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Select all")));
                            __w.Write("\"><img alt=\"\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/tick.png\" width=\"14\" height=\"14\"/></a><div style=\"position:" +
                                    " relative;\"><img class=\"filtercatfilled\" style=\"display: none;\" width=\"" +
                                    "8\" height=\"8\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/asterisk_y.png\" title=\"");
                            __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Has some filters")));
                            __w.Write("\"/></div></dt>\r\n                                            <dd style=" +
                                    "\"display: none; margin-bottom: 20px;\">\r\n                               " +
                                    "                 <ul id=\"customfieldsfilters\">\r\n                       " +
                                    "                             ");
                            // Each field becomes a list item with a checkbox label and a hidden
                            // span holding an input that matches the field's type.
                            foreach (System.Collections.Generic.KeyValuePair<int, LS.Models.Helpdesk.HDCustomField> customfield in customfields) {
                                __w.Write("\r\n                                                    <li data-id=" +
                                        "\"");
                                __w.Write(customfield.Key);
                                __w.Write("\" style=\"margin-bottom: 5px;\" title=\"");
                                __w.Write(System.Web.HttpUtility.HtmlEncode(customfield.Value.GetNameTranslation(LS.User.Current().Lang)));
                                __w.Write("\">\r\n                                                        <label" +
                                        " style=\"white-space: nowrap;overflow: hidden;text-overflow: ellipsis;" +
                                        "\" title=\"");
                                __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.UCaseFirst(customfield.Value.GetNameTranslation(LS.User.Current().Lang))));
                                __w.Write("\"><input type=\"checkbox\"/>&nbsp;");
                                __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.UCaseFirst(customfield.Value.GetNameTranslation(LS.User.Current().Lang))));
                                __w.Write("</label>\r\n                                                        <span style=\"margin-" +
                                        "left: 25px; display: none;\">\r\n                                       " +
                                        "                     ");
                                // Input kind by field type: Free, Numeric, Client, Computer and
                                // Supplier get a text box; DateTime a date picker; YesNo a select
                                // offering empty, No Value, 1 and 0. ComboBox, ComboBox2 and
                                // Incremental get a select of stored values, Time a time picker
                                // and DateTimeR a date-time picker. MultiSelect gets a value table
                                // plus a hidden input whose id is the field key. Any other type
                                // leaves the span empty.
                                switch (customfield.Value.Type) {
                                    case LS.Enums.CustomFieldType.Free:
                                    case LS.Enums.CustomFieldType.Numeric:
                                    case LS.Enums.CustomFieldType.Client:
                                    case LS.Enums.CustomFieldType.Computer:
                                    case LS.Enums.CustomFieldType.Supplier:
                                        __w.Write(" \r\n                                                " +
                                                "                    <input type=\"text\" style=\"width: 150p" +
                                                "x;\" class=\"stylish\"/>\r\n                                  " +
                                                "                      ");
                                        break;
                                    case LS.Enums.CustomFieldType.DateTime:
                                        __w.Write(" \r\n                                                      " +
                                                "  <input type=\"text\" class=\"datepicker stylish\" style=\"wi" +
                                                "dth: 150px;\"/>\r\n                                          " +
                                                "          ");
                                        break;
                                    case LS.Enums.CustomFieldType.YesNo:
                                        __w.Write(" \r\n                                                      " +
                                                "  <select style=\"width: 150px; font-size: 11px;\" class=\"st" +
                                                "ylish\">\r\n                                                 " +
                                                "           <option value=\"\">");
                                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("None Selected...")));
                                        __w.Write("</option>\r\n                                             " +
                                                "               <option value=\"No Value\">");
                                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("No Value")));
                                        __w.Write("</option>\r\n                                             " +
                                                "               <option value=\"1\">");
                                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Yes")));
                                        __w.Write("</option>\r\n                                             " +
                                                "               <option value=\"0\">");
                                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("No")));
                                        __w.Write("</option>\r\n                                             " +
                                                "       </select>\r\n                                        " +
                                                "    ");
                                        break;
                                    case LS.Enums.CustomFieldType.ComboBox:
                                    case LS.Enums.CustomFieldType.ComboBox2:
                                    case LS.Enums.CustomFieldType.Incremental:
                                        __w.Write(" \r\n                                                      " +
                                                "  <select style=\"width: 150px; font-size: 11px;\" class=\"st" +
                                                "ylish\">\r\n                                                 " +
                                                "           <option value=\"\">");
                                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("None Selected...")));
                                        __w.Write("</option>\r\n                                             " +
                                                "               <option value=\"No Value\">");
                                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("No Value")));
                                        __w.Write("</option>\r\n                                             " +
                                                "           ");
                                        foreach (System.Collections.Generic.KeyValuePair<int, LS.Models.Helpdesk.CustomFieldValue> val in customfield.Value.Values) {
                                            // Values named "filled in", in any letter case, are
                                            // left out of the choices. The same exclusion applies
                                            // in the multiselect table.
                                            if ((val.Value.Name.ToLowerInvariant() != "filled in")) {
                                                __w.Write("\r\n                                                   " +
                                                        "            <option value=\"");
                                                __w.Write(System.Web.HttpUtility.HtmlEncode(val.Value.Name));
                                                __w.Write("\">");
                                                __w.Write(System.Web.HttpUtility.HtmlEncode(val.Value.Name));
                                                __w.Write("</option>\r\n                                       " +
                                                        "                    ");
                                            }
                                        }
                                        __w.Write("\r\n                                                      " +
                                                "  </select>\r\n                                            " +
                                                "        ");
                                        break;
                                    case LS.Enums.CustomFieldType.Time:
                                        __w.Write(" <input type=\"text\" class=\"timepicker stylish\" style=\"wi" +
                                                "dth: 150px;\"/>\r\n                                          " +
                                                "          ");
                                        break;
                                    case LS.Enums.CustomFieldType.DateTimeR:
                                        __w.Write("\r\n                                                        " +
                                                "<input type=\"text\"  class=\'datetimepicker stylish\' type=\'" +
                                                "text\' style=\"width: 150px;\" />\r\n                           " +
                                                "                 ");
                                        break;
                                    case LS.Enums.CustomFieldType.MultiSelect:
                                        __w.Write("\r\n                                                        " +
                                                "<table class=\'multiselect\' data-id=\"");
                                        __w.Write(customfield.Key);
                                        __w.Write("\" style=\"width: 150px;\">\r\n                              " +
                                                "                      ");
                                        foreach (System.Collections.Generic.KeyValuePair<int, LS.Models.Helpdesk.CustomFieldValue> val in customfield.Value.Values) {
                                            if ((val.Value.Name.ToLowerInvariant() != "filled in")) {
                                                __w.Write("\r\n                                                   " +
                                                        "             <tr><td value=\"");
                                                __w.Write(System.Web.HttpUtility.HtmlEncode(val.Value.Name));
                                                __w.Write("\">");
                                                __w.Write(System.Web.HttpUtility.HtmlEncode(val.Value.Name));
                                                __w.Write("</td></tr>\r\n                                      " +
                                                        "                  ");
                                            }
                                        }
                                        __w.Write("\r\n                                                       " +
                                                " </table>\r\n                                               " +
                                                "         <input type=\'hidden\' id=\"");
                                        // The hidden input's id is the bare field key, which is
                                        // also the table's data-id. For example, field 14 produces
                                        // data-id="14" and id="14".
                                        __w.Write(customfield.Key);
                                        __w.Write("\"/>\r\n                                                    " +
                                                "    ");
                                        break;
                                }
                                __w.Write("\r\n                                                        </spa" +
                                        "n>\r\n                                                    </li>  \r\n" +
                                        "                                               ");
                            }
                            __w.Write("\r\n                                                </ul>\r\n           " +
                                    "                                 </dd>\r\n                               " +
                                    "         ");
                        }
                        __w.Write("\r\n\r\n                                        <dt class=\"filtercategory" +
                                "\" unselectable=\"on\">");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Other")));
                        __w.Write("&nbsp;<span class=\"");
                        // The Other section also reads index 0 of filteritems, so it opens and
                        // closes together with the date and follow-up sections.
                        if ((filteritems[0] == false)) {
                            __w.Write("collapsed ");
                        }
                        __w.Write(" unicodefont\">&#x25B");
                        __w.Write((filteritems[0]? "E" : "4"));
                        __w.Write(";</span><a href=\"#\" data-sel=\"0\" class=\"filterselectall\" ");
                        if ((filteritems[0] != false)) {
                            __w.Write("style=\"display: block;\"");
                        }
                        __w.Write(" title=\"");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Select all")));
                        __w.Write("\"><img alt=\"\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/tick.png\" width=\"14\" height=\"14\"/></a><div style=\"position: rela" +
                                "tive;\"><img class=\"filtercatfilled\" style=\"display: none;\" width=\"8\" heigh" +
                                "t=\"8\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/asterisk_y.png\" title=\"");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Has some filters")));
                        __w.Write("\"/></div></dt>\r\n                                        <dd style=\"");
                        if ((filteritems[0] == false)) {
                            __w.Write("display: none;");
                        }
                        // The Other section offers seven checkboxes with fixed ids. A horizontal
                        // rule separates the four assignment filters from the ignored, SLA
                        // overtime, agent-initiated and unanswered filters.
                        __w.Write(" margin-bottom: 20px;\">\r\n                                            <ul" +
                                " id=\"otherfilters\">  \r\n                                                <" +
                                "li><label><input type=\"checkbox\" id=\"assigned\" name=\"assigned\"/><img align=" +
                                "\"absbottom\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/active_agent.png\" alt=\"\" width=\"16\" height=\"16\"/>&nbsp;");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Assigned to me")));
                        __w.Write("</label></li>\r\n                                                <li><label" +
                                "><input type=\"checkbox\" id=\"unassigned\" name=\"unassigned\"/><img align=\"abs" +
                                "bottom\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/user2--minus.png\" alt=\"\" width=\"16\" height=\"16\"/>&nbsp;");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Unassigned")));
                        __w.Write("</label></li>\r\n                                                <li><label" +
                                "><input type=\"checkbox\" id=\"related\" name=\"related\"/><img align=\"absbottom" +
                                "\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/users.png\" alt=\"\" width=\"16\" height=\"16\"/>&nbsp;");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Related")));
                        __w.Write("</label></li>\r\n                                                <li><label" +
                                "><input type=\"checkbox\" id=\"subscribedfilter\" name=\"subscribedfilter\"/><img" +
                                " align=\"absbottom\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/layer--arrow.png\" alt=\"\" width=\"16\" height=\"16\"/>&nbsp;");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Subscribed to")));
                        __w.Write("</label></li>\r\n                                                <li><hr sty" +
                                "le=\"width:85%; color:#fff; background-color:#fff; height: 1px; border: solid " +
                                "1px #dfdfdf;\"/></li>\r\n                                                <li><" +
                                "label><input type=\"checkbox\" id=\"isspam\" name=\"isspam\"/><img align=\"absbottom" +
                                "\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/layout_ignore.png\" alt=\"\" width=\"16\" height=\"16\"/>&nbsp;");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Ignored tickets")));
                        __w.Write("</label></li>\r\n                                                <li><label>" +
                                "<input type=\"checkbox\" id=\"slaovertime\" name=\"slaovertime\"/><img align=\"absb" +
                                "ottom\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/alarm-clock-select-remain.png\" alt=\"\" width=\"16\" height=\"16\"/>&" +
                                "nbsp;SLA ");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("overtime")));
                        __w.Write("</label></li>\r\n                                                <li><label><" +
                                "input type=\"checkbox\" id=\"agentinit\" name=\"agentinit\"/><img align=\"absbotto" +
                                "m\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/agentinit.png\" alt=\"\" width=\"16\" height=\"16\"/>&nbsp;");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Agent initiated")));
                        __w.Write("</label></li>\r\n                                                <li><label" +
                                "><input type=\"checkbox\" id=\"unanswered\" name=\"unanswered\"/><img align=\"abs" +
                                "bottom\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/layers-question.png\" alt=\"\" width=\"16\" height=\"16\"/>&nbsp;");
                        __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Unanswered")));
                        __w.Write("</label></li>\r\n                                            </ul>\r\n " +
                                "                                       </dd>\r\n                            " +
                                "        ");
                    }
                    // A final dt written in white text pads the end of the list.
                    __w.Write("\r\n                                    <dt style=\"height: 25px; color: #ffffff" +
                            ";\">...</dt>\r\n                                </dl>\r\n                            </t" +
                            "d>\r\n                        </tr>\r\n                    </table>\r\n          " +
                            "          </div>\r\n                    ");
                }
                else {
                    // The knowledgebase left menu holds a search box and a category list.
                    if ((this.tabid == -3)) {
                        __w.Write("\r\n                       <table id=\"configtable\" style=\"width: 100%; z" +
                                "-index: 105;\">\r\n                            <tr>\r\n                       " +
                                "         <td class=\"configcategory\" style=\"border-bottom:1px solid #b6b6b" +
                                "6;\">\r\n                                    ");
                        __w.Write(LS.Tr.Do("Search"));
                        __w.Write("\r\n                                </td>\r\n                            </tr" +
                                ">\r\n                            <tr>\r\n                                <td " +
                                ">\r\n                                    <table width=\"100%\" border=\"0\" " +
                                "cellpadding=\"2\" cellspacing=\"0\">\r\n                                        <" +
                                "tr>\r\n                                            <td style=\"position: rel" +
                                "ative;\">\r\n                                                <input type=\"" +
                                "text\" id=\"kbsearchleft\" style=\"width: 100%; padding-right: 30px;\" class=\"s" +
                                "tylish\"");
                        // The search box is pre-filled only when the request has srch and the
                        // session holds kbsrch. The stored text is URL-decoded, HTML-decoded and
                        // then HTML-encoded. For example, %26amp%3B becomes &amp;, then &, and is
                        // written as &amp;, so the box shows &.
                        __w.Write((((this.Request["srch"] != null) 
                                            && (this.Session["kbsrch"] != null)? (" value=\"" + (System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.HtmlDecode(System.Web.HttpUtility.UrlDecode(this.Session["kbsrch"].ToString()))) + "\"")) : " value=\"\"")));
                        __w.Write("/>\r\n                                                <a id=\"kbsearchbtnleft\" styl" +
                                "e=\"float: right; margin-right: 7px; position: absolute; left: 175px;top: 4p" +
                                "x; cursor: pointer;\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/searchicon.png\" alt=\"\" title=\"");
                        __w.Write(LS.Tr.Do("Search"));
                        __w.Write("\"></a>\r\n                                                <label id=\"kbsearcher" +
                                "r\" style=\"display: none; padding: 3px 5px; color: #ff0000; position: absolute; " +
                                "top: 25px; left: 145px; background-color: #ffffff; border: solid 1px #cccccc; bord" +
                                "er-radius: 3px; box-shadow: 1px 1px 1px #aaa;\">");
                        __w.Write(LS.Tr.Do("Too short"));
                        __w.Write("!</label>\r\n                                                <div id=\"kbsearc" +
                                "hpreviewleft\" style=\"display: none;\"></div>\r\n                             " +
                                "               </td>\r\n                                        </tr>\r\n      " +
                                "                              </table>\r\n                                    " +
                                "</td>\r\n                            </tr>\r\n                            <tr>" +
                                "\r\n                                <td class=\"configcategory\" style=\"bord" +
                                "er-bottom:1px solid #b6b6b6; border-top:1px solid #b6b6b6;\">\r\n            " +
                                "                        ");
                        __w.Write(LS.Tr.Do("Categories"));
                        __w.Write("\r\n                                </td>\r\n                            </tr>" +
                                "\r\n                            <tr>\r\n                                <td>\r" +
                                "\n                                    <div style=\"overflow-x: hidden; overf" +
                                "low-y: auto;\" id=\"kbcategoriesleftlist\">\r\n                               " +
                                "         <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\" " +
                                "id=\"kbcategoriesleft\">\r\n                                            <t" +
                                "r data-catid=\"0\">\r\n                                                <td cl" +
                                "ass=\"stippel\"><div><span>");
                        // The first row, catid 0, stands for all categories, and its count span
                        // starts empty.
                        __w.Write(LS.Tr.Do("All categories"));
                        __w.Write("</span>&nbsp;<span style=\"font-size: 10px;\"></span></div></td>\r\n" +
                                "                                            </tr>\r\n " +
                                "                                           ");
                        // A category is listed only when its id is a key in the session's
                        // kbcategories map, whatever its bool value is. A missing session entry
                        // makes ContainsKey throw.
                        foreach (LS.Models.Helpdesk.KBCategory c in kbcategories.Values) {
                            if (((System.Collections.Generic.Dictionary<int, bool>)(this.Session["kbcategories"]))
                                .ContainsKey(c.KBCatergoryID)) {
                                __w.Write("\r\n                                                    <tr data-ca" +
                                        "tid=\"");
                                __w.Write(System.Web.HttpUtility.HtmlEncode(c.KBCatergoryID));
                                __w.Write("\">\r\n                                                        <td cl" +
                                        "ass=\"stippel\"><div style=\"position: relative;\">\r\n                  " +
                                        "                                          <span style=\"float: left" +
                                        "; position: absolute; top: 9px; margin-right: 3px; font-size: 6px; wid" +
                                        "th: 7px; height: 7px; border-radius: 5px; background-color: ");
                                __w.Write(System.Web.HttpUtility.HtmlEncode(c.Color));
                                __w.Write("; color:  ");
                                __w.Write(System.Web.HttpUtility.HtmlEncode(c.Color));
                                __w.Write(";\">..</span>\r\n                                                   " +
                                        "         <span style=\"width: 90%; margin-left: 10px; float: right;\"" +
                                        ">");
                                __w.Write(System.Web.HttpUtility.HtmlEncode(c.GetNameTranslation(null)));
                                __w.Write("&nbsp;&nbsp;(");
                                // Each category shows its translated name with its ArticleCount in
                                // brackets, next to a coloured dot drawn in the category's Color.
                                __w.Write(System.Web.HttpUtility.HtmlEncode(c.ArticleCount));
                                __w.Write(")</span>\r\n                                                        <" +
                                        "/div></td>\r\n                                                    </t" +
                                        "r> \r\n                                                ");
                            }
                        }
                        __w.Write("\r\n                                        </table>\r\n                 " +
                                "                   </div>\r\n                                </td>\r\n      " +
                                "                      </tr>\r\n                        </table>\r\n          " +
                                "          ");
                    }
                    else {
                        // New-ticket tabs (below -4) and key 0 get a Related articles heading with
                        // an empty relatedkb list.
                        if (((this.tabid < -4) 
                                    || (this.tabid == 0))) {
                            __w.Write("\r\n                    <table id=\"configtable\" style=\"width: 100%; " +
                                    "z-index: 105;\">\r\n                        <tr>\r\n                     " +
                                    "       <td>\r\n                                <p style=\"margin-top: 0px;" +
                                    " background-image: url(\'");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/topbar.png\'); background-repeat: repeat-x; font-weight: bold; padd" +
                                    "ing: 6px; border-bottom: 1px solid #B6B6B6; margin-bottom: 0px; width: 139px;\">Rel" +
                                    "ated articles:</p>\r\n              " +
                                    "              </td>\r\n                        </tr>\r\n                 " +
                                    "       <tr>\r\n                            <td>\r\n                        " +
                                    "        <ul id=\"relatedkb\"></ul>\r\n                            </td>" +
                                    "\r\n                        </tr>\r\n                    </table>\r\n     " +
                                    "           ");
                        }
                        else {
                            // Other ticket tabs get a single empty stippel cell, so the left
                            // column keeps its layout without content.
                            __w.Write("\r\n                        <table id=\"configtable\" style=\"width: 1" +
                                    "00%; z-index: 105;\">\r\n                            <tr>\r\n        " +
                                    "                        <td>\r\n                                    <tab" +
                                    "le width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\r\n     " +
                                    "                                   <tr>\r\n                              " +
                                    "              <td class=\"stippel\">&nbsp;</td>\r\n                " +
                                    "                    </tr>\r\n                                    </tabl" +
                                    "e>\r\n                                </td>\r\n                           " +
                                    " </tr>\r\n                        </table>\r\n                    ");
                        }
                    }
                }
                __w.Write("\r\n            <br />\r\n        </div>\r\n    ");
            }
            __w.Write("\r\n    \r\n    <div id=\"hdcontent\">\r\n     ");
            // Controls[1] is the helpdeskcontent placeholder that __BuildControlContent2 added
            // second. The content page's main output lands inside hdcontent, before the hidden
            // ticketdescription div.
            parameterContainer.Controls[1].RenderControl(__w);
            __w.Write("\r\n     <div id=\"ticketdescription\" class=\"hide\">Text</div>\r\n     </div>\r\n\r\n     ");
            // Agents who are not administrators get a hidden hddashboardtabdiv. Administrators get
            // none, which matches the dashboard tab being left out for them in the tab strip.
            if ((LS.User.Current().IsAgent() 
                        && (LS.User.Current().IsInRole(LS.Enums.Permission.Administrator) == false))) {
                __w.Write("\r\n        <div id=\"hddashboardtabdiv\" style=\"display: none;\">\r\n            <div" +
                        ">&nbsp;</div>\r\n            <div>\r\n                <table>\r\n                   " +
                        " ");
                // The last-viewed table cell is written only when lasttickets has at least one
                // entry. Otherwise the table stays empty.
                if ((lasttickets.Count > 0)) {
                    __w.Write("\r\n                        <td valign=\"top\" class=\"stipleft\">\r\n            " +
                            "                 <div class=\"menutopbox\" style=\"border-top:1px solid #CCCCCC;" +
                            " min-width: 115px;\">");
                    __w.Write(LS.Tr.Do("Last Viewed Tickets"));
                    __w.Write("</div>\r\n                             <div style=\"padding:4px;\">\r\n           " +
                            "                    <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=" +
                            "\"0\" id=\"hddashboardtabdivtbl\" style=\"border-collapse: collapse;\">\r\n           " +
                            "                         ");
                    // The keys are copied into an array so the loop can pair each position h with
                    // keyarr[h] while it reads lasttickets[h].
                    int[] keyarr = new int[lasttickets.Keys.Count];
                    lasttickets.Keys.CopyTo(keyarr, 0);
                    // Walks positions from Count - 1 down to 0, so entries appear in the reverse
                    // of the stored order. For example, with three entries the rows come out for
                    // positions 2, 1 and 0.
                    for (int h = (lasttickets.Count - 1); (h > -1); h = (h - 1)) {
                        __w.Write("\r\n                                        <tr>\r\n                           " +
                                "                 <td width=\"16\"><img width=\"16\" height=\"16\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("helpdesk/icons/");
                        // Element 0 of each string array is URL-encoded into the icon path under
                        // helpdesk/icons/. Element 1 is HTML-encoded into both the link title and
                        // the visible text after the ticket number.
                        __w.Write(System.Web.HttpUtility.UrlEncode(((string[])(lasttickets[h]))[0]));
                        __w.Write("\" alt=\"\"/></td>\r\n                                            <td class=\"sti" +
                                "ppel\"><a style=\"display: block; white-space: nowrap; max-width:300px; overf" +
                                "low: hidden; text-overflow: ellipsis;\" title=\"");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(((string[])(lasttickets[h]))[1]));
                        __w.Write("\" href=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("helpdesk/ticket.aspx?tid=");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(keyarr[h]));
                        __w.Write("\">#");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(keyarr[h]));
                        __w.Write(":&nbsp;");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(((string[])(lasttickets[h]))[1]));
                        __w.Write("</a></td>\r\n                                        </tr>\r\n                    " +
                                "                ");
                    }
                    __w.Write("\r\n                               </table>\r\n                             </d" +
                            "iv>   \r\n                        </td>\r\n                      ");
                }
                __w.Write("\r\n                </table>\r\n            </div>\r\n        </div> \r\n    ");
            }
        }
        
        /// <summary>
        /// Wires this master into the page: it sets the outer master file and registers the two
        /// content templates that the outer master fills into its regions.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(helpdesk_helpdesk_master __ctrl) {
            // Nests this master inside ~/main.master. Everything this master writes reaches the
            // browser through that master's HeadContent and MainContent regions.
            __ctrl.MasterPageFile = "~/main.master";
            // HeadContent and MainContent must match ContentPlaceHolder IDs in ~/main.master. When
            // the outer master instantiates these builders, they call back into
            // __BuildControlContent1 and __BuildControlContent2 with the container to fill.
            this.AddContentTemplate("HeadContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent1)));
            this.AddContentTemplate("MainContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent2)));
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        /// <summary>
        /// Runs during page construction. Base initialization happens first, and then
        /// __BuildControlTree sets the outer master and registers the content templates on this
        /// instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Passing this as __ctrl makes the master both the object whose MasterPageFile is set
            // and the parser target for the literal children.
            this.__BuildControlTree(this);
        }
    }
}
