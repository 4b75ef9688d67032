/*
 * Serves the helpdesk e-mail configuration page by writing its head and body HTML straight to the
 * response writer rather than building child controls. The constructor records five file
 * dependencies once in static fields. FrameworkInitialize then applies the page settings,
 * registers two content templates for the master page's HeadContent and MainContent placeholders,
 * and attaches those dependencies. Each template's build method only installs a render delegate.
 * At render time __Render__control2 emits styles and an inline jQuery script, and
 * __Render__control3 emits the account, settings, filter, dispatching, auto-close and template
 * tables from data held by the base page. The script then saves each edit and polls account status
 * through requests to HelpdeskEmailActions.aspx.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    ///configuration_helpdeskemail_default_aspx 的类
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class configuration_helpdeskemail_default_aspx : global::configuration_HelpdeskEmail_Default, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by every instance of the page type: false until the first constructor call has
        /// filled __fileDependencies, then true, so later instances skip rebuilding the list.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Wrapped dependency list built once by GetWrappedFileDependencies and passed to
        /// AddWrappedFileDependencies in FrameworkInitialize for each instance. It is null only
        /// until the first constructor has finished.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        ///配置_helpdeskemail_default_aspx 构造函数
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_helpdeskemail_default_aspx() {
            // Filled only on the first construction; later instances leave it unassigned because
            // the static list already exists.
            string[] dependencies;
            ((global::System.Web.UI.Page)(this)).AppRelativeVirtualPath = "~/configuration/HelpdeskEmail/Default.aspx";
            // Both fields are static, so this guard makes dependency setup a one-time step per
            // application domain rather than per request.
            if ((global::ASP.configuration_helpdeskemail_default_aspx.@__initialized == false)) {
                // Five entries: the page markup, the nested configuration master, the main master
                // and its code file, and this page's code file, which are the files this page's
                // class is built from.
                dependencies = new string[5];
                dependencies[0] = "~/configuration/HelpdeskEmail/Default.aspx";
                dependencies[1] = "~/configuration/Config.master";
                dependencies[2] = "~/main.master";
                dependencies[3] = "~/main.master.cs";
                dependencies[4] = "~/configuration/HelpdeskEmail/Default.aspx.cs";
                // Turns the virtual paths into the wrapped form once; every later
                // FrameworkInitialize call reuses the result instead of converting again.
                global::ASP.configuration_helpdeskemail_default_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set only after the list is stored, so a true flag always means
                // __fileDependencies already holds a value.
                global::ASP.configuration_helpdeskemail_default_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        ///__BuildControl__control2 - 对象助手
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        private void @__BuildControl__control2(System.Web.UI.Control @__ctrl) {
            // Runs when the master page instantiates the HeadContent template. Instead of adding
            // child controls, it hands all rendering of the container to __Render__control2, so
            // the head output is exactly what that method writes.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control2));
        }
        
        /// <summary>
        ///__Render__control2 - 张贴的助手
        /// </summary>
        private void @__Render__control2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Writes the title and opens the first script include. Every relative asset or action
            // URL in this method is built the same way: LS.General.PathPrefix() is written first
            // and the relative path after it, so each link carries the same prefix.
            @__w.Write("\r\n    <title>Helpdesk E-mail Settings | Configuration</title>\r\n    <script type" +
                    "=\"text/javascript\" src=\"");
            
            #line 10 "..\..\configuration\HelpdeskEmail\default.aspx"
            // The prefix goes between the open src attribute and the relative path, giving
            // src="<prefix>js/jquery.multi-select.js".
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Closes the script include and opens the stylesheet link, again leaving href open for
            // the prefix.
            @__w.Write("js/jquery.multi-select.js\"></script>\r\n    <link rel=\"stylesheet\" type=\"text/css\" href" +
                    "=\"");
            
            #line 11 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Prefix for the multi-select stylesheet, which styles the .ms-selection list that
            // preSubmitCheck outlines in red when no agent is chosen.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Page-specific CSS. The nth-child(4) and nth-child(5) hover rules mark the auto-close
            // states and types cells as clickable, matching the click handler that opens the
            // alterautoclosetypes dialog. The string ends inside the open style element so that
            // the conditional rule below lands inside it.
            @__w.Write("css/multi-select.css\" />\r\n    <style type=\"text/css\">\r\n        #tblHelpdeskEmail tr " +
                    "td input {\r\n            margin-right: 10px;\r\n        }\r\n        #tblHelpdes" +
                    "kEmail tr td{\r\n            padding-top: 2px;\r\n        }\r\n        input \r\n   " +
                    "     {\r\n               \r\n        }\r\n        .cleditorMain \r\n        {\r\n           " +
                    " margin-top: 5px;            \r\n        }\r\n        .cleditorPrompt input \r\n    " +
                    "    {\r\n            height: 22px;   \r\n        }\r\n        #tbltemplates tr td img" +
                    ", #tbltemplates tr td div\r\n        {\r\n            float: left;  \r\n            m" +
                    "argin: 0px;\r\n            padding: 0px; \r\n        }\r\n        .down, .up \r\n        " +
                    "{\r\n            float: left;   \r\n        }\r\n        #tblautomaticclose a \r\n        {" +
                    "\r\n            display: block;\r\n            margin: 0 auto;\r\n            width: 16p" +
                    "x;\r\n        }\r\n\r\n        #tblautomaticclose tr td:nth-child(4):hover, #tblautomatic" +
                    "close tr td:nth-child(5):hover\r\n        {\r\n            cursor: pointer;\r\n        " +
                    "    color: #ff6600;\r\n        }\r\n        #tblautomaticclose tr td img, #tblautomaticc" +
                    "lose tr td div \r\n        {\r\n            float: left;\r\n        }\r\n        \r\n     " +
                    "   ");
            
            #line 50 "..\..\configuration\HelpdeskEmail\default.aspx"
            // hasherror comes from the base page. When it is false, the rule below hides every
            // element with class emailaccountsTablePasswordHash. That class is on both the
            // Password Hash header and the matching cell in each account row, so the column
            // appears only when hasherror is true.
            if ((this.hasherror == false)) {
                
                #line default
                #line hidden
                // Emitted only in the false case. Nothing in the script toggles this class, so the
                // column's visibility is fixed for the whole request.
                @__w.Write("\r\n            #emailaccounts .emailaccountsTablePasswordHash {\r\n               " +
                        " display: none;\r\n            }\r\n        ");
                
                #line 55 "..\..\configuration\HelpdeskEmail\default.aspx"
            }
            
            #line default
            #line hidden
            // Closes the style block, sets italic placeholder text for each browser's selector
            // syntax, and opens the inline script. The string stops inside the quoted emailprefix
            // literal so the stored prefix can be written next.
            @__w.Write("\r\n        \r\n        #tbltemplates tr td span {\r\n            padding-bottom: 1" +
                    "px;\r\n        }\r\n\r\n        ::-webkit-input-placeholder {\r\n            font-style" +
                    ": italic;\r\n        }\r\n        :-moz-placeholder {\r\n            font-style: itali" +
                    "c;  \r\n        }\r\n        ::-moz-placeholder {\r\n            font-style: italic; " +
                    " \r\n        }\r\n        :-ms-input-placeholder {  \r\n            font-style: italic" +
                    "; \r\n        }\r\n    </style>\r\n\r\n    <script type=\"text/javascript\">\r\n        var e" +
                    "mailprefix = \'");
            
            #line 73 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // JavaScriptStringEncode escapes quotes, backslashes and control characters so the
            // stored prefix stays inside the single-quoted literal. The script keeps this value as
            // the last accepted prefix and writes it back into the input whenever UpdateSettings
            // refuses a new one.
            @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(DsSetup["emailprefix"].ToString()));
            
            #line default
            #line hidden
            // On ready, the Test button shows when #emailaccounts tbody has more than one row; the
            // trailing dummy row always counts, so this means at least one real account. Polling
            // through testEmailAccounts starts at 30000 ms. MakeConfigtablesArray wires each
            // .configtable to HelpdeskEmailActions.aspx. Its callback shows the default-account
            // selector above two rows, adds a new account's option, drops polling to 1000 ms, and
            // keeps the dispatching dummy row last. preSubmitCheck refuses a dialog in which an
            // action of type 6 has no agents selected.
            @__w.Write("\';\r\n        var intervalDuration;\r\n        $(document).ready(function () {\r\n      " +
                    "      $(\"#navigationLeft a#hdemail\").addClass(\"active\");\r\n            if ($(\"#e" +
                    "mailaccounts tbody tr\").length > 1) {\r\n                $(\"#testemailsettings\").show(" +
                    ");\r\n            }\r\n            intervalDuration = 30000;\r\n            window.emai" +
                    "lTestInterval = setInterval(testEmailAccounts, intervalDuration);\r\n            wind" +
                    "ow.tables = MakeConfigtablesArray(\".configtable\", \"HelpdeskEmailActions.aspx\", \'{\"bD" +
                    "estroy\": true}\', \'\', function (data, callbacktype, extra) {\r\n                if (call" +
                    "backtype === \'insert\') {\r\n                    if($(\'#emailaccounts tbody tr\').leng" +
                    "th > 2) $(\'#changedefaultemailaccount\').show();\r\n                    if (data === \'em" +
                    "ailaccounts\') {\r\n                        $(\'#defaultemailaccount\').append(\'<option va" +
                    "lue=\"\' + extra[1] + \'\">\' + htmlEncode(extra[2]) + \'</option>\');\r\n                  " +
                    "      $(\"#testemailsettings\").show();\r\n                        intervalDuration = 10" +
                    "00;\r\n                        clearInterval(window.emailTestInterval);\r\n            " +
                    "            window.emailTestInterval = setInterval(testEmailAccounts, intervalDurati" +
                    "on);\r\n                    }\r\n                    if (data === \'tbldispatching\') {\r" +
                    "\n                        $(\'#tbldispatching tbody\').append($(\'#tbldispatching tr.dummy" +
                    "\'));\r\n                    }\r\n                } else if (callbacktype === \'delete\') {\r\n" +
                    "                    if (data.action === \'deleteemailaccount\') {\r\n                   " +
                    "         if($(\"#emailaccounts tbody tr\").length <= 1) $(\"#testemailsettings\").hide()" +
                    ";\r\n                            $(\'#defaultemailaccount option[value=\"\' + data.accounti" +
                    "d + \'\"]\').remove();\r\n                            if($(\'#emailaccounts tbody tr\').leng" +
                    "th <= 2) $(\'#changedefaultemailaccount\').hide();\r\n                    }\r\n            " +
                    "    }\n                checkBasicEmailAuthentication();\r\n            }, { preSub" +
                    "mitCheck: function (e) {\r\n                var valid = true;\r\n                $.each(" +
                    "$(\"#actionstable .actiontd\"), function () {\r\n                    var actionType = $(" +
                    "this).find(\".actiontype\").val();\r\n                    if (actionType == 6) {\r\n       " +
                    "                 var agentsSelect = $(this).find(\".agents\").val();\r\n                 " +
                    "       if (agentsSelect == null) {\r\n                            valid = false;\r\n   " +
                    "                         $(this).find(\".ms-selection ul\").first().css(\"border\", \"1px s" +
                    "olid tomato\");\r\n                        }\r\n                    }\r\n\r\n                }" +
                    ");\r\n\r\n                if (!valid) {\r\n                    $(\".ui-dialog-buttonpane .v" +
                    "error\").remove();\r\n                    $(\".ui-dialog-buttonpane\").prepend(\"<div style" +
                    "=\'float: left\' class=\'verror\' data-cy=\'errormessage\'><span class=\'rred\'>* ");
            
            #line 120 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // The required-field text is translated on the server and HTML-encoded before it is
            // spliced into the error markup that preSubmitCheck prepends to the dialog button
            // pane.
            @__w.Write(LS.Tr.Do("This field is required", LS.Tr.TranslationEncoding.Htmlencode));
            
            #line default
            #line hidden
            // invalidCallback turns red the tab link of each invalid field's .emailacctabdiv, so
            // errors on hidden tabs stay visible. Next, the footer editor is created at 900 by 200
            // and the element after the preview is hidden. testEmailAccounts runs once without
            // waiting 30 s, and numeric() restricts timeout and historytime. Every stored filter
            // is checked, but no test input exists yet. As a result, a pattern that fails to
            // compile shows Invalid Regex! on load and a valid one shows nothing.
            @__w.Write("</span><br/></div>\");\r\n                }\r\n                return valid;\r\n          " +
                    "  }, invalidCallback: function (validator) {\r\n                $.each(validator.er" +
                    "rorList, function () {\r\n                    var tabid = $(this.element).parents(\".e" +
                    "mailacctabdiv\").attr(\"rel\");\r\n                    var tab = $(\"#\" + tabid).find(\"a\"" +
                    ");\r\n                    tab.css(\"color\", \"tomato\");\r\n                });\r\n            }\r" +
                    "\n            });\r\n\r\n            createCLeditor(\'footer\', null, null, 900, 200);\r\n" +
                    "\r\n            $(\'#footerexample\').next().hide();\r\n\r\n            testEmailAccounts()" +
                    ";\r\n\r\n            $(\"#timeout\").numeric();\r\n            $(\"#historytime\").numeric(" +
                    ");\r\n\r\n            $.each($(\'.filter\'), function () {\r\n                var testInput " +
                    "= $(this).parents().filter(\'tr\').find(\".testField\").find(\'.testfilterinput\');\r\n    " +
                    "            testFilter($(this), testInput);\r\n            });\r\n        });\n\n       " +
                    " function checkBasicEmailAuthentication() {\n            $.get(\'");
            
            #line 155 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Prefix for the basic-authentication status request.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // checkBasicEmailAuthentication shows the #basicMailAuthentication info block only
            // when the reply's Emsg is '1' and hides it otherwise. That block is rendered in the
            // body by the first Server.Execute call, which sets its initial state from
            // BasicAuthenticationConfigured. This request keeps the block current after account
            // inserts, deletes and edits. Clicking the footer preview refreshes and focuses the
            // editor frame and shows Save and Cancel. Saving hides both buttons before posting, so
            // they cannot be clicked again while the request is pending.
            @__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=basicemailauthentica" +
                    "tion\', function (data) {\r\n                data = JSON.parse(data);\n                " +
                    "if (data.Emsg === \'1\') $(\'#basicMailAuthentication\').show();\r\n                else " +
                    "$(\'#basicMailAuthentication\').hide();\r\n            });\r\n        }\r\n\r\n        $(docume" +
                    "nt).on(\'click\', \'#footerexample\', function (e) {\r\n            e.preventDefault();\r" +
                    "\n            $(\'#savefooter\').show();\r\n            $(\'#footer\').cleditor()[0].update" +
                    "Frame();\r\n            $(\'#footer\').cleditor()[0].focus();\r\n            $(this).hide(" +
                    ");\r\n            $(\'#footercancel\').show();\r\n            $(\'#footerexample\').next().s" +
                    "how();\r\n            $(\'#dropzonefooter\').css(\'z-index\', \'1\');\r\n        });\r\n\r\n    " +
                    "    $(document).on(\'click\', \'#savefooter\', function (e) {\r\n            e.prevent" +
                    "Default();\r\n            $(\'#savefooter\').hide();\r\n            $(\'#footercancel\').hi" +
                    "de();\r\n            $.post(\'");
            
            #line 181 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // The footer is saved as editsetting with field=footer and type=1; its HTML is passed
            // through encodeURIComponent before it goes into the posted value.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // On an error the alert appears and both buttons return so the save can be retried. On
            // success the preview takes the server's AddedRows[0][0] and the editor is hidden
            // again. Cancel copies the preview's HTML back into the textarea, which discards
            // unsaved edits. The account edit link opens a StandardDialog whose URL ends with the
            // account id taken from the link's rel attribute.
            @__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=editsetting&field=foo" +
                    "ter&type=1\', { value: encodeURIComponent($(\'#footer\').val()) }, function (data) " +
                    "{\r\n                data = JSON.parse(data);\r\n                if (data.Error) {\r\n      " +
                    "              CustomAlert(data.Emsg, \'Error\', \'error\');\r\n                    $(\'#s" +
                    "avefooter\').show();\r\n                    $(\'#footercancel\').show();\r\n              " +
                    "  }\r\n                else {\r\n                    $(\'#footerexample\').next().hide()" +
                    ";\r\n                    $(\'#footerexample\').html(data.AddedRows[0][0]);\r\n            " +
                    "        $(\'#footerexample\').show();\r\n                }\r\n            });\r\n        })" +
                    ";\r\n\r\n        $(document).on(\'click\', \'#footercancel\', function (e) {\r\n            e." +
                    "preventDefault();\r\n            $(\'#footer\').val($(\'#footerexample\').html());\r\n        " +
                    "    $(\'#footerexample\').next().hide();\r\n            $(\'#savefooter\').hide();\r\n       " +
                    "     $(\'#footerexample\').show();\r\n            $(this).hide();\r\n        });\r\n\r\n      " +
                    "  $(document).on(\'click\', \'.editemailaccount\', function (e) {\r\n            e.preventD" +
                    "efault();\r\n            var element = $(this);\r\n            StandardDialog(\'");
            
            #line 209 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Dialog URL is action=editemailaccount followed by &id= and the rel value, which is
            // joined in the browser.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // On error the message is added to the dialog's existing .verror block, or a new block
            // is prepended to the button pane, and false is returned. On success the callback
            // steps left from the edit cell, which is index 7 of an account row. Five prev() calls
            // reach index 2, the display name, set from AddedRows[0][0]. Two, three and four calls
            // reach Last Tried, outgoing and incoming, and each of these is reset to a spinner.
            // Inserting or reordering row cells shifts every one of these offsets.
            @__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=editemailaccount&id=\'" +
                    " + $(this).attr(\'rel\'), \'Edit E-mail account\', function (data) {\r\n               " +
                    " data = JSON.parse(data);\r\n                if (data.Error) {\r\n                    $(\'" +
                    ".verror\').html(\'\');\r\n                    if ($(\'#DialogLoader\').parent().find(\'.ui-dial" +
                    "og-buttonpane .verror\').length > 0) $(\'#DialogLoader\').parent().find(\'.ui-dialog-but" +
                    "tonpane .verror\').html($(\'#DialogLoader\').parent().find(\'.ui-dialog-buttonpane .v" +
                    "error\').html() + \'<span class=\"rred\">\' + data.Emsg + \'</span>\');\r\n               " +
                    "     else $(\'#DialogLoader\').parent().find(\'.ui-dialog-buttonpane\').prepend(\'<div c" +
                    "lass=\"verror\" style=\"float: left;\" data-cy=\"errormessage\"><span class=\"rred\">\' + " +
                    "data.Emsg + \'</span><br></div>\');\r\n                    return false;\r\n                " +
                    "}\r\n                else {\r\n                    element.parent().prev().prev().prev()" +
                    ".prev().prev().html(data.AddedRows[0][0]);\r\n                    element.parent().pre" +
                    "v().prev().html(\'<img src=\"");
            
            #line 225 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // First spinner goes into the Last Tried cell, two steps left of the edit cell.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // The next write targets three steps left, the outgoing status cell.
            @__w.Write("img/spinnerSmall.gif\" width=\"16\" height=\"16\" style=\"float: left;\"/>\');\r\n        " +
                    "            element.parent().prev().prev().prev().html(\'<img src=\"");
            
            #line 226 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Spinner for the outgoing cell, which the next poll replaces with its result.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Four steps left reaches the incoming status cell, reset the same way.
            @__w.Write("img/spinnerSmall.gif\" width=\"16\" height=\"16\" style=\"float: left;\"/>\');\r\n        " +
                    "            element.parent().prev().prev().prev().prev().html(\'<img src=\"");
            
            #line 227 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Spinner for the incoming cell; after these three writes all status cells wait for
            // the next testEmailAccounts reply.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // The row is highlighted for 2000 ms. When AddedRows[0][1] is '1', the cell one step
            // left (index 6, Password Hash) gets the online icon, the same icon the body renders
            // for an empty stored password.
            @__w.Write("img/spinnerSmall.gif\" width=\"16\" height=\"16\" style=\"float: left;\"/>\');\r\n        " +
                    "            element.parent().parent().effect(\"highlight\", 2000);\r\n                  " +
                    "  if (data.AddedRows[0][1] == \'1\') element.parent().prev().html(\'<img src=\"");
            
            #line 229 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Prefix for that online icon.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // After an edit, polling drops to 1000 ms so the spinners resolve quickly, and
            // basic-authentication status is checked again. Handlers under .hdemailsettings save
            // one control at a time. Selects save on change and checkboxes on click as type 2.
            // Radios save on click as type 1. Text inputs save on focus loss, except .filter
            // inputs, which use editfilter instead. Textareas also save on focus loss, except
            // #footer, which is saved only by its Save button.
            @__w.Write("images/online.png\" style=\"margin: 0 auto;\"/>\');\r\n                    intervalDura" +
                    "tion = 1000;\r\n                    clearInterval(window.emailTestInterval);\r\n     " +
                    "               window.emailTestInterval = setInterval(testEmailAccounts, intervalD" +
                    "uration);\n                    checkBasicEmailAuthentication();\r\n                }" +
                    "\r\n            }, "
                    + "undefined, undefined, undefined, {\r\n                invalidCallback: function (vali" +
                    "dator) {\r\n                    $.each(validator.errorList, function () {\r\n                " +
                    "        var tabid = $(this.element).parents(\".emailacctabdiv\").attr(\"rel\");\r\n       " +
                    "                 var tab = $(\"#\" + tabid).find(\"a\");\r\n                        tab.cs" +
                    "s(\"color\", \"tomato\");\r\n                    });\r\n            }});\r\n        });\r\n\r\n  " +
                    "      $(document).on(\'change\', \'.hdemailsettings select\', function () { UpdateSettings(" +
                    "$(this), 1); });\r\n        $(document).on(\'focusout\', \'.hdemailsettings input[type=te" +
                    "xt]\', function () { if (!$(this).hasClass(\'filter\')) UpdateSettings($(this), 1); });\r" +
                    "\n        $(document).on(\'click\', \'.hdemailsettings input[type=checkbox]\', function ()" +
                    " { UpdateSettings($(this), 2); });\r\n        $(document).on(\'click\', \'.hdemailsettings " +
                    "input[type=radio]\', function () { UpdateSettings($(this), 1); });\r\n        $(document" +
                    ").on(\'focusout\', \'.hdemailsettings textarea\', function () { if($(this).attr(\'id\') != " +
                    "\'footer\') UpdateSettings($(this), 1); });\r\n\r\n        function UpdateSettings(element," +
                    " type) {\r\n            if (element.attr(\'name\') != undefined) {\r\n               " +
                    " if (element.attr(\'name\') === \'emailprefix\' && element.val().toLowerCase() === \'lan\'" +
                    ") {\r\n                    $(\'#emailprefixhint\').html(\"Cannot use \'LAN\' as a prefix." +
                    "\");\r\n                    $(\'#emailprefixhint\').show(\'slide\', { direction: \'left\' " +
                    "}, 500);\r\n                    element.val(emailprefix);\r\n                } else if " +
                    "(element.val().indexOf(\"[\") >= 0 || element.val().indexOf(\"]\") >= 0) {\r\n            " +
                    "        $(\'#emailprefixhint\').html(\"Cannot use brackets in the prefix\");\r\n          " +
                    "          $(\'#emailprefixhint\').show(\'slide\', { direction: \'left\' }, 500);\r\n       " +
                    "             element.val(emailprefix);\r\n                } else {\r\n                    " +
                    "if (element.attr(\'name\') === \'emailprefix\') emailprefix = element.val();\r\n          " +
                    "          $(\'#emailprefixhint\').hide();\r\n                    var tmprow = new Objec" +
                    "t();\r\n                    if (element.attr(\'type\') == \'checkbox\') tmprow[element.att" +
                    "r(\'name\')] = element.prop(\'checked\') ? \"on\" : \"\";\r\n                    else tmprow[" +
                    "element.attr(\'name\')] = element.val();\r\n                    if (element.attr(\'name\'" +
                    ") != undefined) {\r\n                        $.post(\'");
            
            #line 266 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Controls without a name attribute are ignored. An emailprefix value of 'lan' in any
            // letter case, or any value containing [ or ], is refused: the hint slides in and the
            // control is set back to the stored prefix. Otherwise a one-key object maps the name
            // to the value, with checkboxes sent as "on" or an empty string, and the object is
            // posted as JSON. For example, checking disableemails posts field=disableemails&type=2
            // with value {"disableemails":"on"}. An accepted prefix also becomes the new stored
            // prefix.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Field name and type travel in the query string and the JSON in the value field; no
            // reply handler is attached to this post. Adding a filter asks the server first and
            // builds the row only from its reply.
            @__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=editsetting&field=\' +" +
                    " element.attr(\'name\') + \'&type=\' + type, { \"value\": JSON.stringify(tmprow) });\r\n " +
                    "                   }\r\n                }\r\n            }\r\n        }\r\n\r\n        $(document" +
                    ").on(\'click\', \'.addfilter\', function (e) {\r\n            e.preventDefault();\r\n      " +
                    "      var element = $(this);\r\n            $.post(\'");
            
            #line 274 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // The button's data-type (1 to 4) both tells the server which filter kind to create
            // and names the table, #filters1 to #filters4, that receives the row.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // The new row's data-id is AddedRows[0] from the reply; editfilter and deletefilter
            // read it back later. Its cells mirror the rendered rows, so the test handlers find
            // .filterField, .testField and .testResult.
            @__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=addfilter&type=\' + el" +
                    "ement.data(\'type\'), function (data) {\r\n                var row = \'<tr data-id=\"\' + J" +
                    "SON.parse(data).AddedRows[0] + \'\">\';\r\n                row += \'<td class=\"filterField\"" +
                    "><input style=\"margin-left: 30px; width: 250px;\" type=\"text\"  class=\"filter stylish\"></" +
                    "td>\';\r\n                row += \'<td><a href=\"#\" class=\"delfilter\"><img alt=\"\" src=" +
                    "\"");
            
            #line 277 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Prefix for the delete icon in the new row.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Rows that the script has just added have an empty filter input, so nothing is tested
            // until a pattern is typed. Deleting asks for confirmation first; only a true answer
            // posts deletefilter, and the row is removed when the server replies.
            @__w.Write("images/delete.png\" width=\"10\" height=\"10\"/></a></td>\';\r\n                row += \'<t" +
                    "d><a class=\"btn testfilter\">Show Test Field</a></td>\';\r\n                row += \'<td c" +
                    "lass=\"testField\"></td>\';\r\n                row += \'<td class=\"testResult\"></td>\';\r\n" +
                    "                row += \'</tr>\';\r\n                $(\'#filters\' + element.data(\'typ" +
                    "e\')).append(row);\r\n            });\r\n        });\r\n\r\n        $(document).on(\'click\', " +
                    "\'.delfilter\', function (e) {\r\n            e.preventDefault();\r\n            var element " +
                    "= $(this);\r\n            CustomConfirmdialog(\'Are you sure you want to delete this fi" +
                    "lter?\', function (data) {\r\n                if (data) {\r\n                    $.post(\'");
            
            #line 291 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // The filter id comes from the table row two levels above the delete link, the data-id
            // written at render time or by the add handler.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // A pattern is saved on focus loss as editfilter with the row's data-id, and the
            // pattern is wrapped as JSON, e.g. {"filter":"^Out of office"}. Keyup is handled
            // separately and only re-runs the local test.
            @__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=deletefilter&id=\' + e" +
                    "lement.parent().parent().data(\'id\'), \'\', function () {\r\n                        el" +
                    "ement.parent().parent().remove();\r\n                    });\r\n                }\r\n   " +
                    "             else return false;\r\n            });\r\n        });\r\n\r\n        $(document" +
                    ").on(\'focusout\', \'.filter\', function () {\r\n            var tmprow = new Object();\r\n" +
                    "            tmprow[\'filter\'] = $(this).val();\r\n            $.post(\'");
            
            #line 302 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Prefix for the editfilter request.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Show Test Field inserts a test input before the result cell when the row has none,
            // using getPlaceholder's hint for filters1 to filters4, and then focuses it. Typing in
            // either box re-runs testFilter, which compiles the pattern case-insensitively. A
            // compile error shows Invalid Regex!. An empty pattern or an empty test value clears
            // the result; otherwise the value is matched. Example: pattern ^re: against "RE:
            // hello" shows Match found!. The template edit handler works with fixed prev()
            // offsets, and changeinctemplate only highlights its row.
            @__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=editfilter&id=\' + $(t" +
                    "his).parent().parent().data(\'id\'), { \"filter\": JSON.stringify(tmprow) });\r\n        " +
                    "});\r\n\r\n        $(document).on(\'click\', \'.testfilter\', function (e) {\r\n            " +
                    "e.preventDefault();\r\n            var testTd = $(this).parents().filter(\"tr\").find(\"." +
                    "testField\");\r\n            var placeholder = getPlaceholder($(this).closest(\"table\")" +
                    ".prop(\"id\"));\r\n            var testResult = $(this).parents().filter(\'tr\').find(\".t" +
                    "estResult\");\r\n\r\n            var testInput = testTd.find(\"input.testfilterinput\");\r\n" +
                    "            if (testInput.length == 0) \r\n                $(\'<td class=\"testField\"><inp" +
                    "ut type=\"text\" class=\"testfilterinput stylish\" style=\"width: 250px;\" placeholder=" +
                    "\"\' + placeholder + \'\"/></td>\').insertBefore(testResult);\r\n            \r\n         " +
                    "   $(this).parent().parent().find(\'.testfilterinput\').focus();\r\n        });\r\n\r\n   " +
                    "     $(document).on(\'keyup\', \'.testfilterinput\', function () {\r\n            var filt" +
                    "er = $(this).parents().filter(\'tr\').find(\".filterField\").find(\'.filter\');\r\n          " +
                    "  testFilter(filter, $(this));\r\n        });\r\n\r\n        $(document).on(\'keyup\', \'.fil" +
                    "ter\', function () {\r\n            var testInput = $(this).parents().filter(\'tr\').find" +
                    "(\".testField\").find(\'.testfilterinput\');\r\n            testFilter($(this), testInput)" +
                    ";\r\n        });\r\n\r\n        function getPlaceholder(tableId) {\r\n            var plac" +
                    "eholder = \"\";\r\n\r\n            switch (tableId) {\r\n            case \"filters1\":\r\n    " +
                    "            placeholder = \"test subject\";\r\n                break;\r\n            ca" +
                    "se \"filters2\":\r\n                placeholder = \"test.exe\";\r\n                break" +
                    ";\r\n            case \"filters3\":\r\n                placeholder = \"test content\";\r\n   " +
                    "             break;\r\n            case \"filters4\":\r\n                placeholder = \"" +
                    "test@mail.com\";\r\n                break;\r\n            }\r\n\r\n            return placeh" +
                    "older;\r\n        }\r\n\r\n        function testFilter(filter, testField) {\r\n            " +
                    "var regex;\r\n            var regexOK = true;\r\n            try {\r\n                rege" +
                    "x = new RegExp(filter.val(), \'i\');\r\n            } catch (err) {\r\n                regexO" +
                    "K = false;\r\n            }\r\n\r\n            if (regexOK) {\r\n                if (filter.v" +
                    "al() == \'\') {\r\n                    filter.parents().filter(\'tr\').find(\'.testResult" +
                    "\').html(\'\');\r\n                    return;\r\n                }\r\n                if (testF" +
                    "ield.length != 0) {\r\n                    if (testField.val() == \'\') {\r\n              " +
                    "          filter.parents().filter(\'tr\').find(\'.testResult\').html(\'\');\r\n             " +
                    "           return;\r\n                    }\r\n                    if (regex.test(testFie" +
                    "ld.val())) {\r\n                        filter.parents().filter(\'tr\').find(\'.testResult" +
                    "\').html(\'<span style=\"color: green\">Match found!</span>\');\r\n                    } el" +
                    "se {\r\n                        filter.parents().filter(\'tr\').find(\'.testResult\').html" +
                    "(\'<span style=\"color: red\">No Match!</span>\');\r\n                    }\r\n             " +
                    "   } else {\r\n                    filter.parents().filter(\'tr\').find(\'.testResult\').h" +
                    "tml(\'\');\r\n                }\r\n            } else {\r\n                filter.parents().f" +
                    "ilter(\'tr\').find(\'.testResult\').html(\'<span style=\"color: red\">Invalid Regex!</span>" +
                    "\');\r\n            }\r\n        }\r\n\r\n        $(document).on(\'click\', \'.changetemplate" +
                    "\', function (e) {\r\n            e.preventDefault();\r\n            var element = $(this)" +
                    ".parent();\r\n            StandardDialog($(this).attr(\'href\') + \'&id=\' + element.prev(" +
                    ").prev().prev().prev().prev().prev().prev().prev().html(), \'Edit template\', function" +
                    " (data) {\r\n                var dat = JSON.parse(data);\r\n                if (!dat.Erro" +
                    "r) {\r\n                    element.prev().prev().prev().prev().prev().prev().prev()" +
                    ".html(dat.AddedRows[0][0]);\r\n                    element.prev().prev().prev().prev()" +
                    ".prev().prev().html(dat.AddedRows[0][1]);\r\n                    element.prev().prev(" +
                    ").prev().prev().prev().html(dat.AddedRows[0][2]);\r\n                    element.prev()." +
                    "prev().prev().prev().html(dat.AddedRows[0][3]);\r\n                    element.prev().p" +
                    "rev().prev().html(dat.AddedRows[0][4]);\r\n                    element.prev().prev().f" +
                    "ind(\'input\').prop(\'checked\', dat.AddedRows[0][5] === \'1\');\r\n                    ele" +
                    "ment.prev().find(\'input\').prop(\'checked\', dat.AddedRows[0][6] === \'1\');\r\n            " +
                    "        element.parent().effect(\"highlight\", 2000);\r\n                }\r\n               " +
                    " else {\r\n                    $(\'.verror\').html(\'\');\r\n                    if ($(\'#Dia" +
                    "logLoader\').parent().find(\'.ui-dialog-buttonpane .verror\').length > 0) $(\'#DialogL" +
                    "oader\').parent().find(\'.ui-dialog-buttonpane .verror\').html($(\'#DialogLoader\').pare" +
                    "nt().find(\'.ui-dialog-buttonpane .verror\').html() + \'<span class=\"rred\">\' + dat.Emsg" +
                    " + \'</span>\');\r\n                    else $(\'#DialogLoader\').parent().find(\'.ui-dialog" +
                    "-buttonpane\').prepend(\'<div class=\"verror\" style=\"float: left;\" data-cy=\"errormessa" +
                    "ge\"><span class=\"rred\">\' + dat.Emsg + \'</span><br></div>\');\r\n                    ret" +
                    "urn false;\r\n                }\r\n            });\r\n        });\r\n\r\n        $(document)." +
                    "on(\'click\', \'.changeinctemplate\', function (e) {\r\n            e.preventDefault();\r\n  " +
                    "          var element = $(this).parent();\r\n            StandardDialog($(this).attr(\'" +
                    "href\') + \'&id=\' + element.prev().prev().html(), \'Edit template\', function (data) {\r\n" +
                    "                element.parent().effect(\"highlight\", 2000);\r\n            });\r\n     " +
                    "   });\r\n\r\n        function testEmailAccounts() {\r\n            var testReady = true;" +
                    "\r\n            $.get(\'");
            
            #line 377 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Prefix for the status poll. testReady starts true and becomes false only for an
            // account still reporting status '4'.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Each AddedRows entry is one account: [0] id, [1] status, [4] incoming result, [5]
            // outgoing result, [6] last-tried text, [7] and [8] Gmail flags. A '-1' in [4] or [5]
            // sets data-noincoming or data-nooutgoing on that account's option in the default
            // selector, and setDefaultAccountWarning reads these later. The table row is matched
            // by comparing its second cell, the hidden account id, with [0]. Status '0' shows the
            // online icon for each direction, or Not configured where the result is '-1'.
            @__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=testemailaccounts\', f" +
                    "unction (data) {\r\n                data = JSON.parse(data);\r\n                if (!data.E" +
                    "rror) {\r\n                    for (var i = 0; i < data.AddedRows.length; i++) {\r\n    " +
                    "                    if(data.AddedRows[i][4] === \'-1\') {\r\n                            $(" +
                    "\'#defaultemailaccount option[value=\"\' + data.AddedRows[i][0] + \'\"]\').attr(\'data-noi" +
                    "ncoming\', \'1\');\r\n                        } else {\r\n                            $(\'#defaul" +
                    "temailaccount option[value=\"\' + data.AddedRows[i][0] + \'\"]\').attr(\'data-noincoming\'" +
                    ", \'\');\r\n                        }\r\n                        if(data.AddedRows[i][5] === " +
                    "\'-1\') {\r\n                            $(\'#defaultemailaccount option[value=\"\' + data.Ad" +
                    "dedRows[i][0] + \'\"]\').attr(\'data-nooutgoing\', \'1\');\r\n                        } else {\r" +
                    "\n                            $(\'#defaultemailaccount option[value=\"\' + data.AddedRows[i]" +
                    "[0] + \'\"]\').attr(\'data-nooutgoing\', \'\');\r\n                        }\r\n              " +
                    "          $(\'#emailaccounts tbody tr\').each(function () {\r\n                          " +
                    "  if ($(this).find(\'td:nth-child(2)\').html() == data.AddedRows[i][0]) {\r\n             " +
                    "                   var correctemail = \'<img src=\"");
            
            #line 394 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Prefix for the success icon that statuses '0' and '1' both use.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Status '0' also fixes both status cells at 24 px wide. Status '1' judges each
            // direction separately: '-1' reads Not configured, a non-empty result becomes an error
            // message, and an empty result gets the online icon. The Gmail app-password hint is
            // added to an error when that direction's flag equals the string "true".
            @__w.Write("images/online.png\" align=\"absbottom\" width=\"16\" height=\"16\" style=\"padding-top:" +
                    " 1px; margin: auto;\"/>\';\r\n                                if (data.AddedRows[i][1]" +
                    " == \'0\') {\r\n                                    $(this).find(\'td:nth-child(4)\').html(" +
                    "data.AddedRows[i][4] == \'-1\' ? \'Not configured\' : correctemail);\r\n                 " +
                    "                   $(this).find(\'td:nth-child(5)\').html(data.AddedRows[i][5] == \'-1\'" +
                    " ? \'Not configured\' : correctemail);\r\n                                    $(this).f" +
                    "ind(\'td:nth-child(6)\').html(data.AddedRows[i][6]);\r\n                                " +
                    "    $(this).find(\'td:nth-child(4)\').css(\'width\', 24 + \'px\');\r\n                          " +
                    "          $(this).find(\'td:nth-child(5)\').css(\'width\', 24 + \'px\');\r\n                  " +
                    "              }\r\n                                else {\r\n                                " +
                    "    if (data.AddedRows[i][1] == \'1\') {\r\n                                            var" +
                    " gmailError = \'<br/>When using Gmail, 2-Step Verification needs to be enabled and you " +
                    "need to use an app password. <br/>Please follow <a href=\"https://www.ralvorix.com/k" +
                    "nowledgebase/gmail-configuration\" target=\"_blank\">this link</a> to learn more.\';\r\n   " +
                    "                                         var isIncomingGmailError = data.AddedRows[i]" +
                    "[7] == \"true\";\r\n                                            var isOutgoingGmailError " +
                    "= data.AddedRows[i][8] == \"true\";\r\n                                            if(data" +
                    ".AddedRows[i][4] === \'-1\') {\r\n                                                $(this)" +
                    ".find(\'td:nth-child(4)\').html(\'Not configured\');\r\n                                  " +
                    "          }\r\n                                            else if (data.AddedRows[i][" +
                    "4] != \'\') {\r\n                                                $(this).find(\'td:nth-ch" +
                    "ild(4)\').html(\'<span style=\"color: red;\" data-cy=\"errormessage\"><img src=\"");
            
            #line 414 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Prefix for the error icon in the incoming message.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Incoming error text is the label followed by [4] and, when [7] is "true", the Gmail
            // hint. An empty [4] falls through to the success icon.
            @__w.Write("images/everror.png\" width=\"16\" height=\"16\" style=\"display: inline; vertical-ali" +
                    "gn: top\"/>&nbsp;Incoming mail error: \' + data.AddedRows[i][4] + (isIncomingGmailErro" +
                    "r ? gmailError : \"\") + \'</span>\' );\r\n                                            }\r\n" +
                    "                                            else $(this).find(\'td:nth-child(4)\').html(c" +
                    "orrectemail);\r\n\r\n                                            if(data.AddedRows[i][5] " +
                    "=== \'-1\') {\r\n                                                $(this).find(\'td:nth-ch" +
                    "ild(5)\').html(\'Not configured\');\r\n                                            }\r\n   " +
                    "                                         else if (data.AddedRows[i][5] != \'\') {\r\n    " +
                    "                                            $(this).find(\'td:nth-child(5)\').html(\'<s" +
                    "pan style=\"color: red;\" data-cy=\"errormessage\"><img src=\"");
            
            #line 422 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Prefix for the error icon in the outgoing message.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Outgoing error is built the same way from [5] and flag [8], and the last-tried cell
            // takes [6]. Status '2' then replaces each configured direction with a
            // no-mailing-server message, whatever the per-direction results say.
            @__w.Write("images/everror.png\" width=\"16\" height=\"16\" style=\"display: inline; vertical-ali" +
                    "gn: top\"/>&nbsp;Outgoing mail error: \' + data.AddedRows[i][5] + (isOutgoingGmailErro" +
                    "r ? gmailError : \"\") + \'</span>\');\r\n                                            }\r\n  " +
                    "                                          else $(this).find(\'td:nth-child(5)\').html(c" +
                    "orrectemail);\r\n                                            $(this).find(\'td:nth-child" +
                    "(6)\').html(data.AddedRows[i][6]);\r\n                                        }\r\n       " +
                    "                                 else if (data.AddedRows[i][1] == \'2\') {\r\n             " +
                    "                               $(this).find(\'td:nth-child(4)\').html(data.AddedRows[i]" +
                    "[4] === \'-1\' ? \'Not configured\' : \'<span style=\"color: red; float: left;\" data-cy=\"e" +
                    "rrormessage\"><img src=\"");
            
            #line 429 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Prefix for the incoming no-mailing-server icon.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Status '2' writes the same message for the outgoing side.
            @__w.Write("images/everror.png\" width=\"16\" height=\"16\" style=\"float: left;\"/>&nbsp;No maili" +
                    "ng server selected.</span>\');\r\n                                            $(this).fi" +
                    "nd(\'td:nth-child(5)\').html(data.AddedRows[i][5] === \'-1\' ? \'Not configured\' : \'<span" +
                    " style=\"color: red; float: left;\" data-cy=\"errormessage\"><img src=\"");
            
            #line 430 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Prefix for the outgoing no-mailing-server icon.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Last-tried text is still shown for status '2'. Status '3' reports the scan server as
            // down for every configured direction.
            @__w.Write("images/everror.png\" width=\"16\" height=\"16\" style=\"float: left;\"/>&nbsp;No maili" +
                    "ng server selected.</span>\');\r\n                                            $(this).fi" +
                    "nd(\'td:nth-child(6)\').html(data.AddedRows[i][6]);\r\n                                  " +
                    "      }\r\n                                        else if (data.AddedRows[i][1] == \'3" +
                    "\') {\r\n                                            $(this).find(\'td:nth-child(4)\').htm" +
                    "l(data.AddedRows[i][4] === \'-1\' ? \'Not configured\' : \'<span style=\"color: red; float: " +
                    "left;\" data-cy=\"errormessage\"><img src=\"");
            
            #line 433 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Prefix for the incoming scan-server-down icon.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // The outgoing side of status '3' gets the same message.
            @__w.Write("images/everror.png\" width=\"16\" height=\"16\" style=\"float: left;\"/>&nbsp;Scanser" +
                    "ver down.</span>\');\r\n                                            $(this).find(\'td:n" +
                    "th-child(5)\').html(data.AddedRows[i][5] === \'-1\' ? \'Not configured\' : \'<span style=\"" +
                    "color: red; float: left;\" data-cy=\"errormessage\"><img src=\"");
            
            #line 434 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Prefix for the outgoing scan-server-down icon.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Status '4' means a test is still running. testReady becomes false, so the current
            // faster interval is kept, and the status cells show spinners instead of results.
            @__w.Write("images/everror.png\" width=\"16\" height=\"16\" style=\"float: left;\"/>&nbsp;Scanser" +
                    "ver down.</span>\');\r\n                                            $(this).find(\'td:n" +
                    "th-child(6)\').html(data.AddedRows[i][6]);\r\n                                        }" +
                    "\r\n                                        else if (data.AddedRows[i][1] == \'4\') {\r" +
                    "\n                                            testReady = false;\r\n                   " +
                    "                         $(this).find(\'td:nth-child(4)\').html(data.AddedRows[i][4] " +
                    "=== \'-1\' ? \'Not configured\' : \'<span style=\"color: red; float: left;\" data-cy=\"e" +
                    "rrormessage\"><img src=\"");
            
            #line 439 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Spinner for the incoming cell while the test runs.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("img/spinnerSmall.gif\" width=\"16\" height=\"16\" style=\"float: left;\"/>&nbsp;</spa" +
                    "n>\');\r\n                                            $(this).find(\'td:nth-child(5)\').html" +
                    "(data.AddedRows[i][5] === \'-1\' ? \'Not configured\' : \'<span style=\"color: red; float: " +
                    "left;\" data-cy=\"errormessage\"><img src=\"");
            
            #line 440 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Spinner for the outgoing cell; a direction reported as '-1' still reads Not
            // configured.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Unlike the other statuses, '4' also puts a spinner in the last-tried cell instead of
            // writing [6].
            @__w.Write("img/spinnerSmall.gif\" width=\"16\" height=\"16\" style=\"float: left;\"/>&nbsp;</spa" +
                    "n>\');\r\n                                            $(this).find(\'td:nth-child(6)\').htm" +
                    "l(\'<span style=\"color: red; float: left;\"><img src=\"");
            
            #line 441 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Prefix for that last-tried spinner.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Each non-'0' status cell is widened to its message span plus 25 px. After the loop,
            // setDefaultAccountWarning warns when the selected default account lacks incoming or
            // outgoing setup. If nothing reported '4', polling returns to 30000 ms: after an edit
            // it runs every 1000 ms until the first reply without '4', and a reply with Error set
            // also restores 30 s. Client and agent layout selects keep their values unique:
            // picking a non-zero value sets any other select holding it to '0' and triggers that
            // select's change event.
            @__w.Write("img/spinnerSmall.gif\" width=\"16\" height=\"16\" style=\"float: left;\"/>&nbsp;</spa" +
                    "n>\');\r\n                                        }\r\n                                   " +
                    " $(this).find(\'td:nth-child(4)\').css(\'width\', $(this).find(\'td:nth-child(4) span\').w" +
                    "idth() + 25 + \'px\');\r\n                                        $(this).find(\'td:nth-" +
                    "child(5)\').css(\'width\', $(this).find(\'td:nth-child(5) span\').width() + 25 + \'px\');\r\n" +
                    "                                    }\r\n                                }\r\n        " +
                    "                    });\r\n                    }\r\n\r\n                    setDefaultAccoun" +
                    "tWarning();\r\n                }\r\n                if (testReady) {\r\n                  " +
                    "  intervalDuration = 30000;\r\n                    clearInterval(window.emailTestInte" +
                    "rval);\r\n                    window.emailTestInterval = setInterval(testEmailAccounts" +
                    ", intervalDuration);\r\n                }\r\n            });\r\n        }\r\n\r\n        functio" +
                    "n setDefaultAccountWarning() {\r\n            var incomingError = $(\'#defaultemailacco" +
                    "unt option[value=\"\' + $(\'#defaultemailaccount\').val() + \'\"]\').attr(\'data-noincomin" +
                    "g\') === \'1\';\r\n            var outgoingError = $(\'#defaultemailaccount option[value=" +
                    "\"\' + $(\'#defaultemailaccount\').val() + \'\"]\').attr(\'data-nooutgoing\') === \'1\';\r\n  " +
                    "          if(incomingError || outgoingError) {\r\n                $(\'#defaultAccountWar" +
                    "ning span\').html(\'Mailing might not work as intended due to the following issue with " +
                    "the default E-mail account: \' + (incomingError ? \'missing incoming configuration. Ma" +
                    "ils sent to this account will not be added to the helpdesk.\' : \'\') + (outgoingError " +
                    "? \'missing outgoing configuration. E-mails will not be sent from this account.\' : \'\'" +
                    ") + \'</ul>\');\r\n                $(\'#defaultAccountWarning\').show();\r\n            }\r\n     " +
                    "       else $(\'#defaultAccountWarning\').hide();\r\n        }\r\n\r\n        $(document).o" +
                    "n(\'change\', \'#addnewclienttabl tr input\', function () {\r\n            if ($(\'#addnewc" +
                    "lient3\').prop(\'checked\')) $(\'#accepteddomains\').slideDown(500);\r\n            else $(" +
                    "\'#accepteddomains\').slideUp(500);\r\n\r\n            if ($(\'#addnewclient1\').prop(\'check" +
                    "ed\')) $(\'#cannotaddclientdiv\').slideUp(500);\r\n            else $(\'#cannotaddclientdi" +
                    "v\').slideDown(500);\r\n        });\r\n\r\n        $(document).on(\'change\', \'#cannotaddcli" +
                    "ent\', function () {\r\n            if ($(this).prop(\'checked\')) $(\'#cannotaddclienttex" +
                    "t\').slideDown(500);\r\n            else $(\'#cannotaddclienttext\').slideUp(500);\r\n       " +
                    " });\r\n\r\n        $(document).on(\'change\', \'#clientlayouttbl select\', function () {\r\n " +
                    "           var element = $(this);\r\n            var val = $(this).val() == \'0\' ? " +
                    "\'-1\' : $(this).val();\r\n            if (val != \'0\') {\r\n                $(\'#clientlay" +
                    "outtbl select\').each(function () {\r\n                    if ($(this).attr(\'id\') != e" +
                    "lement.attr(\'id\') && $(this).val() == val) {\r\n                        $(this).val(\'0" +
                    "\');\r\n                        $(this).trigger(\'change\');\r\n                    }\r\n           " +
                    "     });\r\n            }\r\n        });\r\n\r\n        $(document).on(\'change\', \'#agentlayo" +
                    "uttbl select\', function () {\r\n            var element = $(this);\r\n            var val " +
                    "= $(this).val() == \'0\' ? \'-1\' : $(this).val();\r\n            if (val != \'0\') {\r\n    " +
                    "            $(\'#agentlayouttbl select\').each(function () {\r\n                    if ($" +
                    "(this).attr(\'id\') != element.attr(\'id\') && $(this).val() == val) {\r\n                " +
                    "        $(this).val(\'0\');\r\n                        $(this).trigger(\'change\');\r\n       " +
                    "             }\r\n                });\r\n            }\r\n        });\r\n\r\n        $(docume" +
                    "nt).on(\'click\', \'.editdispatchingrule\', function (e) {\r\n            e.preventDefault" +
                    "();\r\n            var element = $(this).parent();\r\n            StandardDialog(\'");
            
            #line 501 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Prefix for the rule edit dialog; the id appended after it is the link's rel, the
            // rule id.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // The callback steps left from the edit cell, index 7 of a rule row. Five prev() calls
            // reach the name (AddedRows[0]), four reach the description (AddedRows[1]), and one
            // reaches the Stop processing checkbox, checked when AddedRows[2] == '1'. Up and down
            // swap the two rows' class attributes before moving the rows, so each class stays at
            // its position. Down stops at index length-2 because the dummy row is last. A header
            // click moves the dummy row to the end unless it is second to last.
            @__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=editrule&id=\' + $(thi" +
                    "s).attr(\'rel\'), \'Edit rule\', function (data) {\r\n                var dat = JSON.pars" +
                    "e(data);\r\n                element.prev().prev().prev().prev().prev().html(dat.Added" +
                    "Rows[0]);\r\n                element.prev().prev().prev().prev().html(dat.AddedRows[1]" +
                    ");\r\n                element.prev().find(\'input\').prop(\'checked\', dat.AddedRows[2] =" +
                    "= \'1\');\r\n                element.parent().effect(\"highlight\", 2000);\r\n            });" +
                    "\r\n        });\r\n\r\n        $(document).on(\'click\', \'#tbldispatching .up\', function (e" +
                    ") {\r\n            e.preventDefault();\r\n            var element = $(this).parent().paren" +
                    "t();\r\n            if (element.index() != 0) {\r\n                var thisclass = element" +
                    ".attr(\'class\');\r\n                element.attr(\'class\', element.prev().attr(\'class\')" +
                    ");\r\n                element.prev().attr(\'class\', thisclass);\r\n                element.a" +
                    "fter(element.prev());\r\n                element.effect(\"highlight\", 2000);\r\n          " +
                    "      element.next().effect(\"highlight\", 2000);\r\n                sendDispatchingSort(" +
                    ");\r\n            }\r\n        });\r\n\r\n        $(document).on(\'click\', \'#tbldispatching .do" +
                    "wn\', function (e) {\r\n            e.preventDefault();\r\n            var element = $(thi" +
                    "s).parent().parent();\r\n            if (element.index() != $(\'#tbldispatching tbody tr" +
                    "\').length - 2) {\r\n                var thisclass = element.attr(\'class\');\r\n            " +
                    "    element.attr(\'class\', element.next().attr(\'class\'));\r\n                element.n" +
                    "ext().attr(\'class\', thisclass);\r\n                element.before(element.next());\r\n   " +
                    "             element.effect(\"highlight\", 2000);\r\n                element.prev().effe" +
                    "ct(\"highlight\", 2000);\r\n                sendDispatchingSort();\r\n            }\r\n        })" +
                    ";\r\n\r\n        $(document).on(\'click\', \'#tbldispatching thead th\', function (e) {\r\n       " +
                    "     if ($(\'#tbldispatching tbody tr.dummy\').index() != $(\'#tbldispatching tbody tr\').l" +
                    "ength - 2) {\r\n                $(\'#tbldispatching tbody tr:last-child\').after($(\'#tbldisp" +
                    "atching tbody tr.dummy\'));\r\n            }\r\n            sendDispatchingSort();\r\n       " +
                    " });\r\n\r\n        function sendDispatchingSort() {\r\n            var list = \'\';\r\n       " +
                    "     $(\'#tbldispatching tbody tr:not(.dummy)\').each(function () {\r\n                list " +
                    "+= list == \'\' ? \'\' : \',\';\r\n                list += $(this).find(\'td:nth-child(2)\').ht" +
                    "ml();\r\n            });\r\n            $.post(\'");
            
            #line 540 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // sendDispatchingSort joins the second-cell ids of all non-dummy rows in display
            // order; rows 5, 3, 9 post ids=5,3,9.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Any input or select change in an auto-close row posts the whole row. It sends the id
            // from the hidden second cell, the three time values, the three unit selects (0 hours,
            // 1 days) and the two mail checkboxes as 1 or 0. The reply is used only to alert on
            // errors.
            @__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=dispatchingsort\', { id" +
                    "s: list }, function (data) {\r\n\r\n            });\r\n        }\r\n\r\n        $(document)." +
                    "on(\'change\', \'#tblautomaticclose input, #tblautomaticclose select\', function () {\r\n  " +
                    "          var tr = $(this).closest(\'tr\');\r\n            $.post(\'");
            
            #line 546 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Prefix for the auto-close update request.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Clicking the states or types cell (nth-child 4 or 5) opens a dialog keyed by the
            // row's id; on success both cells take the HTML in ReturnValues.states and
            // ReturnValues.types.
            @__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=autoclosechange\', { " +
                    "id: tr.find(\'td:nth-child(2)\').html(), time1: tr.find(\'.actime1\').val(), time2: tr" +
                    ".find(\'.actime2\').val(), time3: tr.find(\'.actime3\').val(), day1: tr.find(\'.acday1\')" +
                    ".val(), day2: tr.find(\'.acday2\').val(), day3: tr.find(\'.acday3\').val(), mail1: (tr." +
                    "find(\'.acmail1\').prop(\'checked\') ? 1 : 0), mail2: (tr.find(\'.acmail2\').prop(\'checke" +
                    "d\') ? 1 : 0) }, function (data) {\r\n                data = JSON.parse(data);\r\n         " +
                    "       if (data.Error) CustomAlert(data.Emsg, \'Error\', \'error\');\r\n            })" +
                    ";\r\n        });\r\n\r\n        $(document).on(\'click\', \'#tblautomaticclose tr td:nth-chil" +
                    "d(4), #tblautomaticclose tr td:nth-child(5)\', function () {\r\n            var element " +
                    "= $(this);\r\n            StandardDialog(\'");
            
            #line 552 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Prefix for the alterautoclosetypes dialog.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // The Test button posts testEmailSettings and, whatever the reply, drops polling to
            // 1000 ms so fresh results appear within about a second.
            @__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=alterautoclosetypes&i" +
                    "d=\' + element.parent().find(\'td:nth-child(2)\').html(), \'Alter auto-close states and" +
                    " ticket types\', function (data) {\r\n                data = JSON.parse(data);\r\n       " +
                    "         if (data.Error) {\r\n                    CustomAlert(data.Emsg, \'Error\', \'er" +
                    "ror\');\r\n                }\r\n                else {\r\n                    element.parent" +
                    "().find(\'td:nth-child(4)\').html(data.ReturnValues.states);\r\n                    eleme" +
                    "nt.parent().find(\'td:nth-child(5)\').html(data.ReturnValues.types);\r\n                }" +
                    "\r\n            });\r\n        });\r\n\r\n        $(document).on(\'click\', \'#testemailsettin" +
                    "gs\', function (e) {\r\n            e.preventDefault();\r\n            $.post(\'");
            
            #line 565 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Prefix for the testEmailSettings request.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // On each keyup the prefix input drops everything except letters, digits and spaces,
            // and alerts when something was removed; "HD-1" becomes "HD1". Changing the default
            // account posts its id as changedefaultaccount.
            @__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=testEmailSettings\', fu" +
                    "nction () {\r\n                intervalDuration = 1000;\r\n                clearInterval(w" +
                    "indow.emailTestInterval);\r\n                window.emailTestInterval = setInterval(tes" +
                    "tEmailAccounts, intervalDuration);\r\n            });\r\n        });\r\n\r\n        $(document)" +
                    ".on(\'keyup\', \'#emailprefix\', function (e) {\r\n            var thisval = this.value;\r\n" +
                    "            this.value = this.value.replace(/[^a-zA-Z 0-9]+/g, \'\');\r\n            if(th" +
                    "is.value != thisval) CustomAlert(\'Only alphanumerical characters are allowed.\', \'Inf" +
                    "o\', \'info\');\r\n        });\r\n\r\n        $(document).on(\'change\', \'#defaultemailacco" +
                    "unt\', function() {\r\n            $.post(\'");
            
            #line 571 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Prefix for the changedefaultaccount request.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Closes the script. The warning is recomputed for the newly selected option even when
            // the server reports an error.
            @__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=changedefaultaccount&" +
                    "accountid=\' + $(this).val(), function (data) {\r\n                data = JSON.parse(da" +
                    "ta);\r\n                if(data.Error) CustomAlert(data.Emsg, \'Error\', \'error\');\r\n    " +
                    "            setDefaultAccountWarning();\r\n            });\r\n        });\r\n    </script" +
                    ">\r\n\r\n");
        }
        
        /// <summary>
        ///__BuildControl__control3 - 对象助手
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        private void @__BuildControl__control3(System.Web.UI.Control @__ctrl) {
            // Installs __Render__control3 as the renderer of the MainContent container, in the
            // same way the head template uses __Render__control2.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control3));
        }
        
        /// <summary>
        ///__Render__control3 - 张贴的助手
        /// </summary>
        private void @__Render__control3(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Body renderer. The default-account table comes first, and its style attribute is
            // left open so a hide rule can be added.
            @__w.Write("\r\n\r\n    <div class=\"configbartop\">E-mail account</div>\r\n    \r\n    <table style" +
                    "=\"margin-left: -3px; ");
            
            #line 578 "..\..\configuration\HelpdeskEmail\default.aspx"
            // With one account or none there is nothing to choose, so the selector starts hidden.
            // The script later shows it above two tbody rows and hides it at two or fewer; those
            // counts include the dummy row.
            if ((DsEmailAccounts.Rows.Count <= 1)) {
                
                #line default
                #line hidden
                @__w.Write("display: none;");
                
                #line 578 "..\..\configuration\HelpdeskEmail\default.aspx"
            }
            
            #line default
            #line hidden
            @__w.Write("\" id=\"changedefaultemailaccount\">\r\n        <tr>\r\n            <td><label>Defau" +
                    "lt E-mail account:</label></td>\r\n            <td>\r\n                <select id=\"de" +
                    "faultemailaccount\" name=\"defaultemailaccount\" class=\"stylish\">\r\n                  " +
                    "  ");
            
            #line 584 "..\..\configuration\HelpdeskEmail\default.aspx"
            // One option per account, in DsEmailAccounts row order.
            foreach (System.Data.DataRow row in DsEmailAccounts.Rows) {
                
                #line default
                #line hidden
                @__w.Write("\r\n                        <option value=\"");
                
                #line 585 "..\..\configuration\HelpdeskEmail\Default.aspx"
                // The account id and, below, the display name are HTML-encoded because both end up
                // inside markup.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(row["accountid"]));
                
                #line default
                #line hidden
                @__w.Write("\" ");
                
                #line 585 "..\..\configuration\HelpdeskEmail\Default.aspx"
                // The default column passes through LS.Utils.FixDbNull<bool> before the test, and
                // the account it reports as true is preselected.
                if (LS.Utils.FixDbNull<bool>(row["default"])) {
                    
                    #line default
                    #line hidden
                    @__w.Write("selected=\"selected\"");
                    
                    #line 585 "..\..\configuration\HelpdeskEmail\Default.aspx"
                }
                
                #line default
                #line hidden
                @__w.Write(">");
                
                #line 585 "..\..\configuration\HelpdeskEmail\Default.aspx"
                // Display name is the option text that setDefaultAccountWarning's target option
                // shows; the insert callback adds options in the same shape with htmlEncode.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(row["displayname"]));
                
                #line default
                #line hidden
                @__w.Write("</option>\r\n                    ");
                
                #line 586 "..\..\configuration\HelpdeskEmail\Default.aspx"
            }
            
            #line default
            #line hidden
            @__w.Write("\r\n                </select>\r\n            </td>\r\n            <td>\r\n              " +
                    "  <img class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            
            #line 589 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Prefix for the help balloon icon; its text sits in the rel attribute.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // The warning box after the balloon starts hidden. setDefaultAccountWarning fills its
            // span and shows it when the selected account lacks incoming or outgoing
            // configuration. Its icon uses an absolute path without the prefix.
            @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1Tickets created on the " +
                    "Ralvorix website will behave as follows:<ul><li>A ticket created by an agent will be s" +
                    "ent using the E-mail account which has an alias matching the agent\'s E-mail address.<" +
                    "/li><li>A ticket created by a normal user or an agent without a matching alias will b" +
                    "e sent using the default E-mail account.</li></ul>\"/>\r\n            </td>\r\n            <t" +
                    "d>\r\n                <div id=\"defaultAccountWarning\" style=\"width:550px;background:#ff" +
                    "efef;border: solid 1px #fce0e0;padding:3px;color:#262626;line-height:20px;border-radi" +
                    "us: 3px; display: none;\">\r\n                    <table>\r\n                        <tb" +
                    "ody>\r\n                            <tr>\r\n                                <td valign=\"t" +
                    "op\"><img style=\"margin-top: 2px;\" alt=\"\" src=\"/images/sign_error.png\" width=\"16\" he" +
                    "ight=\"16\"></td>\r\n                                <td valign=\"top\">\r\n              " +
                    "                      <span></span>\r\n                                </td>\r\n        " +
                    "                    </tr>\r\n                        </tbody>\r\n                    </" +
                    "table>\r\n                </div>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n" +
                    "    <br/>\r\n\r\n    <a href=\"");
            
            #line 613 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // AddForm button. Its rel names the table, emailaccounts, and that is the same string
            // the insert callback compares its data argument with.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=addemailaccount\" re" +
                    "l=\"emailaccounts\" class=\"btn AddForm\" title=\"Add E-mail account\"><img src=\"");
            
            #line 613 "..\..\configuration\HelpdeskEmail\Default.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // The Test button starts hidden; the ready handler and the insert callback show it
            // once a real account row exists.
            @__w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Add E-m" +
                    "ail account</a>\r\n    <a href=\"#\" id=\"testemailsettings\" class=\"btn\" style=\"width: 4" +
                    "5px; display:none; margin-left: 10px;\"><img alt=\"\" src=\"");
            
            #line 614 "..\..\configuration\HelpdeskEmail\Default.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Ten columns whose order the script relies on. The poll reads cell 2 and writes cells
            // 4, 5 and 6 with nth-child, and the edit callback counts prev() steps from cell index
            // 7.
            @__w.Write("images/scannow.png\" align=\"absbottom\" width=\"10\" height=\"10\" style=\"padding-top" +
                    ": 2px;\"/>&nbsp;Test</a>\r\n    <br /><br />\r\n    <table class=\"configtable\" id=\"emailac" +
                    "counts\">\r\n        <thead>\r\n            <th width=\"16\">&nbsp;</th>\r\n            <th" +
                    " class=\"dummy\"></th>\r\n            <th>Displayname</th>\r\n            <th style=\"min-w" +
                    "idth: 205px;\">Incoming Status</th>\r\n            <th style=\"min-width: 205px;\">Outgoin" +
                    "g Status</th>\r\n            <th style=\"min-width: 115px;\">Last Tried</th>\r\n           " +
                    " <th class=\"emailaccountsTablePasswordHash\">Password Hash</th>\r\n            <th class" +
                    "=\"lock\"></th>\r\n            <th width=\"16\"></th>\r\n            <th width=\"16\"></th>" +
                    "\r\n        </thead>\r\n        <tbody>\r\n            ");
            
            #line 628 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // One row per account. The three status cells start as spinners and are filled by the
            // first testEmailAccounts reply.
            foreach (System.Data.DataRow row in DsEmailAccounts.Rows) {
                
                #line default
                #line hidden
                @__w.Write("\r\n                <tr>\r\n                    <td><img alt=\"\" src=\"");
                
                #line 630 "..\..\configuration\HelpdeskEmail\Default.aspx"
                @__w.Write(LS.General.PathPrefix());
                
                #line default
                #line hidden
                @__w.Write("images/globe-green.png\" width=\"16\" height=\"16\"/></td>\r\n                    <" +
                        "td class=\"dummy lock\" axis=\"accountid\">");
                
                #line 631 "..\..\configuration\HelpdeskEmail\Default.aspx"
                // Hidden id cell (class dummy). The poll matches rows by comparing this text with
                // the account id, so it must remain the second cell.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(row["accountid"]));
                
                #line default
                #line hidden
                @__w.Write("</td>\r\n                    <td axis=\"displayname\">");
                
                #line 632 "..\..\configuration\HelpdeskEmail\Default.aspx"
                @__w.Write(System.Web.HttpUtility.HtmlEncode(row["displayname"]));
                
                #line default
                #line hidden
                @__w.Write("</td>\r\n                    <td class=\"lock\"><img alt=\"\" src=\"");
                
                #line 633 "..\..\configuration\HelpdeskEmail\Default.aspx"
                // Spinners for incoming, outgoing and last-tried follow; they stay until a poll
                // reply names this account.
                @__w.Write(LS.General.PathPrefix());
                
                #line default
                #line hidden
                @__w.Write("img/spinnerSmall.gif\" width=\"16\" height=\"16\"/></td>\r\n                    <td" +
                        " class=\"lock\"><img alt=\"\" src=\"");
                
                #line 634 "..\..\configuration\HelpdeskEmail\Default.aspx"
                @__w.Write(LS.General.PathPrefix());
                
                #line default
                #line hidden
                @__w.Write("img/spinnerSmall.gif\" width=\"16\" height=\"16\"/></td>\r\n                    <td" +
                        " class=\"lock\"><img alt=\"\" src=\"");
                
                #line 635 "..\..\configuration\HelpdeskEmail\Default.aspx"
                @__w.Write(LS.General.PathPrefix());
                
                #line default
                #line hidden
                @__w.Write("img/spinnerSmall.gif\" width=\"16\" height=\"16\"/></td>\r\n                    <td" +
                        " class=\"lock emailaccountsTablePasswordHash\" style=\"text-align: center\">");
                
                #line 636 "..\..\configuration\HelpdeskEmail\Default.aspx"
                // An empty stored password gives the online icon, and any other value gives the
                // mismatch icon with its title. The cell is visible only when hasherror is true.
                if ((row["password"].ToString() == "")) {
                    
                    #line default
                    #line hidden
                    @__w.Write("<img src=\"");
                    
                    #line 636 "..\..\configuration\HelpdeskEmail\Default.aspx"
                    @__w.Write(LS.General.PathPrefix());
                    
                    #line default
                    #line hidden
                    @__w.Write("images/online.png\" style=\"margin: 0 auto;\"/>");
                    
                    #line 636 "..\..\configuration\HelpdeskEmail\Default.aspx"
                }
                else {
                    
                    #line default
                    #line hidden
                    @__w.Write("<img src=\"");
                    
                    #line 636 "..\..\configuration\HelpdeskEmail\Default.aspx"
                    @__w.Write(LS.General.PathPrefix());
                    
                    #line default
                    #line hidden
                    @__w.Write("images/bugsmall.gif\" style=\"margin: 0 auto;\" title=\"E-mail account password a" +
                            "nd website hashes don\'t match.\"/>");
                    
                    #line 636 "..\..\configuration\HelpdeskEmail\Default.aspx"
                }
                
                #line default
                #line hidden
                @__w.Write("</td>\r\n                    <td><a href=\"#\" class=\"editemailaccount\" rel=\"");
                
                #line 637 "..\..\configuration\HelpdeskEmail\Default.aspx"
                // rel carries the account id that the edit handler appends to its dialog URL.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(row["accountid"]));
                
                #line default
                #line hidden
                @__w.Write("\"><img alt=\"\" src=\"");
                
                #line 637 "..\..\configuration\HelpdeskEmail\Default.aspx"
                @__w.Write(LS.General.PathPrefix());
                
                #line default
                #line hidden
                @__w.Write("images/edit.png\" width=\"16\" height=\"16\"/></a></td>\r\n                    <td " +
                        "class=\"lock\"><a href=\"#\" class=\"alteritemlanguages\" data-type=\"emailaccount\" " +
                        "data-id=\"");
                
                #line 638 "..\..\configuration\HelpdeskEmail\Default.aspx"
                // Language link keyed by the account id through data-type and data-id.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(row["accountid"]));
                
                #line default
                #line hidden
                @__w.Write("\"><img alt=\"lang\" src=\"");
                
                #line 638 "..\..\configuration\HelpdeskEmail\Default.aspx"
                @__w.Write(LS.General.PathPrefix());
                
                #line default
                #line hidden
                @__w.Write("images/translate.png\" width=\"16\" height=\"16\"/></a></td>\r\n                  " +
                        "  <td class=\"lock\" style=\"text-align: center;\"><a href=\"");
                
                #line 639 "..\..\configuration\HelpdeskEmail\Default.aspx"
                @__w.Write(LS.General.PathPrefix());
                
                #line default
                #line hidden
                // Delete link carries no id in its URL; rel="deleteemailaccount" matches the
                // action that the delete callback checks before updating the selector and buttons.
                @__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=deleteemailaccount" +
                        "\" rel=\"deleteemailaccount\" class=\"table-action-deletelink\"><img alt=\"\" src=\"");
                
                #line 639 "..\..\configuration\HelpdeskEmail\Default.aspx"
                @__w.Write(LS.General.PathPrefix());
                
                #line default
                #line hidden
                @__w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                </t" +
                        "r>   \r\n            ");
                
                #line 641 "..\..\configuration\HelpdeskEmail\Default.aspx"
            }
            
            #line default
            #line hidden
            // Trailing dummy row with empty cells and a delete link. Every tbody row-count check
            // in the script includes it, which is why those thresholds are one higher than the
            // number of real accounts.
            @__w.Write("\r\n            <tr class=\"dummy\">\r\n                <td class=\"lock\"><img alt=\"\" sr" +
                    "c=\"");
            
            #line 643 "..\..\configuration\HelpdeskEmail\Default.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/globe-green.png\" width=\"16\" height=\"16\"/></td>\r\n                <td cla" +
                    "ss=\"dummy lock\" axis=\"accountid\"></td>\r\n                <td axis=\"displayname\"></td" +
                    ">\r\n                <td class=\"lock\"></td>\r\n                <td class=\"lock\"></td>" +
                    "\r\n                <td class=\"lock\"></td>\r\n                <td class=\"lock emailacco" +
                    "untsTablePasswordHash\" style=\"text-align: center\"></td>\r\n                <td></td>\r" +
                    "\n                <td class=\"lock\"></td>\r\n                <td class=\"lock\" style=\"tex" +
                    "t-align: center;\"><a href=\"");
            
            #line 650 "..\..\configuration\HelpdeskEmail\Default.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=deleteemailaccount\" r" +
                    "el=\"deleteemailaccount\" class=\"table-action-deletelink\"><img alt=\"\" src=\"");
            
            #line 650 "..\..\configuration\HelpdeskEmail\Default.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n            </tr>\r\n       " +
                    " </tbody>\r\n    </table>\r\n\r\n    <br class=\"clear\"/>\n    <br />\n\r\n    ");
            
            #line 654 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Runs InfoBlock.aspx and includes its output at this point. display is 1 when
            // BasicAuthenticationConfigured is true and 0 otherwise. id is the element the script
            // toggles, type is 0, and static is the block id. The resulting URL is prefix +
            // "InfoBlock.aspx?display=1&id=basicMailAuthentication&type=0&static=" + that id.
            this.Server.Execute(string.Concat(LS.General.PathPrefix(), "InfoBlock.aspx?display=", (BasicAuthenticationConfigured ? "1" : "0"), "&id=basicMailAuthentication&type=", 0, "&static=", LS.Models.InfoBlocks.StaticInfoBlock.BasicMailAuthentication.InfoBlockId));
            
            #line default
            #line hidden
            
            #line 655 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // The second info block is always displayed. The integer 0 is joined as the text "0",
            // giving ...display=1&type=0&static=<id> for the e-mail accounts block.
            this.Server.Execute((LS.General.PathPrefix() + ("InfoBlock.aspx?display=1&type=" + (0 + ("&static=" + LS.Models.InfoBlocks.StaticInfoBlock.EmailAccounts.InfoBlockId)))));
            
            #line default
            #line hidden
            // Settings section inside .hdemailsettings, the container that the script's
            // save-on-change handlers are bound to.
            @__w.Write("\r\n    \r\n    \r\n    <div class=\"configbar\">E-mail settings</div>\r\n\r\n    <div c" +
                    "lass=\"hdemailsettings\">\r\n        <table style=\"margin-left: -3px; ");
            
            #line 661 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // With fewer than two scan servers the mail-server chooser is hidden; it is still
            // rendered.
            if ((scanservers.Rows.Count < 2)) {
                
                #line default
                #line hidden
                @__w.Write("display: none;");
                
                #line 661 "..\..\configuration\HelpdeskEmail\Default.aspx"
            }
            
            #line default
            #line hidden
            // The select's name, servername, becomes the saved field name when its change handler
            // posts.
            @__w.Write("\">\r\n            <tr>\r\n                <td>Helpdesk mailserver:</td>\r\n               " +
                    " <td>\r\n                    <select id=\"servername\" name=\"servername\" class=\"stylis" +
                    "h\">\r\n                        <option value=\"0\">None selected...</option>\r\n         " +
                    "               ");
            
            #line 667 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // One option per scan server after "None selected...", whose value is 0.
            foreach (System.Data.DataRow row in scanservers.Rows) {
                
                #line default
                #line hidden
                @__w.Write("\r\n                            <option value=\"");
                
                #line 668 "..\..\configuration\HelpdeskEmail\Default.aspx"
                // Option value and option text are both the encoded server name.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(row["Servername"]));
                
                #line default
                #line hidden
                @__w.Write("\" ");
                
                #line 668 "..\..\configuration\HelpdeskEmail\Default.aspx"
                // mailserver is cast straight to bool, so every row must hold a boolean there; the
                // server marked true is preselected.
                if (((bool)(row["mailserver"]))) {
                    
                    #line default
                    #line hidden
                    @__w.Write("selected=\"selected\"");
                    
                    #line 668 "..\..\configuration\HelpdeskEmail\Default.aspx"
                }
                
                #line default
                #line hidden
                @__w.Write(">");
                
                #line 668 "..\..\configuration\HelpdeskEmail\Default.aspx"
                @__w.Write(System.Web.HttpUtility.HtmlEncode(row["Servername"]));
                
                #line default
                #line hidden
                @__w.Write("</option>\r\n                        ");
                
                #line 669 "..\..\configuration\HelpdeskEmail\Default.aspx"
            }
            
            #line default
            #line hidden
            @__w.Write("\r\n                    </select>\r\n                </td>\r\n                <td>\r\n " +
                    "                   <img align=\"absbottom\" class=\"infoImageBalloon\" style=\"cursor: h" +
                    "elp;\" src=\"");
            
            #line 673 "..\..\configuration\HelpdeskEmail\Default.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1This scanserver will be resp" +
                    "onsible for sending and receiving mails.\"/>\r\n                </td>\r\n            </" +
                    "tr>\r\n        </table>\r\n        <table style=\"margin-left: -3px;\">\r\n            <" +
                    "tr>\r\n                <td>\r\n                    <label for=\"disableemails\">Don\'t s" +
                    "end note e-mails: <input id=\"disableemails\" type=\"checkbox\" name=\"disableemails\" ");
            
            #line 679 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // ConvertChecked receives the stored disablenoteemails text, and its result is written
            // inside the input tag.
            @__w.Write(ConvertChecked(DsSetup["disablenoteemails"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("/></label>\r\n                </td>\r\n                <td>\r\n                    <im" +
                    "g align=\"absbottom\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            
            #line 682 "..\..\configuration\HelpdeskEmail\Default.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1Enabling this option will sto" +
                    "p the system from sending e-mails when notes are added to tickets or when tickets are" +
                    " created. <br/></br>This excludes outgoing e-mail template texts and note history adde" +
                    "d to outgoing e-mail templates.\"/>\r\n                </td>\r\n            </tr>\r\n      " +
                    "  </table>\r\n        <table style=\"margin-left: -3px;\">\r\n            <tr>\r\n        " +
                    "        <td>\r\n                    <label for=\"timeout\">Connection timeout: <input id" +
                    "=\"timeout\" name=\"timeout\" type=\"text\" style=\"width: 60px;\" class=\"required digits st" +
                    "ylish\" value=\"");
            
            #line 688 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Timeout is HTML-encoded into the value attribute; numeric() in the script keeps the
            // field to digits, and it is saved on focus loss.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(DsSetup["timeout"]));
            
            #line default
            #line hidden
            @__w.Write("\"/>&nbsp;seconds</label>\r\n                </td>\r\n                <td>\r\n        " +
                    "            <img align=\"absbottom\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=" +
                    "\"");
            
            #line 691 "..\..\configuration\HelpdeskEmail\Default.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1When testing, sending to or r" +
                    "eceiving from an E-mail account; this is the amount of seconds that will be waited be" +
                    "fore timing out.\"/>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n\r\n  " +
                    "      <table style=\"margin-left: -3px;\">\r\n            <tr>\r\n                <td>\r\n  " +
                    "                  <label>E-mail prefix: <input type=\"text\" id=\"emailprefix\" name=" +
                    "\"emailprefix\" class=\"stylish\" value=\"");
            
            #line 698 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Encoded prefix; the script's emailprefix variable starts from the same stored value.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(DsSetup["emailprefix"]));
            
            #line default
            #line hidden
            @__w.Write("\"/></label>\r\n                </td>\r\n                <td>\r\n                    <im" +
                    "g align=\"absbottom\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            
            #line 701 "..\..\configuration\HelpdeskEmail\Default.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1This prefix will be used in" +
                    " the subject of outgoing E-mails in order to distinguish from possible mails coming f" +
                    "rom other helpdesk systems. Only alphanumerical characters are allowed.\"/>\r\n          " +
                    "      </td>\r\n                <td><div id=\"emailprefixhint\" class=\"ui-state-highlig" +
                    "ht ui-corner-all\" style=\"padding: 2px; display: none;\">Cannot use \'LAN\' as a prefix.<" +
                    "/div></td>   \r\n            </tr>\r\n        </table>\r\n    </div>\r\n    \r\n    <div" +
                    " class=\"configbar\">Incoming mail</div>\r\n\r\n    <div class=\"hdemailsettings\">\r\n    " +
                    "    <label>When the ID in the subject is not recognized:</label>\r\n        <img align" +
                    "=\"absbottom\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            
            #line 712 "..\..\configuration\HelpdeskEmail\Default.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1Indicates whether E-mails w" +
                    "ith an unrecognized ticket ID in their subject are to be discarded or be used to crea" +
                    "te a new ticket.<br/>Current subject format is: [[");
            
            #line 712 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // The help text puts the encoded prefix into the sample subject so the current format
            // can be seen.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(DsSetup["emailprefix"]));
            
            #line default
            #line hidden
            @__w.Write(" Ticket #1]]\"/>\r\n        <br/>\r\n        <table style=\"margin-left: 15px;\">\r\n   " +
                    "         <tr>\r\n                <td><input style=\"margin: 0px;\" id=\"rejectunknownid" +
                    "1\" value=\"1\" name=\"rejectunknownid\" type=\"radio\" ");
            
            #line 717 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // bool.Parse accepts only true or false text in any case. Both radios parse the same
            // value, so exactly one of Reject E-mail and Make new ticket is checked.
            if (bool.Parse(DsSetup["rejectunknownid"].ToString())) {
                
                #line default
                #line hidden
                @__w.Write("checked=\"checked\"");
                
                #line 717 "..\..\configuration\HelpdeskEmail\Default.aspx"
            }
            
            #line default
            #line hidden
            @__w.Write("/></td>\r\n                <td><label for=\"rejectunknownid1\">Reject E-mail</label" +
                    "></td>\r\n            </tr>\r\n            <tr>\r\n                <td><input style=\"ma" +
                    "rgin: 0px;\" id=\"rejectunknownid0\" value=\"0\" name=\"rejectunknownid\" type=\"radio\" ");
            
            #line 720 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // The negated test checks the second radio; a click on either radio saves
            // rejectunknownid with its value, 1 or 0.
            if (!bool.Parse(DsSetup["rejectunknownid"].ToString())) {
                
                #line default
                #line hidden
                @__w.Write("checked=\"checked\"");
                
                #line 720 "..\..\configuration\HelpdeskEmail\Default.aspx"
            }
            
            #line default
            #line hidden
            @__w.Write("/></td>\r\n                <td><label for=\"rejectunknownid0\">Make new ticket</l" +
                    "abel></td>\r\n            </tr>\r\n        </table>\r\n        <br class=\"clear\" />\r" +
                    "\n\r\n        <label>Allow user when E-mail address not found:</label>\r\n        <img al" +
                    "ign=\"absbottom\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            
            #line 724 "..\..\configuration\HelpdeskEmail\Default.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1Indicates whether E-mails a" +
                    "re accepted from unknown users, to restrict acceptance to certain domains (Example: t" +
                    "estdomain.com, ralvorix.com) or to simply reject all unknown E-mail addresses.<br/>T" +
                    "here is also an option to send a reply E-mail in case a user was not accepted.\"/>\r\n   " +
                    "     <br/>\r\n        <table style=\"margin-left: 15px;\" id=\"addnewclienttabl\">\r\n    " +
                    "        <tr>\r\n                <td><input style=\"margin: 0px;\" id=\"addnewclient1\" " +
                    "name=\"addnewclient\" value=\"1\" type=\"radio\" ");
            
            #line 727 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // addnewclient is compared as text with "1", "2" and "3"; any other stored value
            // leaves all three radios unchecked.
            if ((DsSetup["addnewclient"].ToString() == "1")) {
                
                #line default
                #line hidden
                @__w.Write("checked=\"checked\"");
                
                #line 727 "..\..\configuration\HelpdeskEmail\Default.aspx"
            }
            
            #line default
            #line hidden
            @__w.Write("/></td>\r\n                <td><label for=\"addnewclient1\">Yes</label></td>\r\n      " +
                    "      </tr>\r\n            <tr>\r\n                <td><input style=\"margin: 0px;\" id=\"" +
                    "addnewclient2\" name=\"addnewclient\" value=\"2\" type=\"radio\" ");
            
            #line 730 "..\..\configuration\HelpdeskEmail\Default.aspx"
            if ((DsSetup["addnewclient"].ToString() == "2")) {
                
                #line default
                #line hidden
                @__w.Write("checked=\"checked\"");
                
                #line 730 "..\..\configuration\HelpdeskEmail\Default.aspx"
            }
            
            #line default
            #line hidden
            @__w.Write("/></td>\r\n                <td><label for=\"addnewclient2\">No</label></td>\r\n      " +
                    "      </tr>\r\n            <tr>\r\n                <td><input style=\"margin: 0px;\" id=\"" +
                    "addnewclient3\" name=\"addnewclient\" value=\"3\" type=\"radio\" ");
            
            #line 733 "..\..\configuration\HelpdeskEmail\Default.aspx"
            if ((DsSetup["addnewclient"].ToString() == "3")) {
                
                #line default
                #line hidden
                @__w.Write("checked=\"checked\"");
                
                #line 733 "..\..\configuration\HelpdeskEmail\Default.aspx"
            }
            
            #line default
            #line hidden
            @__w.Write("/></td>\r\n                <td><label for=\"addnewclient3\">For these domains (comma" +
                    " separated): </label></td>\r\n            </tr>\r\n        </table>\r\n        <textare" +
                    "a cols=\"60\" rows=\"5\" style=\"margin-left: 45px; margin-bottom: 15px; ");
            
            #line 736 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // The accepted-domains box shows only for option 3. This matches the script's change
            // handler, which slides it down when addnewclient3 is checked and up otherwise.
            if ((DsSetup["addnewclient"].ToString() != "3")) {
                
                #line default
                #line hidden
                @__w.Write("display: none;");
                
                #line 736 "..\..\configuration\HelpdeskEmail\Default.aspx"
            }
            
            #line default
            #line hidden
            @__w.Write("\" id=\"accepteddomains\" name=\"accepteddomains\">");
            
            #line 736 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Domains are written encoded into the textarea body and saved on focus loss as
            // accepteddomains.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(DsSetup["accepteddomains"]));
            
            #line default
            #line hidden
            @__w.Write("</textarea>\r\n        <div id=\"cannotaddclientdiv\" style=\"");
            
            #line 737 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Reply options are hidden when unknown senders are allowed (option 1); the script
            // slides them up or down on later radio changes.
            if ((DsSetup["addnewclient"].ToString() == "1")) {
                
                #line default
                #line hidden
                @__w.Write("display: none;");
                
                #line 737 "..\..\configuration\HelpdeskEmail\Default.aspx"
            }
            
            #line default
            #line hidden
            @__w.Write("\">\r\n            <table style=\"margin-left: 17px;\">\r\n                <tr>\r\n      " +
                    "              <td><input id=\"cannotaddclient\" name=\"cannotaddclient\" value=\"3\" ty" +
                    "pe=\"checkbox\" ");
            
            #line 740 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Both the checkbox and its reply textarea read cannotaddclient. The textarea is
            // hidden when the value is false, and the checkbox handler toggles it afterwards.
            if (bool.Parse(DsSetup["cannotaddclient"].ToString())) {
                
                #line default
                #line hidden
                @__w.Write("checked=\"checked\"");
                
                #line 740 "..\..\configuration\HelpdeskEmail\Default.aspx"
            }
            
            #line default
            #line hidden
            @__w.Write("/></td>\r\n                    <td><label for=\"cannotaddclient\">Send reply E-mai" +
                    "l:</label></td>\r\n                </tr>\r\n            </table>\r\n            <tex" +
                    "tarea cols=\"60\" rows=\"5\" style=\"margin-left: 45px; margin-bottom: 15px; ");
            
            #line 742 "..\..\configuration\HelpdeskEmail\Default.aspx"
            if ((bool.Parse(DsSetup["cannotaddclient"].ToString()) == false)) {
                
                #line default
                #line hidden
                @__w.Write("display: none;");
                
                #line 742 "..\..\configuration\HelpdeskEmail\Default.aspx"
            }
            
            #line default
            #line hidden
            @__w.Write("\" id=\"cannotaddclienttext\" name=\"cannotaddclienttext\">");
            
            #line 742 "..\..\configuration\HelpdeskEmail\Default.aspx"
            @__w.Write(System.Web.HttpUtility.HtmlEncode(DsSetup["cannotaddclienttext"]));
            
            #line default
            #line hidden
            @__w.Write("</textarea>\r\n        </div>\r\n        <br class=\"clear\"/>\r\n\r\n        ");
            
            #line 745 "..\..\configuration\HelpdeskEmail\Default.aspx"
            {
                // filterRow is one cursor shared by the four filter loops. Each loop starts where
                // the previous one stopped, so DsFilters must list its rows grouped by type in the
                // order 1, 2, 3, 4.
                int filterRow = 0;
                
                #line default
                #line hidden
                @__w.Write("\r\n        <label>Ignored subject filters (regular expressions):</label>" +
                        "\r\n        <img align=\"absbottom\" class=\"infoImageBalloon\" style=\"cursor: h" +
                        "elp;\" src=\"");
                
                #line 747 "..\..\configuration\HelpdeskEmail\Default.aspx"
                @__w.Write(LS.General.PathPrefix());
                
                #line default
                #line hidden
                @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1All E-mails which subje" +
                        "ct matches one of these regular expressions will be ignored.\"/>\r\n        <br/>" +
                        "\r\n        <table id=\"filters1\">\r\n            ");
                
                #line 749 "..\..\configuration\HelpdeskEmail\Default.aspx"
                {
                    int subjectIndex;
                    // Renders consecutive type-1 rows from the cursor. Example: types [1, 1, 2, 4]
                    // give two subject rows, one attachment row, no content rows and one sender
                    // row. With [2, 1], this loop stops at once and the attachment loop takes row
                    // 0. Every later loop then stops at the type-1 row, so that row is never
                    // shown.
                    for (subjectIndex = filterRow; (subjectIndex < DsFilters.Rows.Count); subjectIndex = (subjectIndex + 1)) {
                        // Compared as text, so the type column's string form must be exactly "1".
                        if ((DsFilters.Rows[subjectIndex]["type"].ToString() != "1")) {
                            break;
                        }
                        // Advancing the shared cursor lets the next loop start after this group.
                        filterRow = (filterRow + 1);
                        
                        #line default
                        #line hidden
                        @__w.Write("\r\n                        <tr data-id=\"");
                        
                        #line 751 "..\..\configuration\HelpdeskEmail\Default.aspx"
                        // data-id is the filter id read by the delete and edit handlers.
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(DsFilters.Rows[subjectIndex]["filterid"]));
                        
                        #line default
                        #line hidden
                        @__w.Write("\">\r\n                            <td class=\"filterField\"><input style=\"" +
                                "margin-left: 30px; width: 250px;\" type=\"text\" value=\"");
                        
                        #line 752 "..\..\configuration\HelpdeskEmail\Default.aspx"
                        // The stored pattern is encoded into the value attribute; the ready
                        // handler tests it on load.
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(DsFilters.Rows[subjectIndex]["filter"]));
                        
                        #line default
                        #line hidden
                        @__w.Write("\" class=\"filter stylish\"></td>\r\n                            <td><a href=" +
                                "\"#\" class=\"delfilter\"><img alt=\"\" src=\"");
                        
                        #line 753 "..\..\configuration\HelpdeskEmail\Default.aspx"
                        @__w.Write(LS.General.PathPrefix());
                        
                        #line default
                        #line hidden
                        // Subject rows have no testField cell, unlike the other three groups; Show
                        // Test Field inserts one before the result cell when needed.
                        @__w.Write("images/delete.png\"/></a></td>\r\n                            <td><a class=" +
                                "\"btn testfilter\">Show Test Field</a></td>\r\n                            <t" +
                                "d class=\"testResult\"><label style=\"margin-left: 7px;\"></label></td>\r" +
                                "\n                        </tr>\r\n                    ");
                        
                        #line 756 "..\..\configuration\HelpdeskEmail\Default.aspx"
                    }
                    
                    #line default
                    #line hidden
                    // data-type 1 makes the add button post type 1 and append the reply's row to
                    // #filters1.
                    @__w.Write("\r\n        </table>\r\n        <a class=\"btn addfilter\" data-type=\"1\" styl" +
                            "e=\"margin-left: 30px; margin-bottom: 15px; margin-top: 7px;\"><img alt=\"\" s" +
                            "rc=\"");
                    
                    #line 758 "..\..\configuration\HelpdeskEmail\Default.aspx"
                    @__w.Write(LS.General.PathPrefix());
                    
                    #line default
                    #line hidden
                    @__w.Write("images/plusbl.png\" align=\"absbottom\" width=\"10\" height=\"10\" style=\"padd" +
                            "ing-top: 2px;\"/>&nbsp;Add filter</a>\r\n        <br class=\"clear\"/>\r\n\r\n        <" +
                            "label>Ignored attachment filters (regular expressions):</label>\r\n        <" +
                            "img align=\"absbottom\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=" +
                            "\"");
                    
                    #line 761 "..\..\configuration\HelpdeskEmail\Default.aspx"
                    @__w.Write(LS.General.PathPrefix());
                    
                    #line default
                    #line hidden
                    @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1All attachments in E-m" +
                            "ails which match one of these regular expressions will not be saved to the web" +
                            " server.\"/>\r\n        <br/>\r\n        <table id=\"filters2\">\r\n            ");
                    
                    #line 763 "..\..\configuration\HelpdeskEmail\Default.aspx"
                    {
                        int attachmentIndex;
                        // Attachment filters, type 2, continue from the cursor left by the subject
                        // loop.
                        for (attachmentIndex = filterRow; (attachmentIndex < DsFilters.Rows.Count); attachmentIndex = (attachmentIndex + 1)) {
                            // A row of another type ends this group and leaves the cursor on it
                            // for the content loop.
                            if ((DsFilters.Rows[attachmentIndex]["type"].ToString() != "2")) {
                                break;
                            }
                            filterRow = (filterRow + 1);
                            
                            #line default
                            #line hidden
                            @__w.Write("\r\n                        <tr data-id=\"");
                            
                            #line 765 "..\..\configuration\HelpdeskEmail\Default.aspx"
                            // Same row shape as the subject rows, with an added empty testField
                            // cell.
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(DsFilters.Rows[attachmentIndex]["filterid"]));
                            
                            #line default
                            #line hidden
                            @__w.Write("\">\r\n                            <td class=\"filterField\"><input style=\"" +
                                    "margin-left: 30px; width: 250px;\" type=\"text\" value=\"");
                            
                            #line 766 "..\..\configuration\HelpdeskEmail\Default.aspx"
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(DsFilters.Rows[attachmentIndex]["filter"]));
                            
                            #line default
                            #line hidden
                            @__w.Write("\" class=\"filter stylish\"></td>\r\n                            <td><a href=" +
                                    "\"#\" class=\"delfilter\"><img alt=\"\" src=\"");
                            
                            #line 767 "..\..\configuration\HelpdeskEmail\Default.aspx"
                            @__w.Write(LS.General.PathPrefix());
                            
                            #line default
                            #line hidden
                            @__w.Write("images/delete.png\" width=\"10\" height=\"10\"/></a></td>\r\n                  " +
                                    "          <td><a class=\"btn testfilter\">Show Test Field</a></td>\r\n  " +
                                    "                          <td class=\"testField\"></td>\r\n            " +
                                    "                <td class=\"testResult\"><label style=\"margin-left:" +
                                    " 7px;\"></label></td>\r\n                        </tr>\r\n                " +
                                    "    ");
                            
                            #line 770 "..\..\configuration\HelpdeskEmail\Default.aspx"
                        }
                        
                        #line default
                        #line hidden
                        // data-type 2 targets #filters2; getPlaceholder gives its test input the
                        // hint test.exe.
                        @__w.Write("\r\n        </table>\r\n        <a class=\"btn addfilter\" data-type=\"2" +
                                "\" style=\"margin-left: 30px; margin-bottom: 15px; margin-top: 7px;\"><img " +
                                "alt=\"\" src=\"");
                        
                        #line 772 "..\..\configuration\HelpdeskEmail\Default.aspx"
                        @__w.Write(LS.General.PathPrefix());
                        
                        #line default
                        #line hidden
                        @__w.Write("images/plusbl.png\" align=\"absbottom\" width=\"10\" height=\"10\" style=\"" +
                                "padding-top: 2px;\"/>&nbsp;Add filter</a>\r\n        <br class=\"clear\"/>\r" +
                                "\n\r\n        <label>Ignored content filters (regular expressions):</label" +
                                ">\r\n        <img align=\"absbottom\" class=\"infoImageBalloon\" style=\"c" +
                                "ursor: help;\" src=\"");
                        
                        #line 775 "..\..\configuration\HelpdeskEmail\Default.aspx"
                        @__w.Write(LS.General.PathPrefix());
                        
                        #line default
                        #line hidden
                        @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1All E-mails which co" +
                                "ntent matches one of these regular expressions will be ignored.\"/>\r\n     " +
                                "   <br/>\r\n        <table id=\"filters3\">\r\n            ");
                        
                        #line 777 "..\..\configuration\HelpdeskEmail\Default.aspx"
                        {
                            int contentIndex;
                            // Content filters, type 3, starting where the attachment loop stopped.
                            for (contentIndex = filterRow; (contentIndex < DsFilters.Rows.Count); contentIndex = (contentIndex + 1)) {
                                if ((DsFilters.Rows[contentIndex]["type"].ToString() != "3")) {
                                    break;
                                }
                                filterRow = (filterRow + 1);
                                
                                #line default
                                #line hidden
                                @__w.Write("\r\n                        <tr data-id=\"");
                                
                                #line 779 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(DsFilters.Rows[contentIndex]["filterid"]));
                                
                                #line default
                                #line hidden
                                @__w.Write("\">\r\n                            <td class=\"filterField\"><input styl" +
                                        "e=\"margin-left: 30px; width: 250px;\" type=\"text\" value=\"");
                                
                                #line 780 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(DsFilters.Rows[contentIndex]["filter"]));
                                
                                #line default
                                #line hidden
                                @__w.Write("\" class=\"filter stylish\"></td>\r\n                            <td><a hre" +
                                        "f=\"#\" class=\"delfilter\"><img alt=\"\" src=\"");
                                
                                #line 781 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                @__w.Write(LS.General.PathPrefix());
                                
                                #line default
                                #line hidden
                                @__w.Write("images/delete.png\" width=\"10\" height=\"10\"/></a></td>\r\n          " +
                                        "                  <td><a class=\"btn testfilter\">Show Test Field</a>" +
                                        "</td>\r\n                            <td class=\"testField\"></td" +
                                        ">\r\n                            <td class=\"testResult\"><label sty" +
                                        "le=\"margin-left: 7px;\"></label></td>\r\n                        <" +
                                        "/tr>\r\n                    ");
                                
                                #line 784 "..\..\configuration\HelpdeskEmail\Default.aspx"
                            }
                            
                            #line default
                            #line hidden
                            // data-type 3 targets #filters3.
                            @__w.Write("\r\n        </table>\r\n        <a class=\"btn addfilter\" data-type=\"3\"" +
                                    " style=\"margin-left: 30px; margin-bottom: 15px; margin-top: 7px;\"><img a" +
                                    "lt=\"\" src=\"");
                            
                            #line 786 "..\..\configuration\HelpdeskEmail\Default.aspx"
                            @__w.Write(LS.General.PathPrefix());
                            
                            #line default
                            #line hidden
                            @__w.Write("images/plusbl.png\" align=\"absbottom\" width=\"10\" height=\"10\" style=" +
                                    "\"padding-top: 2px;\"/>&nbsp;Add filter</a>\r\n        <br class=\"clear\"" +
                                    "/>\r\n\r\n        <label>Ignore these senders (regular expressions):</label" +
                                    ">\r\n        <img align=\"absbottom\" class=\"infoImageBalloon\" style=\"" +
                                    "cursor: help;\" src=\"");
                            
                            #line 789 "..\..\configuration\HelpdeskEmail\Default.aspx"
                            @__w.Write(LS.General.PathPrefix());
                            
                            #line default
                            #line hidden
                            @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1All E-mails which " +
                                    "sender matches one of these regular expressions will be ignored. In this" +
                                    " case there will also not be a new user created. Example: noreply@, test" +
                                    "@\"/>\r\n        <br/>\r\n        <table id=\"filters4\">\r\n            ");
                            
                            #line 791 "..\..\configuration\HelpdeskEmail\Default.aspx"
                            {
                                int senderIndex;
                                // Sender filters, type 4. Once this loop ends, rows from the
                                // cursor onward are not rendered anywhere.
                                for (senderIndex = filterRow; (senderIndex < DsFilters.Rows.Count); senderIndex = (senderIndex + 1)) {
                                    if ((DsFilters.Rows[senderIndex]["type"].ToString() != "4")) {
                                        break;
                                    }
                                    filterRow = (filterRow + 1);
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("\r\n                        <tr data-id=\"");
                                    
                                    #line 793 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(DsFilters.Rows[senderIndex]["filterid"]));
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("\">\r\n                            <td class=\"filterField\"><input st" +
                                            "yle=\"margin-left: 30px; width: 250px;\" type=\"text\" value=\"");
                                    
                                    #line 794 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(DsFilters.Rows[senderIndex]["filter"]));
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("\" class=\"filter stylish\"></td>\r\n                            <t" +
                                            "d><a href=\"#\" class=\"delfilter\"><img alt=\"\" src=\"");
                                    
                                    #line 795 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    @__w.Write(LS.General.PathPrefix());
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("images/delete.png\" width=\"10\" height=\"10\"/></a></td>\r\n       " +
                                            "                     <td><a class=\"btn testfilter\">Show Test F" +
                                            "ield</a></td>\r\n                            <td class=\"testFi" +
                                            "eld\"></td>\r\n                            <td class=\"testResu" +
                                            "lt\"><label style=\"margin-left: 7px;\"></label></td>\r\n       " +
                                            "                 </tr>\r\n                    ");
                                    
                                    #line 798 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                }
                                
                                #line default
                                #line hidden
                                // data-type 4 targets #filters4, whose test hint is an e-mail
                                // address.
                                @__w.Write("\r\n        </table>\r\n        <a class=\"btn addfilter\" data-type=" +
                                        "\"4\" style=\"margin-left: 30px; margin-bottom: 15px; margin-top: 7px;\"" +
                                        "><img alt=\"\" src=\"");
                                
                                #line 800 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                @__w.Write(LS.General.PathPrefix());
                                
                                #line default
                                #line hidden
                                @__w.Write("images/plusbl.png\" align=\"absbottom\" width=\"10\" height=\"10\" styl" +
                                        "e=\"padding-top: 2px;\"/>&nbsp;Add filter</a>\r\n        <br class=\"" +
                                        "clear\"/>\r\n\r\n        <div style=\"margin-left: -3px;\">\r\n          " +
                                        "  <img src=\"");
                                
                                #line 803 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                @__w.Write(LS.General.PathPrefix());
                                
                                #line default
                                #line hidden
                                @__w.Write("images/lightbulb.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> <" +
                                        "a href=\"https://learn.microsoft.com/en-us/dotnet/standard/base-type" +
                                        "s/regular-expression-language-quick-reference\" target=\"_blank\">Inf" +
                                        "o on regular expressions</a>\r\n            <img src=\"");
                                
                                #line 804 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                @__w.Write(LS.General.PathPrefix());
                                
                                #line default
                                #line hidden
                                // This closes the incoming-mail .hdemailsettings block, so the
                                // dispatching and auto-close tables below are outside the generic
                                // save handlers and are handled by their own handlers.
                                @__w.Write("images/lightbulb.png\" width=\"16\" height=\"16\" align=\"absbottom\" styl" +
                                        "e=\"margin-left: 15px;\"/> <a href=\"https://regex101.com/\" target=\"" +
                                        "_blank\">Test regular expressions online</a>\r\n        </div>\r\n   " +
                                        " </div>\r\n\r\n    \r\n    <div class=\"configbar\">Ticket dispatching<" +
                                        "/div>\r\n    <a href=\"");
                                
                                #line 809 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                @__w.Write(LS.General.PathPrefix());
                                
                                #line default
                                #line hidden
                                // Add rule button; its rel, tbldispatching, is the data value on
                                // which the insert callback moves the dummy row back to the end.
                                @__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=addrule\" rel=\"tb" +
                                        "ldispatching\" class=\"btn AddForm\" title=\"Add rule\"><img src=\"");
                                
                                #line 809 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                @__w.Write(LS.General.PathPrefix());
                                
                                #line default
                                #line hidden
                                @__w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px;\"/>&n" +
                                        "bsp;Add rule</a>\r\n    <img align=\"absmiddle\" class=\"infoImageBa" +
                                        "lloon\" style=\"cursor: help;\" src=\"");
                                
                                #line 810 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                @__w.Write(LS.General.PathPrefix());
                                
                                #line default
                                #line hidden
                                // The help text is static; the table below lists rules in the
                                // order they are stored.
                                @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1Ticket dispat" +
                                        "ching allows special assignment rules to be created, which have an e" +
                                        "ffect on incoming E-mails. This includes ticket assignment, adding t" +
                                        "asks and altering ticket details. As an example one could make a rul" +
                                        "e which assigns tickets coming from a specific E-mail domain to a sp" +
                                        "ecific agent or team and set its status to In Progress.</br></br>Tick" +
                                        "et dispatching will be performed before other assignment rules.</br>" +
                                        "</br>Rules can be ordered depending on dispatching needs.</br></br>Yo" +
                                        "u can choose to stop the dispatching process after a rule has been f" +
                                        "ound (adjustable separately for each rule).\"/>\r\n    <br class=\"cl" +
                                        "ear\" />\r\n    <br/>\r\n    <table class=\"configtable\" id=\"tbldispat" +
                                        "ching\">\r\n        <thead>\r\n            <th width=\"16\">&nbsp;<" +
                                        "/th>\r\n            <th class=\"dummy\"></th>\r\n            <th>Name<" +
                                        "/th>\r\n            <th>Description</th>\r\n            <th width=\"3" +
                                        "6\" style=\"min-width: 36px;\">&nbsp;</th>\r\n            <th>Enable" +
                                        "d</th>\r\n            <th>Stop processing</th>\r\n            <th wi" +
                                        "dth=\"16\">&nbsp;</th>\r\n            <th width=\"16\">&nbsp;</th>\r\n   " +
                                        "     </thead>\r\n        <tbody>\r\n            ");
                                
                                #line 828 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                // Rule rows follow DsRules order, and the arrows change that
                                // order. The cell order is icon, id, name, description, arrows,
                                // enabled, stop, edit, delete. Both the edit callback's prev()
                                // counts and sendDispatchingSort's second-cell id read depend on
                                // it.
                                foreach (System.Data.DataRow row in DsRules.Rows) {
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("\r\n                <tr>\r\n                    <td><img alt=\"\" sr" +
                                            "c=\"");
                                    
                                    #line 830 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    @__w.Write(LS.General.PathPrefix());
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("images/application--arrow.png\" width=\"16\" height=\"16\"/></td>\r" +
                                            "\n                    <td class=\"dummy lock\" axis=\"ruleid\">");
                                    
                                    #line 831 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    // Hidden rule id in the second cell; sendDispatchingSort reads
                                    // this cell's HTML for the ordering list.
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["ruleid"]));
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("</td>\r\n                    <td axis=\"name\">");
                                    
                                    #line 832 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["name"]));
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("</td>\r\n                    <td axis=\"description\">");
                                    
                                    #line 833 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["description"]));
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("</td>\r\n                    <td class=\"lock\">\r\n                     " +
                                            "   <a href=\"#\" class=\"down\"><img src=\"");
                                    
                                    #line 835 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    // Both arrows sit in one cell; their handlers climb two
                                    // parents to reach the row.
                                    @__w.Write(LS.General.PathPrefix());
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("img/ContextMenu/arrow_down.png\" width=\"16\" height=\"16\"/></a>\r" +
                                            "\n                        <a href=\"#\" class=\"up\"><img src=\"");
                                    
                                    #line 836 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    @__w.Write(LS.General.PathPrefix());
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("img/ContextMenu/arrow_up.png\" width=\"16\" height=\"16\"/></a>\r\n   " +
                                            "                 </td>\r\n                    <td><input type=\"ch" +
                                            "eckbox\" title=\"enabled\" name=\"enabled\" ");
                                    
                                    #line 838 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    // bool.Parse on enabled, so the column's text must be true or
                                    // false in any case.
                                    if (bool.Parse(row["enabled"].ToString())) {
                                        
                                        #line default
                                        #line hidden
                                        @__w.Write("checked=\"checked\"");
                                        
                                        #line 838 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    }
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("/></td>\r\n                    <td><input type=\"checkbox\" title=\"s" +
                                            "topdispatching\" name=\"stopdispatching\" ");
                                    
                                    #line 839 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    // stopdispatching is parsed the same way; the edit callback
                                    // later sets this checkbox from AddedRows[2].
                                    if (bool.Parse(row["stopdispatching"].ToString())) {
                                        
                                        #line default
                                        #line hidden
                                        @__w.Write("checked=\"checked\"");
                                        
                                        #line 839 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    }
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("/></td>\r\n                    <td><a href=\"#\" class=\"editdispatc" +
                                            "hingrule\" rel=\"");
                                    
                                    #line 840 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    // rel carries the rule id that the edit handler appends to its
                                    // dialog URL.
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["ruleid"]));
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("\"><img alt=\"\" src=\"");
                                    
                                    #line 840 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    @__w.Write(LS.General.PathPrefix());
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("images/edit.png\" width=\"16\" height=\"16\"/></a></td>\r\n                  " +
                                            "  <td class=\"lock\" style=\"text-align: center;\"><a href=\"");
                                    
                                    #line 841 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    @__w.Write(LS.General.PathPrefix());
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=deleter" +
                                            "ule\" rel=\"deleterule\" class=\"table-action-deletelink\"><img alt=" +
                                            "\"\" src=\"");
                                    
                                    #line 841 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    @__w.Write(LS.General.PathPrefix());
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n    " +
                                            "            </tr>\r\n            ");
                                    
                                    #line 843 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                }
                                
                                #line default
                                #line hidden
                                // Dummy rule row, kept last. Both the down-arrow limit and the
                                // header-click handler depend on it being the final tbody row.
                                @__w.Write("\r\n\r\n                <tr class=\"dummy\">\r\n                    <td><img" +
                                        " alt=\"\" src=\"");
                                
                                #line 845 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                @__w.Write(LS.General.PathPrefix());
                                
                                #line default
                                #line hidden
                                @__w.Write("images/application--arrow.png\" width=\"16\" height=\"16\"/></td>\r\n  " +
                                        "                  <td class=\"dummy lock\" axis=\"ruleid\"></td>\r\n   " +
                                        "                 <td axis=\"name\"></td>\r\n                    <td" +
                                        " axis=\"description\"></td>\r\n                    <td class=\"lock" +
                                        "\"></td>\r\n                    <td></td>\r\n                    <t" +
                                        "d></td>\r\n                    <th class=\"lock\"></th>\r\n       " +
                                        "             <td class=\"lock\" style=\"text-align: center;\"><a " +
                                        "href=\"");
                                
                                #line 853 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                @__w.Write(LS.General.PathPrefix());
                                
                                #line default
                                #line hidden
                                @__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=deleter" +
                                        "ule\" rel=\"deleterule\" class=\"table-action-deletelink\"><img alt=" +
                                        "\"\" src=\"");
                                
                                #line 853 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                @__w.Write(LS.General.PathPrefix());
                                
                                #line default
                                #line hidden
                                @__w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n      " +
                                        "          </tr>\r\n        </tbody>\r\n    </table>\r\n    <br class" +
                                        "=\"clear\" />\r\n\r\n    \r\n    <div class=\"configbar\">Automatic ticke" +
                                        "t closing</div>\r\n    <a href=\"");
                                
                                #line 857 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                @__w.Write(LS.General.PathPrefix());
                                
                                #line default
                                #line hidden
                                // Add button for auto-close rules; rel names #tblautomaticclose.
                                @__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=addautomatic" +
                                        "close\" rel=\"tblautomaticclose\" class=\"btn AddForm\" title=\"Add rul" +
                                        "e\"><img src=\"");
                                
                                #line 857 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                @__w.Write(LS.General.PathPrefix());
                                
                                #line default
                                #line hidden
                                @__w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px;\"/>&n" +
                                        "bsp;Add rule</a>\r\n    <img align=\"absmiddle\" class=\"infoImageBa" +
                                        "lloon\" style=\"cursor: help;\" src=\"");
                                
                                #line 858 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                @__w.Write(LS.General.PathPrefix());
                                
                                #line default
                                #line hidden
                                @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1Allow tickets t" +
                                        "o be automatically closed after a period of time. Only if all periods" +
                                        " have been passed will the ticket be closed. Ex: If the time until f" +
                                        "irst follow-up is 7 days, the time until close pending is 5 days, an" +
                                        "d the time until closed is 1 day, then the ticket will be closed aft" +
                                        "er 13 days.\"/>\r\n    <br class=\"clear\" />\r\n    <br/>\r\n    <table c" +
                                        "lass=\"configtable\" id=\"tblautomaticclose\">\r\n        <thead>\r\n " +
                                        "           <th width=\"16\">&nbsp;</th>\r\n            <th class=\"du" +
                                        "mmy\"></th>\r\n            <th>Name</th>\r\n            <th>Ticket st" +
                                        "ates</th>\r\n            <th>Ticket types</th>\r\n            <th wi" +
                                        "dth=\"125\" style=\"min-width: 125px;\">Time until first follow-up</th" +
                                        ">\r\n            <th>Send mail</th>\r\n            <th>First messag" +
                                        "e</th>\r\n            <th width=\"125\" style=\"min-width: 125px;\">Tim" +
                                        "e until close pending</th>\r\n            <th>Send close pending m" +
                                        "ail</th>\r\n            <th>Second message</th>\r\n            <th " +
                                        "width=\"125\" style=\"min-width: 125px;\">Time until closed</th>\r\n    " +
                                        "        <th width=\"16\">&nbsp;</th>\r\n            <th width=\"16\">&nbs" +
                                        "p;</th>\r\n        </thead>\r\n        <tbody>\r\n            ");
                                
                                #line 874 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                // One row per rule from DsAutomaticClose.Values. The change
                                // handler reads the id from the hidden second cell and the fields
                                // by their ac* classes, so those classes must stay.
                                foreach (LS.Models.Helpdesk.AutomaticClosingRule rule in DsAutomaticClose.Values) {
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("\r\n                <tr>\r\n                    <td valign=\"top\">" +
                                            "<img alt=\"\" src=\"");
                                    
                                    #line 876 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    @__w.Write(LS.General.PathPrefix());
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("images/tick.png\" width=\"16\" height=\"16\"/></td>\r\n             " +
                                            "       <td class=\"dummy lock\" axis=\"autocloseid\">");
                                    
                                    #line 877 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    // Hidden rule id in the second cell; both the change post and
                                    // the states/types dialog read it.
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(rule.AutoCloseID));
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("</td>\r\n                    <td axis=\"name\">");
                                    
                                    #line 878 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(rule.Name));
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("</td>\r\n                    <td class=\"lock\">");
                                    
                                    #line 879 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    // PrintTicketStates and PrintTicketTypes output is written as
                                    // returned. The alterautoclosetypes dialog later replaces
                                    // these two cells with the server's HTML.
                                    @__w.Write(rule.PrintTicketStates());
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("</td>\r\n                    <td class=\"lock\">");
                                    
                                    #line 880 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    @__w.Write(rule.PrintTicketTypes());
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("</td>\r\n                    <td class=\"lock\">\r\n               " +
                                            "         <input type=\"text\" class=\"actime1 stylish\" value=\"");
                                    
                                    #line 882 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    // Time1 is the count for the first follow-up; the select next
                                    // to it gives the unit.
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(rule.Time1));
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("\" style=\"width: 50px; float: left; margin-left: 5px;\" titl" +
                                            "e=\"time1a\"/>\r\n                        <select style=\"width" +
                                            ": 60px; float: left; margin-left: 5px;\" title=\"time1b\" class" +
                                            "=\"acday1 stylish\">\r\n                            <option value" +
                                            "=\"0\">hours</option>\r\n                            <option val" +
                                            "ue=\"1\" ");
                                    
                                    #line 884 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    // Day1 true preselects days (value 1); otherwise hours (value
                                    // 0) stays selected. Time1 7 with Day1 true means 7 days.
                                    if (rule.Day1) {
                                        
                                        #line default
                                        #line hidden
                                        @__w.Write("selected=\"selected\"");
                                        
                                        #line 884 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    }
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write(">days</option>\r\n                        </select>\r\n           " +
                                            "         </td>\r\n                    <td class=\"lock\"><input " +
                                            "type=\"checkbox\" title=\"mail1\" class=\"acmail1\" ");
                                    
                                    #line 887 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    // Mail1 sets the first-mail checkbox, which is posted as mail1
                                    // 1 or 0.
                                    if (rule.Mail1) {
                                        
                                        #line default
                                        #line hidden
                                        @__w.Write("checked=\"checked\"");
                                        
                                        #line 887 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    }
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("/></td>\r\n                    <td class=\"lock\"><a class=\"alterit" +
                                            "emlanguages\" data-type=\"autoclosemessage\" data-id=\"");
                                    
                                    #line 888 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    // Language editor for the first message, keyed by the rule id.
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(rule.AutoCloseID));
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("\" href=\"#\"><img alt=\"\" src=\"");
                                    
                                    #line 888 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    @__w.Write(LS.General.PathPrefix());
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("images/edit.png\" width=\"16\" height=\"16\"/></a></td>\r\n        " +
                                            "            <td class=\"lock\">\r\n                        <input" +
                                            " type=\"text\" value=\"");
                                    
                                    #line 890 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    // Time2 is the count before close pending; its unit select is
                                    // acday2.
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(rule.Time2));
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("\" style=\"width: 50px; float: left; margin-left: 5px;\" title" +
                                            "=\"time2a\" class=\"actime2 stylish\"/>\r\n                        <" +
                                            "select style=\"width: 60px; float: left; margin-left: 5px;\" ti" +
                                            "tle=\"time2b\" class=\"acday2 stylish\">\r\n                        " +
                                            "    <option value=\"0\">hours</option>\r\n                       " +
                                            "     <option value=\"1\" ");
                                    
                                    #line 892 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    // Day2 chooses days over hours for Time2, in the same way as
                                    // Day1.
                                    if (rule.Day2) {
                                        
                                        #line default
                                        #line hidden
                                        @__w.Write("selected=\"selected\"");
                                        
                                        #line 892 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    }
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write(">days</option>\r\n                        </select>\r\n           " +
                                            "         </td>\r\n                    <td class=\"lock\"><input " +
                                            "type=\"checkbox\" title=\"mail2\" class=\"acmail2\" ");
                                    
                                    #line 895 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    // Mail2 sets the close-pending mail checkbox, which is posted
                                    // as mail2.
                                    if (rule.Mail2) {
                                        
                                        #line default
                                        #line hidden
                                        @__w.Write("checked=\"checked\"");
                                        
                                        #line 895 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    }
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("/></td>\r\n                    <td class=\"lock\"><a class=\"alterit" +
                                            "emlanguages\" data-type=\"autoclosemessage\" data-id=\"");
                                    
                                    #line 896 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    // Language editor for the second message, with the same type
                                    // and id as the first.
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(rule.AutoCloseID));
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("\" href=\"#\"><img alt=\"\" src=\"");
                                    
                                    #line 896 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    @__w.Write(LS.General.PathPrefix());
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("images/edit.png\" width=\"16\" height=\"16\"/></a></td>\r\n        " +
                                            "            <td class=\"lock\">\r\n                        <input" +
                                            " type=\"text\" value=\"");
                                    
                                    #line 898 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    // Time3 is the count before closing; together with Time1 and
                                    // Time2 it makes up the total delay described in the help
                                    // text.
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(rule.Time3));
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("\" style=\"width: 50px; float: left; margin-left: 5px;\" title" +
                                            "=\"time3a\" class=\"actime3 stylish\"/>\r\n                        <" +
                                            "select style=\"width: 60px; float: left; margin-left: 5px;\" ti" +
                                            "tle=\"time3b\" class=\"acday3 stylish\">\r\n                        " +
                                            "    <option value=\"0\">hours</option>\r\n                       " +
                                            "     <option value=\"1\" ");
                                    
                                    #line 900 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    // Day3 selects the unit for Time3.
                                    if (rule.Day3) {
                                        
                                        #line default
                                        #line hidden
                                        @__w.Write("selected=\"selected\"");
                                        
                                        #line 900 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    }
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write(">days</option>\r\n                        </select>\r\n           " +
                                            "         </td>\r\n                    <td class=\"lock\"><a class" +
                                            "=\"alteritemlanguages\" data-type=\"autoclosemessage\" data-id=\"");
                                    
                                    #line 903 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    // A third language link, again keyed by the rule id, this one
                                    // with the translate icon.
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(rule.AutoCloseID));
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("\" href=\"#\"><img alt=\"\" src=\"");
                                    
                                    #line 903 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    @__w.Write(LS.General.PathPrefix());
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("images/translate.png\" width=\"16\" height=\"16\"/></a></td>\r\n      " +
                                            "              <td class=\"lock\" style=\"text-align: center;\"><a " +
                                            "href=\"");
                                    
                                    #line 905 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    @__w.Write(LS.General.PathPrefix());
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=deleteautomaticclose" +
                                            "\" rel=\"deleteautomaticclose\" class=\"table-action-deletelink\"><" +
                                            "img alt=\"\" src=\"");
                                    
                                    #line 905 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    @__w.Write(LS.General.PathPrefix());
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n    " +
                                            "            </tr>\r\n            ");
                                    
                                    #line 907 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                }
                                
                                #line default
                                #line hidden
                                // Dummy auto-close row: empty cells and a delete link, with the
                                // same 14-cell width as the rule rows.
                                @__w.Write("\r\n\r\n                <tr class=\"dummy\">\r\n                    <td v" +
                                        "align=\"top\"><img alt=\"\" src=\"");
                                
                                #line 910 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                @__w.Write(LS.General.PathPrefix());
                                
                                #line default
                                #line hidden
                                @__w.Write("images/tick.png\" width=\"16\" height=\"16\"/></td>\r\n               " +
                                        "     <td valign=\"top\" class=\"dummy lock\" axis=\"autocloseid\"></" +
                                        "td>\r\n                    <td axis=\"name\"></td>\r\n              " +
                                        "      <td valign=\"top\" class=\"lock\"></td>\r\n                   " +
                                        " <td valign=\"top\" class=\"lock\"></td>\r\n                    <td " +
                                        "valign=\"top\" class=\"lock\"></td>\r\n                    <td valig" +
                                        "n=\"top\" class=\"lock\"></td>\r\n                    <td valign=\"to" +
                                        "p\" class=\"lock\"></td>\r\n                    <td valign=\"top\" cl" +
                                        "ass=\"lock\"></td>\r\n                    <td valign=\"top\" class=\"l" +
                                        "ock\"></td>\r\n                    <td valign=\"top\" class=\"lock\">" +
                                        "</td>\r\n                    <td valign=\"top\" class=\"lock\"></td>" +
                                        "\r\n                    <td valign=\"top\" class=\"lock\"></td>" +
                                        "\r\n                    <td valign=\"top\" class=\"lock\" style=\"text" +
                                        "-align: center;\"><a href=\"");
                                
                                #line 922 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                @__w.Write(LS.General.PathPrefix());
                                
                                #line default
                                #line hidden
                                @__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=deleteau" +
                                        "tomaticclose\" rel=\"deleteautomaticclose\" class=\"table-action-dele" +
                                        "telink\"><img alt=\"\" src=\"");
                                
                                #line 922 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                @__w.Write(LS.General.PathPrefix());
                                
                                #line default
                                #line hidden
                                // The threshold row is always hidden by its inline style, yet the
                                // stored value is still written into it.
                                @__w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n      " +
                                        "          </tr>\r\n        </tbody>\r\n    </table>\r\n    <br class" +
                                        "=\"clear\" />\r\n\r\n    \r\n    <div class=\"configbar\">Outgoing mai" +
                                        "l</div>\r\n\r\n    <div class=\"hdemailsettings\">\r\n        <table st" +
                                        "yle=\"margin-left: -3px; display: none;\">\r\n            <tr>\r\n  " +
                                        "              <td>\r\n                    <label>E-mail delivery " +
                                        "threshold: <input id=\"threshold\" name=\"threshold\" type=\"text\" " +
                                        "style=\"width: 35px; margin-bottom: 5px;\" class=\"stylish\" value=" +
                                        "\"");
                                
                                #line 928 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(DsSetup["threshold"]));
                                
                                #line default
                                #line hidden
                                @__w.Write("\"/></label>\r\n                </td>\r\n                <td>\r\n    " +
                                        "                <img class=\"infoImageBalloon\" style=\"cursor: help" +
                                        "; margin-top: -6px;\" src=\"");
                                
                                #line 931 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                @__w.Write(LS.General.PathPrefix());
                                
                                #line default
                                #line hidden
                                @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1This is the am" +
                                        "ount of mails the Ralvorix service will try to send in one go. Pu" +
                                        "t -1 to try and send all mails at any time.\"/>\r\n                " +
                                        "</td>\r\n            </tr>\r\n        </table>\r\n\r\n        <label for" +
                                        "=\"footer\">Global E-mail signature:</label>\r\n        <br/>\r\n      " +
                                        "  <div title=\"click to edit\" style=\"float: left; overflow-y: auto;" +
                                        " min-height: 150px; width: 890px; margin-left: 10px; margin-top: 5px;" +
                                        " padding: 5px; border: dashed 1px lightgrey;\" id=\"footerexample\">");
                                
                                #line 936 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                // The preview shows the signature as stored HTML. The hidden
                                // textarea below gets an encoded copy that the editor works on,
                                // and Cancel restores the textarea from this preview.
                                @__w.Write(DsSetup["footer"].ToString());
                                
                                #line default
                                #line hidden
                                @__w.Write("</div>\r\n        <textarea style=\"display: none;\" id=\"footer\" name=" +
                                        "\"footer\" rows=\"5\" cols=\"100\">");
                                
                                #line 937 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                // Encoded footer in the textarea. Its focus-loss save is skipped
                                // by id, so only the Save button stores it.
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(DsSetup["footer"]));
                                
                                #line default
                                #line hidden
                                @__w.Write("</textarea>\r\n        <a id=\"savefooter\" href=\"#\" style=\"margin-left: 5px;" +
                                        " margin-top: 5px; display: none;\" class=\"btn\">Save</a>\r\n        <a" +
                                        " id=\"footercancel\" href=\"#\" style=\"margin-left: 15px; margin-top" +
                                        ": 5px; display: none;\" class=\"btn\">Cancel</a>\r\n        <br class=" +
                                        "\"clear\" />\r\n        <br />\r\n        <label>Signature to show:</l" +
                                        "abel>\r\n        <img align=\"absbottom\" class=\"infoImageBalloon\" " +
                                        "style=\"cursor: help; margin-left: 5px;\" src=\"");
                                
                                #line 941 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                @__w.Write(LS.General.PathPrefix());
                                
                                #line default
                                #line hidden
                                @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1The global sign" +
                                        "ature will be used in case the agent does not have a personal signatu" +
                                        "re.\"/>\r\n        <br/>\r\n        <table style=\"margin-left: 15px;\">\r" +
                                        "\n            <tr>\r\n                <td valign=\"top\"><input type=" +
                                        "\"radio\" id=\"footertype1\" name=\"footertype\" value=\"1\" style=\"marg" +
                                        "in: 0px;\" ");
                                
                                #line 944 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                // Radios appear in the order 1, 3, 2. Values are compared as text,
                                // so an unknown footertype leaves none checked; a click saves
                                // footertype through UpdateSettings.
                                if ((DsSetup["footertype"].ToString() == "1")) {
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("checked=\"checked\"");
                                    
                                    #line 944 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                }
                                
                                #line default
                                #line hidden
                                @__w.Write("/></td>\r\n                <td><label for=\"footertype1\">Global sig" +
                                        "nature only</label></td>\r\n            </tr>\r\n            <tr>\r\n " +
                                        "               <td valign=\"top\"><input type=\"radio\" id=\"footer" +
                                        "type3\" name=\"footertype\" value=\"3\" style=\"margin: 0px;\" ");
                                
                                #line 947 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                if ((DsSetup["footertype"].ToString() == "3")) {
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("checked=\"checked\"");
                                    
                                    #line 947 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                }
                                
                                #line default
                                #line hidden
                                @__w.Write("/></td>\r\n                <td><label for=\"footertype3\">Personal " +
                                        "signature for personal tickets only</label></td>\r\n            </tr" +
                                        ">\r\n            <tr>\r\n                <td valign=\"top\"><input ty" +
                                        "pe=\"radio\" id=\"footertype2\" name=\"footertype\" value=\"2\" style=\"" +
                                        "margin: 0px;\" ");
                                
                                #line 950 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                if ((DsSetup["footertype"].ToString() == "2")) {
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("checked=\"checked\"");
                                    
                                    #line 950 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                }
                                
                                #line default
                                #line hidden
                                @__w.Write("/></td>\r\n                <td><label for=\"footertype2\">Personal " +
                                        "signature</label></td>\r\n            </tr>\r\n        </table>\r\n " +
                                        "   </div>\r\n\r\n    \r\n    <div class=\"config\" style=\"width: 100%; f" +
                                        "loat: left;\">    \r\n        <div class=\"configbar\">Outgoing E-ma" +
                                        "il templates</div>\r\n\r\n        <a href=\"");
                                
                                #line 955 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                @__w.Write(LS.General.PathPrefix());
                                
                                #line default
                                #line hidden
                                // Add Template button targeting #tbltemplates.
                                @__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=addtemplate\" " +
                                        "rel=\"tbltemplates\" class=\"btn AddForm\" title=\"Add Template\"><img " +
                                        "src=\"");
                                
                                #line 955 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                @__w.Write(LS.General.PathPrefix());
                                
                                #line default
                                #line hidden
                                @__w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>" +
                                        "&nbsp;Add Template</a>\r\n        <img align=\"absmiddle\" class=\"inf" +
                                        "oImageBalloon\" style=\"cursor: help;\" src=\"");
                                
                                #line 956 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                @__w.Write(LS.General.PathPrefix());
                                
                                #line default
                                #line hidden
                                @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1Templates can be" +
                                        " made according to a ticket\'s status change, depending on it\'s ty" +
                                        "pe. The auto-reply option for status changes needs to be enabled fo" +
                                        "r this.\"/>\r\n        <br/><br/>\r\n        <table id=\"tbltemplates\" " +
                                        "cellspacing=\"0\" cellpadding=\"0\" class=\"configtable\">\r\n          " +
                                        "  <thead>\r\n                <tr>\r\n                    <th class" +
                                        "=\"lock\">&nbsp;</th>\r\n                    <th class=\"dummy\">&nbsp" +
                                        ";</th>\r\n                    <th>Name</th>\r\n                    <th>" +
                                        "Reply type</th>\r\n                    <th>Ticket state</th>\r\n     " +
                                        "               <th>Ticket types</th>\r\n                    <th>Pri" +
                                        "orities</th>\r\n                    <th>Add note history</th>\r\n   " +
                                        "                 <th>Enabled</th>\r\n                    <th width=\"1" +
                                        "6\"></th>\r\n                    <th width=\"16\"></th>\r\n          " +
                                        "          <th width=\"16\"></th>\r\n                </tr>\r\n            " +
                                        "</thead>\r\n            <tbody>\r\n                ");
                                
                                #line 977 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                // Template row cells are icon, id, name, reply type, states,
                                // types, priorities, add-note-history, enabled, edit, languages,
                                // delete. The edit handler starts at the edit cell (index 9), and
                                // eight prev() calls reach the id used in the dialog URL. Seven to
                                // three calls refresh name through priorities from AddedRows[0][0]
                                // to [0][4]. Two and one calls set the checkboxes from [0][5] and
                                // [0][6] when they equal '1'.
                                foreach (LS.Models.Helpdesk.EmailTemplate template in DsTemplates.Values) {
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("\r\n                    <tr>\r\n                        <td><img s" +
                                            "rc=\"");
                                    
                                    #line 979 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    @__w.Write(LS.General.PathPrefix());
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("images/document-template.png\" width=\"16\" height=\"16\" /></td>\r" +
                                            "\n                        <td axis=\"templateid\" class=\"dummy l" +
                                            "ock\">");
                                    
                                    #line 980 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    // Hidden template id in the second cell, read by the edit
                                    // handler eight steps left of the edit cell.
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(template.TemplateID));
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("</td>\r\n                        <td axis=\"name\">");
                                    
                                    #line 981 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(template.Name));
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("</td>\r\n                        <td class=\"lock\">");
                                    
                                    #line 982 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    // Reply type shows the description text that
                                    // LS.Extensions.EnumExtension.GetDescription returns for the
                                    // enum value.
                                    @__w.Write(LS.Extensions.EnumExtension.GetDescription(template.ReplyType));
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("</td>\r\n                        <td class=\"lock\">");
                                    
                                    #line 983 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    // States, types and priorities are written as returned by the
                                    // template's Print methods; the edit callback overwrites them
                                    // with the server's reply.
                                    @__w.Write(template.PrintTicketStates());
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("</td>\r\n                        <td class=\"lock\">");
                                    
                                    #line 984 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    @__w.Write(template.PrintTicketTypes());
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("</td>\r\n                        <td class=\"lock\">");
                                    
                                    #line 985 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    @__w.Write(template.PrintPriorities());
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("</td>\r\n                        <td><input type=\"checkbox\" tit" +
                                            "le=\"addnotehistory\" ");
                                    
                                    #line 986 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    // AddNoteHistory checks the first checkbox, which the edit
                                    // callback sets from AddedRows[0][5].
                                    if (template.AddNoteHistory) {
                                        
                                        #line default
                                        #line hidden
                                        @__w.Write("checked=\"checked\"");
                                        
                                        #line 986 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    }
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("/></td>\r\n                        <td><input type=\"checkbox\" tit" +
                                            "le=\"enabled\" ");
                                    
                                    #line 987 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    // Enabled checks the second checkbox, which is set from
                                    // AddedRows[0][6].
                                    if (template.Enabled) {
                                        
                                        #line default
                                        #line hidden
                                        @__w.Write("checked=\"checked\"");
                                        
                                        #line 987 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    }
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("/></td>\r\n                        <td><a href=\"");
                                    
                                    #line 988 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    @__w.Write(LS.General.PathPrefix());
                                    
                                    #line default
                                    #line hidden
                                    // The edit link has no id; the script appends &id= and the
                                    // text of the row's id cell.
                                    @__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=changete" +
                                            "mplatetext\" class=\"changetemplate\"><img src=\"");
                                    
                                    #line 988 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    @__w.Write(LS.General.PathPrefix());
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("images/edit.png\" width=\"16\" height=\"16\"/></a></td>\r\n        " +
                                            "                <td class=\"lock\"><a href=\"#\" class=\"altertex" +
                                            "tlanguages\" data-type=\"emailtemplate\" data-id=\"");
                                    
                                    #line 989 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    // Language editor keyed by template id with data-type
                                    // emailtemplate.
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(template.TemplateID));
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("\"><img alt=\"lang\" src=\"");
                                    
                                    #line 989 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    @__w.Write(LS.General.PathPrefix());
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("images/translate.png\" width=\"16\" height=\"16\"/></a></td>\r\n      " +
                                            "                  <td><a href=\"");
                                    
                                    #line 990 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    @__w.Write(LS.General.PathPrefix());
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx\" rel=\"deltempl" +
                                            "ate\" class=\"table-action-deletelink\"><img src=\"");
                                    
                                    #line 990 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                    @__w.Write(LS.General.PathPrefix());
                                    
                                    #line default
                                    #line hidden
                                    @__w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n             " +
                                            "       </tr>\r\n                ");
                                    
                                    #line 991 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                }
                                
                                #line default
                                #line hidden
                                // Dummy template row with the same twelve cells, so the prev()
                                // offsets also hold for rows built from it.
                                @__w.Write("\r\n                    <tr class=\"dummy\">\r\n                     " +
                                        "   <td><img src=\"");
                                
                                #line 993 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                @__w.Write(LS.General.PathPrefix());
                                
                                #line default
                                #line hidden
                                @__w.Write("images/document-template.png\" width=\"16\" height=\"16\" /></td>\r\n     " +
                                        "                   <td axis=\"templateid\" class=\"dummy lock\"></td>" +
                                        "\r\n                        <td axis=\"name\"></td>\r\n              " +
                                        "          <td class=\"lock\"></td>\r\n                        <td cla" +
                                        "ss=\"lock\"></td>\r\n                        <td class=\"lock\"></td" +
                                        ">\r\n                        <td class=\"lock\"></td>\r\n            " +
                                        "            <td></td>\r\n                        <td></td>\r\n     " +
                                        "                   <td><a href=\"");
                                
                                #line 1001 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                @__w.Write(LS.General.PathPrefix());
                                
                                #line default
                                #line hidden
                                @__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=changetemp" +
                                        "latetext\" class=\"changetemplate\"><img src=\"");
                                
                                #line 1001 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                @__w.Write(LS.General.PathPrefix());
                                
                                #line default
                                #line hidden
                                @__w.Write("images/edit.png\" width=\"16\" height=\"16\"/></a></td>\r\n          " +
                                        "              <td class=\"lock\"></td>\r\n                        <td>" +
                                        "<a href=\"");
                                
                                #line 1002 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                @__w.Write(LS.General.PathPrefix());
                                
                                #line default
                                #line hidden
                                @__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx\" rel=\"deltemplate" +
                                        "\" class=\"table-action-deletelink\"><img src=\"");
                                
                                #line 1002 "..\..\configuration\HelpdeskEmail\Default.aspx"
                                @__w.Write(LS.General.PathPrefix());
                                
                                #line default
                                #line hidden
                                @__w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n       " +
                                        "             </tr>\r\n            </tbody>\r\n        </table>\r\n    <" +
                                        "/div>\r\n\r\n    \r\n\r\n");
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        ///__BuildControlTree - 对象助手
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        private void @__BuildControlTree(global::ASP.configuration_helpdeskemail_default_aspx @__ctrl) {
            // The parser accessor is used at the end to add the literal text that lies outside the
            // content regions.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 9 "..\..\configuration\HelpdeskEmail\default.aspx"
            // Page settings: an empty title, the configuration master page, UTF-8 responses, and
            // view state and event validation both off.
            @__ctrl.Title = "";
            
            #line default
            #line hidden
            
            #line 9 "..\..\configuration\HelpdeskEmail\default.aspx"
            @__ctrl.MasterPageFile = "~/configuration/Config.master";
            
            #line default
            #line hidden
            
            #line 9 "..\..\configuration\HelpdeskEmail\default.aspx"
            @__ctrl.ResponseEncoding = "utf-8";
            
            #line default
            #line hidden
            
            #line 9 "..\..\configuration\HelpdeskEmail\default.aspx"
            // With view state off the page keeps no server-side state between requests; every
            // change goes through the script's requests.
            @__ctrl.EnableViewState = false;
            
            #line default
            #line hidden
            
            #line 9 "..\..\configuration\HelpdeskEmail\default.aspx"
            @__ctrl.EnableEventValidation = false;
            
            #line default
            #line hidden
            
            #line 9 "..\..\configuration\HelpdeskEmail\Default.aspx"
            // Culture is set after the page settings and before the content templates are
            // registered.
            this.InitializeCulture();
            
            #line default
            #line hidden
            // HeadContent template: when the master page instantiates it, __BuildControl__control2
            // installs the head renderer.
            this.AddContentTemplate("HeadContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control2)));
            // MainContent template, wired to the body renderer through __BuildControl__control3.
            this.AddContentTemplate("MainContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control3)));
            // Whitespace around the content blocks is added as literal controls.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
        }
        
        /// <summary>
        ///FrameworkInitialize - 对象助手
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        protected override void FrameworkInitialize() {
            // Base setup runs first, then the control tree. __fileDependencies is already set at
            // this point because the constructor ran before this method.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            // Adds the shared dependency list to this instance.
            this.AddWrappedFileDependencies(global::ASP.configuration_helpdeskemail_default_aspx.@__fileDependencies);
        }
        
        /// <summary>
        ///GetTypeHashCode - 对象助手
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        public override int GetTypeHashCode() {
            // Returns the same constant on every call, so all instances of this page report one
            // type hash.
            return -2088059498;
        }
        
        /// <summary>
        ///ProcessRequest - 对象助手
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            // Delegates the request to the base page's handling, which builds and renders the
            // page.
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
