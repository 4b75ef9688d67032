/*
 * Serves a JavaScript program instead of HTML. The response is marked as UTF-8 text/javascript
 * with a week-long expiry, and rendering writes fixed script text mixed with server values: the
 * site path prefix, phrases from LS.Tr.Do, the current user's JDateFormat and switches read from
 * the request. In the browser, getTickets posts the side-panel state built by getFilteredOptions
 * and rebuilds the ticket table, tryUpdate polls for changed rows every 60 seconds, bulk actions
 * post the checked rows, and setFilter with setFilterContinued loads a saved filter back into the
 * panel. These functions share globals such as gettingtickets, filteredOptions, lastupdate and the
 * window.t timer, which allow one full load at a time and restart polling after each load. On the
 * server, FrameworkInitialize builds a control tree that registers the render method, and
 * ProcessRequest hands the request to the standard Page pipeline.
 */
namespace ASP {
    using System;
    using System.Linq;
    using System.Diagnostics;
    using System.Web;
    using System.Web.Caching;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    /// Page whose only output is script text, with no child controls. Implementing
    /// IReadOnlySessionState gives it read access to session values without the exclusive lock that
    /// writable session access takes.
    /// </summary>
    public class js_tickets_js_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Process-wide flag set by the first constructor call. Later instances see it as true and
        /// reuse the list held in __fileDependencies instead of building it again.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Wrapped dependency list returned by GetWrappedFileDependencies and shared by every
        /// instance. FrameworkInitialize passes it to AddWrappedFileDependencies. It is typed
        /// object because this class only stores it and passes it on.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Sets the page's app-relative path and, on the first construction in the process, records
        /// the page's own file as its single dependency.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public js_tickets_js_aspx() {
            // Relative paths the page resolves are taken against this app-relative virtual path.
            this.AppRelativeVirtualPath = "~/js/Tickets.js.aspx";
            // Only a construction that still finds the flag false fills the shared field. Later
            // constructions skip the whole block.
            if ((ASP.js_tickets_js_aspx.@__initialized == false)) {
                string[] dependencies;
                // The array has exactly one slot, so the page's own file is its only recorded
                // dependency.
                dependencies = new string[1];
                dependencies[0] = "~/js/Tickets.js.aspx";
                // The wrapped list is stored before the flag turns true. On one thread, a true
                // flag therefore always comes with a filled field.
                ASP.js_tickets_js_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.js_tickets_js_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Typed view of the request's profile. The cast throws InvalidCastException if the
        /// configured profile object is not a DefaultProfile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false turns off binding of methods such as Page_Load to lifecycle events by
        /// name. The output comes from the render method registered in __BuildControlTree.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Typed view of the running application object. The cast throws InvalidCastException if
        /// that object is not a global_asax.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Configures the response and registers __Render__control1 as the page's render method. No
        /// controls are added, so that method alone produces the body. FrameworkInitialize calls
        /// this with the page itself as __ctrl.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.js_tickets_js_aspx @__ctrl) {
            
            #line 3 "C:\website_versions\trunk\public\js\Tickets.js.aspx"
            
            // Marks the response as JavaScript, which matches the body: it is script, not markup.
            __ctrl.ContentType = "text/javascript";
            // The body contains LS.Tr.Do text that may hold non-ASCII characters, so the response
            // is encoded and announced as UTF-8.
            __ctrl.ResponseEncoding = "utf-8";
            // View state is off because the output is plain script with no form to carry it.
            __ctrl.EnableViewState = false;
            // Event validation is off as well, since there are no postback controls to check.
            __ctrl.EnableEventValidation = false;
            // Runs the page's culture setup here, before the render method is registered and so
            // before any text is written.
            InitializeCulture();
            // From here on, page rendering calls __Render__control1 with the output writer. That
            // method writes the whole body.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the entire script body. Each fixed fragment ends inside a JavaScript string or
        /// statement, and the next Write supplies a server value, so every inserted value lands
        /// inside a quoted JavaScript literal. These values are PathPrefix paths, LS.Tr.Do text and
        /// JDateFormat. Server-side if statements decide which script variant is emitted, so each
        /// request gets one variant. Because a fragment depends on the one before it, reordering
        /// any Write breaks the script's syntax.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 6 "C:\website_versions\trunk\public\js\Tickets.js.aspx"
			// Response.Expires is counted in minutes, and 10080 is 7 × 24 × 60, so browsers may
			// reuse this script for a week. The body embeds per-request values such as LS.Tr.Do
			// text, the date format and query switches, so a cached copy keeps the values of the
			// request that produced it.
			Response.Expires = 10080;

            // Globals shared by the whole script. lastupdate is sent as lastupdated.
            // overdecription counts the subject cells under the pointer. gettingtickets blocks
            // overlapping loads and is also set on unload, so no load or poll starts during
            // navigation. ticketupdating does the same for tryUpdate. enablefilter lets one load
            // leave save-filter disabled. deletingtickets is 1 during a bulk delete. On ready,
            // Shift disables text selection for range clicks, Ctrl with key codes 107 or 109 is
            // cancelled, and a #maxerror hash is cleared and reported once.
            @__w.Write("\n" +
                    "\n" +
                    "var lastupdate = new Date();\n" +
                    "var overdecription = 0;\n" +
                    "var shiftpressed = false;\n" +
                    "window.searchsort = 0;\n" +
                    "window.searchorder = 'asc';\n" +
                    "var filteredOptions = '';\n" +
                    "var gettingtickets = false;\n" +
                    "var ticketupdating = false;\n" +
                    "var pageloaded = false;\n" +
                    "var enablefilter = true;\n" +
                    "var isfilter = false;\n" +
                    "var deletingtickets = 0;\n" +
                    "var assetshover;\n" +
                    "        \n" +
                    "$(document).ready(function (event) {\n" +
                    "    window.onbeforeunload = function () {\n" +
                    "        gettingtickets = true;\n" +
                    "    };\n" +
                    "\n" +
                    "    setTimePickers();\n" +
                    "    setDateTimePickers();\n" +
                    "    setMultiSelect();\n" +
                    "            \n" +
                    "    $(window).trigger('resize');\n" +
                    "            \n" +
                    "    $(\"body\").keydown(function(e) {\n" +
                    "        if(e.shiftKey) {\n" +
                    "            shiftpressed = true;\n" +
                    "            $(\"body\").css('user-select', 'none');\n" +
                    "        }\n" +
                    "        if((e.which == 107 || e.which == 109) && e.ctrlKey) {\n" +
                    "            e.preventDefault();\n" +
                    "            return false;\n" +
                    "        }\n" +
                    "        else return true;\n" +
                    "    });\n" +
                    "    $(\"body\").keyup(function(e) {\n" +
                    "        if (e.which == 16) {\n" +
                    "            shiftpressed = false;\n" +
                    "            $(\"body\").css('user-select', '');\n" +
                    "        }\n" +
                    "    });\n" +
                    "\n" +
                    "    if(window.location.hash === '#maxerror') {\n" +
                    "        window.location.hash = '';\n" +
                    "        maxFiltersError();\n" +
                    "    }\n" +
                    "});\n" +
                    "// END DOC READY\n" +
                    "\n" +
                    "// description on hover\n" +
                    "$(document).on('mouseover', '#ticketstable tr .subject', function () {\n" +
                    "    overdecription++;\n" +
                    "    var element = $(this).closest('tr');\n" +
                    "    if(element.length > 0){\n" +
                    "        if(element.attr('data-descr') != '') setDescription(element, element.attr('data-descr'));\n" +
                    "        else {\n" +
                    "            $.get('");

			// Each PathPrefix write sits inside a JavaScript string, so every URL and image path
			// in the script starts with the site prefix. Here it starts the description request,
			// which is only sent when the row's data-descr attribute is empty. Later hovers read
			// that cached attribute instead.
			@__w.Write(LS.General.PathPrefix());

            // On success the description (AddedRows[0][0]) and its type (Emsg) are cached on the
            // row. On Error nothing is shown. setDescription only acts while overdecription is
            // nonzero, so a reply that arrives after the pointer has left stays hidden. The box
            // sits 66px below the row unless it would overflow the window. Example: window height
            // 800, row top 700, no scroll, box height 250: 766+20+250 = 1036 > 800, so the box
            // moves above the row, to 700−250−35 = 415. Hovering the action bar or left menu takes
            // one from the counter.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=getdescription&tid=' + element.attr('data-id'), function(data) {\n" +
                    "                data = JSON.parse(data);\n" +
                    "                if(data.Error) {\n" +
                    "                }\n" +
                    "                else {\n" +
                    "                    element.attr('data-descr', data.AddedRows[0][0]);\n" +
                    "                    element.attr('data-dtype', data.Emsg);\n" +
                    "                    setDescription(element, data.AddedRows[0][0]);\n" +
                    "                }       \n" +
                    "            });\n" +
                    "        }\n" +
                    "    }\n" +
                    "});\n" +
                    "\n" +
                    "$(document).on('mouseout', '#ticketstable tr .subject', function () {\n" +
                    "    overdecription--;\n" +
                    "    $('#ticketdescription').addClass('hide');\n" +
                    "});\n" +
                    "\n" +
                    "$(document).on('mouseover', '#fastactionsbar, #hdMenuLeft', function() {\n" +
                    "    if(overdecription) {\n" +
                    "        overdecription--;\n" +
                    "        $('#ticketdescription').addClass('hide');    \n" +
                    "    }\n" +
                    "});\n" +
                    "function setDescription(element, descr) {\n" +
                    "    if(overdecription) {\n" +
                    "        $('#ticketdescription').css('height', '250px');\n" +
                    "        if(element.attr('data-dtype') == '2') $('#ticketdescription').css('background-color', '#ffc');\n" +
                    "        else $('#ticketdescription').css('background-color', '#fff');\n" +
                    "        $('#ticketdescription').html(descr).promise().done(function() {\n" +
                    "            $('#ticketdescription img').css('max-width', '800px');\n" +
                    "            $('#ticketdescription').css('left', element.offset().left + 'px');\n" +
                    "            var top = element.offset().top + 66 - $(window).scrollTop();\n" +
                    "            if (top + 20 + $('#ticketdescription').height() > $(window).height()) {\n" +
                    "                $('#ticketdescription').css('top', element.offset().top - $('#ticketdescription').height() - 35 - $(window).scrollTop() + 'px');\n" +
                    "            }\n" +
                    "            else $('#ticketdescription').css('top', top + 'px');\n" +
                    "            $('#ticketdescription').removeClass('hide');\n" +
                    "        });\n" +
                    "    }  \n" +
                    "}\n" +
                    "        \n" +
                    "// goto/edit ticket\n" +
                    "$(document).on('dblclick', '#ticketstable tr', function (e) {\n" +
                    "    if($(this).data('id') != undefined) window.location = '");

			// Double-clicking a row that has a data-id opens that ticket's page. Rows without one,
			// such as the empty-table row, are ignored.
			@__w.Write(LS.General.PathPrefix());

            // Self-assign hides the link, shows a spinner, then posts checkticketagent for the
            // row's id. If AddedRows is not empty, the question names the agent in
            // AddedRows[0][0]. CustomConfirmdialog then decides between posting assignone and
            // restoring the row.
            @__w.Write("helpdesk/Ticket.aspx?tid=' + $(this).data('id');\n" +
                    "});\n" +
                    "\n" +
                    "// assign ticket to oneself\n" +
                    "$(document).on('click', '.selfassign', function (e) {\n" +
                    "    e.preventDefault();\n" +
                    "    var element = $(this);\n" +
                    "    element.parent().append('<center class=\"assigningself\"><img alt=\"\" src=\"");

			// Spinner image path. The .assigningself element is removed again on either answer.
			@__w.Write(LS.General.PathPrefix());

            @__w.Write("images/loading.gif\" height=\"24\" width=\"24\"/></center>');\n" +
                    "    element.hide();\n" +
                    "    $.post('");

			@__w.Write(LS.General.PathPrefix());

