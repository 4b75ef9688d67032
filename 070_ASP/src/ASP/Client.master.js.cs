/*
 * Serves a JavaScript file for the client master page: the page writes no markup, only a script
 * whose text is mostly fixed, with each relative URL built at request time by writing
 * LS.General.PathPrefix() in front of it. The constructor records the page's file dependency once
 * per process in static fields. FrameworkInitialize then builds the control tree, which sets the
 * response headers and hands all rendering to one delegate. That delegate writes the script in
 * order and picks one of two heartbeat bodies depending on whether the current user IsAgent(), so
 * the script can differ from one user to another.
 */
namespace ASP {
    
    
    /// <summary>
    /// Implements both IRequiresSessionState and IReadOnlySessionState, the ASP.NET markers for
    /// read-only session access, so the IsAgent check made while rendering has the session
    /// available without taking the session write lock.
    /// </summary>
    public class js_client_master_js_aspx : global::System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState, System.Web.SessionState.IReadOnlySessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set to true after the first constructor run. Because it is static, the dependency list
        /// is built once per application domain rather than once per request.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the wrapped dependency list for the single .aspx path. Every instance reads it in
        /// FrameworkInitialize, so it must already be set by then, and the constructor makes sure
        /// of that.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Sets the app-relative path on every instance but fills the shared dependency list only
        /// on the first construction; later instances skip the branch and reuse the static value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public js_client_master_js_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/js/Client.master.js.aspx";
            if ((global::ASP.js_client_master_js_aspx.@__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/js/Client.master.js.aspx";
                global::ASP.js_client_master_js_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.js_client_master_js_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Casts the context profile to DefaultProfile; if the profile is of any other type,
        /// reading this property throws InvalidCastException.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        /// Returning false turns off the automatic wiring of handlers such as Page_Load by name, so
        /// rendering depends only on the delegate set in the control tree.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Casts the running application to global_asax; an application of another type makes this
        /// property throw InvalidCastException.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Sets the page up as a plain script response: browsers treat the output as JavaScript,
        /// and ViewState and event validation are turned off because there are no controls or
        /// postbacks. InitializeCulture runs before the render delegate is registered, so any
        /// culture it sets is in effect while the script is written.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.js_client_master_js_aspx @__ctrl) {
            @__ctrl.ContentType = "text/javascript";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // Replaces normal child-control rendering, so the whole response body comes from
            // __Render__control1.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the script as fixed fragments alternating with runtime values. The fragments open
        /// and close JavaScript string literals around each inserted value, so every Write must
        /// stay next to its neighbours or the quotes stop matching. For example, a fragment ending
        /// in load(" followed by the prefix and then usersettings.aspx" gives
        /// load("&lt;prefix&gt;usersettings.aspx".
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
// Response.Expires is measured in minutes, so 10080 lets browsers cache the script for 7 days.
// Because the output depends on the user's agent status, a cached copy can outlast a change in
// that status.
Response.Expires = 10080;

            // The emitted script toggles the user details panel when a#userdetails is clicked: if
            // the panel is hidden it loads the settings page into it and shows it, otherwise it
            // hides it. A mouseup anywhere outside the panel also hides it.
            @__w.Write("\n\nvar shorcutignore = false;\nwindow.isActive = true;\nvar eventsOpen = false;" +
                    "\n\n$(document).on(\"click\", \"a#userdetails\", function (event) {\n    event.preven" +
                    "tDefault();\n\n    if ($(\"#userdetailsdiv\").css(\"display\") == \"none\") {\n        $" +
                    "(\"#userdetailsdiv\").load(\"");
            
            @__w.Write(LS.General.PathPrefix());
            
            @__w.Write("usersettings.aspx\", function (data) {\n            $(\"#userdetailsdiv\").css('right'," +
                    " '5px');\n            $(\"#userdetailsdiv\").show();\n        });\n    } else {\n    " +
                    "    $(\"#userdetailsdiv\").hide();\n    }\n});\n        \n//hide userdetailspopup\n " +
                    "   $(document).mouseup(function (e) {\n        var container = $(\"#userdetailsdiv\")" +
                    ";\n\n        if (container.has(e.target).length === 0) {\n            container.hide" +
                    "();\n        }\n    });\n\n$(document).ready(function() {\n\n    $.get('");
            
            @__w.Write(LS.General.PathPrefix());
            
            // When the document is ready, the script calls CachedPageCheck.aspx and sends the
            // browser to login.aspx for any reply other than '0'.
            @__w.Write("CachedPageCheck.aspx\', function(cacheResult) {\n        if(cacheResult != \'0\') window" +
                    ".location = \'");
            
            @__w.Write(LS.General.PathPrefix());
            
            // Places the three dropdown panels 70, 110 and 150 px beyond the width of the element
            // just before #userdetails; for a 100 px element the right offsets are 170, 210 and
            // 250 px. It calls heartbeat whenever the page becomes visible and also every 80000 ms
            // (80 seconds), and moves any existing panels under #minwidth.
            @__w.Write("login.aspx\';\n    });\n\n    $(\'.grtop\').css(\'z-index\', \'60\');\n    var userwidth = $" +
                    "(\'#userdetails\').prev().width();\n    setPositionRightMenuItemArrow();\n\n    $(\'#even" +
                    "tremindersdiv\').css({\'right\': userwidth + 70 + \'px\'});\n    $(\'#notificationsdiv\')." +
                    "css({\'right\': userwidth + 110 + \'px\'});\n    $(\'#unassignedticketsdiv\').css({\'righ" +
                    "t\' : userwidth + 150 + \'px\'});\n\n    Visibility.change(function (e, state) {\n       " +
                    " window.isActive = \'visible\' == Visibility.state();\n        if(window.isActive) {\n " +
                    "           heartbeat();\n        }\n    });\n            \n    setInterval(functio" +
                    "n () {\n        heartbeat();\n    }, 80000);\n\n    notificationsInit();\n\n    //date" +
                    "picker translated\n    $.datepicker.setDefaults($.datepicker.regional[\"variable\"]);\n" +
                    "\n    notificationsListDisplay();\n    if($(\'#unassignedticketsdiv\').length > 0) {" +
                    "\n        $(\'#unassignedticketsdiv\').appendTo(\'#minwidth\');\n    }\n    if($(\'#event" +
                    "remindersdiv\').length > 0) {\n        $(\'#eventremindersdiv\').appendTo(\'#minwidth\');" +
                    "\n    }\n    if($(\'#notificationsdiv\').length > 0) {\n        $(\'#notificationsdiv\')" +
                    ".appendTo(\'#minwidth\');\n    }\n}); \n\n        \n\nfunction heartbeat() {\n     " +
                    "   if(window.isActive) {\n            ");
            
#line 74 "..\..\js\Client.master.js.aspx"
            // This server-side test decides which body the JavaScript heartbeat function gets. It
            // runs once per request, so each response contains only one of the two bodies.
            if (LS.User.Current().IsAgent()) {
            
#line default
#line hidden
            // For agents, the toolbar is reloaded only when none of the three panels is visible,
            // so an open panel is not replaced while the user is looking at it. After a reload,
            // the old copies under #minwidth are removed before the new ones are appended, which
            // leaves one copy of each.
            @__w.Write("\n                if(!$('#unassignedticketsdiv').is(\":visible\") && !$('#eventremindersdiv')" +
                    ".is(\":visible\") && !$('#notificationsdiv').is(\":visible\")) {\n                    $('#B" +
                    "arTool').load('");
            
#line 77 "..\..\js\Client.master.js.aspx"
           @__w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            @__w.Write("MainMaster/MenuNotifications.aspx\', function() {\n                        notifica" +
                    "tionsListDisplay();\n                        if($(\'#unassignedticketsdiv\').leng" +
                    "th > 0) {\n                            $(\'#minwidth > #unassignedticketsdiv\').remove" +
                    "();\n                            $(\'#unassignedticketsdiv\').appendTo(\'#minwidth\')" +
                    ";\n                        }\n                        if($(\'#eventremindersdiv\')." +
                    "length > 0) {\n                            $(\'#minwidth > #eventremindersdiv\').remov" +
                    "e();\n                            $(\'#eventremindersdiv\').appendTo(\'#minwidth\');\n" +
                    "                        }\n                        if($(\'#notificationsdiv\').len" +
                    "gth > 0) {\n                            $(\'#minwidth > #notificationsdiv\').remove();" +
                    "\n                            $(\'#notificationsdiv\').appendTo(\'#minwidth\');\n      " +
                    "                  }\n                    });\n                }\n                \n" +
                    "                $.getJSON(\'");
            
#line 94 "..\..\js\Client.master.js.aspx"
            @__w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            // Tab counts arrive as a JSON object. The script turns it into a string, strips quotes
            // and braces, then splits on commas and colons, so {"5":12} becomes ['5','12']. Tab
            // #filtertab5 then gets " (12)" appended unless its parent is the selected tab, or its
            // existing count span is updated. BuildingIndex shows or hides .buildingindex.
            @__w.Write("helpdesk/RefreshCache.aspx\', function(data) {\n                    /* filtertabs " +
                    "*/\n                    data.TabTicketCount = JSON.stringify(data.TabTicketCount).r" +
                    "eplace(/\\\"/g,\'\').replace(\'{\',\'\').replace(\'}\',\'\').split(\',\');\n                   " +
                    " for(var i = 0; i < data.TabTicketCount.length; i++) {\n                        data.T" +
                    "abTicketCount[i] = data.TabTicketCount[i].split(\':\');\n                        if(" +
                    "$(\'#filtertab\' + data.TabTicketCount[i][0]).length > 0) {\n                         " +
                    "   if ($(\'#filtertab\' + data.TabTicketCount[i][0] + \' .otherfilteramount\').length ==" +
                    " 0) {\n                                if (!$(\'#filtertab\' + data.TabTicketCount[i]" +
                    "[0]).parent().hasClass(\'selectedtab\')) $(\'#filtertab\' + data.TabTicketCount[i][0])" +
                    ".append(\'<span class=\"otherfilteramount\"> (\' + data.TabTicketCount[i][1] + \')</span>" +
                    "\');\n                            }\n                            else {\n               " +
                    "                 $(\'#filtertab\' + data.TabTicketCount[i][0] + \' .otherfilteramount\')" +
                    ".html(\'(\' + data.TabTicketCount[i][1] + \')\');\n                            }\n        " +
                    "                }\n                    }\n\n                    if (data.BuildingIndex" +
                    ") \n                    {\n                        $(\'.buildingindex\').show();\n     " +
                    "               }\n                    else \n                    {\n                  " +
                    "      $(\'.buildingindex\').hide();\n                    }\n                });\n    " +
                    "        ");
            
#line 135 "..\..\js\Client.master.js.aspx"
            }
            else {
            
#line default
#line hidden
            // Non-agents only ping SessionHeartbeat.ashx and get no interface update.
            @__w.Write("\n                $.get(\'");
            
#line 137 "..\..\js\Client.master.js.aspx"
                @__w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            @__w.Write("helpdesk/SessionHeartbeat.ashx\'); \n            ");
            
#line 138 "..\..\js\Client.master.js.aspx"
            }
            
#line default
#line hidden
            // When the window is not active, every user falls back to the session ping, so the
            // session is kept alive while the tab is hidden.
            @__w.Write("\n        }\n        else $.get(\'");
            
#line 140 "..\..\js\Client.master.js.aspx"
             @__w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            // Blocks dragging of buttons and of images not marked draggable, then starts the
            // #gototicket click handler, which opens the jump-to-ticket dialog.
            @__w.Write("helpdesk/SessionHeartbeat.ashx\'); \n    }\n\n$(document).on(\'dragstart\', \'.btn, img" +
                    ":not(.ui-draggable):not(.draggable), .nextbtn, .prevbtn\', function() {\n        r" +
                    "eturn false;\n    });\n    \n$(document).on(\'click\', \'#gototicket\', function(e) {" +
                    "\n    e.preventDefault();\n    StandardDialog(\'");
            
#line 146 "..\..\js\Client.master.js.aspx"
   @__w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=jumptoticket\', \'");
            
#line 146 "..\..\js\Client.master.js.aspx"
                                                                               // The result is placed inside a single-quoted
                                                                               // JavaScript literal as the second StandardDialog
                                                                               // argument.
                                                                               @__w.Write(LS.Tr.Do("Go to ticket nr", LS.Tr.TranslationEncoding.JavaScript));
            
#line default
#line hidden
            @__w.Write("\', function (data) {\n        var dat = JSON.parse(data);\n        if (!dat.Erro" +
                    "r) {\n            window.location = \'");
            
#line 148 "..\..\js\Client.master.js.aspx"
                         @__w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            // The dialog callback parses the reply. Without Error it goes to ticket.aspx with Emsg
            // as tid; with Error it shows Emsg in the dialog's button pane, adding to an existing
            // .verror or inserting a new one.
            @__w.Write("helpdesk/ticket.aspx?tid=\' + dat.Emsg;\n        }  \n        else {\n            $(\'." +
                    "verror\').html(\'\');\n            if ($(\'#DialogLoader\').parent().find(\'.ui-dialo" +
                    "g-buttonpane .verror\').length > 0) $(\'#DialogLoader\').parent().find(\'.ui-dialog-bu" +
                    "ttonpane .verror\').html($(\'#DialogLoader\').parent().find(\'.ui-dialog-buttonpane ." +
                    "verror\').html() + \'<span class=\"rred\">\' + dat.Emsg + \'</span>\');\n            else" +
                    " $(\'#DialogLoader\').parent().find(\'.ui-dialog-buttonpane\').prepend(\'<div class=\"ver" +
                    "ror\" data-cy=\"errormessage\"  style=\"float: left;\"><span class=\"rred\">\' + dat.Emsg + " +
                    "\'</span><br></div>\');\n            return false;\n        }\n    });\n});\n\n$(docu" +
                    "ment).on(\'click\', \'#inactiveagenterror a.btn\', function(e) {\n    e.preventDefault(" +
                    ");\n    $.post(\'");
            
#line 161 "..\..\js\Client.master.js.aspx"
      @__w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            // Clicking the inactive-agent button sends one post and removes the banner without
            // waiting for the reply.
            @__w.Write("helpdesk/HelpdeskActions2.aspx?action=inactiveagenterror\');\n    $(this).parent" +
                    "().remove();\n});\n");
            
#line 163 "..\..\js\Client.master.js.aspx"

        }
        
        /// <summary>
        /// Order matters here: the control tree, with its content type and render delegate, is
        /// built before dependencies are attached. ValidateInput turns on request validation so
        /// that it applies when request values are read later.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.js_client_master_js_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed constant that does not depend on any instance state.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 492426376;
        }
        
        /// <summary>
        /// Hands everything to Page.ProcessRequest, which runs the page lifecycle, including
        /// FrameworkInitialize and the render delegate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
