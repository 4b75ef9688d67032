/*
 * Serves the helpdesk Tickets page as an HTTP handler that renders inside the helpdesk master
 * page. The constructor records the page's file dependencies once per process. FrameworkInitialize
 * then builds the control tree, attaches those dependencies and turns on request input validation.
 * The tree registers two content templates, "helpdeskhead" and "helpdeskcontent". Their render
 * delegates write the head markup (title, assets and a document-ready script driven by the start
 * filter) and the body markup (loading overlays, the new-tab hint and the tickets table). Both
 * read base-class fields such as startfilter, firstrunret and customfilter, so these must be set
 * by the time rendering runs.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    /// Implementing IRequiresSessionState gives this handler read/write access to session state for
    /// each request.
    /// </summary>
    public class helpdesk_tickets_aspx : global::helpdesk_Tickets, System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState {
        /// <summary>
        /// Static flag shared by all instances. It is set only after __fileDependencies has been
        /// stored, so later constructors skip rebuilding the list.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Wrapped dependency list built by the first constructor and attached to every instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public helpdesk_tickets_aspx() {
            string[] dependencies;
            // Fixes the app-relative path the page reports as its own, independent of how the
            // request URL was written.
            this.AppRelativeVirtualPath = "~/helpdesk/Tickets.aspx";
            // There is no lock here, so concurrent first requests may each run this block. Each
            // one builds the same six entries.
            if ((global::ASP.helpdesk_tickets_aspx.__initialized == false)) {
                // The six entries are the page markup, both master pages with their code files,
                // and the page's own code file.
                dependencies = new string[6];
                dependencies[0] = "~/helpdesk/Tickets.aspx";
                dependencies[1] = "~/helpdesk/helpdesk.master";
                dependencies[2] = "~/helpdesk/helpdesk.master.cs";
                dependencies[3] = "~/main.master";
                dependencies[4] = "~/main.master.cs";
                dependencies[5] = "~/helpdesk/Tickets.aspx.cs";
                global::ASP.helpdesk_tickets_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.helpdesk_tickets_aspx.__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlContent3(System.Web.UI.Control __ctrl) {
            // Rendering of this content region goes to __RenderContent3 rather than to child
            // controls.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent3));
        }
        
        /// <summary>
        /// Writes the head region. Values placed in HTML are HTML-encoded and values placed inside
        /// JavaScript literals are JavaScript-encoded, except where raw user or field values are
        /// written directly.
        /// </summary>
        private void __RenderContent3(global::System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n    <title>");
            __w.Write(LS.Tr.Do("Tickets", LS.Tr.TranslationEncoding.Html));
            __w.Write("</title>\n    <link rel=\"shortcut icon\" href=\"");
            // Every asset URL is PathPrefix followed by a path relative to the site root folders.
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/layers-stack.png\" type=\"image/png\" />\n    <script type=\"text/javascript\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("js/jquery.multi-select.js\"></script>\n    <link rel=\"stylesheet\" type=\"text/css\" href=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("css/multi-select.css\" />\n    <script type=\"text/javascript\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("js/jquery.highlight-5.js\"></script>\n    <link rel=\"stylesheet\" type=\"text/css\" href=\"");
            __w.Write(LS.General.PathPrefix());
            // Appending the web version as a query string gives the stylesheet a new URL whenever
            // the version changes.
            __w.Write("css/Tickets.css?");
            __w.Write(HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            // Globals read by the ticket scripts: HIGHLIGHT is always "0", and showpriority is
            // written as "1" or "0".
            __w.Write("\" />\n    <script type=\"text/javascript\">\n        var filtertabid = \'");
            __w.Write(this.filtertabid);
            __w.Write("\';\n        var HIGHLIGHT = \'");
            __w.Write("0");
            __w.Write("\';\n        var showpriority = \'");
            __w.Write((this.showpriority ? "1" : "0"));
            __w.Write("\';\n        var cagentid = \'");
            __w.Write(LS.User.Current().AgentId);
            __w.Write("\';\n    </script>\n    <script type=\"text/javascript\" src=\"");
            __w.Write(LS.General.PathPrefix());
            // The script URL carries the user's language and one "1"/"0" flag per check: aa for
            // EditAny_Tickets, agent, assignself and otheragentstates. It also carries the date
            // format, the application's LanguageUpdate value and the web version.
            // Application["LanguageUpdate"] must exist, since ToString is called on it.
            __w.Write("js/Tickets.js.aspx?lang=");
            __w.Write(LS.User.Current().Lang);
            __w.Write("&aa=");
            __w.Write((LS.User.Current().IsInRole(LS.Enums.Permission.EditAny_Tickets) ? "1" : "0"));
            __w.Write("&agent=");
            __w.Write((LS.User.Current().IsAgent() ? "1" : "0"));
            __w.Write("&assignself=");
            __w.Write((LS.User.Current().IsInRole(LS.Enums.Permission.AssignSelf_Tickets) ? "1" : "0"));
            __w.Write("&otheragentstates=");
            __w.Write((LS.User.Current().IsInRole(LS.Enums.Permission.OtherAgentsActiveStates) ? "1" : "0"));
            __w.Write("&dt");
            __w.Write(HttpUtility.UrlEncode(LS.User.Current().DateTimeFormat));
            __w.Write("&langupdate=");
            __w.Write(Application["LanguageUpdate"].ToString());
            __w.Write("&webversion=");
            __w.Write(HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __w.Write("\">\n    </script>\n    <style type=\"text/css\">\n        #hdMenuLeft\n        {\n            top : ");
            // The left menu sits 64 px below the menu height. For example, a height of 30 yields
            // "top : 94px;".
            __w.Write(HttpUtility.HtmlEncode((LS.General.GetMenuHeight() + 64)));
            __w.Write("px;\n        }\n    </style>\n    <script type=\"text/javascript\">\n        var customfieldsshown = \'");
            // Pipe-separated list of shown custom fields. The script counts it as 0 when empty,
            // and "a|b" counts as 2.
            __w.Write(HttpUtility.JavaScriptStringEncode(this.showncustomfields));
            __w.Write("\';\n        $(document).ready(function (event) {\n\n            window.currentpage = \'");
            __w.Write(HttpUtility.JavaScriptStringEncode(this.startfilter["page"].ToString()));
            __w.Write("\';\n            ");
            // The Previous button is disabled only when the start page is exactly "1".
            if ((this.startfilter["page"].ToString() == "1")) {
                __w.Write("$(\'#prevtickets\').addClass(\'disabled\');");
            }
            else {
                __w.Write("$(\'#prevtickets\').removeClass(\'disabled\');");
            }
            // Next is enabled while the total in data-amount (written by __RenderContent4) exceeds
            // top × page. With amount 120 and top 50, page 2 gives 120 > 100, so Next is enabled;
            // page 3 gives 120 > 150, which is false, so it is disabled.
            __w.Write("\n            if ($(\'#ticketstable\').attr(\'data-amount\') > (parseInt(\'");
            __w.Write(HttpUtility.JavaScriptStringEncode(Convert.ToString(this.startfilter["top"])));
            __w.Write("\') * parseInt(\'");
            __w.Write(HttpUtility.JavaScriptStringEncode(this.startfilter["page"].ToString()));
            __w.Write("\'))) $(\'#nexttickets\').removeClass(\'disabled\');\n            else $(\'#nexttickets\').addClass(\'disabled\');\n" +
                    "            $(\'#ticketsshown\').html(\'(\' + ((window.currentpage - 1) * \'");
            // The range label uses JavaScript's multiplication coercion on the quoted top value.
            // With page 2, top 50, 20 rows and amount 70, it shows "(51-70/70)".
            __w.Write(HttpUtility.JavaScriptStringEncode(Convert.ToString(this.startfilter["top"])));
            __w.Write("\' + 1) + \'-\' + ((window.currentpage - 1) * \'");
            __w.Write(HttpUtility.JavaScriptStringEncode(Convert.ToString(this.startfilter["top"])));
            __w.Write("\' + $(\'#ticketstable > tbody > tr\').length) + \'/\' + $(\'#ticketstable\').attr(\'data-amount\') + \')\');\n" +
                    "            var pageselect = \'<select id=\"pageselect\">\';\n" +
                    "            for(var i = 1; i <= Math.ceil($(\'#ticketstable\').attr(\'data-amount\') / \'");
            // The page dropdown gets Math.ceil(amount / top) options, with 100 used when top is
            // "0". Amount 120 with top 50 gives options 1 to 3.
            __w.Write(((this.startfilter["top"].ToString() == "0") ? "100" : HttpUtility.JavaScriptStringEncode(this.startfilter["top"].ToString())));
            __w.Write("\'); i++) {\n                pageselect += \'<option value=\"\' + i + \'\"\' + (window.currentpage == i ? \'selected=\"selected\"\' : \'\') + \'>\' + i + \"</option>\";\n" +
                    "            }\n            var selcomp = Math.ceil($(\'#ticketstable\').attr(\'data-amount\') / \'");
            // When selcomp is below 2 (one page or none), #pagetickets shows the bare number
            // instead of the dropdown.
            __w.Write(HttpUtility.JavaScriptStringEncode(Convert.ToString(this.startfilter["top"])));
            __w.Write("\');\n            $(\'#pagetickets\').html((selcomp - 1 < 1 ? selcomp : (pageselect + \'</select>\')) + \'&nbsp;/&nbsp;\' + " +
                    "Math.ceil(($(\'#ticketstable\').attr(\'data-amount\')) / \'");
            __w.Write(HttpUtility.JavaScriptStringEncode(Convert.ToString(this.startfilter["top"])));
            __w.Write("\'));\n            $(\'.selectedtab .otherfilteramount\').html(\' (\' + $(\'#ticketstable\').attr(\'data-amount\') + \')\');\n\n" +
                    "            setTicketsFavicon(\'bookmark.png\');\n            \n" +
                    "            if(customfieldsshown == \'\') $(\'#showncustomfields span\').html(0);\n" +
                    "            else $(\'#showncustomfields span\').html(customfieldsshown.split(\'|\').length);\n\n" +
                    "            $(\'#sortlist li\').removeClass();\n            $(\'#sortcolumn\').val(\'");
            // The sort value is used both as the hidden column value and as the suffix of the list
            // item id "Li…" marked active.
            __w.Write(HttpUtility.JavaScriptStringEncode(Convert.ToString(this.startfilter["sort"])));
            __w.Write("\');\n            $(\'#sortlist li#Li");
            __w.Write(HttpUtility.JavaScriptStringEncode(Convert.ToString(this.startfilter["sort"])));
            __w.Write("\').addClass(\'active\');\n            ");
            // Only ascending order rewrites the sort-order button here. Otherwise the button keeps
            // its existing markup.
            if ((this.startfilter["order"].ToString().ToLower() == "asc")) {
                __w.Write("$(\'#sortorder\').attr(\'data-sortorder\', \'asc\'); $(\'#sortorder\').html(\'<img align=\"abs" +
                        "bottom\" alt=\"\" src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/sort_incr.png\" width=\"16\" height=\"16\"/>&nbsp;\' + htmlEncode(\'");
                // The translation is JavaScript-encoded because it lands inside a single-quoted
                // script literal passed to htmlEncode.
                __w.Write(LS.Tr.Do("Sort A to Z", LS.Tr.TranslationEncoding.JavaScript));
                __w.Write("\'));");
            }
            __w.Write("\n            $(\'#ticketsperpage\').val(\'");
            __w.Write(HttpUtility.JavaScriptStringEncode(Convert.ToString(this.startfilter["top"])));
            __w.Write("\');\n            displayFilter(\'");
            __w.Write(HttpUtility.JavaScriptStringEncode(Convert.ToString(this.startfilter["filterid"])));
            __w.Write("\');\n            document.title = $(\"<div/>\").html($(\'.selectedtab\').html()).text();/*\'");
            __w.Write(HttpUtility.HtmlEncode(((this.startfilter["title"].ToString() == "0") ? LS.Tr.Do("New tab", LS.Tr.TranslationEncoding.Html) : this.startfilter["title"].ToString())));
            __w.Write("\').text();*/\n            $(\'#sortbtncurrent\').html($(\'<div/>\').text(\'");
            __w.Write(LS.Tr.Do("Sort", LS.Tr.TranslationEncoding.JavaScript));
            __w.Write("\').html() + \':&nbsp;<span id=\"sortbtncurrentspan\" style=\"font-weight: normal;\">\' " +
                    "+ $(\'#sortlist li#Li");
            __w.Write(HttpUtility.JavaScriptStringEncode(Convert.ToString(this.startfilter["sort"])));
            __w.Write(" span\').html() + \'</span>&nbsp;&#x25BE;\');\n\n            //setFilter(false, null);\n            ");
            // A title of "0" marks a new, unconfigured tab. In that case the sort, per-page and
            // order controls are disabled or hidden instead of applying a filter.
            if ((this.startfilter["title"].ToString() != "0")) {
                __w.Write("\n            setFilterContinued(\'");
                // The filter JSON goes into a single-quoted literal. Backslashes are doubled
                // before quotes are escaped, so the backslash added before each quote is not
                // doubled again.
                __w.Write(this.customfilter.GetJson().Replace("\\", "\\\\").Replace("\'", "\\\'"));
                __w.Write("\', false, null);\n            isfilter = true;\n            ");
            }
            else {
                __w.Write("\n            $(\'#sortbtn\').attr(\'disabled\', \'disabled\');\n" +
                        "            $(\'#ticketsperpage\').attr(\'disabled\', \'disabled\');\n" +
                        "            $(\'#sortorder\').css(\'visibility\', \'hidden\');\n            ");
            }
            // Date pickers use the user's date format and first weekday. On close, the preceding
            // input is unchecked and then clicked, so it ends up checked with its handlers run. A
            // change event follows 250 ms later.
            __w.Write("\n\n            $(\".datepicker\").datetimepicker({ \n                dateFormat: \'");
            __w.Write(LS.User.Current().JDateFormat);
            __w.Write("\', \n                timeFormat: \"\",\n                onClose: function() {\n" +
                    "                    $(this).prev().prop(\'checked\', false);\n" +
                    "                    $(this).prev().trigger(\'click\');\n" +
                    "                    var currentdatepick = $(this);\n" +
                    "                    setTimeout(function() {currentdatepick.trigger(\'change\');}, 250);\n" +
                    "                },\n                onChangeMonthYear: function(year, month, dpInst, tpInst) {\n" +
                    "                    this.value = $.trim(this.value);\n                },\n" +
                    "                onSelect: function(date) {\n                    this.value = $.trim(this.value);\n" +
                    "                },\n                firstDay: \'");
            __w.Write(LS.User.Current().Firstdayofweek);
            // Starts the first tryUpdate after 60 seconds and sets pageloaded after 15 seconds.
            __w.Write("\'\n            });\n            \n            $(window).trigger(\'resize\');\n\n" +
                    "            if ($(\'#ticketsperpage\').next().length === 0 || !$(\'#ticketsperpage\').next().hasClass(\'ss-main\')) {\n" +
                    "                $(\'#ticketsperpage\').LSSlimSelect(false, \'width: 80px;\');\n            }\n\n" +
                    "            filteredOptions = getFilteredOptions();\n\n" +
                    "            window.t = setTimeout(tryUpdate,60000);\n            \n" +
                    "            $(\".tooltip\").tooltip();\n\n" +
                    "            setTimeout(function() { pageloaded = true; }, 15000);\n            ");
            // A request value notAllowed=true shows an access error once the page is ready.
            if ((this.Request["notAllowed"] == "true")) {
                __w.Write("\n                showMessage(\"");
                __w.Write(LS.Tr.Do("You do not have access to this ticket", LS.Tr.TranslationEncoding.JavaScript));
                __w.Write(".\", \"error\");\n            ");
            }
            __w.Write("\n        });\n        // END DOC READY\n    </script>\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlContent4(System.Web.UI.Control __ctrl) {
            // Rendering of the main content region goes to __RenderContent4.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent4));
        }
        
        /// <summary>
        /// Writes the body region: overlays, the optional new-tab hint and the tickets table whose
        /// attributes the head script reads.
        /// </summary>
        private void __RenderContent4(global::System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // The loading overlay and "Processing" box start hidden and are for script to show
            // during requests.
            __w.Write("\n    <div id=\'loadingDialog\' class=\'ui-widget-overlay\' style=\'position:fixed;t" +
                    "ext-align: center; width: 100%; height: 100%; z-index: 1001; display: none;\'></" +
                    "div>\n    <div id=\'loadingDialog2\' style=\'padding: 5px;border: 1px solid black;" +
                    " background-color: white;color: black; font-size: 20px;position:fixed;top:50%;" +
                    "left:40%; z-index: 1009; display: none;\'><img style=\'float:left;margin-right:5p" +
                    "x;\' src=\'");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/loading.gif\' width=\"24\" height=\"24\"/><div style=\'float:left;\'>Processin" +
                    "g ...</div></div>\n    ");
            // On a new tab, a full-size overlay with two arrows points the user to the filter
            // options and to saved filters.
            if ((this.startfilter["title"].ToString() == "0")) {
                __w.Write("\n        <div id=\"newtabdiv\" style=\"position: absolute; left: 0px; top: 0px; w" +
                        "idth: 100%; height: 100%; background-color: #cccccc; color: #333333; font-wei" +
                        "ght: bold; font-size: 14px;\">\n            <div style=\"position: absolute; top:" +
                        " 140px; left: 15px;\">\n                <div style=\"background-image: url(\'");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/tarrow.png\'); width: 16px; height: 16px; float: left; margin-top: 4p" +
                        "x; -webkit-transform: rotate(90deg);-moz-transform: rotate(-90deg);-ms-transfo" +
                        "rm: rotate(-90deg);-o-transform: rotate(-90deg);transform: rotate(-90deg);\"></" +
                        "div>\n                <div style=\"float: left; background-color: #ffffff; padd" +
                        "ing: 3px 5px; border-radius: 5px; box-shadow: 3px 4px 4px #aaa; border: solid" +
                        " 1px #ccc; margin-left: -1px;\">");
                __w.Write(LS.Tr.Do("Select filter options and press \'Apply filter\'", LS.Tr.TranslationEncoding.Html));
                __w.Write("</div>\n            </div>\n            <div style=\"position: absolute; top: 0p" +
                        "x; left: 165px;\">\n                <div style=\"background-image: url(\'");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/tarrow.png\'); width: 16px; height: 16px; float: left; margin-left: 120p" +
                        "x; -webkit-transform: rotate(0deg);-moz-transform: rotate(0deg);-ms-transform: " +
                        "rotate(0deg);-o-transform: rotate(0deg);transform: rotate(0deg);\"></div>\n     " +
                        "           <br/>\n                <div style=\"float: left; background-color: #" +
                        "ffffff; padding: 3px 5px; border-radius: 5px; box-shadow: 3px 4px 4px #aaa; bo" +
                        "rder: solid 1px #ccc; margin-top: -2px;\">");
                __w.Write(LS.Tr.Do("Select a previously created filter", LS.Tr.TranslationEncoding.Html));
                __w.Write("</div>\n            </div>\n        </div>\n    ");
            }
            // On a data error, a one-row table is written and rendering stops. No data-amount or
            // rows are written after that. Errors of type "known" show the first comma-separated
            // part of Emsg; any other error shows a translated generic message.
            if (this.firstrunret.Error) {
                __w.Write("\n                <table border=\"0\" cellpadding=\"1\" cellspacing=\"0\" id=\"ticke" +
                        "tstable\">\n            <tbody>\n                <tr><td><p style=\"color: red;\"" +
                        ">");
                __w.Write(((this.firstrunret.ErrorType == "known") ? this.firstrunret.Emsg.Split(',')[0] : LS.Tr.Do("An error occurred while getting the data from the database", LS.Tr.TranslationEncoding.Html)));
                __w.Write("</p></td></tr>\n            </tbody>\n        </table>\n    ");
                return;
            }
            __w.Write("\n        <p id=\"errorMessage\" style=\"text-align: center;color: tomato;background" +
                    ": rgba(248, 185, 185, 0.67);margin: 0;padding: 10px;display:none;position: fix" +
                    "ed; z-index: 11;\"></p>\n               <table width=\"100%\" border=\"0\" cellpadding" +
                    "=\"1\" cellspacing=\"0\" id=\"ticketstable\" rel=\"");
            // rel is "1" when the start filter has a non-empty search, otherwise "0".
            __w.Write(((this.startfilter["search"].ToString() == "") ? "0" : "1"));
            __w.Write("\" data-amount=\"");
            // The first comma-separated field of Emsg carries the total ticket count, and an empty
            // field becomes "0". For example, Emsg "120,…" gives data-amount="120".
            __w.Write(((!String.IsNullOrEmpty(this.firstrunret.Emsg.Split(',')[0])) ? this.firstrunret.Emsg.Split(',')[0] : "0"));
            __w.Write("\">\n                ");
            // On a new tab (title "0"), the table is written with no rows.
            if ((this.startfilter["title"].ToString() != "0")) {
                // AddedRows[0] holds the header markup. A count below 2 means there are no data
                // rows; a count of 1 (header only) shows "Nothing to display.".
                if ((this.firstrunret.AddedRows.Count < 2)) {
                    __w.Write("\n                        <tr id=\"nothingtodisplaytr\"><td><p style=\"color" +
                            ": red;\">");
                    __w.Write(LS.Tr.Do("Nothing to display.", LS.Tr.TranslationEncoding.Html));
                    __w.Write(".</p></td></tr>\n                    ");
                }
                else {
                    __w.Write("\n                        <thead>\n                            ");
                    __w.Write(this.firstrunret.AddedRows[0][0]);
                    __w.Write("\n                        </thead>\n                        <tbody>\n         " +
                            "                   ");
                    // Rows from index 1 onward are written as raw markup taken from each row's
                    // first element.
                    for (int i = 1; (i < this.firstrunret.AddedRows.Count); i = (i + 1)) {
                        __w.Write(this.firstrunret.AddedRows[i][0]);
                        __w.Write("    \n                            ");
                    }
                    __w.Write("\n                        </tbody>\n                    ");
                }
            }
            __w.Write("\n        </table>\n    ");
        }
        
        /// <summary>
        /// Configures the page (master page, UTF-8 response, view state and event validation off)
        /// and initializes culture before registering the two content templates.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(global::ASP.helpdesk_tickets_aspx __ctrl) {
            global::System.Web.UI.IParserAccessor __parser = default(global::System.Web.UI.IParserAccessor);
            __ctrl.Title = "";
            __ctrl.MasterPageFile = "~/helpdesk/helpdesk.master";
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            __parser = __ctrl;
            // The template names must match ContentPlaceHolder IDs in the master pages for the
            // content to appear.
            this.AddContentTemplate("helpdeskhead", new global::System.Web.UI.CompiledTemplateBuilder(this.__BuildControlContent3));
            this.AddContentTemplate("helpdeskcontent", new global::System.Web.UI.CompiledTemplateBuilder(this.__BuildControlContent4));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n\n"));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            // The dependency list is the one built by the first constructor.
            this.AddWrappedFileDependencies(global::ASP.helpdesk_tickets_aspx.__fileDependencies);
            // Marks the request collections for validation when accessed. This covers later reads
            // such as Request["notAllowed"] during rendering.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Fixed hash that identifies this page type to the framework.
            return -256242051;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Request handling is left entirely to the Page base implementation.
            base.ProcessRequest(context);
        }
    }
}