            // The checkticketagent reply puts a display name in AddedRows[0][0]. The restore
            // branch further down also reads AddedRows[0][1] and AddedRows[0][2] as a domain and a
            // username.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=checkticketagent&id=' + element.attr('data-id'), function (data) {\n" +
                    "        data = JSON.parse(data);\n" +
                    "        var msg = '';\n" +
                    "        if (data.AddedRows.length > 0) msg = data.AddedRows[0][0] + ' ' + htmlEncode('");

			// These fragments come from LS.Tr.Do with the HTML encoding option. In the browser
			// they are wrapped in htmlEncode calls when the question is built.
			@__w.Write(LS.Tr.Do("is already assigned to this ticket", LS.Tr.TranslationEncoding.HTML));

            @__w.Write("') + '. ' + htmlEncode('");

			@__w.Write(LS.Tr.Do("Assign yourself instead",  LS.Tr.TranslationEncoding.HTML));

            // CustomConfirmdialog calls back with a value. A truthy value posts assignone;
            // anything else restores the row.
            @__w.Write("?');\n" +
                    "        CustomConfirmdialog(msg, function(data) {\n" +
                    "            if (data) {\n" +
                    "                $.post('");

			@__w.Write(LS.General.PathPrefix());

            // The assignone callback removes the spinner and the row's updatedticket class, writes
            // an 'Assigned to me' label and highlights it. It then removes the link and calls
            // removeTicketNotification and removeUnassigned with the ticket id.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=assignone&id=' + element.attr('data-id'), function() {\n" +
                    "                    $('.assigningself').remove();\n" +
                    "                    element.parent().parent().removeClass('updatedticket');\n" +
                    "                    element.parent().append('<b>");

			@__w.Write(LS.Tr.Do("Assigned to", LS.Tr.TranslationEncoding.HTML));

            // The slash in '<\/b>' is escaped inside the JavaScript string. JavaScript reads it as
            // '</b>', and the script text never contains the sequence '</'.
            @__w.Write("<\\/b> <span>");

			@__w.Write(LS.Tr.Do("me", LS.Tr.TranslationEncoding.HTML));

            // After the label, spans other than .tickispersonal flash and the link is dropped. The
            // branch that follows handles a declined confirmation: it clears the spinner and
            // updatedticket, then puts the current holder's name back.
            @__w.Write("<\\/span>');\n" +
                    "                    element.parent().find('> span:not(\".tickispersonal\")').effect(\"highlight\", 2000);\n" +
                    "                    element.remove();\n" +
                    "                    removeTicketNotification(element.attr('data-id'));\n" +
                    "                    removeUnassigned(element.attr('data-id'));\n" +
                    "                });\n" +
                    "            } else {\n" +
                    "                element.parent().parent().removeClass('updatedticket');\n" +
                    "                $('.assigningself').remove();\n" +
                    "                ");
			// With request value aa equal to "1", the restored holder becomes a link to user.aspx.
			// A missing aa reads as null and any other value fails the test, so the plain-name
			// variant is written instead. Request[...] searches the query string, form, cookies
			// and server variables, in that order.
			if (Request["aa"] == "1") {

            @__w.Write("\n" +
                    "                    if(!(data.AddedRows[0][1] == \"..\" && data.AddedRows[0][2] == \"Unauthenticated\")){\n" +
                    "                        element.parent().prepend('<a class=\"popup agentname\" href=\"");

			// The link's rel carries 'u||' followed by the domain and username, separated by '||'.
			@__w.Write(LS.General.PathPrefix());

            // Inside the aa variant, a holder whose domain is ".." and username "Unauthenticated"
            // gets plain bold text instead of a link.
            @__w.Write("user.aspx?username=' + data.AddedRows[0][2] + '&userdomain=' + data.AddedRows[0][1] + '\" rel=\"u||' + data.AddedRows[0][1] + '||' + data.AddedRows[0][2] + '\">' + data.AddedRows[0][0] + '</a>');\n" +
                    "                    }else {\n" +
                    "                        element.parent().prepend('<b>' + data.AddedRows[0][0] + '<\\/b>');\n" +
                    "                    }\n" +
                    "                ");

			} else {

            // Variant without aa: the holder's name is always prepended as bold text.
            @__w.Write("\n" +
                    "                    element.parent().prepend('<b>' + data.AddedRows[0][0] + '<\\/b>');\n" +
                    "                ");

			}

            // getFilteredOptions turns the side panel into the POST body. For a checkbox group,
            // ids are collected only when at least one box is unchecked. Example with statuses 1,
            // 2 and 3: checking 1 and 2 gives {"1":0,"2":0}. Checking all three, or none, gives
            // {}, so "all" and "none" send the same empty object.
            @__w.Write("\n" +
                    "                element.parent().find('span:not(\".tickispersonal\")').effect(\"highlight\", 2000);\n" +
                    "                element.remove();\n" +
                    "            }\n" +
                    "        });\n" +
                    "    });\n" +
                    "});\n" +
                    "    \n" +
                    "function getFilteredOptions() {\n" +
                    "    var statusfilters = new Object();\n" +
                    "    if($('#statusfilters input').not(':checked').length > 0) $('#statusfilters input:checked').each(function () {\n" +
                    "        statusfilters[$(this).parent().parent().data('id')] = 0;\n" +
                    "    });\n" +
                    "\n" +
                    "    var typefilters = new Object();\n" +
                    "    if($('#typefilters input').not(':checked').length > 0) $('#typefilters input:checked').each(function () {\n" +
                    "        typefilters[$(this).parent().parent().data('id')] = 0;\n" +
                    "    });\n" +
                    "\n" +
                    "    var priorityfilters = new Object();\n" +
                    "    var agentfilters = new Object();\n" +
                    "    var clientfilters = new Object();\n" +
                    "    ");
			// Priority, agent and client filters are collected only when the request has agent=1.
			// Otherwise the script contains no code for them, and the three objects are sent as
			// {}.
			if (Request["agent"] == "1") {

            // Agent and client entries are keyed by their li data-id passed through decodeURI,
            // because entries added by typing store encodeURI values. decodeURI throws URIError on
            // a malformed escape such as "%ZZ", and the catch then keys by the raw id. The loop
            // uses i + 1 because :nth-child counts from 1.
            @__w.Write("\n" +
                    "        if($('#priorityfilters input').not(':checked').length > 0) $('#priorityfilters input:checked').each(function () {\n" +
                    "            priorityfilters[$(this).parent().parent().data('id')] = 0;\n" +
                    "        });\n" +
                    "        if ($(\"#agentfilters li\").length > 0)\n" +
                    "            for (var i = 0; i < $(\"#agentfilters li\").length; i++) {\n" +
                    "                try {agentfilters[decodeURI($(\"#agentfilters li:nth-child(\" + (i + 1) + \")\").data('id'))] = 0;}\n" +
                    "                catch(exc) {agentfilters[$(\"#agentfilters li:nth-child(\" + (i + 1) + \")\").data('id')] = 0;}\n" +
                    "            }\n" +
                    "        if ($(\"#clientfilters li\").length > 0)\n" +
                    "            for (var i = 0; i < $(\"#clientfilters li\").length; i++) {\n" +
                    "                try {clientfilters[decodeURI($(\"#clientfilters li:nth-child(\" + (i + 1) + \")\").data('id'))] = 0;}\n" +
                    "                catch(exc) {clientfilters[$(\"#clientfilters li:nth-child(\" + (i + 1) + \")\").data('id')] = 0;}\n" +
                    "            }\n" +
                    "    ");
			}

            // The returned object holds each group as a JSON string, the switches as '1' or '0',
            // and lastupdated as the ISO text that JSON produces for a Date. datefrom and dateto
            // are filled only when their on-box is checked. search is HTML-encoded by passing it
            // through a detached div. currenttickets joins every row's data-id with commas.
            // customfields maps a field id to its text input, or to its select when there is no
            // input. sort is the active sort item's position plus one, so 0 when no item is
            // active.
            @__w.Write("\n" +
                    "\n" +
                    "    var teamfilters = new Object();\n" +
                    "    if($('#teamfilters input').not(':checked').length > 0) $('#teamfilters input:checked').each(function () {\n" +
                    "        teamfilters[$(this).parent().parent().data('id')] = 0;\n" +
                    "    });\n" +
                    "\n" +
                    "    var sourcefilters = new Object();\n" +
                    "    if($('#sourcefilters input').not(':checked').length > 0) $('#sourcefilters input:checked').each(function () {\n" +
                    "        sourcefilters[$(this).parent().parent().data('id')] = 0;\n" +
                    "    });\n" +
                    "\n" +
                    "    var currenttickets = '';\n" +
                    "    $('#ticketstable tr').each(function() {\n" +
                    "        if(currenttickets != '') currenttickets += ',';\n" +
                    "        currenttickets += $(this).attr('data-id');\n" +
                    "    });\n" +
                    "\n" +
                    "    var customfields = new Object();\n" +
                    "    $('#customfieldsfilters label input:checked').each(function() {\n" +
                    "        customfields[$(this).parent().parent().attr('data-id')] = $(this).parent().next().find('input').length === 0 ? $(this).parent().next().find('select').get(0).value : $(this).parent().next().find('input').val();\n" +
                    "    });\n" +
                    "\n" +
                    "    return { statusfilters: JSON.stringify(statusfilters), typefilters: JSON.stringify(typefilters), teamfilters: JSON.stringify(teamfilters), agentfilters: JSON.stringify(agentfilters), clientfilters: JSON.stringify(clientfilters), priorityfilters: JSON.stringify(priorityfilters), flagged: $('input[name=followupfilter]:checked').val(), filter: $('#ticketFilter').val(), assigned: $('#assigned').prop('checked') ? '1' : '0', unassigned: $('#unassigned').prop('checked') ? '1' : '0', related: $('#related').prop('checked') ? '1' : '0', isspam: $('#isspam').prop('checked') ? '1' : '0', slaovertime: $('#slaovertime').prop('checked') ? '1' : '0', notresponded: $('#notresponded').prop('checked') ? '1' : '0', unresolved: $('#unresolved').prop('checked') ? '1' : '0', subscribed: $('#subscribedfilter').prop('checked') ? '1' : '0', lastupdated: JSON.parse(JSON.stringify(lastupdate)), datefrom: $('#datefromon').prop('checked') ? $('#datefromfilter').val() : '', dateto: $('#datetoon').prop('checked') ? $('#datetofilter').val() : '', sourcefilters: JSON.stringify(sourcefilters), currenttickets: currenttickets, search: $('<div/>').text($('#ticketsearchleft').val()).html(), customfields: JSON.stringify(customfields), agentinit: $('#agentinit').prop('checked') ? '1' : '0', unanswered: $('#unanswered').prop('checked') ? '1' : '0', customfieldsshown: customfieldsshown, sort: $('#sortlist li.active').index() + 1, order: $('#sortorder').attr('data-sortorder'), top: $('#ticketsperpage').val() };\n" +
                    "}\n" +
                    "\n" +
                    "function ShowLoading() {\n" +
                    "    $('#ticketstable').hide();\n" +
                    "    $(\"#loadingDialog\").show();\n" +
                    "    $(\"#loadingDialog2\").show();\n" +
                    "}\n" +
                    "function HideLoading() {\n" +
                    "    $('#ticketstable').show();\n" +
                    "    $(\"#loadingDialog\").hide();\n" +
                    "    $(\"#loadingDialog2\").hide();\n" +
                    "}\n" +
                    "\n" +
                    "$(document).on('keyup', '#ticketFilter', function () {\n" +
                    "    $('#addcustomfilter').attr('disabled', 'disabled');\n" +
                    "    getTickets();\n" +
                    "});\n" +
                    "\n" +
                    "// ticket actions\n" +
                    "$(document).on('click', '#ticketactions', function () {\n" +
                    "    if ($('#ticketactionslist').css('display') == 'block') $('#ticketactionslist').hide();\n" +
                    "    else $('#ticketactionslist').slideDown(\"fast\");\n" +
                    "});\n" +
                    "$(document).on('click', '.arrowmenu', function(e) { e.stopPropagation();});\n" +
                    "$(document).on('click', '.arrowmenu ul', function() {\n" +
                    "    $('#ticketactionslist').hide();\n" +
                    "});\n" +
                    "$(document).on('click', function (e) {\n" +
                    "    if (e.target.id != 'ticketactions' && !$(e.target).hasClass('arrowmenu')) $('#ticketactionslist').hide();\n" +
                    "    if (e.target.id == 'delcustomfilter' || (e.target.id != 'ticketstitle' && e.target.id != 'ticketsshown' && e.target.id != 'ticketstitlearrow' && e.target.id != \"selectcustomfilter\" && !(e.target != undefined && $(e.target).is('img') && $(e.target).parent().parent().attr('id') == \"selectcustomfilter\"))) {$('#selectcustomfilter > div').hide(); $('#selectcustomfilter').removeClass('expanded');}\n" +
                    "});\n" +
                    "\n" +
                    "$(window).scroll(function () { \n" +
                    "    $('#ticketactionslist').hide(); \n" +
                    "    $('#sortlist').hide(); \n" +
                    "    setTimeout(function() {\n" +
                    "        $('#fakeheader').css('left', (216 - parseInt($(window).scrollLeft())) + 'px').css('display', 'inline-block');\n" +
                    "    }, 0);\n" +
                    "});\n" +
                    "\n" +
                    "$(document).on('click', '#ticketactionslist li', function () {\n" +
                    "    var teller = 0;\n" +
                    "    var tmprow = new Object();\n" +
                    "    var strids = '';\n" +
                    "    var hasclosed = false;\n" +
                    "    $(\".checkticket:checked\").each(function (key) {\n" +
                    "        tmprow[parseInt($(this).data('id'))] = parseInt($(this).data('id'));\n" +
                    "        strids += (strids != '' ? '|' : '') + $(this).data('id');\n" +
                    "        if ($(this).prop('checked')) teller++;\n" +
                    "        if(!hasclosed && $(this).parent().parent().next().next().find('.ticketstate').html() == 'Closed') hasclosed = true;\n" +
                    "    });\n" +
                    "        if (teller > 0) {\n" +
                    "            if ($(this).attr('id') == 'assigntickets') {\n" +
                    "                StandardDialog('");

			// The bulk-action handler above counts checked rows in teller. It builds tmprow,
			// mapping each id to itself, and strids, joining the ids with '|'. Example: checking
			// tickets 12 and 40 gives teller 2, tmprow {12:12, 40:40} and strids "12|40". The
			// branches choose an action by the clicked item's id or class. When teller is 0, the
			// handler falls through to the 'No tickets selected' alert.
			@__w.Write(LS.General.PathPrefix());

            // StandardDialog is called throughout with URL, title, completion callback, button
            // label and tmprow as data. The callback receives the raw response text and parses it
            // itself.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=assigntickets', '");

			@__w.Write(LS.Tr.Do("Assign", LS.Tr.TranslationEncoding.HTML));

            // The title puts teller between two LS.Tr.Do fragments, so two checked tickets read
            // 'Assign 2 ticket(s)'.
            @__w.Write(" ' + teller + ' ");

			@__w.Write(LS.Tr.Do("ticket(s)", LS.Tr.TranslationEncoding.HTML));

            // A successful assignment reloads the table and calls removeTicketNotification and
            // removeUnassigned for each id. An error shows Emsg and leaves the table as it is.
            @__w.Write("', function(data) {\n" +
                    "                    data = JSON.parse(data);\n" +
                    "                    if (data.Error) {\n" +
                    "                        CustomAlert(data.Emsg, 'Error', 'error');\n" +
                    "                    }\n" +
                    "                    else {\n" +
                    "                        $('#addcustomfilter').attr('disabled', 'disabled');\n" +
                    "                        getTickets();\n" +
                    "                        $.each(strids.split(\"|\"), function (index, value) {\n" +
                    "                            removeTicketNotification(value);\n" +
                    "                            removeUnassigned(value);\n" +
                    "                        });\n" +
                    "                    }\n" +
                    "                }, '");

			@__w.Write(LS.Tr.Do("Assign", LS.Tr.TranslationEncoding.HTML));

            // Merge needs between 2 and 100 tickets. One selected gives an alert, more than 100
            // gives another, and otherwise the ids are joined with '-' into the query, so tickets
            // 5, 9 and 11 send ids=5-9-11.
            @__w.Write("', tmprow);\n" +
                    "            }\n" +
                    "            else if ($(this).attr('id') == 'mergetickets') {\n" +
                    "                if (teller == 1) CustomAlert('");

			@__w.Write(LS.Tr.Do("Only one ticket selected", LS.Tr.TranslationEncoding.HTML));

            @__w.Write(".', '");

			@__w.Write(LS.Tr.Do("Alert", LS.Tr.TranslationEncoding.HTML));

            @__w.Write("', 'alert');\n" +
                    "                else if(teller > 100) CustomAlert('");

			@__w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Please select 100 tickets or less", LS.Tr.TranslationEncoding.HTML)));

            @__w.Write(".', '");

			@__w.Write(LS.Tr.Do("Alert", LS.Tr.TranslationEncoding.HTML));

            @__w.Write("', 'alert');\n" +
                    "                else {\n" +
                    "                    var idstr = '';\n" +
                    "                    $(\".checkticket:checked\").each(function(key) {\n" +
                    "                        if (idstr != '') idstr += '-';\n" +
                    "                        idstr += $(this).data('id');\n" +
                    "                    });\n" +
                    "                    StandardDialog('");

			@__w.Write(LS.General.PathPrefix());

            @__w.Write("helpdesk/HelpdeskActions2.aspx?action=mergetickets&ids=' + idstr, '");

			@__w.Write(LS.Tr.Do("Merge", LS.Tr.TranslationEncoding.HTML));

            @__w.Write(" ' + teller + ' ");

			@__w.Write(LS.Tr.Do("tickets", LS.Tr.TranslationEncoding.HTML));

            // After a merge, checkedAdjusted runs, the table reloads, and removeTicketNotification
            // is called only for ReturnValues.parentid. On error the message goes into the
            // dialog's button pane, appended to an existing .verror block or placed in a new one,
            // and the callback returns false to StandardDialog.
            @__w.Write("', function(data) {\n" +
                    "                        data = JSON.parse(data);\n" +
                    "                        if (!data.Error) {\n" +
                    "                            checkedAdjusted();\n" +
                    "                            $('#addcustomfilter').attr('disabled', 'disabled');\n" +
                    "                            getTickets();\n" +
                    "                            removeTicketNotification(data.ReturnValues.parentid);\n" +
                    "                        }  \n" +
                    "                        else {\n" +
                    "                            $('.verror').html('');\n" +
                    "                            if ($('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').length > 0) $('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').html($('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').html() + '<span class=\"rred\">' + data.Emsg + '</span>');\n" +
                    "                            else $('#DialogLoader').parent().find('.ui-dialog-buttonpane').prepend('<div class=\"verror\" style=\"float: left;\"><span class=\"rred\">' + data.Emsg + '</span><br></div>');\n" +
                    "                            return false;\n" +
                    "                        }\n" +
                    "                    }, '");

			@__w.Write(LS.Tr.Do("Merge", LS.Tr.TranslationEncoding.HTML));

            @__w.Write("', tmprow);\n" +
                    "                }\n" +
                    "            }\n" +
                    "            else if ($(this).hasClass('closeticketsli')) {\n" +
                    "                ");
			// onlyAssigned comes from request value otheragentstates. This line runs on every
			// request, not only when the close item is used, because the surrounding branch is
			// script text. Int32.Parse throws ArgumentNullException when the value is missing and
			// FormatException when it is not a whole number, so the page then fails instead of
			// writing a script.
			int onlyAssigned = Int32.Parse(Request["otheragentstates"]);
            
            // State 1 first posts the selection to OpenRequiredFields. The call uses async:false,
            // so openRequiredFields is assigned before the handler returns it. A response of
            // "True" shows an alert and changes nothing. Any other response posts changestates.
            @__w.Write("\n" +
                    "                var state = $(this).attr('data-id');\n" +
                    "                if(state == 1){\n" +
                    "                        var openRequiredFields;\n" +
                    "                        $.ajax({\n" +
                    "                            url: \"");

			@__w.Write(LS.General.PathPrefix());

            @__w.Write("helpdesk/HelpdeskActions.aspx?action=OpenRequiredFields\",\n" +
                    "                            type: 'POST',\n" +
                    "                            data: \"ticketids=\"+ JSON.stringify(tmprow),\n" +
                    "                            async: false,\n" +
                    "                            data: { ticketids : decodeURIComponent(JSON.stringify(tmprow)) },\n" +
                    "                            cache: false,\n" +
                    "                            timeout: 30000,\n" +
                    "                            success: function(data){ \n" +
                    "                                openRequiredFields = data == \"False\";\n" +
                    "                                if(data == \"True\"){\n" +
                    "                                    CustomAlert(\"");

			// Alert text for the required-fields case, placed inside a double-quoted script
			// string.
			@__w.Write(LS.Tr.Do("These tickets have required fields which must be filled in first", LS.Tr.TranslationEncoding.HTML));

            @__w.Write(".\", \"Info\",\"Info\");\n" +
                    "                                }else{\n" +
                    "                                    $.post('");

			@__w.Write(LS.General.PathPrefix());

            @__w.Write("helpdesk/HelpdeskActions2.aspx?action=changestates&onlyown=");

			// The parsed integer goes through HtmlEncode into the query string. For an integer
			// this yields just its digits, for example onlyown=0.
			@__w.Write(System.Web.HttpUtility.HtmlEncode(onlyAssigned));
			
            // changestates returns AddedRows[0] as state name, style and state id. If that state's
            // status box is checked, or no status box is checked, the rows still match the filter:
            // they are updated in place and polling restarts in 60 seconds. Otherwise the whole
            // list reloads, because the rows may no longer belong in it. In both cases
            // removeTicketNotification runs for each id.
            @__w.Write("&state=' + state, { \"change\": JSON.stringify(tmprow) }, function(data) {\n" +
                    "                                        data = JSON.parse(data);\n" +
                    "                                        if (data.Error) {\n" +
                    "                                            CustomAlert(data.Emsg, 'Error', 'error');\n" +
                    "                                        }\n" +
                    "                                        else {\n" +
                    "                                            var dat = data.AddedRows;\n" +
                    "                                            if ($('#status' + dat[0][2]).prop('checked') || $('#statusfilters').find('input:checked').length == 0) {\n" +
                    "                                                $('.checkticket:checked').parent().parent().parent().find('.ticketstate').attr('style', dat[0][1]);\n" +
                    "                                                $('.checkticket:checked').parent().parent().parent().find('.ticketstate').html(dat[0][0]);\n" +
                    "                                                checkedAdjusted();\n" +
                    "                                                clearTimeout(window.t);\n" +
                    "                                                window.t = setTimeout(tryUpdate, 60000);\n" +
                    "                                            }\n" +
                    "                                            else {\n" +
                    "                                                $('#addcustomfilter').attr('disabled', 'disabled');\n" +
                    "                                                getTickets();\n" +
                    "                                            }\n" +
                    "                                            $.each(strids.split(\"|\"), function (index, value) {\n" +
                    "                                                removeTicketNotification(value);\n" +
                    "                                            });\n" +
                    "                                        }\n" +
                    "                                    });\n" +
                    "                                }\n" +
                    "                            }\n" +
                    "                        });\n" +
                    "                        return openRequiredFields;\n" +
                    "                    }else {\n" +
                    "                        $.post('");

			@__w.Write(LS.General.PathPrefix());

            // Any state other than 1 skips the required-fields check and posts changestates
            // directly, with the same onlyown value.
            @__w.Write("helpdesk/HelpdeskActions2.aspx?action=changestates&onlyown=");

			@__w.Write(System.Web.HttpUtility.HtmlEncode(onlyAssigned));
			
            // Same in-place update or full reload as the state 1 path, decided by the status
            // filter in the same way.
            @__w.Write("&state=' + state, { \"change\": JSON.stringify(tmprow) }, function(data) {\n" +
                    "                            data = JSON.parse(data);\n" +
                    "                            if (data.Error) {\n" +
                    "                                CustomAlert(data.Emsg, 'Error', 'error');\n" +
                    "                            }\n" +
                    "                            else {\n" +
                    "                                var dat = data.AddedRows;\n" +
                    "                                if ($('#status' + dat[0][2]).prop('checked') || $('#statusfilters').find('input:checked').length == 0) {\n" +
                    "                                    $('.checkticket:checked').parent().parent().parent().find('.ticketstate').attr('style', dat[0][1]);\n" +
                    "                                    $('.checkticket:checked').parent().parent().parent().find('.ticketstate').html(dat[0][0]);\n" +
                    "                                    checkedAdjusted();\n" +
                    "                                    clearTimeout(window.t);\n" +
                    "                                    window.t = setTimeout(tryUpdate, 60000);\n" +
                    "                                }\n" +
                    "                                else {\n" +
                    "                                    $('#addcustomfilter').attr('disabled', 'disabled');\n" +
                    "                                    getTickets();\n" +
                    "                                }\n" +
                    "                                $.each(strids.split(\"|\"), function (index, value) {\n" +
                    "                                    removeTicketNotification(value);\n" +
                    "                                });\n" +
                    "                            }\n" +
                    "                        });\n" +
                    "                    }\n" +
                    "            }\n" +
                    "            else if ($(this).attr('id') == 'changetypes') {\n" +
                    "                StandardDialog('");

			@__w.Write(LS.General.PathPrefix());

            @__w.Write("helpdesk/HelpdeskActions.aspx?action=changetypes', '");

			@__w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Alter", LS.Tr.TranslationEncoding.HTML)));

            @__w.Write(" ' + teller + ' ");

			@__w.Write(LS.Tr.Do("tickets type", LS.Tr.TranslationEncoding.HTML));

            // When Emsg is '1' the table reloads. Otherwise checked rows get the new type name,
            // icon and color from ReturnValues, plus the team name and color when AdjustTeam is
            // '1'. tryUpdate then runs at once instead of after the 60-second timer. Errors are
            // written into the dialog pane as in merge.
            @__w.Write("', function(data) {\n" +
                    "                    data = JSON.parse(data);\n" +
                    "                    if (!data.Error) {\n" +
                    "                        if (data.Emsg == '1') {\n" +
                    "                            $('#addcustomfilter').attr('disabled', 'disabled');\n" +
                    "                            getTickets();\n" +
                    "                        }\n" +
                    "                        else {\n" +
                    "                            $('.checkticket:checked').parent().parent().parent().find('.tickettype span.firstspan').html(data.ReturnValues.TypeName);\n" +
                    "                            $('.checkticket:checked').parent().parent().parent().find('.tickettype img').attr('src', '");

			// Icon path is the prefix, then helpdesk/icons/, then TypeIcon. For example, a
			// TypeIcon of "bug.png" gives prefix + "helpdesk/icons/bug.png".
			@__w.Write(LS.General.PathPrefix());

            @__w.Write("helpdesk/icons/' + data.ReturnValues.TypeIcon);\n" +
                    "                            $('.checkticket:checked').parent().parent().parent().find('.tickettype').css('color', data.ReturnValues.TypeColor);\n" +
                    "\n" +
                    "                            if (data.ReturnValues.AdjustTeam == '1') {\n" +
                    "                                $('.checkticket:checked').parent().parent().parent().find('.ticketteamname').html(data.ReturnValues.TeamName);\n" +
                    "                                $('.checkticket:checked').parent().parent().parent().find('.ticketteamname').css({ 'color': data.ReturnValues.TeamColor, 'display': '' });\n" +
                    "                                $('.checkticket:checked').parent().parent().parent().find('.ticketteamname').prev().css({ 'display': '' });\n" +
                    "                            }\n" +
                    "\n" +
                    "                            checkedAdjusted();\n" +
                    "                            clearTimeout(window.t);\n" +
                    "                            tryUpdate();\n" +
                    "                        }\n" +
                    "                        $.each(strids.split(\"|\"), function (index, value) {\n" +
                    "                            removeTicketNotification(value);\n" +
                    "                        });\n" +
                    "                    }  \n" +
                    "                    else {\n" +
                    "                        $('.verror').html('');\n" +
                    "                        if ($('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').length > 0) $('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').html($('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').html() + '<span class=\"rred\">' + data.Emsg + '</span>');\n" +
                    "                        else $('#DialogLoader').parent().find('.ui-dialog-buttonpane').prepend('<div class=\"verror\" style=\"float: left;\"><span class=\"rred\">' + data.Emsg + '</span><br></div>');\n" +
                    "                        return false;\n" +
                    "                    }\n" +
                    "                }, '");

			@__w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Alter", LS.Tr.TranslationEncoding.HTML)));

            @__w.Write("', tmprow);\n" +
                    "            }\n" +
                    "            else if ($(this).attr('id') == 'changepriorities') {\n" +
                    "                StandardDialog('");

			@__w.Write(LS.General.PathPrefix());

            @__w.Write("helpdesk/HelpdeskActions.aspx?action=changepriorities', '");

			@__w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Alter", LS.Tr.TranslationEncoding.HTML)));

            @__w.Write(" ' + teller + ' ");

			@__w.Write(LS.Tr.Do("tickets priorities", LS.Tr.TranslationEncoding.HTML));

            // For priorities, AddedRows[0] supplies the title and background color of each checked
            // row's priority marker. As with types, Emsg '1' reloads the whole table instead.
            @__w.Write("', function(data) {\n" +
                    "                    data = JSON.parse(data);\n" +
                    "                    if (data.Error) {\n" +
                    "                        CustomAlert(data.Emsg, 'Error', 'error');\n" +
                    "                    }\n" +
                    "                    else {\n" +
                    "                        if (data.Emsg == '1') {\n" +
                    "                            $('#addcustomfilter').attr('disabled', 'disabled');\n" +
                    "                            getTickets();\n" +
                    "                        }\n" +
                    "                        else {\n" +
                    "                            $('.checkticket:checked').parent().parent().parent().find('.ticketpriority').attr('title', data.AddedRows[0][0]);\n" +
                    "                            $('.checkticket:checked').parent().parent().parent().find('.ticketpriority').css('background-color', data.AddedRows[0][1]);\n" +
                    "                            checkedAdjusted();\n" +
                    "                            clearTimeout(window.t);\n" +
                    "                            tryUpdate();\n" +
                    "                        }\n" +
                    "\n" +
                    "                        $.each(strids.split(\"|\"), function (index, value) {\n" +
                    "                            removeTicketNotification(value);\n" +
                    "                        });\n" +
                    "                                \n" +
                    "                    }\n" +
                    "                }, '");

			@__w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Alter", LS.Tr.TranslationEncoding.HTML)));

            @__w.Write("', tmprow);\n" +
                    "            }\n" +
                    "            else if ($(this).attr('id') == 'exporttickets') {\n" +
                    "                var ids = '';\n" +
                    "                $(\".checkticket:checked\").each(function(key) {\n" +
                    "                    if (ids != '') ids += ',';\n" +
                    "                    ids += $(this).data('id');\n" +
                    "                });\n" +
                    "                $('#selectalltickets').prop('checked', false);\n" +
                    "                $('.checkticket').prop('checked', false);\n" +
                    "                window.location = '");

			@__w.Write(LS.General.PathPrefix());

            // Export joins checked ids with commas and unchecks every box before navigating to the
            // export URL. The table itself is not reloaded.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=exporttickets&tickets=' + ids;\n" +
                    "            }\n" +
                    "            else if ($(this).attr('id') == 'changeteams') {\n" +
                    "                var element = $(this);\n" +
                    "                $.post('");

			@__w.Write(LS.General.PathPrefix());

            // Team change first posts the pipe list to maychangeteam. Only a reply without Error
            // opens the dialog, and a successful dialog reloads the table.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=maychangeteam', { 'ids': strids }, function(resp) {\n" +
                    "                    resp = JSON.parse(resp);\n" +
                    "                    if (resp.Error) {\n" +
                    "                        CustomAlert(resp.Emsg, 'Error', 'error');\n" +
                    "                    }\n" +
                    "                    else {\n" +
                    "                        StandardDialog('");

			@__w.Write(LS.General.PathPrefix());

            @__w.Write("helpdesk/HelpdeskActions.aspx?action=changeteams', '");

			@__w.Write(LS.Tr.Do("Change team", LS.Tr.TranslationEncoding.HTML));

            // The team dialog's callback reloads on success and does not call
            // removeTicketNotification.
            @__w.Write("', function(data) {\n" +
                    "                            var data = JSON.parse(data);\n" +
                    "                            if (data.Error) {\n" +
                    "                                CustomAlert(data.Emsg, 'Error', 'error');\n" +
                    "                            }\n" +
                    "                            else {\n" +
                    "                                getTickets();\n" +
                    "                            }\n" +
                    "                        }, '");

			@__w.Write(LS.Tr.Do("Ok", LS.Tr.TranslationEncoding.HTML));

            @__w.Write("', tmprow);\n" +
                    "                    }\n" +
                    "                });\n" +
                    "            }\n" +
                    "            else if ($(this).attr('id') == 'spamtickets') {\n" +
                    "                var msg = htmlEncode('");

			@__w.Write(LS.Tr.Do("You are about to ignore ", LS.Tr.TranslationEncoding.HTML));

            // The ignore count is the number of '|'-separated ids, so two tickets read as the
            // phrase, then 2, then 'ticket(s)'.
            @__w.Write("') + ' ' + strids.split('|').length + ' ' + htmlEncode('");

			@__w.Write(LS.Tr.Do("ticket(s)", LS.Tr.TranslationEncoding.HTML));

            @__w.Write("') + '. ' + htmlEncode('");

			// This fragment uses the NONE option of LS.Tr.Do. The htmlEncode call around it in the
			// script does the encoding in the browser.
			@__w.Write(LS.Tr.Do("Is this correct", LS.Tr.TranslationEncoding.NONE));

            @__w.Write("?');\n" +
                    "                CustomConfirmdialog(msg, function(data) {\n" +
                    "                    if (data) {\n" +
                    "                        $.post('");

			@__w.Write(LS.General.PathPrefix());

            @__w.Write("helpdesk/HelpdeskActions.aspx?action=spamtickets', { 'ids': strids }, function(resp) {\n" +
                    "                            resp = JSON.parse(resp);\n" +
                    "                            if (resp.Error) {\n" +
                    "                                CustomAlert(resp.Emsg, 'Error', 'error');\n" +
                    "                            }\n" +
                    "                            else {\n" +
                    "                                $('#addcustomfilter').attr('disabled', 'disabled');\n" +
                    "                                getTickets();\n" +
                    "                            }\n" +
                    "                        });\n" +
                    "                    }\n" +
                    "                });\n" +
                    "            }\n" +
                    "            else if ($(this).hasClass('addsubscriber'))\n" +
                    "            {\n" +
                    "                if ($(this).attr('data-type') == '-1') {\n" +
                    "                    $.post('");

			@__w.Write(LS.General.PathPrefix());

            // data-type -1 subscribes the current user directly through subscribeself, then
            // reloads and clears notifications. Other types open a dialog.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=subscribeself', { 'ticks': strids }, function(data) {\n" +
                    "                        data = JSON.parse(data);\n" +
                    "                        if (data.Error) {\n" +
                    "                            CustomAlert(data.Emsg, 'Error', 'error');\n" +
                    "                        } else {\n" +
                    "                            getTickets();\n" +
                    "                            $.each(strids.split(\"|\"), function (index, value) {\n" +
                    "                                removeTicketNotification(value);\n" +
                    "                            });\n" +
                    "                        }\n" +
                    "                    });\n" +
                    "                } else {\n" +
                    "                    var title = '';\n" +
                    "                    if ($(this).attr('data-type') == '1') title = '");

			// Dialog title by data-type: '1' and '2' each get their own label, and any other value
			// gets the last one.
			@__w.Write(LS.Tr.Do("Secondary agent", LS.Tr.TranslationEncoding.HTML));

            @__w.Write("';\n" +
                    "                    else if ($(this).attr('data-type') == '2') title = '");

			@__w.Write(LS.Tr.Do("Limited to internal notes", LS.Tr.TranslationEncoding.HTML));

            @__w.Write("';\n" +
                    "                    else title = '");

			@__w.Write(LS.Tr.Do("Can only view tickets", LS.Tr.TranslationEncoding.HTML));

            @__w.Write("';\n" +
                    "                    StandardDialog('");

			@__w.Write(LS.General.PathPrefix());

            // addmultiplesubscription is sent with id=0 and the chosen type. On success only
            // removeTicketNotification runs; the table is not reloaded.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=addmultiplesubscription&id=0&type=' + $(this).attr('data-type'), '");

			@__w.Write(LS.Tr.Do("Subscribe agent to tickets", LS.Tr.TranslationEncoding.HTML));

            @__w.Write(": ' + title, function(data) {\n" +
                    "                        data = JSON.parse(data);\n" +
                    "                        if (data.Error) {\n" +
                    "                            CustomAlert(data.Emsg, 'Error', 'error');\n" +
                    "                        }else {\n" +
                    "                            $.each(strids.split(\"|\"), function (index, value) {\n" +
                    "                                removeTicketNotification(value);\n" +
                    "                            });\n" +
                    "                        }\n" +
                    "                    }, '");

			@__w.Write(LS.Tr.Do("Ok", LS.Tr.TranslationEncoding.HTML));

            @__w.Write("', tmprow);\n" +
                    "                }\n" +
                    "            }\n" +
                    "            else if ($(this).hasClass('followupedit'))\n" +
                    "            {\n" +
                    "                var element = $(this);\n" +
                    "                if ($(this).attr('data-length') == '-2') {\n" +
                    "                    StandardDialog('");

			@__w.Write(LS.General.PathPrefix());

            // data-length -2 opens a dialog for a custom follow-up. Any other value posts
            // addmultifollowup with that length and the pipe list.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=addmulticustomfollowup', '");

			@__w.Write(LS.Tr.Do("Add custom follow up", LS.Tr.TranslationEncoding.HTML));

            @__w.Write(": ', function(data) {\n" +
                    "                        data = JSON.parse(data);\n" +
                    "                        if (data.Error) {\n" +
                    "                            CustomAlert(data.Emsg, 'Error', 'error');\n" +
                    "                        }\n" +
                    "                        else {\n" +
                    "                            getTickets();\n" +
                    "                        }\n" +
                    "                    }, '");

			@__w.Write(LS.Tr.Do("Ok", LS.Tr.TranslationEncoding.HTML));

            @__w.Write("', tmprow);\n" +
                    "                }\n" +
                    "                else {\n" +
                    "                    $.post('");

			@__w.Write(LS.General.PathPrefix());

            @__w.Write("helpdesk/HelpdeskActions.aspx?action=addmultifollowup&length=' + element.attr('data-length'), { ticks: strids }, function(data) {\n" +
                    "                        data = JSON.parse(data);\n" +
                    "                        if (data.Error) {\n" +
                    "                            CustomAlert(data.Emsg, 'Error', 'error');\n" +
                    "                        }\n" +
                    "                        else {\n" +
                    "                            getTickets();\n" +
                    "                        }\n" +
                    "                    });\n" +
                    "                }\n" +
                    "            }\n" +
                    "            else if ($(this).attr('id') == 'tickstonewtab' && !$.browser.chrome) {\n" +
                    "                var conf = '';\n" +
                    "                if ($(\".checkticket:checked\").length > 25) conf = htmlEncode('");

			// Opening in new tabs is skipped when $.browser.chrome is true. A question is built
			// only above 25 checked tickets; up to 25, CustomConfirmdialog gets an empty message.
			// When confirmed, each checked ticket opens through window.open, and checkedAdjusted
			// runs afterwards.
			@__w.Write(LS.Tr.Do("Are you sure you want to open", LS.Tr.TranslationEncoding.HTML));

            @__w.Write(" ') + $(\".checkticket:checked\").length + htmlEncode(' ");

			@__w.Write(LS.Tr.Do("tabs at once", LS.Tr.TranslationEncoding.HTML));

            @__w.Write("?');\n" +
                    "                CustomConfirmdialog(conf, function(data) {\n" +
                    "                    if (data) {\n" +
                    "                        $(\".checkticket:checked\").each(function(key) {\n" +
                    "                            window.open('");

			@__w.Write(LS.General.PathPrefix());

            @__w.Write("helpdesk/ticket.aspx?tid=' + $(this).data('id'), '_blank');\n" +
                    "                        });\n" +
                    "                        checkedAdjusted();\n" +
                    "                    }\n" +
                    "                });\n" +
                    "            }\n" +
                    "            else if ($(this).attr('id') == 'unassignall') {\n" +
                    "                $.post('");

			@__w.Write(LS.General.PathPrefix());

            // unassignall posts the pipe list as ticks. Success reloads and calls
            // removeTicketNotification for each id.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=unassignall', { ticks: strids }, function(data) {\n" +
                    "                    data = JSON.parse(data);\n" +
                    "                    if (data.Error) {\n" +
                    "                        CustomAlert(data.Emsg, 'Error', 'error');\n" +
                    "                    }\n" +
                    "                    else {\n" +
                    "                        getTickets();\n" +
                    "                        $.each(strids.split(\"|\"), function (index, value) {\n" +
                    "                            removeTicketNotification(value);\n" +
                    "                        });\n" +
                    "                    }\n" +
                    "                });\n" +
                    "            }\n" +
                    "            else if ($(this).attr('id') == 'assigntoself') {\n" +
                    "                StandardDialog('");

			@__w.Write(LS.General.PathPrefix());

            // Assigning to oneself adds me=1 to the assign URL. Success is handled as in plain
            // assignment, including removeUnassigned.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=assigntickets&me=1', '");

			@__w.Write(LS.Tr.Do("Assign", LS.Tr.TranslationEncoding.HTML));

            @__w.Write(" ' + teller + ' ");

			// This fragment uses the NONE option, while its neighbours use HTML. All three sit
			// inside the same single-quoted title string.
			@__w.Write(LS.Tr.Do("ticket(s)", LS.Tr.TranslationEncoding.NONE));

            @__w.Write(" ");

			@__w.Write(LS.Tr.Do("to me", LS.Tr.TranslationEncoding.HTML));

            @__w.Write("', function(data) {\n" +
                    "                    data = JSON.parse(data);\n" +
                    "                    if (data.Error) {\n" +
                    "                        CustomAlert(data.Emsg, 'Error', 'error');\n" +
                    "                    }\n" +
                    "                    else {\n" +
                    "                        $('#addcustomfilter').attr('disabled', 'disabled');\n" +
                    "                        getTickets();\n" +
                    "                        $.each(strids.split(\"|\"), function (index, value) {\n" +
                    "                            removeTicketNotification(value);\n" +
                    "                            removeUnassigned(value);\n" +
                    "                        });\n" +
                    "                    }\n" +
                    "                }, '");

			@__w.Write(LS.Tr.Do("Assign", LS.Tr.TranslationEncoding.HTML));

            @__w.Write("', tmprow);\n" +
                    "            }\n" +
                    "            else if ($(this).attr('id') == 'increaseslatime') {\n" +
                    "                StandardDialog('");

			@__w.Write(LS.General.PathPrefix());

            // SLA change, custom SLA and asset dialogs all reload the table on success and show
            // Emsg on Error. The asset dialog passes tid=-1 and sends the selection in tmprow.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=changesla', '");

			@__w.Write(LS.Tr.Do("Alter SLA", LS.Tr.TranslationEncoding.HTML));

            @__w.Write("', function(data) {\n" +
                    "                    data = JSON.parse(data);\n" +
                    "                    if (data.Error) {\n" +
                    "                        CustomAlert(data.Emsg, 'Error', 'error');\n" +
                    "                    }\n" +
                    "                    else {\n" +
                    "                        getTickets();\n" +
                    "                    }\n" +
                    "                }, '");

			@__w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Alter", LS.Tr.TranslationEncoding.HTML)));

            @__w.Write("', tmprow);\n" +
                    "            }\n" +
                    "            else if ($(this).attr('id') == 'addcustomsla') {\n" +
                    "                StandardDialog('");

			@__w.Write(LS.General.PathPrefix());

            @__w.Write("helpdesk/HelpdeskActions.aspx?action=customsla', '");

			@__w.Write(LS.Tr.Do("Custom SLA", LS.Tr.TranslationEncoding.HTML));

            @__w.Write("', function (data) {\n" +
                    "                    data = JSON.parse(data);\n" +
                    "                    if (data.Error) {\n" +
                    "                        CustomAlert(data.Emsg, 'Error', 'error');\n" +
                    "                    }\n" +
                    "                    else getTickets();\n" +
                    "                }, '");

			@__w.Write(LS.Tr.Do("Ok", LS.Tr.TranslationEncoding.HTML));

            @__w.Write("', tmprow);\n" +
                    "            }\n" +
                    "            else if ($(this).attr('id') == 'removesla') {\n" +
                    "                CustomConfirmdialog(htmlEncode('");

			@__w.Write(LS.Tr.Do("Are you sure you want to remove the SLA from these tickets", LS.Tr.TranslationEncoding.HTML));

            @__w.Write("?'), function(data) {\n" +
                    "                    if (data) {\n" +
                    "                        $.post('");

			@__w.Write(LS.General.PathPrefix());

            // Removing the SLA needs confirmation. The pipe list is posted as ticks, and success
            // reloads the table.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=removesla', { ticks: strids }, function(data) {\n" +
                    "                            data = JSON.parse(data);\n" +
                    "                            if (data.Error) {\n" +
                    "                                CustomAlert(data.Emsg, 'Error', 'error');\n" +
                    "                            }\n" +
                    "                            else getTickets();\n" +
                    "                        });\n" +
                    "                    }\n" +
                    "                    else return false;\n" +
                    "                });\n" +
                    "            }\n" +
                    "            else if ($(this).attr('id') == 'addasset') {\n" +
                    "                StandardDialog('");

			@__w.Write(LS.General.PathPrefix());

            @__w.Write("helpdesk/HelpdeskActions.aspx?action=addasset&tid=-1', '");

			@__w.Write(LS.Tr.Do("Add asset", LS.Tr.TranslationEncoding.HTML));

            @__w.Write("', function (data) {\n" +
                    "                    data = JSON.parse(data);\n" +
                    "                    if (data.Error) {\n" +
                    "                        CustomAlert(data.Emsg, 'Error', 'error');\n" +
                    "                    }\n" +
                    "                    else getTickets();\n" +
                    "                }, '");

			@__w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Add", LS.Tr.TranslationEncoding.HTML)));

            @__w.Write("', tmprow);\n" +
                    "            }\n" +
                    "            else if ($(this).attr('id') == 'setpersonalon' || $(this).attr('id') == 'setpersonaloff') {\n" +
                    "                var msg = $(this).attr('id') == 'setpersonaloff' ? '' : htmlEncode('");

			// Turning personal mode on asks for confirmation with this warning; turning it off
			// passes an empty message. The type query is '1' for setpersonalon and '0' for
			// setpersonaloff.
			@__w.Write(LS.Tr.Do("Users will be able to see agent's names in E-mails. Are you sure you want to change this", LS.Tr.TranslationEncoding.HTML));

            @__w.Write("') + '?';\n" +
                    "                var element = $(this);\n" +
                    "                CustomConfirmdialog(msg, function(data) {\n" +
                    "                    if (data) {\n" +
                    "                        $.post('");

			@__w.Write(LS.General.PathPrefix());

            @__w.Write("helpdesk/HelpdeskActions.aspx?action=setpersonal&type=' + (element.attr('id') == 'setpersonalon' ? '1' : '0'), {'ids': strids}, function (data) {\n" +
                    "                            data = JSON.parse(data);\n" +
                    "                            if (data.Error) {\n" +
                    "                                CustomAlert(data.Emsg, 'Error', 'error');\n" +
                    "                            }\n" +
                    "                            else {\n" +
                    "                                getTickets();\n" +
                    "                            }\n" +
                    "                        });\n" +
                    "                    }\n" +
                    "                    else return false;\n" +
                    "                });\n" +
                    "            }\n" +
                    "            else  if ($(this).attr('id') == 'deletetickets') {\n" +
                    "                CustomConfirmdialog(htmlEncode('");

			@__w.Write(LS.Tr.Do("Are you sure you want to delete these tickets", LS.Tr.TranslationEncoding.HTML));

            @__w.Write("') + '? ' + htmlEncode('");

			@__w.Write(LS.Tr.Do("This action is irreversible", LS.Tr.TranslationEncoding.HTML));

            // Delete shows the loading overlay and sets deletingtickets to 1, which makes
            // getTickets return without loading until the reply arrives. The reply then calls
            // removeTicketNotification and removeUnassigned for every id, hides the overlay,
            // resets the flag, reloads, and shows Emsg on Error. These cleanup calls run even when
            // the reply reports an Error.
            @__w.Write("!'), function (data) {\n" +
                    "                    if (data) {\n" +
                    "                        ShowLoading();\n" +
                    "                        deletingtickets = 1;\n" +
                    "                        $.post('");

			@__w.Write(LS.General.PathPrefix());

            @__w.Write("helpdesk/HelpdeskActions.aspx?action=deletetickets', {ids: strids}, function(dat) {\n" +
                    "                            dat = JSON.parse(dat);\n" +
                    "                            var ticketids = strids.split(\"|\") \n" +
                    "                            $.each(ticketids, function(index,  value){\n" +
                    "                                removeTicketNotification(value);\n" +
                    "                                removeUnassigned(value);\n" +
                    "                            });\n" +
                    "                            HideLoading();\n" +
                    "                            deletingtickets = 0;\n" +
                    "                            getTickets();\n" +
                    "                            if(dat.Error) CustomAlert(dat.Emsg, 'Error', 'error');\n" +
                    "                        });\n" +
                    "                    }\n" +
                    "                    else return false;\n" +
                    "                });\n" +
                    "            }\n" +
                    "            else  if ($(this).attr('id') == 'removesubscriptions') {\n" +
                    "                CustomConfirmdialog(htmlEncode('");

			@__w.Write(LS.Tr.Do("Are you sure you want to remove all your subscriptions from these tickets", LS.Tr.TranslationEncoding.HTML));

            // Removing subscriptions needs confirmation and reloads the table only on success.
            @__w.Write("?'), function (data) {\n" +
                    "                    if (data) {\n" +
                    "                        $.post('");

			@__w.Write(LS.General.PathPrefix());

            @__w.Write("helpdesk/HelpdeskActions.aspx?action=removesubscriptions', {ids: strids}, function(dat) {\n" +
                    "                            dat = JSON.parse(dat);\n" +
                    "                            if(dat.Error) CustomAlert(dat.Emsg, 'Error', 'error');\n" +
                    "                            else getTickets();\n" +
                    "                        });\n" +
                    "                    }\n" +
                    "                    else return false;\n" +
                    "                });\n" +
                    "            }\n" +
                    "        }\n" +
                    "        else CustomAlert(htmlEncode('");

			@__w.Write(LS.Tr.Do("No tickets selected", LS.Tr.TranslationEncoding.HTML));

            @__w.Write(".'), '");

			@__w.Write(LS.Tr.Do("Alert", LS.Tr.TranslationEncoding.HTML));

            // checkedAdjusted flashes every checked row, then asks getdateinfo for an update
            // stamp, a date and a time, and writes them into those rows. Unchecking happens inside
            // the callback, so the selection still identifies the rows to update when the reply
            // arrives. #selectalltickets sets every row box to its own state.
            @__w.Write("', 'alert');\n" +
                    "});\n" +
                    "        \n" +
                    "function checkedAdjusted() {\n" +
                    "    $('.checkticket:checked').parent().parent().parent().effect('highlight', 500);\n" +
                    "    $.get('");

			@__w.Write(LS.General.PathPrefix());

            // Next and previous change window.currentpage by one and disable both buttons until
            // the reload redraws them. When #searchtable has rows, performSearch is called;
            // otherwise getTickets(true) keeps the page number. Changing the page size goes back
            // to page 1. A click anywhere else closes the sort list unless it hit the sort button
            // or its label.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=getdateinfo', function(data) {\n" +
                    "        data = JSON.parse(data);\n" +
                    "        if(!data.Error) {\n" +
                    "            $('.checkticket:checked').parent().parent().parent().data('lastupdate', data.AddedRows[0][0]);\n" +
                    "            $('.checkticket:checked').parent().parent().parent().find('.updateddate').html(data.AddedRows[0][1]);\n" +
                    "            $('.checkticket:checked').parent().parent().parent().find('.updatedtime').html(data.AddedRows[0][2]);\n" +
                    "        } \n" +
                    "        $('#selectalltickets').prop('checked', false);\n" +
                    "        $('.checkticket').prop('checked', false);\n" +
                    "    });\n" +
                    "}\n" +
                    "\n" +
                    "// checkboxes\n" +
                    "$(document).on('click', '#selectalltickets', function (e) {\n" +
                    "    if ($(this).prop('checked')) {\n" +
                    "        $('.checkticket').prop('checked', true);\n" +
                    "    }\n" +
                    "    else {\n" +
                    "        $('.checkticket').prop('checked', false);\n" +
                    "    }\n" +
                    "});\n" +
                    "\n" +
                    "// handle how tickets & which page is displayed\n" +
                    "$(document).on('click', '#nexttickets', function (e) {\n" +
                    "    e.preventDefault();\n" +
                    "    if(!$(this).hasClass('disabled')) {\n" +
                    "        window.currentpage = 1 + parseInt(window.currentpage);\n" +
                    "        $(this).addClass('disabled');\n" +
                    "        $('#prevtickets').addClass('disabled');\n" +
                    "        $('#addcustomfilter').attr('disabled', 'disabled');\n" +
                    "        $('#ticketstable').attr('rel', '');\n" +
                    "        if($(\"#searchtable tr\").length > 0) performSearch();\n" +
                    "        else getTickets(true);\n" +
                    "    }\n" +
                    "});\n" +
                    "$(document).on('click', '#prevtickets', function (e) {\n" +
                    "    e.preventDefault();\n" +
                    "    if (!$(this).hasClass('disabled')) {\n" +
                    "        window.currentpage = parseInt(window.currentpage) - 1;\n" +
                    "        $(this).addClass('disabled');\n" +
                    "        $('#nexttickets').addClass('disabled');\n" +
                    "        $('#addcustomfilter').attr('disabled', 'disabled');\n" +
                    "        $('#ticketstable').attr('rel', '');\n" +
                    "        if($(\"#searchtable tr\").length > 0) performSearch();\n" +
                    "        else getTickets(true);\n" +
                    "    }\n" +
                    "});\n" +
                    "$(document).on('change', '#ticketsperpage', function () {\n" +
                    "    window.currentpage = 1;\n" +
                    "    $('#prevtickets').addClass('disabled');\n" +
                    "    $('#nexttickets').addClass('disabled');\n" +
                    "    $('#addcustomfilter').attr('disabled', 'disabled');\n" +
                    "    $('#ticketstable').attr('rel', '');\n" +
                    "    if($(\"#searchtable tr\").length > 0) performSearch();\n" +
                    "    else getTickets(true);\n" +
                    "});\n" +
                    "\n" +
                    "// sorting\n" +
                    "$(document).on('click', '#sortbtn', function () {\n" +
                    "    if ($('#sortlist').css('display') == 'block') $('#sortlist').hide();\n" +
                    "    else $('#sortlist').slideDown(\"fast\");\n" +
                    "});\n" +
                    "$(document).on('click', function (e) {\n" +
                    "    if (e.target.id != 'sortbtn' && e.target.id != 'sortbtncurrent' && e.target.id != 'sortbtncurrentspan')\n" +
                    "        $('#sortlist').hide();\n" +
                    "});\n" +
                    "\n" +
                    "$(document).on('click', '#sortorder', function (e) {\n" +
                    "    e.preventDefault();\n" +
                    "    if ($(this).attr('data-sortorder') == 'asc') {\n" +
                    "        $(this).attr('data-sortorder', 'desc');\n" +
                    "        $(this).html('<img alt=\"\" align=\"absbottom\" src=\"");

			// Sort order switches data-sortorder between 'asc' and 'desc'. getTickets and
			// getFilteredOptions read that attribute, and the label shows the matching arrow
			// image.
			@__w.Write(LS.General.PathPrefix());

            @__w.Write("images/sort_decrease.png\" width=\"16\" height=\"16\"/>&nbsp;' + htmlEncode('");

			@__w.Write(LS.Tr.Do("Sort Z to A", LS.Tr.TranslationEncoding.HTML));

            @__w.Write("'));\n" +
                    "    }\n" +
                    "    else {\n" +
                    "        $(this).attr('data-sortorder', 'asc');\n" +
                    "        $(this).html('<img alt=\"\" align=\"absbottom\" src=\"");

			@__w.Write(LS.General.PathPrefix());

            @__w.Write("images/sort_incr.png\"width=\"16\" height=\"16\"/>&nbsp;' + htmlEncode('");

			@__w.Write(LS.Tr.Do("Sort A to Z", LS.Tr.TranslationEncoding.HTML));

            // Setting enablefilter to false makes the next getTickets leave #addcustomfilter
            // disabled once. getTickets then sets it back to true.
            @__w.Write("'));\n" +
                    "    }\n" +
                    "    $('#addcustomfilter').prop('disabled', 'disabled');\n" +
                    "    enablefilter = false;\n" +
                    "    $('#ticketstable').attr('rel', '');\n" +
                    "    getTickets();\n" +
                    "});\n" +
                    "\n" +
                    "$(document).on('click', '#sortlist li', function () {\n" +
                    "    $('#sortcolumn').val($(this).index() + 1);\n" +
                    "    $('#sortlist li').removeClass('active');\n" +
                    "    $(this).addClass('active');\n" +
                    "    $('#addcustomfilter').prop('disabled', 'disabled');\n" +
                    "    $('#ticketstable').attr('rel', '');\n" +
                    "    $('#sortbtncurrent').html($('<div/>').text('");

			@__w.Write(LS.Tr.Do("Sort", LS.Tr.TranslationEncoding.HTML));

            // A sort item's position plus one goes into #sortcolumn, which getTickets sends as
            // sort, so clicking the third item sends sort=3. The button label shows the item's
            // span text.
            @__w.Write("').html() + ':&nbsp;<span style=\"font-weight: normal;\" id=\"sortbtncurrentspan\">' + $(this).find('span').html() + '</span>&nbsp;&#x25BE;');\n" +
                    "    enablefilter = false;\n" +
                    "    getTickets();\n" +
                    "});\n" +
                    "\n" +
                    "$(document).on('click', '.unflagticket', function (e) {\n" +
                    "    e.preventDefault();\n" +
                    "    var element = $(this);\n" +
                    "    element.removeAttr('href');\n" +
                    "    element.find('img').attr('src', '");

			// Flag and unflag swap the image at once and remove href, so the link does nothing
			// until the reply. The callback swaps the class, restores href and restarts the
			// 60-second poll. The row id is read three levels up from the link.
			@__w.Write(LS.General.PathPrefix());

            @__w.Write("images/greyflag10.png');\n" +
                    "    $.post('");

			@__w.Write(LS.General.PathPrefix());

            @__w.Write("helpdesk/HelpdeskActions.aspx?action=unflag&id=' + element.parent().parent().parent().data('id'), '', function () {\n" +
                    "        element.attr('class', 'flagticket');\n" +
                    "        element.attr('href', '#');\n" +
                    "        clearTimeout(window.t);\n" +
                    "        window.t = setTimeout(tryUpdate,60000);\n" +
                    "    });\n" +
                    "});\n" +
                    "\n" +
                    "$(document).on('click', '.flagticket', function (e) {\n" +
                    "    e.preventDefault();\n" +
                    "    var element = $(this);\n" +
                    "    element.removeAttr('href');\n" +
                    "    element.find('img').attr('src', '");

			@__w.Write(LS.General.PathPrefix());

            @__w.Write("images/redflag10.png');\n" +
                    "    $.post('");

			@__w.Write(LS.General.PathPrefix());

            @__w.Write("helpdesk/HelpdeskActions.aspx?action=flag&id=' + element.parent().parent().parent().data('id'), '', function () {\n" +
                    "        element.attr('class', 'unflagticket');\n" +
                    "        element.attr('href', '#');\n" +
                    "        clearTimeout(window.t);\n" +
                    "        window.t = setTimeout(tryUpdate,60000);\n" +
                    "    });\n" +
                    "});\n" +
                    "        \n" +
                    "/* default menu left filter actions */\n" +
                    "/* add agent filter */\n" +
                    "$(document).on('keyup', '#addagentfilter', function(e) {\n" +
                    "    if (e.which == 27) $('#clearagentfilter').trigger('click');\n" +
                    "    else if (e.which == 13 && $.trim($(this).val()) != '') {\n" +
                    "        $('#agentfilters').append('<li data-id=\"' + encodeURI($(this).val()) + '\">' + $('<div/>').text($(this).val()).html() + '&nbsp;<a style=\"float: right; margin-right: 2px; text-decoration: none;\" href=\"#\" class=\"delagentfilter\">&nbsp;<img  src=\"");

			// In the agent filter input, Escape clicks the clear button. Enter with non-blank text
			// appends an li whose data-id is the encodeURI value and whose label is escaped
			// through a div. The arrow keys move a highlight through the visible suggestions.
			@__w.Write(LS.General.PathPrefix());

            // rel holds a 1-based position among the visible items. With three visible and none
            // selected, Down marks the first with rel 1; Down again sees 1 < 3 and marks
            // visible[1] with rel 2. Up with none selected marks the last with rel 3 and scrolls
            // by the sum of item heights. Text shorter than 3 characters hides the list. Longer
            // text starts a 700 ms timer, reset on each key, before refreshAgentslist runs.
            @__w.Write("images/delete.png\" alt=\"\" width=\"10\" height=\"10\"/></a></li>');\n" +
                    "        $('#agentfilters li:last-child').effect('highlight', 1500);\n" +
                    "        $(this).val('');\n" +
                    "        $('#addcustomfilter').attr('disabled', 'disabled');\n" +
                    "        clearTimeout(window.agentstimeout);\n" +
                    "        $('#agentslist').hide();\n" +
                    "    }\n" +
                    "    else if (e.which == 40) {\n" +
                    "        e.preventDefault();\n" +
                    "        var $visibleagents = $(\"#agentslist li\").filter(function() {\n" +
                    "            return $(this).css('display') != 'none';\n" +
                    "        });\n" +
                    "        if($visibleagents.length > 0) {\n" +
                    "            var nowselected = $('#agentslist li.selectedfilterlistitem');\n" +
                    "            if(nowselected.length == 0) {\n" +
                    "                $($visibleagents[0]).addClass('selectedfilterlistitem').attr('rel', '1');\n" +
                    "                $('#addagentfilter').val($(\"<div/>\").html($($visibleagents[0]).html()).text());\n" +
                    "            }\n" +
                    "            else if(nowselected.attr('rel') < $visibleagents.length) {\n" +
                    "                $('#agentslist').scrollTop($('#agentslist').scrollTop() + nowselected.height());\n" +
                    "                $($visibleagents[nowselected.attr('rel')]).addClass('selectedfilterlistitem').attr('rel', parseInt(nowselected.attr('rel')) + 1);\n" +
                    "                $('#addagentfilter').val($(\"<div/>\").html($($visibleagents[nowselected.attr('rel')]).html()).text());\n" +
                    "                nowselected.removeClass('selectedfilterlistitem');\n" +
                    "            }\n" +
                    "        }\n" +
                    "                \n" +
                    "    }\n" +
                    "    else if (e.which == 38) {\n" +
                    "        e.preventDefault();\n" +
                    "        var $visibleagents = $(\"#agentslist li\").filter(function() {\n" +
                    "            return $(this).css('display') != 'none';\n" +
                    "        });\n" +
                    "        if($visibleagents.length > 0) {\n" +
                    "            var nowselected = $('#agentslist li.selectedfilterlistitem');\n" +
                    "            if(nowselected.length == 0) {\n" +
                    "                $($visibleagents[$visibleagents.length - 1]).addClass('selectedfilterlistitem').attr('rel', $visibleagents.length);\n" +
                    "                $('#addagentfilter').val($(\"<div/>\").html($($visibleagents[$visibleagents.length - 1]).html()).text());\n" +
                    "                var height = 0;\n" +
                    "                $('#agentslist li').each(function() { height += $(this).height(); });\n" +
                    "                $('#agentslist').scrollTop(height);\n" +
                    "            }\n" +
                    "            else if(nowselected.attr('rel') > 1) {\n" +
                    "                $('#agentslist').scrollTop($('#agentslist').scrollTop() - nowselected.height());\n" +
                    "                $($visibleagents[nowselected.attr('rel') - 2]).addClass('selectedfilterlistitem').attr('rel', parseInt(nowselected.attr('rel')) - 1);\n" +
                    "                $('#addagentfilter').val($(\"<div/>\").html($($visibleagents[nowselected.attr('rel') - 2]).html()).text());\n" +
                    "                nowselected.removeClass('selectedfilterlistitem');\n" +
                    "            }\n" +
                    "        }\n" +
                    "                \n" +
                    "    }\n" +
                    "    else if($(this).val() == '' || $(this).val().length < 3) $('#agentslist').hide();\n" +
                    "    else {\n" +
                    "        clearTimeout(window.agentstimeout);\n" +
                    "        window.agentstimeout = setTimeout(function () {   refreshAgentslist(); }, 700);\n" +
                    "    }\n" +
                    "});\n" +
                    "function refreshAgentslist() {\n" +
                    "    $('#agentslist li').remove();\n" +
                    "    $.post('");

			@__w.Write(LS.General.PathPrefix());

            // refreshAgentslist empties the list and posts the text with agent '1' to clientslist.
            // Each name is escaped through a div, even rows get class even, and the list opens
            // only when rows come back. Focus reopens existing items, with height capped to the
            // space below the input. Clicking a suggestion adds it, using its HTML as both id and
            // label.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=clientslist', { srch: $('#addagentfilter').val(), agent: '1' }, function(data) {\n" +
                    "        data = JSON.parse(data);\n" +
                    "        if(data.error) CustomAlert('Error getting clientslist.', 'Error', 'error');\n" +
                    "        else { \n" +
                    "            for(var i = 0; i < data.AddedRows.length; i++) {\n" +
                    "                $('#agentslist').append('<li rel=\"' + i + '\" ' + (i % 2 == 0 ? 'class=\"even\"' : '') + '>' + $('<div/>').text(data.AddedRows[i][0]).html() + '</li>');\n" +
                    "            }\n" +
                    "            if(data.AddedRows.length != 0) { \n" +
                    "                $('#agentslist, #agentslist li').show(); \n" +
                    "            }\n" +
                    "        }\n" +
                    "    });\n" +
                    "}\n" +
                    "$(document).on('focus', '#addagentfilter', function(e) {\n" +
                    "    if($(this).val() != '') $('#agentslist li').show(0, '', function() {\n" +
                    "        $(this).css('max-height', $(window).height() - $(this).offset().top - 5 + 'px');\n" +
                    "    });\n" +
                    "});\n" +
                    "$(document).on('click', '#agentslist li', function() {\n" +
                    "    $('#agentfilters').append('<li data-id=\"' + encodeURI($(this).html()) + '\">' + $(this).html() + '&nbsp;<a style=\"float: right; margin-right: 2px; text-decoration: none;\" href=\"#\" class=\"delagentfilter\">&nbsp;<img  src=\"");

			@__w.Write(LS.General.PathPrefix());

            // mouseenter and mouseleave set the input's data-hide flag, and focusout keeps the
            // list open while the pointer is over it. Clicking a suggestion blurs the input first,
            // so without the flag the list would hide before the click reached it.
            @__w.Write("images/delete.png\" alt=\"\" width=\"10\" height=\"10\"\\/><\\/a><\\/li>');\n" +
                    "    $('#agentfilters li:last-child').effect('highlight', 1500);\n" +
                    "    $('#addagentfilter').val('');\n" +
                    "    $('#addcustomfilter').attr('disabled', 'disabled');\n" +
                    "    $('#agentslist').hide();\n" +
                    "});\n" +
                    "$(document).on('mouseenter', '#agentslist', function() {\n" +
                    "    $('#addagentfilter').data('hide', 'false');\n" +
                    "});\n" +
                    "    $(document).on('mouseleave', '#agentslist', function() {\n" +
                    "    $('#addagentfilter').data('hide', 'true');\n" +
                    "});\n" +
                    "$(document).on('hoverout', '#agentslist', function() {\n" +
                    "    $('#addagentfilter').data('hide', 'false');\n" +
                    "});\n" +
                    "$(document).on('focusout', '#addagentfilter', function() {\n" +
                    "    if($(this).data('hide') != 'false') $('#agentslist').hide();\n" +
                    "});\n" +
                    "        \n" +
                    "/* addclientfilter */\n" +
                    "$(document).on('keyup', '#addclientfilter', function(e) {\n" +
                    "    if(e.which == 27) $('#clearclientfilter').trigger('click');\n" +
                    "    else if (e.which == 13 && $.trim($(this).val()) != '') {\n" +
                    "        $('#clientfilters').append('<li data-id=\"' + encodeURI($(this).val()) + '\">' + $('<div/>').text($(this).val()).html() + '&nbsp;<a style=\"float: right; margin-right: 2px;  text-decoration: none;\" href=\"#\" class=\"delclientfilter\">&nbsp;<img src=\"");

			@__w.Write(LS.General.PathPrefix());

            // The client filter input works like the agent input: same keys, same 1-based rel
            // navigation, 3-character minimum and 700 ms delay, with its own
            // window.clientstimeout.
            @__w.Write("images/delete.png\" alt=\"\" width=\"10\" height=\"10\"\\/><\\/a><\\/li>');\n" +
                    "        $('#clientfilters li:last-child').effect('highlight', 1500);\n" +
                    "        $(this).val('');\n" +
                    "        $('#addcustomfilter').attr('disabled', 'disabled');\n" +
                    "        clearTimeout(window.clientstimeout);\n" +
                    "        $('#clientslist').hide();\n" +
                    "    }\n" +
                    "    else if (e.which == 40) {\n" +
                    "        e.preventDefault();\n" +
                    "        var $visibleagents = $('#clientslist li').filter(function() {\n" +
                    "            return $(this).css('display') != 'none';\n" +
                    "        });\n" +
                    "        if($visibleagents.length > 0) {\n" +
                    "            var nowselected = $('#clientslist li.selectedfilterlistitem');\n" +
                    "            if(nowselected.length == 0) {\n" +
                    "                $($visibleagents[0]).addClass('selectedfilterlistitem').attr('rel', '1');\n" +
                    "                $('#addclientfilter').val($(\"<div/>\").html($($visibleagents[0]).html()).text());\n" +
                    "            }\n" +
                    "            else if(nowselected.attr('rel') < $visibleagents.length) {\n" +
                    "                $('#clientslist').scrollTop($('#clientslist').scrollTop() + nowselected.height());\n" +
                    "                $($visibleagents[nowselected.attr('rel')]).addClass('selectedfilterlistitem').attr('rel', parseInt(nowselected.attr('rel')) + 1);\n" +
                    "                $('#addclientfilter').val($(\"<div/>\").html($($visibleagents[nowselected.attr('rel')]).html()).text());\n" +
                    "                nowselected.removeClass('selectedfilterlistitem');\n" +
                    "                        \n" +
                    "            }\n" +
                    "        } \n" +
                    "    }\n" +
                    "    else if (e.which == 38) {\n" +
                    "        e.preventDefault();\n" +
                    "        var $visibleagents = $(\"#clientslist li\").filter(function() {\n" +
                    "            return $(this).css('display') != 'none';\n" +
                    "        });\n" +
                    "        if($visibleagents.length > 0) {\n" +
                    "            var nowselected = $('#clientslist li.selectedfilterlistitem');\n" +
                    "            if(nowselected.length == 0) {\n" +
                    "                $($visibleagents[$visibleagents.length - 1]).addClass('selectedfilterlistitem').attr('rel', $visibleagents.length);\n" +
                    "                $('#addclientfilter').val($(\"<div/>\").html($($visibleagents[$visibleagents.length - 1]).html()).text());\n" +
                    "                var height = 0;\n" +
                    "                $('#clientslist li').each(function() { height += $(this).height(); });\n" +
                    "                $('#clientslist').scrollTop(height);\n" +
                    "            }\n" +
                    "            else if(nowselected.attr('rel') > 1) {\n" +
                    "                $('#clientslist').scrollTop($('#clientslist').scrollTop() - nowselected.height());\n" +
                    "                $($visibleagents[nowselected.attr('rel') - 2]).addClass('selectedfilterlistitem').attr('rel', parseInt(nowselected.attr('rel')) - 1);\n" +
                    "                $('#addclientfilter').val($(\"<div/>\").html($($visibleagents[nowselected.attr('rel') - 2]).html()).text());\n" +
                    "                nowselected.removeClass('selectedfilterlistitem');\n" +
                    "            }\n" +
                    "        }\n" +
                    "                \n" +
                    "    }\n" +
                    "    else if($(this).val() == '' || $(this).val().length < 3) $('#clientslist').hide();\n" +
                    "    else {\n" +
                    "        clearTimeout(window.clientstimeout);\n" +
                    "        window.clientstimeout = setTimeout(function () {   refreshClientslist(); }, 700);\n" +
                    "    }\n" +
                    "});\n" +
                    "function refreshClientslist() {\n" +
                    "    $('#clientslist li').remove();\n" +
                    "    $.post('");

			@__w.Write(LS.General.PathPrefix());

            // refreshClientslist posts the text to clientslist without the agent field. It
            // otherwise builds and shows the list the same way as refreshAgentslist.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=clientslist', { srch: $('#addclientfilter').val() }, function(data) {\n" +
                    "        data = JSON.parse(data);\n" +
                    "        if(data.error) CustomAlert('Error getting clientslist.', 'Error', 'error');\n" +
                    "        else {\n" +
                    "            for(var i = 0; i < data.AddedRows.length; i++) {\n" +
                    "                $('#clientslist').append('<li rel=\"' + i + '\" ' + (i % 2 == 0 ? 'class=\"even\"' : '') + '>' + $('<div/>').text(data.AddedRows[i][0]).html() + '</li>');\n" +
                    "            }\n" +
                    "            if(data.AddedRows.length != 0) {\n" +
                    "                $('#clientslist, #clientslist li').show();\n" +
                    "            }\n" +
                    "        }\n" +
                    "    });\n" +
                    "}\n" +
                    "$(document).on('focus', '#addclientfilter', function(e) {\n" +
                    "    if($(this).val() != '') $('#clientslist li').show(0, '', function() {\n" +
                    "            $(this).css('max-height', $(window).height() - $(this).offset().top - 5 + 'px');\n" +
                    "        });\n" +
                    "});\n" +
                    "$(document).on('click', '#clientslist li', function() {\n" +
                    "    $('#clientfilters').append('<li data-id=\"' + encodeURI($(this).html()) + '\">' + $(this).html() + '&nbsp;<a style=\"float: right; margin-right: 2px; text-decoration: none;\" href=\"#\" class=\"delclientfilter\">&nbsp;<img src=\"");

			@__w.Write(LS.General.PathPrefix());

            // Deleting an agent or client entry removes its li and re-enables #executefilters with
            // a highlight. A category header opens its section with an animation when the table's
            // rel is empty, and instantly otherwise. It focuses the input of a section without
            // checkboxes. Collapsing shows the filled marker when the section holds text, a
            // checked box or entries, except a follow-up section whose first option is chosen.
            @__w.Write("images/delete.png\" alt=\"\" width=\"10\" height=\"10\"\\/><\\/a><\\/li>');\n" +
                    "    $('#clientfilters li:last-child').effect('highlight', 1500);\n" +
                    "    $('#addclientfilter').val('');\n" +
                    "    $('#addcustomfilter').attr('disabled', 'disabled');\n" +
                    "    $('#clientslist').hide();\n" +
                    "});\n" +
                    "$(document).on('mouseenter', '#clientslist', function() {\n" +
                    "    $('#addclientfilter').data('hide', 'false');\n" +
                    "});\n" +
                    "    $(document).on('mouseleave', '#clientslist', function() {\n" +
                    "    $('#addclientfilter').data('hide', 'true');\n" +
                    "});\n" +
                    "$(document).on('hoverout', '#clientslist', function() {\n" +
                    "    $('#addclientfilter').data('hide', 'false');\n" +
                    "});\n" +
                    "$(document).on('focusout', '#addclientfilter', function() {\n" +
                    "    if($(this).data('hide') != 'false') $('#clientslist').hide();\n" +
                    "});\n" +
                    "        \n" +
                    "$(document).on('click', '.delagentfilter, .delclientfilter', function(e) {\n" +
                    "    e.preventDefault();\n" +
                    "    $(this).parent().remove();\n" +
                    "    $('#addcustomfilter').attr('disabled', 'disabled');\n" +
                    "    if($('#executefilters').attr('disabled') === 'disabled') {\n" +
                    "        $('#executefilters').removeAttr('disabled');\n" +
                    "        $('#executefilters').effect('highlight', 1000);\n" +
                    "    }\n" +
                    "});\n" +
                    "$(document).on('click', '#hdMenuLeft dt.filtercategory', function() {\n" +
                    "    if($(this).find('span').hasClass('collapsed')) {\n" +
                    "        $(this).find('span').html('&#x25BE;');\n" +
                    "        $(this).find('span').removeClass('collapsed');\n" +
                    "        if($('#ticketstable').attr('rel') == '') $(this).next().slideDown();\n" +
                    "        else $(this).next().show();\n" +
                    "        $(this).find('.filterselectall').show();\n" +
                    "        $(this).find('.filtercatfilled').hide();\n" +
                    "        if($(this).next().find('input[type=\"checkbox\"]').length <= 0) $(this).next().find('input').trigger('focus');\n" +
                    "    }\n" +
                    "    else {\n" +
                    "        $(this).find('span').html('&#x25B4;');\n" +
                    "        $(this).find('span').addClass('collapsed');\n" +
                    "        $(this).next().slideUp();\n" +
                    "        $(this).find('.filterselectall').hide();\n" +
                    "        if((($(this).next().find('input:text').length > 0 && $(this).next().find('input:text').val().length > 0) || $(this).next().find('input:checked').length > 0 || $(this).next().find('#agentfilters li').length > 0 || $(this).next().find('#clientfilters li').length > 0) && !($(this).next().find('#followupfilters').length > 0 && $(\"#followupfilters\").find('li:first').find('input').prop('checked')))\n" +
                    "            $(this).find('.filtercatfilled').show();\n" +
                    "    }\n" +
                    "});\n" +
                    "$(document).on('change', '#ticketfilters input:checkbox, #ticketfilters select', function() {\n" +
                    "    var isok = true;\n" +
                    "    var attrid = $(this).attr('id');\n" +
                    "    if((attrid == 'datefromon' || attrid == 'datetoon') && $(this).prop('checked') && $(this).next().val() == '') {\n" +
                    "        isok = false;\n" +
                    "        $(this).prop('checked', false);\n" +
                    "    }\n" +
                    "    if(isok) {\n" +
                    "        $('#addcustomfilter').attr('disabled', 'disabled');\n" +
                    "    }\n" +
                    "\n" +
                    "    if ($(this).parent().parent().is('li')) {\n" +
                    "        if ($(this).closest('ul').find('input:checked').length == 0) {\n" +
                    "            $(this).closest('ul').parent().prev().find('.filterselectall').html('<img alt=\"\" src=\"");

			// When a group changes, its select-all icon is updated. No box checked gives tick.png
			// with data-sel 0, all boxes checked gives tick_red.png with data-sel 1, and a partial
			// selection leaves the icon as it is. Earlier in the handler, a date on-box is
			// unchecked again if its date field is empty.
			@__w.Write(LS.General.PathPrefix());

            @__w.Write("images/tick.png\" width=\"14\" height=\"14\"/>').attr('title', '");

			@__w.Write(LS.Tr.Do("Select all", LS.Tr.TranslationEncoding.HTML));

            @__w.Write("').attr('data-sel', '0');\n" +
                    "        }\n" +
                    "        else if ($(this).closest('ul').find('input:not(:checked)').length == 0) {\n" +
                    "            $(this).closest('ul').parent().prev().find('.filterselectall').html('<img alt=\"\" src=\"");

			@__w.Write(LS.General.PathPrefix());

            @__w.Write("images/tick_red.png\" width=\"14\" height=\"14\"/>').attr('title', '");

			@__w.Write(LS.Tr.Do("Unselect all", LS.Tr.TranslationEncoding.HTML));

            @__w.Write("').attr('data-sel', '1');\n" +
                    "        }\n" +
                    "    } else {\n" +
                    "        if ($(this).closest('table').find('input:checked').length == 0) {\n" +
                    "            $(this).closest('table').parent().prev().find('.filterselectall').html('<img alt=\"\" src=\"");

			// Groups laid out as tables get the same icon update, found through the nearest table
			// instead of the nearest list.
			@__w.Write(LS.General.PathPrefix());

            @__w.Write("images/tick.png\" width=\"14\" height=\"14\"/>').attr('title', '");

			@__w.Write(LS.Tr.Do("Select all", LS.Tr.TranslationEncoding.HTML));

            @__w.Write("').attr('data-sel', '0');\n" +
                    "        }\n" +
                    "        else if ($(this).closest('table').find('input:not(:checked)').length == 0) {\n" +
                    "            $(this).closest('table').parent().prev().find('.filterselectall').html('<img alt=\"\" src=\"");

			@__w.Write(LS.General.PathPrefix());

            @__w.Write("images/tick_red.png\" width=\"14\" height=\"14\"/>').attr('title', '");

			@__w.Write(LS.Tr.Do("Unselect all", LS.Tr.TranslationEncoding.HTML));

            // Typing in panel text boxes disables saving, except in the agent and client inputs,
            // whose keys add entries instead.
            @__w.Write("').attr('data-sel', '1');\n" +
                    "        }\n" +
                    "    }\n" +
                    "});\n" +
                    "$(document).on('keyup', '#ticketfilters input[type=\"text\"]', function() {\n" +
                    "    if($(this).attr('id') != 'addagentfilter' && $(this).attr('id') != 'addclientfilter') {\n" +
                    "        $('#addcustomfilter').attr('disabled', 'disabled');\n" +
                    "    }\n" +
                    "});\n" +
                    "$(document).on('click', '#addcustomfilter', function(e) {\n" +
                    "    e.preventDefault();\n" +
                    "    e.stopPropagation();\n" +
                    "    if($('#ticketstitle').attr('data-id') > 0) {\n" +
                    "        StandardDialog('");

			@__w.Write(LS.General.PathPrefix());

            // A saved filter, one whose title data-id is above 0, is renamed. Otherwise the
            // current options are saved as a new filter. Quotes in the search become '&quot;' and
            // the text is then escaped before it goes into the dialog data.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=renamefiler&fid=' + $('#ticketstitle').attr('data-id'), '");

			@__w.Write(LS.Tr.Do("Rename filter", LS.Tr.TranslationEncoding.HTML));

            // After a rename, the title takes the new name from Emsg, and setFilter(false, null)
            // reloads the tab's own filter. Because isfilter is false, the null element is never
            // read.
            @__w.Write("', function(data) {\n" +
                    "            data = JSON.parse(data);\n" +
                    "            if (data.Error) {\n" +
                    "                CustomAlert(data.Emsg, 'Error', 'error');\n" +
                    "            }\n" +
                    "            else {\n" +
                    "                $('#ticketstitle').attr('title', data.Emsg).text(data.Emsg);\n" +
                    "                setFilter(false, null);\n" +
                    "            }\n" +
                    "        });\n" +
                    "    }\n" +
                    "    else {\n" +
                    "        var filters = getFilteredOptions();\n" +
                    "        filters.search = filters.search.replace(/\"/g, '&quot;'); <!-- replace quotes for JSON  /g needed for replace all -->\n" +
                    "        filters.search = escape(filters.search);\n" +
                    "        StandardDialog('");

			@__w.Write(LS.General.PathPrefix());

            // The new filter is saved under the selected tab's data-fid, with the
            // getFilteredOptions object passed as the dialog data.
            @__w.Write("helpdesk/HelpdeskActions2.aspx?action=addcustomfilter&fid=' + $('.selectedtab').parent().attr('data-fid'), '");

			@__w.Write(LS.Tr.Do("Add custom tickets filter", LS.Tr.TranslationEncoding.HTML));

            // On save, any dropdown entry with the new id is removed, and the previous title goes
            // back into the dropdown with a new-tab link. The list is re-sorted with sortAlpha.
            // The title, document title and tab label then take the id and name from AddedRows[0].
            @__w.Write("', function(data) {\n" +
                    "            data = JSON.parse(data);\n" +
                    "            if (data.Error) {\n" +
                    "                CustomAlert(data.Emsg, 'Error', 'error');\n" +
                    "            }\n" +
                    "            else {\n" +
                    "                $(\"#selectcustomfilter > div ul\").find(\"[data-id='\" + data.AddedRows[0][0] + \"']\").remove();\n" +
                    "                setTicketsFavicon('book-open-bookmark.png');\n" +
                    "                var newli = $('<li data-id=\"' + $('#ticketstitle').attr('data-id') + '\">' + $('#ticketstitle').html() + ' <a style=\"float: right;\" class=\"filterToNewTab\" href=\"");

			@__w.Write(LS.General.PathPrefix());

            // The new-tab link opens Tickets.aspx with ff set to the filter id.
            @__w.Write("helpdesk/Tickets.aspx?ff=' + data.AddedRows[0][0] + '\"><img align=\"absbottom\" src=\"");

			@__w.Write(LS.General.PathPrefix());

            @__w.Write("images/book-open-bookmark-arrow.png\" width=\"16\" height=\"16\" align=\"absbottom\" alt=\"\"/></a></li>');\n" +
                    "                $('li', '#selectcustomfilter > div ul').add(newli.fadeIn(300)).sort(sortAlpha).appendTo('#selectcustomfilter > div ul');\n" +
                    "                $('#ticketstitle').attr('data-id', data.AddedRows[0][0]);\n" +
                    "                $('#ticketstitle').html(data.AddedRows[0][1]);\n" +
                    "                $('#ticketstitle').attr('title', $(\"<div/>\").html(data.AddedRows[0][1]).text());\n" +
                    "                $('#delcustomfilter').css('display', '');\n" +
                    "                document.title = data.AddedRows[0][1];\n" +
                    "                $('.selectedtab a:first-child').html('<img width=\"16\" height=\"16\" align=\"absbottom\" alt=\"\" src=\"");

			@__w.Write(LS.General.PathPrefix());

            // The tab label shows the bookmark icon, the name, and the table's data-amount count
            // in parentheses.
            @__w.Write("images/book-open-bookmark.png\"> ' + data.AddedRows[0][1] + '&nbsp;<span class=\"otherfilteramount\">(' + $('#ticketstable').attr('data-amount') + ')</span>');\n" +
                    "            }\n" +
                    "        }, '");

			@__w.Write(LS.Tr.Do("Save", LS.Tr.TranslationEncoding.HTML));

            // Picking a saved filter posts its id to checkfilteropen first. An Error or an empty
            // Emsg applies it in place through setFilter(true, element), renaming the selected tab
            // from the entry's text without its link. Otherwise the browser goes to Tickets.aspx
            // with fid set to Emsg.
            @__w.Write("', filters);\n" +
                    "    }\n" +
                    "});\n" +
                    "\n" +
                    "// select predefined filter\n" +
                    "$(document).on('click', '#selectcustomfilter', function() {\n" +
                    "    if ($(this).hasClass('expanded')) {\n" +
                    "        $(this).find('div').slideUp('fast');\n" +
                    "        $(this).removeClass('expanded');\n" +
                    "    }\n" +
                    "    else {\n" +
                    "        $(this).find('div').slideDown('fast');\n" +
                    "        $(this).addClass('expanded');\n" +
                    "    }\n" +
                    "});\n" +
                    "        \n" +
                    "$(document).on('click', '#selectcustomfilter > div ul li', function(e) {\n" +
                    "    var element = $(this);\n" +
                    "    $.post('");

			@__w.Write(LS.General.PathPrefix());

            @__w.Write("helpdesk/HelpdeskActions2.aspx?action=checkfilteropen', {filterid: element.attr('data-id')}, function(data) {\n" +
                    "        data = JSON.parse(data);\n" +
                    "        if(data.Error || data.Emsg === '') {\n" +
                    "            $('#ticketstable').attr('rel', '');\n" +
                    "            var clone = element.clone();\n" +
                    "            clone.find('a').remove();\n" +
                    "            $('.hdfiltermenuitem[data-id=\"' + $('.selectedtab').parent().attr('data-fid') + '\"] a').text(clone.html());\n" +
                    "            setFilter(true, element);\n" +
                    "            $('#executefilters').attr('disabled', 'disabled');\n" +
                    "        }\n" +
                    "        else {\n" +
                    "            window.location = '");

			@__w.Write(LS.General.PathPrefix());

            // setFilter shows the delete button only for an editable saved filter: id 0, id -1 and
            // entries without data-edit '1' hide it. It fetches the filter with istab 0 and the
            // entry id, or with istab 1 and the tab's fid, then applies the result and reloads the
            // table.
            @__w.Write("helpdesk/Tickets.aspx?fid=' + data.Emsg;\n" +
                    "        }\n" +
                    "    });\n" +
                    "    \n" +
                    "});\n" +
                    "\n" +
                    "$(document).on('change', 'input[name=followupfilter]', function() {\n" +
                    "    $('#addcustomfilter').attr('disabled', 'disabled');\n" +
                    "});\n" +
                    "        \n" +
                    "function setFilter(isfilter, element) {\n" +
                    "    if(!isfilter || element.data('id') == '0' || element.data('id') == '-1' || element.attr('data-edit') != '1') {\n" +
                    "        $('#delcustomfilter').hide();\n" +
                    "    }\n" +
                    "    else {\n" +
                    "        $('#delcustomfilter').show();\n" +
                    "    }\n" +
                    "    $.get('");

			@__w.Write(LS.General.PathPrefix());

            // setFilterContinued reads a fixed row layout. [0][1] fills both the quick filter and
            // the start date, and [0][2] the end date. [0][3] is a comma string: the first part
            // starts with the follow-up option and then one flag digit per switch. With
            // "010000000,2,desc,25", follow-up 0 is chosen and assigned is set. parseInt of the
            // rest gives 10000000 > 0, so the section opens, and sort column 2, desc and 25 per
            // page follow. Rows 1–5 list status, type, priority, team and source ids.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=getcustomfilter&istab=' + (isfilter ? 0 : 1) + '&id=' + (isfilter ? element.attr('data-id') : $('.selectedtab').parent().attr('data-fid')), function(data) {\n" +
                    "        setFilterContinued(data, isfilter, element);\n" +
                    "        getTickets();\n" +
                    "    });\n" +
                    "}\n" +
                    "        \n" +
                    "function setFilterContinued(data, isfilter, element) {\n" +
                    "    data = JSON.parse(data);\n" +
                    "    if(data.Error) {\n" +
                    "        CustomAlert(data.Emsg, 'Error', 'error');\n" +
                    "    }\n" +
                    "    else {\n" +
                    "        $('#ticketFilter').val(data.AddedRows[0][1]);\n" +
                    "        $('#otherfilters input').prop('checked', false);\n" +
                    "        $('#ticketfilters input').prop('checked', false);\n" +
                    "        $('#agentfilters li').remove();\n" +
                    "        $('#clientfilters li').remove();\n" +
                    "        $('#datefromfilter').val('');\n" +
                    "        $('#datetofilter').val('');\n" +
                    "\n" +
                    "        if((data.AddedRows[0][3].substring(0,1) != '0' && $('#followupfilters').parent().css('display') == 'none') || (data.AddedRows[0][3].substring(0,1) == '0' && $('#followupfilters').parent().css('display') != 'none')) $('#followupfilters').parent().prev().trigger('click');\n" +
                    "        $('input[name=followupfilter][value=' + data.AddedRows[0][3].substring(0,1) + ']').prop('checked', true);\n" +
                    "        if (!($('input[name=followupfilter][value=0]').prop('checked') || $('input[name=followupfilter][value=1]').prop('checked') || $('input[name=followupfilter][value=2]').prop('checked') || $('input[name=followupfilter][value=3]').prop('checked'))) $('input[name=followupfilter][value=0]').prop('checked', true);\n" +
                    "                    \n" +
                    "        if((parseInt(data.AddedRows[0][3].substring(1)) > 0 && $('#otherfilters').parent().css('display') == 'none') || (parseInt(data.AddedRows[0][3].substring(1)) == 0 && $('#otherfilters').parent().css('display') != 'none')) $('#otherfilters').parent().prev().trigger('click');\n" +
                    "        $('#otherfilters #assigned').prop('checked', data.AddedRows[0][3].substring(1,2) == '1' ? true : false);\n" +
                    "        $('#otherfilters #unassigned').prop('checked', data.AddedRows[0][3].substring(2,3) == '1' ? true : false);\n" +
                    "        $('#otherfilters #related').prop('checked', data.AddedRows[0][3].substring(3,4) == '1' ? true : false);\n" +
                    "        $('#otherfilters #isspam').prop('checked', data.AddedRows[0][3].substring(4,5) == '1' ? true : false);\n" +
                    "        $('#otherfilters #slaovertime').prop('checked', data.AddedRows[0][3].substring(5,6) == '1' ? true : false);\n" +
                    "        $('#otherfilters #subscribedfilter').prop('checked', data.AddedRows[0][3].substring(6,7) == '1' ? true : false);\n" +
                    "        $('#otherfilters #agentinit').prop('checked', data.AddedRows[0][3].substring(7,8) == '1' ? true : false);\n" +
                    "        $('#otherfilters #unanswered').prop('checked', data.AddedRows[0][3].substring(8,9) == '1' ? true : false);\n" +
                    "\n" +
                    "        //state\n" +
                    "        if(data.AddedRows[1].length > 0 && $('#statusfilters').parent().css('display') == 'none') $('#statusfilters').parent().prev().trigger('click');\n" +
                    "        else if(data.AddedRows[1].length == 0 && $('#statusfilters').parent().css('display') != 'none') $('#statusfilters').parent().prev().trigger('click');\n" +
                    "        for(var i = 0; i < data.AddedRows[1].length; i++) {\n" +
                    "            $('#statusfilters #status' + data.AddedRows[1][i]).prop('checked', true);\n" +
                    "        }\n" +
                    "                    \n" +
                    "        //type\n" +
                    "        if(data.AddedRows[2].length > 0 && $('#typefilters').parent().css('display') == 'none') $('#typefilters').parent().prev().trigger('click');\n" +
                    "        else if(data.AddedRows[2].length == 0 && $('#typefilters').parent().css('display') != 'none') $('#typefilters').parent().prev().trigger('click');\n" +
                    "        for(var i = 0; i < data.AddedRows[2].length; i++) {\n" +
                    "            $('#typefilters #type' + data.AddedRows[2][i]).prop('checked', true);\n" +
                    "        }\n" +
                    "                 \n" +
                    "        //priority\n" +
                    "        if(data.AddedRows[3].length > 0 && $('#priorityfilters').parent().css('display') == 'none') $('#priorityfilters').parent().prev().trigger('click');\n" +
                    "        else if(data.AddedRows[3].length == 0 && $('#priorityfilters').parent().css('display') != 'none') $('#priorityfilters').parent().prev().trigger('click');\n" +
                    "        for(var i = 0; i < data.AddedRows[3].length; i++) {\n" +
                    "            $('#priorityfilters #priority' + data.AddedRows[3][i]).prop('checked', true);\n" +
                    "        }\n" +
                    "                    \n" +
                    "        //team\n" +
                    "        if(data.AddedRows[4].length > 0 && $('#teamfilters').parent().css('display') == 'none') $('#teamfilters').parent().prev().trigger('click');\n" +
                    "        else if(data.AddedRows[4].length == 0 && $('#teamfilters').parent().css('display') != 'none') $('#teamfilters').parent().prev().trigger('click');\n" +
                    "        for(var i = 0; i < data.AddedRows[4].length; i++) {\n" +
                    "            $('#teamfilters #team' + data.AddedRows[4][i]).prop('checked', true);\n" +
                    "        }\n" +
                    "\n" +
                    "        //source\n" +
                    "        if(data.AddedRows[5].length > 0 && $('#sourcefilters').parent().css('display') == 'none') $('#sourcefilters').parent().prev().trigger('click');\n" +
                    "        else if(data.AddedRows[5].length == 0 && $('#sourcefilters').parent().css('display') != 'none') $('#sourcefilters').parent().prev().trigger('click');\n" +
                    "        for(var i = 0; i < data.AddedRows[5].length; i++) {\n" +
                    "            $('#sourcefilters #source' + data.AddedRows[5][i]).prop('checked', true);\n" +
                    "        }\n" +
                    "\n" +
                    "        //agents\n" +
                    "        if(data.AddedRows[7].length > 0 && data.AddedRows[7][0] != '' && $('#agentfilters').parent().css('display') == 'none') $('#agentfilters').parent().prev().trigger('click');\n" +
                    "        else if((data.AddedRows[7].length == 0 || data.AddedRows[7][0] == '') && $('#agentfilters').parent().css('display') != 'none') $('#agentfilters').parent().prev().trigger('click');\n" +
                    "        $('#agentfilters').html('');\n" +
                    "        for(var i = 0; i < data.AddedRows[7].length; i++) {\n" +
                    "            if(data.AddedRows[7][i] != '')\n" +
                    "                $('#agentfilters').append('<li data-id=\"' + $(\"<div/>\").text(data.AddedRows[7][i]).html() + '\">' + $(\"<div/>\").text(data.AddedRows[7][i]).html() + '&nbsp;<a style=\"float: right; margin-right: 2px; text-decoration: none;\" href=\"#\" class=\"delagentfilter\">&nbsp;<img  src=\"");

			// Each section is opened or closed by clicking its header whenever its visibility does
			// not match whether it has values. Agent names from row 7 are escaped through a div
			// for both id and label. Blank names are skipped, and a row whose first name is blank
			// counts as empty.
			@__w.Write(LS.General.PathPrefix());

            // Row 8 fills the client entries the same way, with its own empty-row test.
            @__w.Write("images/delete.png\" alt=\"\" width=\"10\" height=\"10\"/></a></li>');\n" +
                    "        }\n" +
                    "                    \n" +
                    "        //clients\n" +
                    "        if(data.AddedRows[8].length > 0 && data.AddedRows[8][0] != '' && $('#clientfilters').parent().css('display') == 'none') $('#clientfilters').parent().prev().trigger('click');\n" +
                    "        else if((data.AddedRows[8].length == 0 || data.AddedRows[8][0] == '') && $('#clientfilters').parent().css('display') != 'none') $('#clientfilters').parent().prev().trigger('click');\n" +
                    "        $('#clientfilters').html('');\n" +
                    "        for(var i = 0; i < data.AddedRows[8].length; i++) {\n" +
                    "            if(data.AddedRows[8][i] != '') {\n" +
                    "                var li = '<li data-id=\"' + $(\"<div/>\").text(data.AddedRows[8][i]).html() + '\">' + $(\"<div/>\").text(data.AddedRows[8][i]).html();\n" +
                    "                li += '&nbsp;<a style=\"float: right; margin-right: 2px;\" href=\"#\" class=\"delclientfilter\">&nbsp;<img  src=\"");

			@__w.Write(LS.General.PathPrefix());

            // Row 9 entries have the form "id|||value": the field's box is checked, its editor
            // shown and given the HTML-decoded value. Multiselects mark every cell whose text
            // equals one of the comma-separated values in their next field. Row 11, when present,
            // lists shown columns separated by '|', so "4|7" shows 2. Row 10's search text is
            // decoded twice through divs. Each non-empty date also checks its on-box.
            @__w.Write("images/delete.png\" alt=\"\" width=\"10\" height=\"10\"\\/><\\/a>';\n" +
                    "                $('#clientfilters').append(li + '<\\/li>');\n" +
                    "            }\n" +
                    "        }\n" +
                    "                    \n" +
                    "        //custom fields\n" +
                    "        $('#customfieldsfilters').find('label').next().hide();\n" +
                    "        if(data.AddedRows[9].length > 0 && $('#customfieldsfilters').parent().css('display') == 'none') $('#customfieldsfilters').parent().prev().trigger('click');\n" +
                    "        else if(data.AddedRows[9].length == 0 && $('#customfieldsfilters').parent().css('display') != 'none') $('#customfieldsfilters').parent().prev().trigger('click');\n" +
                    "        for(var i = 0; i < data.AddedRows[9].length; i++) {\n" +
                    "            $('#customfieldsfilters').find('[data-id=\"' + data.AddedRows[9][i].split('|||')[0] + '\"]').find('label input').prop('checked', true);\n" +
                    "            $('#customfieldsfilters').find('[data-id=\"' + data.AddedRows[9][i].split('|||')[0] + '\"]').find('label').next().show();\n" +
                    "            $('#customfieldsfilters').find('[data-id=\"' + data.AddedRows[9][i].split('|||')[0] + '\"]').find('label').next().find('input, select').val(htmlDecode(data.AddedRows[9][i].split('|||')[1]));\n" +
                    "        }\n" +
                    "        var multiselects = $('#customfieldsfilters').find('.multiselect');\n" +
                    "        $.each(multiselects, function() {\n" +
                    "            var multiselect = $(this);\n" +
                    "            var values = multiselect.next().val().split(\",\");\n" +
                    "            $.each(values, function() {\n" +
                    "                var value = this;\n" +
                    "                var selectedElement = multiselect.find(\"tr td\").filter(function(){if($(this).text() == htmlDecode(value)) return true;});\n" +
                    "                selectedElement.addClass('checked');\n" +
                    "            });\n" +
                    "        });\n" +
                    "\n" +
                    "        customfieldsshown = data.AddedRows.length > 11 ? data.AddedRows[11][0] : '';\n" +
                    "        if(data.AddedRows.length < 12 || data.AddedRows[11][0] == '') $('#showncustomfields span').html(0);\n" +
                    "        else $('#showncustomfields span').html(data.AddedRows[11][0].split('|').length);\n" +
                    "\n" +
                    "        //search\n" +
                    "        if(data.AddedRows[10] != '' && $('#ticketsearchleft').parent().parent().css('display') == 'none') $('#ticketsearchleft').parent().parent().prev().trigger('click');\n" +
                    "        else if(data.AddedRows[10] == '' && $('#ticketsearchleft').parent().parent().css('display') != 'none') $('#ticketsearchleft').parent().parent().prev().trigger('click');\n" +
                    "        $('#ticketsearchleft').val($(\"<div/>\").html($(\"<div/>\").html(data.AddedRows[10]).text()).text());\n" +
                    "\n" +
                    "        $('#datefromfilter').val(data.AddedRows[0][1]);\n" +
                    "        $('#datefromon').prop('checked', data.AddedRows[0][1] != '');\n" +
                    "        $('#datetofilter').val(data.AddedRows[0][2]);\n" +
                    "        $('#datetoon').prop('checked', data.AddedRows[0][2] != '');\n" +
                    "        if((data.AddedRows[0][1] != '' || data.AddedRows[0][2] != '') && $('#datefilterdd').css('display') == 'none') $('#datefilterdd').prev().trigger('click');\n" +
                    "        else if((data.AddedRows[0][1] == '' && data.AddedRows[0][2] == '') && $('#datefilterdd').css('display') != 'none') $('#datefilterdd').prev().trigger('click');\n" +
                    "                \n" +
                    "        if(isfilter) {\n" +
                    "            var filtertxt = element.clone();\n" +
                    "            filtertxt.find('img').remove();\n" +
                    "            setTicketsFavicon('book-open-bookmark.png');\n" +
                    "            var newli = $('<li data-id=\"' + $('#ticketstitle').attr('data-id') + '\" data-edit=\"' + $('#ticketstitle').attr('data-edit') + '\">' + $('#ticketstitle').html() + ' <a style=\"float: right;\" class=\"filterToNewTab\" href=\"");

			@__w.Write(LS.General.PathPrefix());

            @__w.Write("helpdesk/Tickets.aspx?ff=' + $('#ticketstitle').attr('data-id') + '\"><img align=\"absbottom\" src=\"");

			@__w.Write(LS.General.PathPrefix());

            // When a dropdown filter was picked, the current title goes back into the dropdown as
            // an entry. The picked entry becomes the title, with images stripped from its text,
            // and is then removed from the list.
            @__w.Write("images/book-open-bookmark-arrow.png\" width=\"16\" height=\"16\" align=\"absbottom\" title=\"Open in new tickets tab\" alt=\"\"/></a></li>');\n" +
                    "            $('li', '#selectcustomfilter > div ul').add(newli.fadeIn(300)).sort(sortAlpha).appendTo('#selectcustomfilter > div ul');\n" +
                    "            $('#ticketstitle').html(filtertxt.html());\n" +
                    "            $('#ticketstitle').attr('title', $(\"<div/>\").html(filtertxt.html()).text());\n" +
                    "            $('#ticketstitle').attr('data-id', element.attr('data-id'));\n" +
                    "            $('#ticketstitle').attr('data-edit', element.attr('data-edit'));\n" +
                    "            element.remove();\n" +
                    "        }\n" +
                    "\n" +
                    "        var order = data.AddedRows[0][3].split(',');\n" +
                    "        $('#sortlist li').removeClass('active');\n" +
                    "        $('#sortlist li#Li' + order[1]).addClass('active');\n" +
                    "        $('#sortbtncurrent').html($('<div/>').text('");

			@__w.Write(LS.Tr.Do("Sort", LS.Tr.TranslationEncoding.HTML));

            // Splitting [0][3] by commas gives the sort column at [1], the order at [2] and the
            // page size at [3]. The column activates the item whose id is 'Li' plus that number,
            // so "…,2,desc,25" activates Li2.
            @__w.Write("').html() + ':&nbsp;<span id=\"sortbtncurrentspan\" style=\"font-weight: normal;\">' + $('#sortlist li#Li' + order[1] + ' span').html() + '</span>&nbsp;&#x25BE;');\n" +
                    "        $('#sortcolumn').val(order[1]);\n" +
                    "\n" +
                    "        if(order[2].toLowerCase() == \"asc\") {\n" +
                    "            $('#sortorder').attr('data-sortorder', 'asc'); \n" +
                    "            $('#sortorder').html('<img align=\"absbottom\" alt=\"\" src=\"");

			// 'asc' shows sort_incr and anything else shows sort_decrease, matching the sort-order
			// click handler.
			@__w.Write(LS.General.PathPrefix());

            @__w.Write("images/sort_incr.png\" width=\"16\" height=\"16\"/>&nbsp;' + htmlEncode('");

			@__w.Write(LS.Tr.Do("Sort A to Z", LS.Tr.TranslationEncoding.HTML));

            @__w.Write("'));\n" +
                    "        }\n" +
                    "        else {\n" +
                    "            $('#sortorder').attr('data-sortorder', 'desc');\n" +
                    "            $('#sortorder').html('<img align=\"absbottom\" alt=\"\" src=\"");

			@__w.Write(LS.General.PathPrefix());

            @__w.Write("images/sort_decrease.png\" width=\"16\" height=\"16\"/>&nbsp;' + htmlEncode('");

			@__w.Write(LS.Tr.Do("Sort Z to A", LS.Tr.TranslationEncoding.HTML));

            // The page-size select gets the new value, and its LSSlimSelect sibling is removed and
            // rebuilt so the widget shows it. sortAlpha orders by lowercased inner HTML and never
            // returns 0. :Contains matches text without regard to case. The filter menu button
            // opens or closes every category that is in the other state. On resize the table
            // min-width becomes window width minus menu width minus 2, for example 1280 − 200 − 2
            // = 1078px.
            @__w.Write("'));\n" +
                    "        }\n" +
                    "\n" +
                    "        $('#ticketsperpage').val(order[3]).show();\n" +
                    "        $('#ticketsperpage').next().remove();\n" +
                    "        $('#ticketsperpage').LSSlimSelect(false, 'width: 80px;');\n" +
                    "                \n" +
                    "        $('#ticketstable').attr('rel', '');\n" +
                    "                    \n" +
                    "        if($('#ticketstitle').attr('data-id') != '0') $('#delcustomfilter').show();\n" +
                    "    }\n" +
                    "}\n" +
                    "        \n" +
                    "function sortAlpha(a,b){  \n" +
                    "    return a.innerHTML.toLowerCase() > b.innerHTML.toLowerCase() ? 1 : -1;  \n" +
                    "}\n" +
                    "      \n" +
                    "jQuery.expr[':'].Contains = function (a, i, m) {\n" +
                    "    return (a.textContent || a.innerText || \"\").toUpperCase().indexOf(m[3].toUpperCase()) >= 0;\n" +
                    "};\n" +
                    "\n" +
                    "$(document).on('click', '#ticketfiltermenu', function() {\n" +
                    "    if($(this).hasClass('expanded')) {\n" +
                    "        $('.filtercategory').each(function() {\n" +
                    "            if(!$(this).find('span').hasClass('collapsed')) $(this).trigger('click');\n" +
                    "        });\n" +
                    "        $(this).find('span').html('&#x25B4;');\n" +
                    "        $(this).removeClass('expanded');\n" +
                    "    }\n" +
                    "    else {\n" +
                    "        $('.filtercategory').each(function() {\n" +
                    "            if ($(this).find('span').hasClass('collapsed')) $(this).trigger('click');\n" +
                    "        });\n" +
                    "        $(this).find('span').html('&#x25BE;');\n" +
                    "        $(this).addClass('expanded');\n" +
                    "    }\n" +
                    "});\n" +
                    "    \n" +
                    "$(window).resize(function() {\n" +
                    "    $('.customfielddivcolor').each(function() {\n" +
                    "        $(this).parent().css('width', (parseInt($(this).width()) + parseInt($(this).next().width()) + 10) + 'px');\n" +
                    "    });\n" +
                    "    $('#fastactionsbar > div:nth-child(2)').css('width', '212px');\n" +
                    "    $('#ticketstable').css({'min-width': (parseInt($(window).width()) - parseInt($('#hdMenuLeft').width()) - 2) + 'px', 'width': 'auto'});\n" +
                    "    setFakeHeader();\n" +
                    "    \n" +
                    "    if($('#newtabdiv').length > 0) $('#newtabdiv').css('height', parseInt($('body').height()) - 134 + 'px');\n" +
                    "});\n" +
                    "\n" +
                    "function setFakeHeader() {\n" +
                    "    clearTimeout(window.fakeHeader);\n" +
                    "    window.fakeHeader = setTimeout(function() {\n" +
                    "        var fakeheader = $('#ticketstable thead').clone();\n" +
                    "        if(fakeheader.html() != undefined) {\n" +
                    "            $('#ticketstable thead tr:first-child th').each(function() {\n" +
                    "                fakeheader.find('th:nth-child(' + ($(this).index() + 1) + ')').css('width', $(this).width() + 'px');\n" +
                    "            });\n" +
                    "            $('#fakeheader').remove();\n" +
                    "            $('body').append($('<table id=\"fakeheader\" style=\"top:' + parseInt($('#hdcontent').offset() === undefined ? 0 : (parseInt($('#hdcontent').offset().top)) - 1) + 'px; width:' + $('#ticketstable').width() + 'px; display: none;\" data-cy=\"helpdesk-fakeheader\"><thead>' + fakeheader.html() + '</thead></table>'));\n" +
                    "        \n" +
                    "            setTimeout(function() {\n" +
                    "                $(document).trigger('scroll');\n" +
                    "            }, 10);\n" +
                    "        }\n" +
                    "    }, 100);\n" +
                    "}\n" +
                    "\n" +
                    "$(document).on('mouseover', '#agentslist li, #clientslist li', function() {\n" +
                    "    $(this).parent().find('li').removeClass('selectedfilterlistitem');\n" +
                    "    $(this).addClass('selectedfilterlistitem');\n" +
                    "    $(this).parent().parent().prev().val($(this).html());\n" +
                    "});\n" +
                    "    \n" +
                    "$(document).on('click', '.datepicker', function () { $('#ui-datepicker-div').css('z-index', '101'); });\n" +
                    "    \n" +
                    "$(document).on('mousedown', '#ticketstable tr input, #ticketstable tr a, .clientname, .fastticketoptions, .fastticketoptionsx', function(e) {\n" +
                    "    e.stopPropagation();\n" +
                    "});\n" +
                    "$(document).on('click', '#ticketstable tr input, #ticketstable tr a, .clientname, .fastticketoptions, .fastticketoptionsx', function(e) {\n" +
                    "    e.stopPropagation();\n" +
                    "});\n" +
                    "$(document).on('dblclick', '#ticketstable tr input, #ticketstable tr a, .clientname, .fastticketoptions, .fastticketoptionsx', function(e) {\n" +
                    "    e.stopPropagation();\n" +
                    "});\n" +
                    "    \n" +
                    "$(document).on('click', '#ticketstable tr', function(e) {\n" +
                    "    var ticketlink = $(this).find('.subject').is('a') ? $(this).find('.subject').attr('href') : $(this).find('.subject').parent().attr('href');\n" +
                    "    if(ticketlink != undefined && ticketlink != '') {\n" +
                    "        if (e.ctrlKey) window.open(ticketlink, '_blank');\n" +
                    "        else if (e.which === 1) window.location = ticketlink;\n" +
                    "    }\n" +
                    "});\n" +
                    "\n" +
                    "$(document).on('mousedown', '#ticketstable tbody tr', function(e) {\n" +
                    "    var ticketlink = $(this).find('.subject').is('a') ? $(this).find('.subject').attr('href') : $(this).find('.subject').parent().attr('href');\n" +
                    "    if(ticketlink != undefined && ticketlink != '') {\n" +
                    "        if (e.which === 2) window.open(ticketlink, '_blank');\n" +
                    "    }\n" +
                    "});\n" +
                    "\n" +
                    "$(document).on('keypress', '#ticketsearchleft', function(e) {\n" +
                    "    if (e.which === 13) {\n" +
                    "        e.preventDefault();\n" +
                    "        if($('#ticketsearchleft').val()[0] == '#' && $.isNumeric($('#ticketsearchleft').val().substring(1, $('#ticketsearchleft').val().length))) {\n" +
                    "            var srchlnk = '");

			// Row clicks follow the subject link: Ctrl opens a new tab, a plain left click
			// navigates, and a middle-button mousedown opens a new tab. Inputs, links and option
			// buttons in rows stop propagation, so they never start row navigation. In the search
			// box, Enter with '#' plus digits goes straight to that ticket, so "#123" opens
			// tid=123. Any other text enables and clicks #executefilters.
			@__w.Write(LS.General.PathPrefix());

            // Choosing a page sets window.currentpage to that value and reloads as the paging
            // buttons do. displayFilter turns negative ids into 0. When the shown filter differs,
            // it swaps the dropdown entry and the title as setFilterContinued does.
            @__w.Write("helpdesk/ticket.aspx?tid=' + $('#ticketsearchleft').val().substring(1, $('#ticketsearchleft').val().length);\n" +
                    "            $(\"#hdsrchloading\").show();\n" +
                    "            $(\"#hdsrchloading2\").show();\n" +
                    "            window.location = srchlnk;\n" +
                    "        }\n" +
                    "        else {\n" +
                    "            $('#executefilters').prop('disabled', false);\n" +
                    "            $('#executefilters').trigger('click');\n" +
                    "        }\n" +
                    "    }\n" +
                    "});\n" +
                    "\n" +
                    "$(document).on('change', '#pageselect', function() {\n" +
                    "    window.currentpage = $(this).val();\n" +
                    "    $('#addcustomfilter').attr('disabled', 'disabled');\n" +
                    "    $('#ticketstable').attr('rel', '');\n" +
                    "    if($(\"#searchtable tr\").length > 0) { $('#ticketstable').attr('rel', ''); performSearch(); }\n" +
                    "    else { $('#ticketstable').attr('rel', ''); getTickets(true); }\n" +
                    "});\n" +
                    "    \n" +
                    "function displayFilter(filterid) {\n" +
                    "    if(filterid < 0) filterid = 0;\n" +
                    "    if($('#ticketstitle').attr('data-id') != filterid) {\n" +
                    "        var element = $('#selectcustomfilter ul li[data-id=\"' + filterid + '\"]');\n" +
                    "        if(element.data('id') == '0' || element.data('id') == '-1' || element.attr('data-edit') != '1') {\n" +
                    "            $('#delcustomfilter').hide();\n" +
                    "        }\n" +
                    "        else {\n" +
                    "            $('#delcustomfilter').show();\n" +
                    "        }\n" +
                    "        var filtertxt = element.clone();\n" +
                    "        filtertxt.find('img').remove();\n" +
                    "        setTicketsFavicon('book-open-bookmark.png');\n" +
                    "        var newli = $('<li data-id=\"' + $('#ticketstitle').attr('data-id') + '\" data-edit=\"' + $('#ticketstitle').attr('data-edit') + '\">' + $('#ticketstitle').html() + ' <a style=\"float: right;\" class=\"filterToNewTab\" href=\"");

			@__w.Write(LS.General.PathPrefix());

            @__w.Write("helpdesk/Tickets.aspx?ff=' + $('#ticketstitle').attr('data-id') + '\"><img align=\"absbottom\" src=\"");

			@__w.Write(LS.General.PathPrefix());

            // The displaced title becomes a dropdown entry that keeps its data-edit value, so the
            // delete-button rule still applies when it is picked again.
            @__w.Write("images/book-open-bookmark-arrow.png\" width=\"16\" height=\"16\" align=\"absbottom\" title=\"Open in new tickets tab\" alt=\"\"/></a></li>');\n" +
                    "        $('li', '#selectcustomfilter > div ul').add(newli.fadeIn(300)).sort(sortAlpha).appendTo('#selectcustomfilter > div ul');\n" +
                    "        $('#ticketstitle').html(filtertxt.html());\n" +
                    "        $('#ticketstitle').attr('title', $(\"<div/>\").html(filtertxt.html()).text());\n" +
                    "        $('#ticketstitle').attr('data-id', element.attr('data-id'));\n" +
                    "        $('#ticketstitle').attr('data-edit', element.attr('data-edit'));\n" +
                    "        element.remove();\n" +
                    "    }\n" +
                    "    if(filterid == 0) {\n" +
                    "        $('#ticketstitle').text('");

			// Filter id 0 sets the title and its tooltip to 'All tickets (filtered)'.
			@__w.Write(LS.Tr.Do("All tickets", LS.Tr.TranslationEncoding.HTML));

            @__w.Write(" (");

			@__w.Write(LS.Tr.Do("filtered", LS.Tr.TranslationEncoding.HTML));

            @__w.Write(")');\n" +
                    "        $('#ticketstitle').attr('title', '");

			@__w.Write(LS.Tr.Do("All tickets", LS.Tr.TranslationEncoding.HTML));

            @__w.Write(" (");

			@__w.Write(LS.Tr.Do("filtered", LS.Tr.TranslationEncoding.HTML));

            // Select-all reads data-sel: '0' checks every input in the group and flips it to '1',
            // and '1' unchecks them and flips it back.
            @__w.Write(")');\n" +
                    "    }\n" +
                    "}\n" +
                    "    \n" +
                    "$(document).on('click', '.filterselectall', function(e) {\n" +
                    "    e.preventDefault();\n" +
                    "    e.stopPropagation();\n" +
                    "    if($(this).attr('data-sel') == '0') {\n" +
                    "        $(this).parent().next().find('input').prop('checked', true);\n" +
                    "        $(this).attr('data-sel', '1');\n" +
                    "        $(this).html('<img alt=\"\" src=\"");

			@__w.Write(LS.General.PathPrefix());

            @__w.Write("images/tick_red.png\" width=\"14\" height=\"14\"/>').attr('title', '");

			@__w.Write(LS.Tr.Do("Unselect all", LS.Tr.TranslationEncoding.HTML));

            @__w.Write("');\n" +
                    "    }\n" +
                    "    else {\n" +
                    "        $(this).parent().next().find('input').prop('checked', false);\n" +
                    "        $(this).attr('data-sel', '0');\n" +
                    "        $(this).html('<img alt=\"\" src=\"");

			@__w.Write(LS.General.PathPrefix());

            @__w.Write("images/tick.png\" width=\"14\" height=\"14\"/>').attr('title', '");

			@__w.Write(LS.Tr.Do("Select all", LS.Tr.TranslationEncoding.HTML));

            // Triggering change runs the group icon update and re-enables #executefilters, as if
            // each box had been clicked.
            @__w.Write("');\n" +
                    "    }\n" +
                    "    $(this).parent().next().find('input:checkbox').trigger('change');\n" +
                    "});\n" +
                    "    \n" +
                    "function setTicketsFavicon(img) {\n" +
                    "    ");
			// The favicon is replaced only in the agent=1 variant; otherwise setTicketsFavicon has
			// an empty body. The link element is cloned, removed and appended to head again after
			// its href changes.
			if (Request["agent"] == "1") {

            @__w.Write("\n" +
                    "        $('link[rel=\"shortcut icon\"]').attr('href', '");

			@__w.Write(LS.General.PathPrefix());

            @__w.Write("images/' + img);\n" +
                    "        var link = $('link[rel=\"shortcut icon\"]').clone();\n" +
                    "        $('link[rel=\"shortcut icon\"]').remove();\n" +
                    "        document.getElementsByTagName('head')[0].appendChild(link.get(0));\n" +
                    "    ");
			}

            // Shift-click selects ranges. With the last clicked box in row index 2 and a
            // shift-click on index 6, indices 2 to 5 take the clicked box's new state; the clicked
            // box already has it. Going upward, indices from the last one down to just below it
            // are set. lastChecked is updated on every click, shifted or not.
            @__w.Write("\n" +
                    "}\n" +
                    "\n" +
                    "$(document).on('mousedown', '.checkticket, .checktickettd', function(e) {\n" +
                    "    e.stopPropagation();\n" +
                    "});\n" +
                    "$(document).on('dblclick', '.checkticket, .checktickettd', function(e) {\n" +
                    "    e.stopPropagation();\n" +
                    "});\n" +
                    "    \n" +
                    "$(document).on('click', '#clearagentfilter', function(e) {\n" +
                    "    $('#addagentfilter').val('');\n" +
                    "    $('#agentslist').hide();\n" +
                    "});\n" +
                    "$(document).on('click', '#clearclientfilter', function(e) {\n" +
                    "    $('#addclientfilter').val('');\n" +
                    "    $('#clientslist').hide();\n" +
                    "});\n" +
                    "var lastChecked;\n" +
                    "$(document).on('click', '.checkticket', function(e) {\n" +
                    "    var check = $(this).prop('checked');\n" +
                    "        \n" +
                    "    if(e.shiftKey) {\n" +
                    "        var index = $(this).closest('tr').index();\n" +
                    "        if (lastChecked) {\n" +
                    "            var lastCheckedIndex = lastChecked.closest('tr').index();\n" +
                    "            if (index > lastCheckedIndex) {\n" +
                    "                for (var i = lastCheckedIndex; i < index; i++) {\n" +
                    "                    if (check) {\n" +
                    "                        $('#ticketstable tr:nth-child(' + (i + 1) + ')').find('.checkticket').prop('checked', true);\n" +
                    "                    }\n" +
                    "                    else {\n" +
                    "                        $('#ticketstable tr:nth-child(' + (i+1) + ')').find('.checkticket').prop('checked', false);\n" +
                    "                    }\n" +
                    "                }\n" +
                    "            } else if (index < lastCheckedIndex) {\n" +
                    "                for (var i = lastCheckedIndex; i > index; i--) {\n" +
                    "                    if (check) {\n" +
                    "                        $('#ticketstable tr:nth-child(' + (i+1) + ')').find('.checkticket').prop('checked', true);\n" +
                    "                    }\n" +
                    "                    else {\n" +
                    "                        $('#ticketstable tr:nth-child(' + (i+1) + ')').find('.checkticket').prop('checked', false);\n" +
                    "                    }\n" +
                    "                }\n" +
                    "            }\n" +
                    "        }\n" +
                    "    }\n" +
                    "    lastChecked = $(this);\n" +
                    "});\n" +
                    "\n" +
                    "$(document).on('change', '#customfieldsfilters input:checkbox', function() {\n" +
                    "    if ($(this).prop('checked')) {\n" +
                    "        $(this).parent().next().show();\n" +
                    "        $(this).parent().next().find('input[type=\"text\"]').trigger('focus');\n" +
                    "    }\n" +
                    "    else $(this).parent().next().hide();\n" +
                    "});\n" +
                    "\n" +
                    "$(document).on('click', '#executefilters', function(e) {\n" +
                    "    e.preventDefault();\n" +
                    "    if($('#addagentfilter').val() != '') {\n" +
                    "        $('#agentfilters').append('<li data-id=\"' + encodeURI($('#addagentfilter').val()) + '\">' + $('<div/>').text($('#addagentfilter').val()).html() + '&nbsp;<a style=\"float: right; margin-right: 2px; text-decoration: none;\" href=\"#\" class=\"delagentfilter\">&nbsp;<img  src=\"");

			// Running the filters first turns any text left in the agent or client inputs into
			// entries, as Enter would.
			@__w.Write(LS.General.PathPrefix());

            @__w.Write("images/delete.png\" alt=\"\" width=\"10\" height=\"10\"/></a></li>');\n" +
                    "        $('#agentfilters li:last-child').effect('highlight', 1500);\n" +
                    "        $('#addagentfilter').val('');\n" +
                    "        $('#addcustomfilter').attr('disabled', 'disabled');\n" +
                    "        clearTimeout(window.agentstimeout);\n" +
                    "        $('#agentslist').hide();\n" +
                    "    }\n" +
                    "    if($('#addclientfilter').val() != '') {\n" +
                    "        $('#clientfilters').append('<li data-id=\"' + encodeURI($('#addclientfilter').val()) + '\">' + $('<div/>').text($('#addclientfilter').val()).html() + '&nbsp;<a style=\"float: right; margin-right: 2px; text-decoration: none;\" href=\"#\" class=\"delagentfilter\">&nbsp;<img  src=\"");

			@__w.Write(LS.General.PathPrefix());

            @__w.Write("images/delete.png\" alt=\"\" width=\"10\" height=\"10\"/></a></li>');\n" +
                    "        $('#clientfilters li:last-child').effect('highlight', 1500);\n" +
                    "        $('#addclientfilter').val('');\n" +
                    "        $('#addcustomfilter').attr('disabled', 'disabled');\n" +
                    "        clearTimeout(window.clientstimeout);\n" +
                    "        $('#clientslist').hide();\n" +
                    "    }\n" +
                    "\n" +
                    "    if ($('#datefromon').prop('checked') && $('#datefromfilter').val() != '' && (($('#datefromfilter').val().indexOf('-') == -1 && $('#datefromfilter').val().indexOf('/') == -1) || isNaN(jQuery.datepicker.parseDate('");

			// Dates are parsed with the user's JDateFormat written here. A value is refused when
			// it has neither '-' nor '/', when parsing gives NaN, or when getTime is below 0,
			// which means before the Unix epoch.
			@__w.Write(LS.User.Current().JDateFormat);

            @__w.Write("', $('#datefromfilter').val())) || jQuery.datepicker.parseDate('");

			@__w.Write(LS.User.Current().JDateFormat);

            @__w.Write("', $('#datefromfilter').val()).getTime() < 0)) {\n" +
                    "        CustomAlert('");

			@__w.Write(LS.Tr.Do("Invalid start date", LS.Tr.TranslationEncoding.HTML));

            @__w.Write(".', 'Info', 'info');\n" +
                    "    }\n" +
                    "    else if ($('#datetoon').prop('checked') && $('#datetofilter').val() != '' && (($('#datetofilter').val().indexOf('-') == -1 && $('#datetofilter').val().indexOf('/') == -1) || isNaN(jQuery.datepicker.parseDate('");

			@__w.Write(LS.User.Current().JDateFormat);

            @__w.Write("', $('#datetofilter').val())) || jQuery.datepicker.parseDate('");

			@__w.Write(LS.User.Current().JDateFormat);

            @__w.Write("', $('#datetofilter').val()).getTime() < 0)) {\n" +
                    "        CustomAlert('");

			@__w.Write(LS.Tr.Do("Invalid end date", LS.Tr.TranslationEncoding.HTML));

            // The end date gets the same checks. The start-after-end comparison runs only when
            // both boxes are on, both fields are filled and #DialogLoader2 is absent.
            @__w.Write(".', 'Info', 'info');\n" +
                    "    }\n" +
                    "    else if (($('#datefromon').prop('checked') && $('#datetoon').prop('checked') && $('#datefromfilter').val() != '' && $('#datetofilter').val() != '' && $('#DialogLoader2').html() === undefined) && (jQuery.datepicker.parseDate('");

			@__w.Write(LS.User.Current().JDateFormat);

            @__w.Write("', $('#datefromfilter').val()) > jQuery.datepicker.parseDate('");

			@__w.Write(LS.User.Current().JDateFormat);

            @__w.Write("', $('#datetofilter').val()))) {\n" +
                    "        CustomAlert('");

			@__w.Write(LS.Tr.Do("Start date should be lower than end date", LS.Tr.TranslationEncoding.HTML));

            // The search needs at least 3 characters once '%' and '*' are removed, so "a%b*"
            // leaves "ab" and shows the error; an empty search passes. A passing run sets
            // isfilter, reloads, removes #newtabdiv, and disables Execute until something changes.
            @__w.Write(".', 'Info', 'info');\n" +
                    "    } else {\n" +
                    "        if ($('#ticketsearchleft').val().length != 0 && $('#ticketsearchleft').val().replace(/[%*]/g,'').length < 3) {\n" +
                    "            $('#ticketsearcherr').text('");

			@__w.Write(LS.Tr.Do("Not enough characters", LS.Tr.TranslationEncoding.HTML));

            // Any change or keystroke in the filters enables Execute, with a highlight if it was
            // disabled, and enables Clear. A date field change made while the picker is closed
            // alerts on an invalid date or on a start after the end. The handler's last line
            // checks the date's on-box in every case.
            @__w.Write("!');\n" +
                    "            $('#ticketsearcherr').show();\n" +
                    "            return;\n" +
                    "        } else {\n" +
                    "            $('#ticketsearcherr').hide();\n" +
                    "        }\n" +
                    "        isfilter = true;\n" +
                    "        getTickets();\n" +
                    "        $('#newtabdiv').remove();\n" +
                    "        $('#executefilters').attr('disabled', 'disabled');\n" +
                    "    }\n" +
                    "});\n" +
                    "    \n" +
                    "$(document).on('change', '#ticketfilters input, #ticketfilters select', function() {\n" +
                    "    if($('#executefilters').attr('disabled') === 'disabled') {\n" +
                    "        $('#executefilters').removeAttr('disabled');\n" +
                    "        $('#executefilters').effect('highlight', 1000);\n" +
                    "    }\n" +
                    "    $('#clearfilters').removeAttr('disabled');\n" +
                    "});\n" +
                    "\n" +
                    "$(document).on('keyup', '#ticketsearchleft, #customfieldsfilters input', function() {\n" +
                    "    if($('#executefilters').attr('disabled') === 'disabled') {\n" +
                    "        $('#executefilters').removeAttr('disabled');\n" +
                    "        $('#executefilters').effect('highlight', 1000);\n" +
                    "    }\n" +
                    "    $('#clearfilters').removeAttr('disabled');\n" +
                    "});\n" +
                    "\n" +
                    "$(document).on('change', '#datefromfilter, #datetofilter', function() {\n" +
                    "    if (!$(this).datepicker(\"widget\").is(\":visible\")) {\n" +
                    "        if ($(this).val() != '' && (($(this).val().indexOf('-') == -1 && $(this).val().indexOf('/') == -1) || isNaN(jQuery.datepicker.parseDate('");

			@__w.Write(LS.User.Current().JDateFormat);

            @__w.Write("', $(this).val())) || jQuery.datepicker.parseDate('");

			@__w.Write(LS.User.Current().JDateFormat);

            @__w.Write("', $(this).val()).getTime() < 0)) {\n" +
                    "            CustomAlert('");

			@__w.Write(LS.Tr.Do("Invalid date", LS.Tr.TranslationEncoding.HTML));

            @__w.Write(".', 'Info', 'info');\n" +
                    "        }\n" +
                    "        else if ($('#datefromfilter').val() != '' && $('#datetofilter').val() != '' && $('#DialogLoader2').html() === undefined) {\n" +
                    "            if (jQuery.datepicker.parseDate('");

			@__w.Write(LS.User.Current().JDateFormat);

            @__w.Write("', $('#datefromfilter').val()) > jQuery.datepicker.parseDate('");

			@__w.Write(LS.User.Current().JDateFormat);

            @__w.Write("', $('#datetofilter').val())) {\n" +
                    "                CustomAlert('");

			@__w.Write(LS.Tr.Do("Start date should be lower than end date", LS.Tr.TranslationEncoding.HTML));

            // Clearing removes the entries, empties text inputs, unchecks boxes, collapses open
            // sections, picks the first follow-up option and leaves Execute enabled. When the tab
            // regains focus, isActive becomes true and tryUpdate is scheduled 150 ms later. The
            // columns handler is unbound before it is bound, so loading this script twice attaches
            // it once.
            @__w.Write(".', 'Info', 'info');\n" +
                    "            }\n" +
                    "            if($(this).val() != '') $(this).parent().prev().find('input').prop('checked', true);\n" +
                    "        }\n" +
                    "        else if($(this).val() != '') $(this).parent().prev().find('input').prop('checked', true);\n" +
                    "    }\n" +
                    "    $(this).parent().prev().find('input').prop('checked', true);\n" +
                    "});\n" +
                    "\n" +
                    "$(document).on('click', '#clearfilters', function(e) {\n" +
                    "    e.preventDefault();\n" +
                    "    $('#agentfilters li').remove();\n" +
                    "    $('#agentfilters').parent().hide();\n" +
                    "    $('#clientfilters li').remove();\n" +
                    "    $('#clientfilters').parent().hide();\n" +
                    "    $('#ticketfilters input[type!=\"radio\"][type!=\"checkbox\"]').val('');\n" +
                    "    $('#ticketfilters input').prop('checked', false);\n" +
                    "    $('#ticketfilters dd').each(function() {\n" +
                    "        if ($(this).css('display') != 'none') $(this).prev().trigger('click');\n" +
                    "    });\n" +
                    "    $('#followupfilters li:first-child input').trigger('click');\n" +
                    "    $('#clearfilters').attr('disabled', 'disabled');\n" +
                    "    $('#executefilters').removeAttr('disabled');\n" +
                    "    $('.filtercatfilled').hide();\n" +
                    "    $('#ticketsearcherr').hide();\n" +
                    "});\n" +
                    "\n" +
                    "$(window).TabWindowVisibilityManager({\n" +
                    "    onFocusCallback: function() {\n" +
                    "        window.isActive = true;\n" +
                    "        clearTimeout(window.t);\n" +
                    "        window.t = setTimeout(tryUpdate,150);\n" +
                    "    }\n" +
                    "});\n" +
                    "\n" +
                    "$(document).off('click', '#showncustomfields');\n" +
                    "$(document).on('click', '#showncustomfields', function(e) {\n" +
                    "    e.preventDefault();\n" +
                    "    StandardDialog('");

			@__w.Write(LS.General.PathPrefix());

            // The current column choice, customfieldsshown, is passed in the query as current.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=selectcustomfields&current=' + customfieldsshown, '");

			@__w.Write(LS.Tr.Do("Select columns shown", LS.Tr.TranslationEncoding.HTML));

            // On Error, the dialog pane shows the message in a block 155px narrower than the pane,
            // and the callback returns false. On success, customfieldsshown takes AddedRows[0][0],
            // the counter shows its '|'-separated count (0 for an empty string), and the filters
            // run. showMessage slides a message in and hides it after 5 seconds.
            @__w.Write("', function(ret) {\n" +
                    "        ret = JSON.parse(ret);\n" +
                    "        if (ret.Error) {\n" +
                    "            var width = Math.round($(\"div[aria-describedby='DialogLoader'] .ui-dialog-buttonpane\").width() - 155);\n" +
                    "            $(\"div[aria-describedby='DialogLoader'] .ui-dialog-buttonpane .verror\").remove();\n" +
                    "            $(\"div[aria-describedby='DialogLoader'] .ui-dialog-buttonpane\").prepend(\"<div style='float: left;width: \" + width + \"px;' class='verror' data-cy='errormessage'><span class='rred'>Error while saving:<br /> \" + ret.Emsg + \"</span><br/></div>\");\n" +
                    "            return false;\n" +
                    "        } else {\n" +
                    "            customfieldsshown = ret.AddedRows[0][0];\n" +
                    "            $('#showncustomfields span').html(customfieldsshown == '' ? '0' : customfieldsshown.split('|').length);\n" +
                    "            if($('#executefilters').attr('disabled') === 'disabled') {\n" +
                    "                $('#executefilters').removeAttr('disabled');\n" +
                    "                $('#executefilters').effect('highlight', 1000);\n" +
                    "            }\n" +
                    "            $('#clearfilters').removeAttr('disabled');\n" +
                    "            $('#addcustomfilter').attr('disabled', 'disabled');\n" +
                    "            $('#executefilters').trigger('click');\n" +
                    "        }\n" +
                    "    });\n" +
                    "});\n" +
                    "    \n" +
                    "function showMessage(message, type) {\n" +
                    "    var messageBlock = $(\"#errorMessage\");\n" +
                    "    messageBlock.css('width', ($(window).width() - $('#hdMenuLeft').width() - 21) + 'px');\n" +
                    "    if(type == \"error\") {\n" +
                    "        messageBlock.css(\"color\",\"tomato\");\n" +
                    "        messageBlock.css(\"background\",\"rgba(248, 205, 205, 1)\");\n" +
                    "    }else if(type == \"info\") {\n" +
                    "        messageBlock.css(\"color\",\"tomato\");\n" +
                    "        messageBlock.css(\"background\",\"tomato\");\n" +
                    "    }\n" +
                    "    messageBlock.html(message);\n" +
                    "    messageBlock.show(\"blind\", 500);\n" +
                    "    setTimeout(function() {\n" +
                    "        messageBlock.hide(\"blind\", 500);\n" +
                    "    }, 5000);\n" +
                    "}\n" +
                    "\n" +
                    "// function which loads tickets in the table\n" +
                    "function getTickets(samepage) {\n" +
                    "    clearTimeout(window.t);\n" +
                    "\n" +
                    "    if (!gettingtickets && deletingtickets != 1) {\n" +
                    "        gettingtickets = true;\n" +
                    "        $('#hdMenuLeft *').prop('disabled', true);\n" +
                    "        if (!samepage) window.currentpage = 1;\n" +
                    "        $(\"#ticketstable\").html('');\n" +
                    "        $('#selectalltickets').prop('checked', false);\n" +
                    "        $.ajaxSetup(({ cache: false }));\n" +
                    "        ShowLoading();\n" +
                    "        lastupdate = new Date();\n" +
                    "        $('#ticketdescription').addClass('hide');\n" +
                    "        filteredOptions = getFilteredOptions();\n" +
                    "\n" +
                    "\n" +
                    "        $.post('");

			// getTickets returns at once while a load is running or a delete is pending. Otherwise
			// it takes the gettingtickets lock, disables the left menu, goes back to page 1 unless
			// samepage is true, clears the table, marks lastupdate, and stores the
			// getFilteredOptions result in filteredOptions, which tryUpdate reuses.
			@__w.Write(LS.General.PathPrefix());

            // An empty search uses alltickets, and any other search uses fullsearch. The first
            // AddedRows entry is the header and the rest are rows; fewer than 2 entries show an
            // empty message. Example: 120 matches, 50 per page, page 2 with 50 rows reads
            // (51-100/120), next stays on since 120 > 100, and 3 pages are offered. A single page
            // shows a plain number instead of a list. Quoted phrases are highlighted whole, so foo
            // "bar baz" highlights foo and bar baz.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=' + (filteredOptions['search'] == '' ? 'alltickets' : 'fullsearch') + '&page=' + window.currentpage + '&top=' + $('#ticketsperpage').val() + '&sort=' + $('#sortcolumn').val() + '&order=' + $('#sortorder').attr('data-sortorder') + '&fid=' + filtertabid + '&isnew=1', filteredOptions, function(data) {\n" +
                    "            data = JSON.parse(data);\n" +
                    "            if (!data.Error || data.ErrorType == 'known') {\n" +
                    "                var ticketstable = $(\"#ticketstable\");\n" +
                    "                var buffer = \"\";\n" +
                    "                $.each(data.AddedRows, function(key, val) {\n" +
                    "                    if(buffer.length === 0) buffer += '<thead>' + val + '<\\/thead><tbody>';\n" +
                    "                    else buffer += val;\n" +
                    "                });\n" +
                    "                buffer == '<\\/tbody>';\n" +
                    "                      \n" +
                    "                if (data.AddedRows.length < 2) {\n" +
                    "                    buffer = '<tr id=\"nothingtodisplaytr\"><td><p style=\"color: red;\">' + (data.Error ? data.Emsg.split(',')[0] : '");

			// Text with the NONE option, placed directly inside the script string that builds the
			// empty-table row.
			@__w.Write(LS.Tr.Do("Nothing to display.",  LS.Tr.TranslationEncoding.NONE));

            // With no header row drawn, #fakeheader is hidden.
            @__w.Write("') + '<\\/p><\\/td><\\/tr>';\n" +
                    "                    ticketstable.append(buffer);\n" +
                    "                    $('#fakeheader').hide();\n" +
                    "                }\n" +
                    "                else {\n" +
                    "                    ticketstable.append(buffer);\n" +
                    "                    if(HIGHLIGHT == '1' && filteredOptions.search != \"\")\n" +
                    "                    {\n" +
                    "                        $('#ticketstable').removeHighlight();\n" +
                    "                        if(filteredOptions.search.indexOf('\"') != -1) {\n" +
                    "                            var searchsplits = filteredOptions.search.match( /(?:[^\\s\"]+|\"[^\"]*\")+/g );\n" +
                    "                            for (var j = 0; j < searchsplits.length; j++)\n" +
                    "                            {\n" +
                    "                                $('#ticketstable').highlight(searchsplits[j].replace( /\\\"/g , ''));\n" +
                    "                            }\n" +
                    "                        }\n" +
                    "                        else $('#ticketstable').highlight(filteredOptions.search);\n" +
                    "                    }\n" +
                    "                }\n" +
                    "\n" +
                    "                if (!data.Error) {\n" +
                    "                    if (window.currentpage == 1) $('#prevtickets').addClass('disabled');\n" +
                    "                    else $('#prevtickets').removeClass('disabled');\n" +
                    "                    if (data.Emsg.split(',')[0] > (window.currentpage * $('#ticketsperpage').val())) $('#nexttickets').removeClass('disabled');\n" +
                    "                    else $('#nexttickets').addClass('disabled');\n" +
                    "                    $('#ticketsshown').html('(' + ((window.currentpage - 1) * $('#ticketsperpage').val() + 1) + '-' + ((window.currentpage - 1) * $('#ticketsperpage').val() + $('#ticketstable > tbody > tr').length) + '/' + data.Emsg.split(',')[0] + ')');\n" +
                    "                    var pageselect = '<select id=\"pageselect\">';\n" +
                    "                    for (var i = 1; i <= Math.ceil(data.Emsg.split(',')[0] / $('#ticketsperpage').val()); i++) {\n" +
                    "                        pageselect += '<option value=\"' + i + '\"' + (window.currentpage == i ? 'selected=\"selected\"' : '') + '>' + i + \"</option>\";\n" +
                    "                    }\n" +
                    "                    var selcomp = Math.ceil(data.Emsg.split(',')[0] / $('#ticketsperpage').val());\n" +
                    "                    $('#pagetickets').html((selcomp - 1 < 1 ? selcomp : (pageselect + '</select>')) + '&nbsp;/&nbsp;' + Math.ceil(data.Emsg.split(',')[0] / $('#ticketsperpage').val()));\n" +
                    "\n" +
                    "                    $('#ticketstable').attr('data-amount', data.Emsg.split(',')[0]);\n" +
                    "                            \n" +
                    "                    $('.selectedtab .otherfilteramount').html(' (' + data.Emsg.split(',')[0] + ')');\n" +
                    "                }\n" +
                    "\n" +
                    "                $.post('");

			@__w.Write(LS.General.PathPrefix());

            // After the rows arrive, refreshsessionfilter posts the same options. Its reply gives
            // the filter id and name, which set the title, the document title with the count, and
            // the favicon: ids above -2 use book-open-bookmark.png and others use bookmark.png.
            @__w.Write("helpdesk/HelpdeskActions2.aspx?action=refreshsessionfilter&page=' + window.currentpage + '&top=' + $('#ticketsperpage').val() + '&sort=' + $('#sortcolumn').val() + '&order=' + $('#sortorder').attr('data-sortorder') + '&fid=' + filtertabid, filteredOptions, function(sfdata) {\n" +
                    "                    sfdata = JSON.parse(sfdata);\n" +
                    "                    if(!sfdata.Error){\n" +
                    "                        displayFilter(sfdata.AddedRows[0][0]);\n" +
                    "                        document.title = sfdata.AddedRows[0][1] + ' (' + data.Emsg.split(',')[0] + ')';\n" +
                    "                        var img = (sfdata.AddedRows[0][0] > -2 ? \"book-open-\" : \"\") + 'bookmark.png';\n" +
                    "                        setTicketsFavicon(img);\n" +
                    "                        ");
			// When LS.User.Current().IsAgent() is false, the server writes an override that makes
			// the tab icon layers-stack.png.
			if (!LS.User.Current().IsAgent()) {

            @__w.Write("img = \"layers-stack.png\";");

			}

            @__w.Write("\n" +
                    "                        $('.selectedtab a:first-child').html('<img width=\"16\" height=\"16\" align=\"absbottom\" alt=\"\" src=\"");

			@__w.Write(LS.General.PathPrefix());

            @__w.Write("images/' + img + '\">' + sfdata.AddedRows[0][1] + '&nbsp;<span class=\"otherfilteramount\">(' + $('#ticketstable').attr('data-amount') + ')</span>');\n" +
                    "                        ");
			// In the same case, the title is set to the fixed 'My tickets' text.
			if (!LS.User.Current().IsAgent()) {

            @__w.Write("$('#ticketstitle').html('");

			@__w.Write(LS.Tr.Do("My tickets", LS.Tr.TranslationEncoding.HTML));

            @__w.Write("');\n" +
                    "                        $('#ticketstitle').attr('title', '");

			@__w.Write(LS.Tr.Do("My tickets", LS.Tr.TranslationEncoding.HTML));

            @__w.Write("');");

			}

            // Save-filter is re-enabled unless a sort change cleared enablefilter, and
            // enablefilter is reset in both cases. The overlay hides here when the filter refresh
            // succeeds.
            @__w.Write("\n" +
                    "                        if(enablefilter) $('#addcustomfilter').removeAttr('disabled');\n" +
                    "                        enablefilter = true;\n" +
                    "                        HideLoading();\n" +
                    "                        \n" +
                    "                        $(window).trigger('resize');\n" +
                    "                    }else{\n" +
                    "                        CustomAlert(\"");

			@__w.Write(LS.Tr.Do("Something went wrong while refreshing your filter",  LS.Tr.TranslationEncoding.HTML));

            // setFakeHeader waits 100 ms, restarting the wait on each call. It then clones the
            // table head, copies each column's width, and appends the clone as #fakeheader just
            // above #hdcontent, hidden until the scroll handler shows it at left 216 minus the
            // horizontal scroll.
            @__w.Write(".\", 'Error', 'error');\n" +
                    "                    }\n" +
                    "                    \n" +
                    "                    setFakeHeader();\n" +
                    "                });\n" +
                    "            }\n" +
                    "\n" +
                    "            if (data.Error) {\n" +
                    "                CustomAlert(data.ErrorType === 'known' ? data.Emsg.split(',')[0] : '");

			// Known errors show the first comma-separated part of Emsg; other errors show this
			// generic text.
			@__w.Write(LS.Tr.Do("An error occurred while getting the data from the database", LS.Tr.TranslationEncoding.HTML));

            // Whatever the outcome, the menu is re-enabled, a poll is scheduled 60 seconds out,
            // tooltips are bound and the lock is released. All of this happens in the first reply,
            // before refreshsessionfilter answers.
            @__w.Write(".', '', 'error');\n" +
                    "                HideLoading();\n" +
                    "            }\n" +
                    "                    \n" +
                    "            isfilter = true;\n" +
                    "            $('#newtabdiv').remove();\n" +
                    "            $('#sortbtn').removeAttr('disabled');\n" +
                    "            $('#ticketsperpage').removeAttr('disabled');\n" +
                    "            $('#sortorder').css('visibility', 'visible');\n" +
                    "\n" +
                    "            $('#hdMenuLeft *').prop('disabled', false);\n" +
                    "\n" +
                    "            window.t = setTimeout(tryUpdate, 60000);\n" +
                    "            $(\".tooltip\").tooltip();\n" +
                    "\n" +
                    "            gettingtickets = false;\n" +
                    "            $(\"#ticketdescription\").addClass(\"hide\");\n" +
                    "        });\n" +
                    "    }\n" +
                    "}\n" +
                    "\n" +
                    "function tryUpdate() {\n" +
                    "\n" +
                    "    if(filteredOptions.search != '') {\n" +
                    "        $('#executefilters').removeAttr('disabled');\n" +
                    "        clearTimeout(window.t);\n" +
                    "        window.t = setTimeout(tryUpdate, 60000);\n" +
                    "    }\n" +
                    "    else if(isfilter && pageloaded && !ticketupdating && !gettingtickets && window.isActive && ($('#ticketactionslist').length == 0 || $('#ticketactionslist').css('display') == 'none')) {\n" +
                    "        ticketupdating = true;\n" +
                    "        var currenttickets = '';\n" +
                    "        $('#ticketstable tr').each(function() {\n" +
                    "            if(currenttickets != '') currenttickets += ',';\n" +
                    "            currenttickets += $(this).attr('data-id');\n" +
                    "        });\n" +
                    "        filteredOptions[\"currenttickets\"] = currenttickets;\n" +
                    "        filteredOptions[\"lastupdated\"] = JSON.parse(JSON.stringify(lastupdate));\n" +
                    "        $.post('");

			@__w.Write(LS.General.PathPrefix());

            // tryUpdate skips polling while a search is active and only re-enables Execute.
            // Otherwise it polls when a filter is loaded, pageloaded is true, no poll or load is
            // running, the tab is active and the action menu is closed. It refreshes
            // currenttickets and lastupdated in filteredOptions before posting. Each returned
            // entry is [row HTML, id, previous row id]: the old row is removed and the new one
            // goes on top when the previous id is '0', or after that row otherwise, keeping its
            // checkbox state.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=lastupdatedtickets&page=' + window.currentpage + '&top=' + $('#ticketsperpage').val() + '&sort=' + $('#sortcolumn').val() + '&order=' + $('#sortorder').attr('data-sortorder') + '&fid=' + filtertabid, filteredOptions, function(data) {\n" +
                    "            data = JSON.parse(data);\n" +
                    "            if (!data.Error && !gettingtickets) {\n" +
                    "                $.each(data.AddedRows, function(key, val) {\n" +
                    "                    var chkd = false;\n" +
                    "                    if ($('#ticketstable tr[data-id=\"' + val[1] + '\"]') != undefined) {\n" +
                    "                        chkd = $('#ticketstable tr[data-id=\"' + val[1] + '\"] .checkticket').prop('checked');\n" +
                    "                        $('#ticketstable tr[data-id=\"' + val[1] + '\"]').remove();\n" +
                    "                    }\n" +
                    "\n" +
                    "                    if (val[2] == '0') $('#ticketstable > tbody').prepend(val[0]);\n" +
                    "                    else $('#ticketstable tr[data-id=\"' + val[2] + '\"]').after(val[0]);\n" +
                    "\n" +
                    "                    $('#ticketstable tr[data-id=\"' + val[1] + '\"] .checkticket').prop('checked', chkd);\n" +
                    "                    $('#ticketstable tr[data-id=\"' + val[1] + '\"]').effect('highlight', 1500);\n" +
                    "                });\n" +
                    "\n" +
                    "                var remove = data.ErrorType.split(',');\n" +
                    "                for (var i = 0; i < remove.length; i++) {\n" +
                    "                    $('#ticketstable tr[data-id=\"' + remove[i] + '\"]').remove();\n" +
                    "                }\n" +
                    "                        \n" +
                    "                if ($('.selectedtab a:first-child .otherfilteramount').length == 0) {\n" +
                    "                    $('.selectedtab a:first-child').append('<span class=\"otherfilteramount\"> (' + parseInt(data.Emsg.split(',')[0]) + ')</span>');\n" +
                    "                }\n" +
                    "                else {\n" +
                    "                    $('.selectedtab a:first-child .otherfilteramount').html('(' + parseInt(data.Emsg.split(',')[0]) + ')');\n" +
                    "                }\n" +
                    "                var clo = $('.selectedtab a').clone();\n" +
                    "                clo.find('img').remove();\n" +
                    "                document.title = $(\"<div/>\").html(clo.html().replace(/&nbsp;/g, '')).text();\n" +
                    "\n" +
                    "                $('#ticketstable #nothingtodisplaytr').remove();\n" +
                    "                if ($('#ticketstable tr').length == 0) $('#ticketstable tbody').append('<tr id=\"nothingtodisplaytr\"><td><p style=\"color: red;\">");

			// ErrorType in this reply holds comma-separated ids of rows that left the list, and
			// those rows are removed above. If the table ends up empty, it gets the placeholder
			// row.
			@__w.Write(LS.Tr.Do("Nothing to display.",  LS.Tr.TranslationEncoding.NONE));

            // lastupdate moves forward only after a successful poll, so a failed poll asks for the
            // same interval again. The next poll is scheduled 60 seconds out and ticketupdating is
            // released whether or not the reply succeeded.
            @__w.Write("<\\/p><\\/td><\\/tr>');\n" +
                    "\n" +
                    "                $('#ticketsshown').html('(' + ((window.currentpage - 1) * $('#ticketsperpage').val() + 1) + '-' + ((window.currentpage - 1) * $('#ticketsperpage').val() + $('#ticketstable > tbody > tr').length) + '/' + data.Emsg.split(',')[0] + ')');\n" +
                    "                if(HIGHLIGHT)\n" +
                    "                {\n" +
                    "                    if(filteredOptions.search != \"\")\n" +
                    "                    {\n" +
                    "                        $('#ticketstable').removeHighlight();\n" +
                    "                        if(filteredOptions.search.indexOf('\"') != -1) {\n" +
                    "                            var searchsplits = filteredOptions.search.match( /(?:[^\\s\"]+|\"[^\"]*\")+/g );\n" +
                    "                            for (var j = 0; j < searchsplits.length; j++)\n" +
                    "                            {\n" +
                    "                                $('#ticketstable').highlight(searchsplits[j].replace( /\\\"/g , ''));\n" +
                    "                            }\n" +
                    "                        }\n" +
                    "                        else $('#ticketstable').highlight(filteredOptions.search);\n" +
                    "                    }\n" +
                    "                }\n" +
                    "                \n" +
                    "                setFakeHeader();\n" +
                    "\n" +
                    "                $(\".tooltip\").tooltip();\n" +
                    "                lastupdate = new Date();\n" +
                    "            }\n" +
                    "            clearTimeout(window.t);\n" +
                    "            window.t = setTimeout(tryUpdate, 60000);\n" +
                    "            ticketupdating = false;\n" +
                    "        });\n" +
                    "    }\n" +
                    "    else {\n" +
                    "        clearTimeout(window.t);\n" +
                    "        window.t = setTimeout(tryUpdate, 60000);\n" +
                    "    }\n" +
                    "}\n" +
                    "\n" +
                    "$(document).on('click', '#delcustomfilter', function(e) {\n" +
                    "    e.preventDefault();\n" +
                    "    e.stopPropagation();\n" +
                    "    CustomConfirmdialog(htmlEncode('");

			@__w.Write(LS.Tr.Do("Are you sure you want to delete this filter", LS.Tr.TranslationEncoding.HTML));

            // Deleting the current filter sends its id and filtertabid, and on success the browser
            // loads Tickets.aspx without parameters.
            @__w.Write("?'), function(data) {\n" +
                    "        if (data) {\n" +
                    "            $.post('");

			@__w.Write(LS.General.PathPrefix());

            @__w.Write("helpdesk/HelpdeskActions2.aspx?action=delcustomticketfilter&id=' + $('#ticketstitle').attr('data-id') + '&fid=' + filtertabid, '', function (data) {\n" +
                    "                data = JSON.parse(data);\n" +
                    "                if(data.Error) {\n" +
                    "                    CustomAlert(data.Emsg, 'Error', 'error');\n" +
                    "                }\n" +
                    "                else {\n" +
                    "                    window.location = '");

			@__w.Write(LS.General.PathPrefix());

            // Hovering an asset cell swaps the short list for the full .ticketassetslist2. On
            // leaving, a 100 ms delay checks data-mover, which the full list sets to '1' while the
            // pointer is over it, so moving from the cell into the popup keeps it open.
            @__w.Write("helpdesk/Tickets.aspx';\n" +
                    "                }\n" +
                    "            });\n" +
                    "        }\n" +
                    "        else return false;\n" +
                    "    });\n" +
                    "});\n" +
                    "\n" +
                    "$(document).on('mouseover', '.ticketassets', function() {\n" +
                    "    $('.ticketassetslist2').hide();\n" +
                    "    $('.ticketassetslist').css('visibility', 'visible');\n" +
                    "    if($(this).find('.ticketassetslist2').html() != undefined) {\n" +
                    "        $(this).find('.ticketassetslist2').show();\n" +
                    "        $(this).find('.ticketassetslist').css('visibility', 'hidden');\n" +
                    "    }\n" +
                    "});\n" +
                    "$(document).on('mouseout', '.ticketassets', function() {\n" +
                    "    if($(this).find('.ticketassetslist2').html() != undefined ) {\n" +
                    "        assetshover = $(this);\n" +
                    "        setTimeout(function() {\n" +
                    "            if(assetshover.find('.ticketassetslist2').attr('data-mover') != '1') {\n" +
                    "                assetshover.find('.ticketassetslist2').hide();\n" +
                    "                assetshover.find('.ticketassetslist').css('visibility', 'visible');\n" +
                    "            }\n" +
                    "        }, 100);\n" +
                    "    }\n" +
                    "});\n" +
                    "$(document).on('mouseover', '.ticketassetslist2', function() {\n" +
                    "    $(this).attr('data-mover', '1');\n" +
                    "});\n" +
                    "$(document).on('mouseout', '.ticketassetslist2', function(e) {\n" +
                    "    $(this).attr('data-mover', '0');\n" +
                    "    assetshover = $(this).parent();\n" +
                    "    setTimeout(function() {\n" +
                    "        if(assetshover.find('.ticketassetslist2').attr('data-mover') != '1') {\n" +
                    "            assetshover.find('.ticketassetslist2').hide();\n" +
                    "            assetshover.find('.ticketassetslist').css('visibility', 'visible');\n" +
                    "        }\n" +
                    "    }, 100);\n" +
                    "});\n");

        }
        
        /// <summary>
        /// Runs the base setup first, then __BuildControlTree to register the render method, then
        /// adds the shared dependency list, then calls ValidateInput.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            // The list added here is the one computed once by the first constructor call.
            this.AddWrappedFileDependencies(ASP.js_tickets_js_aspx.@__fileDependencies);
            // ValidateInput turns on request validation, which runs when the Request collections
            // are read. The Request[...] reads during rendering can therefore throw
            // HttpRequestValidationException for input that validation rejects.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed value for this page type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1721383292;
        }
        
        /// <summary>
        /// Delegates to Page.ProcessRequest, which calls FrameworkInitialize and runs the page
        /// lifecycle through to the render method.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
