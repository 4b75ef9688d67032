/*
 * Builds the helpdesk start page as two content blocks that the master page
 * "~/helpdesk/helpdesk.master" places into its "helpdeskhead" and "helpdeskcontent" slots.
 * FrameworkInitialize builds the control tree on each request; the content itself is written by
 * render delegates rather than by child controls. Both blocks branch on
 * LS.User.Current().IsAgent(). Non-agents get a fixed dashboard of news, ticket links, ticket-type
 * counts and an optional knowledgebase panel. Agents get a drag-and-drop widget board driven by
 * script that calls WidgetHandler.ashx. Inherited members such as kbenabled, mytickets,
 * clienttickettypes, lastkb, NumberOfWidgets, tabID and Loadertext, plus Session["kbcategories"],
 * are only read at render time, so they must hold values by then.
 */
namespace ASP {
	using System;
	using System.Collections.Generic;
	using System.Data;


	/// <summary>
	/// Page handler for "~/helpdesk/Default.aspx". Implementing IRequiresSessionState gives it
	/// read/write session access, which the Session["kbcategories"] reads and SessionObjects
	/// lookups rely on.
	/// </summary>
	public class helpdesk_default_aspx : global::helpdesk_Default, System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState {

		/// <summary>
		/// Shared by all instances in the application domain. It stays false until the first
		/// constructor has built the dependency list, so later instances skip that work.
		/// </summary>
		private static bool @__initialized;

		/// <summary>
		/// Wrapped dependency object built once in the constructor and handed to
		/// AddWrappedFileDependencies in FrameworkInitialize on every request.
		/// </summary>
		private static object @__fileDependencies;

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public helpdesk_default_aspx() {
			string[] dependencies;
			((System.Web.UI.Page)(this)).AppRelativeVirtualPath = "~/helpdesk/Default.aspx";
			if ((helpdesk_default_aspx.@__initialized == false)) {
				// Six paths: the page markup, both master pages with their code files, and the
				// page's code file. Together they are the files this page is built from.
				dependencies = new string[6];
				dependencies[0] = "~/helpdesk/Default.aspx";
				dependencies[1] = "~/helpdesk/helpdesk.master";
				dependencies[2] = "~/helpdesk/helpdesk.master.cs";
				dependencies[3] = "~/main.master";
				dependencies[4] = "~/main.master.cs";
				dependencies[5] = "~/helpdesk/default.aspx.cs";
				// The wrapped result is stored in the static field, so every later request reuses
				// this one object instead of wrapping the array again.
				helpdesk_default_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
				// The flag is set only after the dependency field is filled, so an instance that
				// sees true also finds __fileDependencies already assigned.
				helpdesk_default_aspx.@__initialized = true;
			}
		}

		// Helper methods for building content templates

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
			// No child controls are added to the head placeholder; the render delegate writes the
			// whole head block directly on each render.
			@__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
		}
		/// <summary>
		/// Writes the favicon link and page title, then one of two blocks. Non-agents get dashboard
		/// CSS plus the knowledgebase search script. Agents get versioned script includes, layout
		/// CSS and the widget-board script.
		/// </summary>
		private void @__RenderContent1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
			__w.Write("\n    <link rel=\"shortcut icon\" href=\"");
			__w.Write(LS.General.PathPrefix());
			__w.Write("images/widget.png\" type=\"image/png\" />\n    <title>");
			__w.Write(LS.Tr.Do("Dashboard", LS.Tr.TranslationEncoding.Html, new object[0]));
			__w.Write("</title>\n    ");
			if (!LS.User.Current().IsAgent()) { 
				__w.Write("\n        <style type=\"text/css\">\n            \n            #ticketsummary\n            {\n                border: solid 1px lightgrey; \n                box-shadow: 5px 5px 10px #DDDDDD; \n                border-radius: 4px;\n                float: left;\n                margin-right: 30px;\n            }\n            #news \n            {\n                width: 1000px;\n                margin: auto;\n                background-color: #ffffff;\n                border: 1px solid #ccc;\n                border-radius: 10px;\n                box-shadow: 1px 1px 1px #eee;\n                margin-top: ");
				// The news box sits below the menu, so its top margin is the menu height plus 49.
				// For example, a menu height of 30 gives "margin-top: 79px". HtmlEncode of the
				// integer sum yields just its digits.
				__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetMenuHeight() + 49));
				__w.Write("px;\n            }\n            #news > p {\n                background-color: #edf1f7;\n                background-image: linear-gradient(to bottom, #ffffff, #eef1f7);\n                border-top-left-radius: 10px;\n                border-top-right-radius: 10px;\n            }\n            #ticketsummary \n            {\n                margin-bottom: 15px;   \n            }\n            #news > div, #ticketsummary > div\n            {\n                max-height: 200px;\n                overflow-y: auto;\n                overflow-x: hidden;   \n            }\n            \n            #news > p, #ticketsummary > p\n            {\n                border-bottom: 1px solid #D3D3D3;\n                font-size: 13px;\n                font-weight: bold;\n                margin: 0;\n                padding: 5px;\n            }\n            \n            #news table\n            {\n                margin-left: 10px;   \n            }\n            #ticketsummary table \n            {\n                width: 100%;   \n            }\n            #ticketsummarytbl1 a \n            {\n                color: black; \n            }\n            #ticketsummary table a > span:first-child\n            {\n                padding-top: 5px;\n                padding-bottom: 10px;\n                width: 140px;\n            }\n            #ticketsummarytbl1 a:hover\n            {\n                background-color: whitesmoke;   \n            }\n            #news table tbody tr td:first-child img, #ticketsummary table tbody tr td:first-child img\n            {\n                margin-right: 6px;\n            }\n            #news table tbody tr > td\n            {\n                padding-top: 5px;\n                padding-bottom: 10px;\n            }\n            #defnewtick \n            {\n                float: left;\n                width: 145px;\n            }\n            #defnewtick a\n            {\n                margin-left: 20px; \n                width: 85px;\n            }\n            #ticketsummary a:hover\n            {\n                text-decoration: none;\n                -webkit-user-select: none;\n                -khtml-user-select: none;\n                -moz-user-select: none;\n                -o-user-select: none;\n                user-select: none;\n            }\n            #fastactionsbar \n            {\n                height: 10px;\n                box-shadow: none;\n                border-bottom: none;\n            }\n            #hdcontent \n            {\n                margin-left: auto;\n                width: 100%;\n                margin-top: 0px;\n            }\n            #hdclientmain > div {\n                border: solid 1px #ccc;\n                border-radius: 10px;\n                box-shadow: 1px 1px 1px #cfeeee;\n                ");
				// Three panels fit when the knowledgebase is on and the session holds at least one
				// kb category, so each panel is 300px wide. Otherwise two panels of 473px. Because
				// && short-circuits, Session["kbcategories"] is only cast when kbenabled is true,
				// and then it must hold a Dictionary<int, bool>.
				if(kbenabled && ((Dictionary<int, bool>)Session["kbcategories"]).Count > 0) { 
					__w.Write("\n                    width: 300px;\n                ");
				}
				else { 
					__w.Write("\n                     width: 473px;      \n                ");
				} 
				__w.Write("\n                height: 370px;\n                float: left;\n                background-color: #EDF1F7;\n                background-image: linear-gradient(to bottom, #FFFFFF, #EEF1F7);\n            }\n\n            #hdclientmain > div > img {\n                float: left;\n                margin-top: 10px;\n            }\n            #hdclientmain > div > span {\n                float: left;\n                margin-left: 10px;\n                margin-top: 33px;\n                font-size: 18px;\n            }\n            #hdclientmain span {\n                font-weight: bold;\n            }\n            #hdclientmain > div .devider {\n                margin-left: 15px;\n                ");
				// Uses the same condition as the panel width above, so the divider widths (270px
				// or 420px) switch together with the panel widths.
				if(kbenabled && ((Dictionary<int, bool>)Session["kbcategories"]).Count > 0) { 
					__w.Write("\n                    width: 270px;\n                ");
				}
				else { 
					__w.Write("\n                     width: 420px;      \n                ");
				} 
				// The script caps the news list at window height minus 200 when #hdcontent is
				// wider than 1660px, otherwise at 300px, and reapplies this once on ready. A
				// search needs at least three characters. Shorter input shows the error label for
				// five seconds. Longer input is HTML-escaped through a detached div, URI-encoded,
				// posted as "search", and on success the browser moves to the knowledgebase result
				// page.
				__w.Write("\n                margin-top: 15px;\n                margin-bottom: 15px;\n                border-top: solid 1px #ddd;\n            }\n            #hdclientmain > div table {\n                list-style: none;\n                font-size: 15px;\n                margin-bottom: 15px;\n                margin-left: 30px;\n            }\n            #hdclientmain > div table tr {\n                margin-bottom: 10px;\n            }\n            #hdclientmain > div table a, #hdclientmain > div table {\n                color: #555555;\n            }\n        </style>\n        <script type=\"text/javascript\">\n            $(window).resize(function () {\n                if ($('#hdcontent').width() > 1660) {\n                    $('#news > div').css({ 'max-height': $(window).height() - 200 + 'px' });    \n                }\n                else {\n                    $('#news > div').css({ 'max-height': '300px' });\n                }\n            });\n            $(document).ready(function () {\n                $(window).trigger('resize');\n            });\n\n            $(document).on('click', '#kbsearchbtnmain', function (e) {\n                e.preventDefault();\n                doSearch();\n            });\n\n            $(document).on('keypress', '#kbsearchmain', function(e) {\n                if (e.which == 13) {\n                    e.preventDefault();\n                    doSearch();\n                }\n            });\n        \n            function doSearch() {\n                if($('#kbsearchmain').val().length < 3) {\n                    $('#kbsearcherrmain').text('");
				// The JavaScript encoding mode is chosen because this text lands inside a
				// single-quoted script string. The same text in the visible label further down
				// uses Html mode.
				__w.Write(LS.Tr.Do("Too short", LS.Tr.TranslationEncoding.JavaScript, new object[0]));
				__w.Write("!');\n                    $('#kbsearcherrmain').css('visibility', '');\n                    $('#kbsearcherrmain').fadeOut(5000, function () {$('#kbsearcherrmain').css('display', ''); $('#kbsearcherrmain').css('visibility', 'hidden');});\n                }\n                else {\n                    $.post('");
				__w.Write(LS.General.PathPrefix());
				// The redirect runs only from the post's done callback, so the search value is
				// stored before the result page loads. On failure the response text goes to
				// CustomAlert instead.
				__w.Write("Knowledgebase/KnowledgebasePageActions.aspx?action=setkbsearch\', \n                    {\n                        search: encodeURIComponent($(\'<div/>\').text($(\'#kbsearchmain\').val()).html())\n                    }).done( function(msg) { \n                        window.location = \'");
				__w.Write(LS.General.PathPrefix());
				__w.Write("Knowledgebase/Default.aspx?srch=1\';\n                    }).fail( function(xhr, textStatus, errorThrown) {\n                        CustomAlert(xhr.responseText, \'Error\', \'error\');\n                    });\n                }\n            }\n        </script>\n    ");
			}
			else { 
				// Each agent script URL gets GetWebversion(false) appended as a query string. This
				// gives a new URL whenever that value changes.
				__w.Write("\n        <script src=\"");
				__w.Write(LS.General.PathPrefix());
				__w.Write("js/jquery.textarea-expander.js?");
				__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
				__w.Write("\" type=\"text/javascript\"></script> \n        <script type=\"text/javascript\" src=\"");
				__w.Write(LS.General.PathPrefix());
				__w.Write("js/sorttable.js?");
				__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
				__w.Write("\"></script>\n        <script type=\"text/javascript\" src=\"");
				__w.Write(LS.General.PathPrefix());
				__w.Write("js/xml2json.js?");
				__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
				__w.Write("\"></script>\n        <script type=\"text/javascript\" src=\"");
				__w.Write(LS.General.PathPrefix());
				__w.Write("js/ConfigTable.js.aspx?");
				__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
				__w.Write("\"></script>\n        <script type=\"text/javascript\" src=\"");
				__w.Write(LS.General.PathPrefix());
				__w.Write("js/JSON2.js?");
				__w.Write(LS.General.GetWebversion(false));
				// widCount starts at NumberOfWidgets and is adjusted on the client as widgets are
				// added or deleted. A count of zero or less makes the page header with the widget
				// catalogue visible.
				__w.Write("\"  language=\"javascript\"></script>\n\n        <style type=\"text/css\">\n            #hdcontent \n            {\n                margin-left: 0px;\n                width: 100%;\n            }\n            .menubar \n            {\n                height: 22px;   \n            }\n            #fastactionsbar \n            {\n                position: fixed;\n                height: 26px;\n            }\n        </style>\n        <script type=\"text/javascript\">\n            var widCount = ");
				__w.Write(NumberOfWidgets);
				__w.Write(";\n            var widgetLoadedCount = 0;\n            $.ajaxSetup({ cache: false });\n        \n            $(document).ready(function() {\n                window.WidgetIntervals = new Object();\n\n                //TODO: improve, no querystring\n               ");
				// The template change handler below saves the choice and reloads this page with
				// "?save=1". The page then clicks #addc on load, which toggles the page header and
				// changes #fastactionsbar's shadow.
				if (Request.QueryString["save"] == "1") { 
					__w.Write("$(\'#addc\').trigger(\'click\');");
				}
				__w.Write("\n                $(\".templatelist input\").on(\"change\", function(event) {\n                    event.preventDefault();\n                    $.post(\"");
				__w.Write(LS.General.PathPrefix());
				__w.Write("usersettings.aspx?action=savetemplate&tabID=");
				// tabID identifies which tab the template is saved for; the same value is sent
				// with GetWidgets further down.
				__w.Write(tabID);
				__w.Write("&template=\"+$(this).val(), \"\", function(data) {\n\n                        window.togglehead = true;\n                        window.location =\"");
				__w.Write(LS.General.PathPrefix());
				// When a sortable drag stops, an item containing .widgetLnk is a catalogue entry
				// from listDiv and is treated as a new widget. Its xml:lang holds the ControlID
				// bound into the catalogue markup. The item is swapped for an "Adding widget"
				// placeholder and GetWidgets is posted for the target column. Any other item is an
				// existing widget being moved.
				__w.Write("helpdesk/default.aspx?save=1\";\n                    });\n                });\n                \n                $(\'#fastactionsbar\').append($(\'.pageHeader\'));\n                \n                if(widCount == 0) {\n                    ShowPageHeader(true);\n                    $(\'#fastactionsbar\').css(\'box-shadow\', \'none\');\n                }\n\n                $(\".deleteTab\").on(\"click\", function(event) {\n                    event.preventDefault();\n                });\n\n                $(\'.column\').sortable({\n                    connectWith: \'.column\',\n                    handle: \'.arrow-4\',\n                    cursor: \'move\',\n                   // cursorAt: {top: 0, right: 0},\n                    tolerance: \'pointer\',\n                    placeholder: \'placeholder\',\n                    forcePlaceholderSize: true,\n                    opacity: 0.8,\n                    stop: function(event, ui) {\n                        //Add new widget from drag\n                    \n                        var divID = $(ui.item).parent().attr(\"id\");\n                        if ($(ui.item).has(\'.widgetLnk\').length > 0) {\n\n                            widCount++; //add Widget to counter\n                            var id = $(ui.item).attr(\'xml:lang\');\n                            $(ui.item).replaceWith(\"<div class=\'ui-widget msg\'><div class=\'ui-state-highlight ui-corner-all\' style=\'padding: 0pt 0.7em; margin-top: 20px;\'> <p><span class=\'ui-icon ui-icon-info\' style=\'float: left; margin-right: 0.3em;\'><\\/span><strong>Adding widget<\\/strong> ...<\\/p><\\/div><\\/div>\");\n                        \n                            jQuery.post(\'");
				__w.Write(LS.General.PathPrefix());
				__w.Write("WidgetHandler.ashx\', { MethodName: \'GetWidgets\', ID: id, column: $(this).attr(\"xml:lang\"), tabID: \"");
				__w.Write(tabID);
				// The GetWidgets reply is split on '|'. txt[0] is the new widget id, txt[1] its
				// title, txt[2] an icon path, txt[3] 'true' when an edit button is allowed, and
				// txt[4] the URL its content loads from. For the icon, take PathPrefix "/app/":
				// "/app/i/x.png" becomes "/" + "app/i/x.png", while "i/x.png" becomes
				// "/app/i/x.png".
				__w.Write("\", _: $.now() }, function(data) {\n\n                               if (data != \"error\") {\n                                    var txt = data.split(\'|\');\n                                    if (txt[3] == \'true\') { //check on edit-capabilities\n                                        $(\'.msg\').replaceWith($(\"<div class=\'dragbox drbox\' xml:lang=\'\" + txt[0] + \"\' id=DragControl\" + txt[0] + \"><div class=\'box_top\' style=\'padding-left:4px;\'> <div><img id=\'WIcon\" + txt[0] + \"\' src=\'\" + (\"");
				__w.Write(LS.General.PathPrefix());
				__w.Write("\" == txt[2].substring(0, \"");
				__w.Write(LS.General.PathPrefix());
				__w.Write("\".length) ? \"/\" : \"");
				__w.Write(LS.General.PathPrefix());
				__w.Write("\") + (txt[2][0] == \'/\' ? txt[2].substring(1) : txt[2]) + \"\' height=\'16\' width=\'16\'\\/><\\/div><span id=\'WTitle\" + txt[0] + \"\'> \" + txt[1] + \" <\\/span><img class=\'DeleteWidget\' src=\'");
				__w.Write(LS.General.PathPrefix());
				__w.Write("images/close.png\'  height=\'16\' width=\'16\' title=\'");
				// The text is first Html-encoded by LS.Tr.Do, then JavaScript-string-encoded,
				// because it sits in an HTML title attribute inside a double-quoted script string.
				__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(LS.Tr.Do("Delete", LS.Tr.TranslationEncoding.Html, new object[0])));
				__w.Write("\' onclick=\'DeleteWidget(this)\'\\/><img class=\'arrow-4\' src=\'");
				__w.Write(LS.General.PathPrefix());
				__w.Write("images/move.png\' height=\'16\' width=\'16\' title=\'");
				__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(LS.Tr.Do("Move", LS.Tr.TranslationEncoding.Html, new object[0])));
				__w.Write("\'\\/><img class=\'editb\' src=\'");
				__w.Write(LS.General.PathPrefix());
				__w.Write("images/edit.png\' title=\'");
				__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(LS.Tr.Do("Edit", LS.Tr.TranslationEncoding.Html, new object[0])));
				__w.Write("\' onclick=\'EditWidget(this)\'\\/><\\/div><\\/div>\").append(\"<div id=\'drbox\" + txt[0] + \"\' class=\'box_main\'><div style=\'text-align:center\'><img src=\'");
				__w.Write(LS.General.PathPrefix());
				// When txt[3] is anything but 'true', the same box is built without the edit
				// image, so the widget cannot open its edit panel from the header.
				__w.Write("images/loading.gif\' width=\'32\' height=\'32\'\\/><\\/div><\\/div>\"));\n                                    } else {\n                                        $(\'.msg\').replaceWith($(\"<div class=\'dragbox drbox\' xml:lang=\'\" + txt[0] + \"\' id=DragControl\" + txt[0] + \"><div class=\'box_top\' style=\'padding-left:4px;\'> <div><img id=\'WIcon\" + txt[0] + \"\' src=\'\" + (\"");
				__w.Write(LS.General.PathPrefix());
				__w.Write("\" == txt[2].substring(0, \"");
				__w.Write(LS.General.PathPrefix());
				__w.Write("\".length) ? \"/\" : \"");
				__w.Write(LS.General.PathPrefix());
				__w.Write("\") + (txt[2][0] == \'/\' ? txt[2].substring(1) : txt[2]) + \"\' height=\'16\' width=\'16\'\\/><\\/div><span id=\'WTitle\" + txt[0] + \"\'> \" + txt[1] + \" <\\/span><img class=\'DeleteWidget\' src=\'");
				__w.Write(LS.General.PathPrefix());
				__w.Write("images/close.png\' height=\'16\' width=\'16\'  title=\'");
				__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(LS.Tr.Do("Delete", LS.Tr.TranslationEncoding.Html, new object[0])));
				__w.Write("\' onclick=\'DeleteWidget(this)\'\\/><img class=\'arrow-4\' src=\'");
				__w.Write(LS.General.PathPrefix());
				__w.Write("images/move.png\' height=\'16\' width=\'16\' title=\'");
				__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(LS.Tr.Do("Move", LS.Tr.TranslationEncoding.Html, new object[0])));
				__w.Write("\'\\/><\\/div><\\/div>\").append(\"<div id=\'drbox\" + txt[0] + \"\' class=\'box_main\'><div style=\'text-align:center\'><img src=\'");
				__w.Write(LS.General.PathPrefix());
				// After insertion, every dragbox in the drop column is re-sent with Sort using its
				// 1-based position (index + 1) and its column's xml:lang, so the stored order
				// matches the screen. The widget body is then fetched from txt[4] with
				// TabControlID and its edit panel opened at once. The reply "error" removes the
				// placeholder instead.
				__w.Write("images/loading.gif\' width=\'32\' height=\'32\'\\/><\\/div><\\/div>\"));\n                                    }\n                                    $(ui.draggable).addClass(\"drag\");\n\n                                   $(\'#\' + divID).each(function() {\n                                        jQuery(this).find(\'.dragbox\').each(function(index) {\n                                            jQuery.get(\'");
				__w.Write(LS.General.PathPrefix());
				// For a moved widget, report search widgets reload their lists and the moved box
				// gets a resize event. Only the destination column's boxes are re-sent with Sort,
				// again numbered from 1.
				__w.Write("WidgetHandler.ashx\', { MethodName: \'Sort\', ID: $(this).attr(\'xml:lang\'), row: index + 1, column: $(this).parent().attr(\'xml:lang\'), _: $.now() }, function(data) { \n                                        });\n\n                                        });\n\n                                    });\n                               \n                                    $.get(txt[4], { TabControlID: txt[0], _: $.now() }, function(data) {\n                                        $(\'#drbox\' + txt[0]).html(\"\");\n                                        $(\'#drbox\' + txt[0]).append(data);\n                                        EditWidget($(\'#drbox\' + txt[0]));//open edit\n                                    });\n\n                                } else {\n                                    alert(\'error in control\');\n                                    $(\'.msg\').replaceWith(\'\');\n                                }\n                            });\n\n                        } else {\n                        \n                            $(\'.searchReportWidget\').each(function() {\n                                getReports($(this).attr(\'rel\'));\n                            });\n\n \t\t\t\t\t\t    $(ui.item).trigger(\"resize\"); //trigger resize event drbox\n                            $(\'#\' + divID).each(function() {\n                                jQuery(this).find(\'.dragbox\').each(function(index) {\n                                    jQuery.get(\'");
				__w.Write(LS.General.PathPrefix());
				// Deleting asks for confirmation, then posts DeleteWidgets. The widget's refresh
				// timer in window.WidgetIntervals, keyed by its xml:lang id, is cleared and the
				// box removed only when the post answers. widCount drops right after the post is
				// sent, and at zero the header is shown again.
				__w.Write("WidgetHandler.ashx\', { MethodName: \'Sort\', ID: $(this).attr(\'xml:lang\'), row: index + 1, column: $(this).parent().attr(\'xml:lang\'), _: $.now() }, function(data) {\n\n                                    });\n                                });\n\n                            });\n                        }\n                        /*Pass sortorder variable to server using ajax to save state*/\n                    }\n                });\n           \n                //makes the edit panel visible inside a widget when clicking on \"edit\" \n                  $(\'.editb\').click(function(event) {\n                    event.preventDefault();\n                    $(this).parents(\".dragbox:first\").find(\".editpanel\").toggle();\n                    $(this).parents(\'.dragbox\').find(\'.editpanel\').find(\'input\').first().focus();\n                });\n\n                $(\'.column\').bind(\'mousedown\', function(e) {\n                    e.stopPropagation();\n                });\n                $(\".drag\").draggable({\n                    distance:0,\n                    connectToSortable: \'.column, #menuheader ul li\',\n                    revert: \"false\",\n                    helper: \"clone\",\n                    appendTo: \"body\",\n                    cancel: \'.close, .minimize, input\'\n                });\n\n                $(document).on(\'click\', \'.DeleteWidget\', function(event) {\n                    event.preventDefault();\n                    var element = $(this);\n                    CustomConfirmdialog(\'");
				__w.Write(LS.Tr.Do("Are you sure you want to delete this widget?", LS.Tr.TranslationEncoding.Html, new object[0]));
				__w.Write("\', function(data) {\n                        if (data) {\n                            var $portlet = element.parents(\'.dragbox\');\n                            $.post(\'");
				__w.Write(LS.General.PathPrefix());
				// Saving a widget form validates it first. Messages are gathered with duplicates
				// dropped into a div.verror inside the edit panel. Only a valid form is posted to
				// its own action, and the reply replaces the widget body. Returning false stops
				// the browser's own submit.
				__w.Write("WidgetHandler.ashx\', { MethodName: \'DeleteWidgets\', ID: $portlet.attr(\'xml:lang\'), _: $.now() }, function(data2) {\n                            clearInterval(window.WidgetIntervals[$portlet.attr(\'xml:lang\')]);\n                              $portlet.remove();\n                            });\n                            widCount--;\n                            if(widCount <= 0 && $(\'.pageHeader\').css(\'display\') != \'none\') {\n                                ShowPageHeader(true);\n                                $(\'#fastactionsbar\').css(\'box-shadow\', \'none\');\n                            }\n                        }\n                    });\n                });\n            \n                if (widCount <= 0) {\n                    if (!$(\'.pageHeader\').is(\":visible\")) ShowPageHeader(true);\n                    $(\'#fastactionsbar\').css(\'box-shadow\', \'none\');\n                }\n            \n                $(\"body\").on(\"click\", \".drbox form .widgetssavebutton\",function(event) {\n                    var from = this;\n                    var form = $(this).closest(\"form\");\n                    form.validate({\n                        errorPlacement: function (error, element) {\n                        },\n                        invalidHandler: function (e, validator) {\n                            var errors = validator.numberOfInvalids();\n                            if (errors) {\n                               $(form).find(\"div.verror\").remove();\n                                $(form).find(\".editpanel\").append(\"<div class=\'verror\' \\/>\");\n                                var message = \"\";\n                                $(validator.errorList).each(function (key, val) {\n                                    //only add unique errors\n                                    if (message.indexOf(val.message) == -1) message += \"<span class=\'rred\'>* \" + val.message + \"<\\/span><br \\/>\";\n                                });\n                                $(form).find(\"div.verror\").html(message);\n                                $(form).find(\"div.verror\").show();\n                            } else {\n                                $(form).find(\"div.verror\").hide();\n                            }\n                        }\n                    });\n                    var isValid = form.valid();\n\n\n                    if (isValid) {\n                \n                        var portlet = $(from).closest(\".dragbox\");\n                        $.post(form.attr(\"action\"), form.serialize(), function(result) {\n                            $(\'#drbox\' + portlet.attr(\"xml:lang\")).html(result);\n                        });\n                    }\n\n                    return false; \n          \n\n                });\n                ");
				// Loadertext is written as-is into the document-ready function and followed by
				// ";", so it must be a script statement or expression.
				__w.Write(Loadertext); 
				// ShowPageHeader shifts #hdcontent's top margin by the header height in both
				// directions. Showing first makes the header displayed, then adds; hiding
				// subtracts, then hides. With margin 26 and a 120px header, the margin goes to 146
				// and back to 26, as long as the height has not changed in between.
				__w.Write(";\n            });\n    // end document ready\n\n            $(document).on(\'click\', \'#addc\', function (event) {\n                event.preventDefault();\n                if ($(\'.pageHeader\').css(\'display\') == \'none\') {\n                    $(\'#fastactionsbar\').css(\'box-shadow\', \'none\');\n                    ShowPageHeader(true);\n                }\n                else {\n                    ShowPageHeader(false);\n                    $(\'#fastactionsbar\').css(\'box-shadow\', \'-1px 1px 2px 0 #CCCCCC\');\n                }\n            });\n            \n            function ShowPageHeader(doit) {\n                if(doit) {\n                    $(\'.pageHeader\').css(\'display\', \'block\');\n                    $(\'#hdcontent\').css(\'margin-top\', (parseInt($(\'#hdcontent\').css(\'margin-top\')) + parseInt($(\'.pageHeader\').height())) + \'px\');\n                }\n                else {\n                    $(\'#hdcontent\').css(\'margin-top\', (parseInt($(\'#hdcontent\').css(\'margin-top\')) - parseInt($(\'.pageHeader\').height())) + \'px\');\n                    $(\'.pageHeader\').css(\'display\', \'none\');\n                }\n            }\n        </script>\n    ");
			} 
		}

		/// <summary>
		/// First of eight radio items. Each has a value from "1" to "8" and an image tag as its
		/// text, so the list shows layout pictures rather than words.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private System.Web.UI.WebControls.ListItem @__BuildControl__control3() {
			System.Web.UI.WebControls.ListItem @__ctrl;
			@__ctrl = new System.Web.UI.WebControls.ListItem();
			@__ctrl.Value = "1";
			@__ctrl.Text = "<img src=\"../images/template1.png\" height=\"19\" width=\"60\"/>";
			return @__ctrl;
		}

		/// <summary>
		/// Same shape as the previous item. Only the value and the image number differ, and they
		/// always match.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private System.Web.UI.WebControls.ListItem @__BuildControl__control4() {
			System.Web.UI.WebControls.ListItem @__ctrl;
			@__ctrl = new System.Web.UI.WebControls.ListItem();
			@__ctrl.Value = "2";
			@__ctrl.Text = "<img src=\"../images/template2.png\" height=\"19\" width=\"60\"/>";
			return @__ctrl;
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private System.Web.UI.WebControls.ListItem @__BuildControl__control5() {
			System.Web.UI.WebControls.ListItem @__ctrl;
			@__ctrl = new System.Web.UI.WebControls.ListItem();
			@__ctrl.Value = "3";
			@__ctrl.Text = "<img src=\"../images/template3.png\" height=\"19\" width=\"60\"/>";
			return @__ctrl;
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private System.Web.UI.WebControls.ListItem @__BuildControl__control6() {
			System.Web.UI.WebControls.ListItem @__ctrl;
			@__ctrl = new System.Web.UI.WebControls.ListItem();
			@__ctrl.Value = "4";
			@__ctrl.Text = "<img src=\"../images/template4.png\" height=\"19\" width=\"60\"/>";
			return @__ctrl;
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private System.Web.UI.WebControls.ListItem @__BuildControl__control7() {
			System.Web.UI.WebControls.ListItem @__ctrl;
			@__ctrl = new System.Web.UI.WebControls.ListItem();
			@__ctrl.Value = "5";
			@__ctrl.Text = "<img src=\"../images/template5.png\" height=\"19\" width=\"60\"/>";
			return @__ctrl;
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private System.Web.UI.WebControls.ListItem @__BuildControl__control8() {
			System.Web.UI.WebControls.ListItem @__ctrl;
			@__ctrl = new System.Web.UI.WebControls.ListItem();
			@__ctrl.Value = "6";
			@__ctrl.Text = "<img src=\"../images/template6.png\" height=\"19\" width=\"60\"/>";
			return @__ctrl;
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private System.Web.UI.WebControls.ListItem @__BuildControl__control9() {
			System.Web.UI.WebControls.ListItem @__ctrl;
			@__ctrl = new System.Web.UI.WebControls.ListItem();
			@__ctrl.Value = "7";
			@__ctrl.Text = "<img src=\"../images/template7.png\" height=\"19\" width=\"60\"/>";
			return @__ctrl;
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private System.Web.UI.WebControls.ListItem @__BuildControl__control10() {
			System.Web.UI.WebControls.ListItem @__ctrl;
			@__ctrl = new System.Web.UI.WebControls.ListItem();
			@__ctrl.Value = "8";
			@__ctrl.Text = "<img src=\"../images/template8.png\" height=\"19\" width=\"60\"/>";
			return @__ctrl;
		}

		/// <summary>
		/// Adds the eight items in order, so values "1" to "8" appear in sequence. With two repeat
		/// columns this fills four rows.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private void @__BuildControl__control2(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
			System.Web.UI.WebControls.ListItem listItem1;
			listItem1 = this.@__BuildControl__control3();
			@__ctrl.Add(listItem1);
			System.Web.UI.WebControls.ListItem listItem2;
			listItem2 = this.@__BuildControl__control4();
			@__ctrl.Add(listItem2);
			System.Web.UI.WebControls.ListItem listItem3;
			listItem3 = this.@__BuildControl__control5();
			@__ctrl.Add(listItem3);
			System.Web.UI.WebControls.ListItem listItem4;
			listItem4 = this.@__BuildControl__control6();
			@__ctrl.Add(listItem4);
			System.Web.UI.WebControls.ListItem listItem5;
			listItem5 = this.@__BuildControl__control7();
			@__ctrl.Add(listItem5);
			System.Web.UI.WebControls.ListItem listItem6;
			listItem6 = this.@__BuildControl__control8();
			@__ctrl.Add(listItem6);
			System.Web.UI.WebControls.ListItem listItem7;
			listItem7 = this.@__BuildControl__control9();
			@__ctrl.Add(listItem7);
			System.Web.UI.WebControls.ListItem listItem8;
			listItem8 = this.@__BuildControl__control10();
			@__ctrl.Add(listItem8);
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private System.Web.UI.WebControls.RadioButtonList @__BuildControltemplate() {
			System.Web.UI.WebControls.RadioButtonList @__ctrl;
			@__ctrl = new System.Web.UI.WebControls.RadioButtonList();
			this.template = @__ctrl;
			@__ctrl.ApplyStyleSheetSkin(this);
			@__ctrl.ID = "template";
			@__ctrl.CssClass = "templatelist";
			@__ctrl.AutoPostBack = false;
			@__ctrl.RepeatColumns = 2;
			this.@__BuildControl__control2(@__ctrl.Items);
			return @__ctrl;
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private System.Web.UI.DataBoundLiteralControl @__BuildControl__control12() {
			System.Web.UI.DataBoundLiteralControl @__ctrl;
			@__ctrl = new System.Web.UI.DataBoundLiteralControl(3, 2);
			@__ctrl.TemplateControl = this;
			@__ctrl.SetStaticString(0, "\n                                    <div xml:lang=\"");
			@__ctrl.SetStaticString(1, "\" class=\"drag\" style=\"margin-bottom: 2px;\">\n                                        <img style=\"margin-bottom: -5px;\" src=\"../");
			@__ctrl.SetStaticString(2, "\" width=\"16\" height=\"16\"/>\n                                        <a class=\"widgetLnk\" title=\"");
			@__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control12);
			return @__ctrl;
		}

		/// <summary>
		/// Runs when the DataList item binds. Eval reads the current item's fields, and
		/// Convert.ToString turns a null value into an empty string.
		/// </summary>
		public void @__DataBind__control12(object sender, System.EventArgs e) {
			System.Web.UI.DataBoundLiteralControl @__ctrl;
			@__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
			System.Web.UI.WebControls.DataListItem Container;
			Container = ((System.Web.UI.WebControls.DataListItem)(@__ctrl.BindingContainer));
			@__ctrl.SetDataBoundString(0, System.Convert.ToString(this.Eval("ControlID"), System.Globalization.CultureInfo.CurrentCulture));
			@__ctrl.SetDataBoundString(1, System.Convert.ToString(this.Eval("Icon"), System.Globalization.CultureInfo.CurrentCulture));
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private System.Web.UI.DataBoundLiteralControl @__BuildControl__control13() {
			System.Web.UI.DataBoundLiteralControl @__ctrl;
			// Two static pieces around one bound value. They close the title attribute, set href
			// "#1", insert the bound name and close the anchor and the div.
			@__ctrl = new System.Web.UI.DataBoundLiteralControl(2, 1);
			@__ctrl.TemplateControl = this;
			@__ctrl.SetStaticString(0, "\" href=\"#1\">\n                                            ");
			@__ctrl.SetStaticString(1, "</a>\n                                    </div>\n                                ");
			@__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control13);
			return @__ctrl;
		}

		/// <summary>
		/// Fills the single bound slot with the item's Controlname field.
		/// </summary>
		public void @__DataBind__control13(object sender, System.EventArgs e) {
			System.Web.UI.DataBoundLiteralControl @__ctrl;
			@__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
			System.Web.UI.WebControls.DataListItem Container;
			Container = ((System.Web.UI.WebControls.DataListItem)(@__ctrl.BindingContainer));
			@__ctrl.SetDataBoundString(0, System.Convert.ToString(this.Eval("Controlname"), System.Globalization.CultureInfo.CurrentCulture));
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private void @__BuildControl__control11(System.Web.UI.Control @__ctrl) {
			System.Web.UI.DataBoundLiteralControl @__ctrl1 = this.@__BuildControl__control12();
			System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
			@__parser.AddParsedSubObject(@__ctrl1);
			System.Web.UI.DataBoundLiteralControl @__ctrl2 = this.@__BuildControl__control13();
			@__parser.AddParsedSubObject(@__ctrl2);
			@__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control11));
		}

		/// <summary>
		/// Puts the LS.Tr.Do text between the two literals. It lands inside the anchor's title
		/// attribute opened by the first literal.
		/// </summary>
		private void @__Render__control11(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
			parameterContainer.Controls[0].RenderControl(@__w);
			__w.Write(LS.Tr.Do("Drag and drop this widget below", LS.Tr.TranslationEncoding.Html, new object[0]));
			parameterContainer.Controls[1].RenderControl(@__w);
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private System.Web.UI.WebControls.DataList @__BuildControllistDiv() {
			System.Web.UI.WebControls.DataList @__ctrl;
			@__ctrl = new System.Web.UI.WebControls.DataList();
			this.listDiv = @__ctrl;
			@__ctrl.ApplyStyleSheetSkin(this);
			@__ctrl.ItemTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control11));
			@__ctrl.ID = "listDiv";
			@__ctrl.RepeatColumns = 4;
			@__ctrl.RepeatDirection = System.Web.UI.WebControls.RepeatDirection.Vertical;
			return @__ctrl;
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlpageHeader() {
			System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
			@__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
			this.pageHeader = @__ctrl;
			@__ctrl.TemplateControl = this;
			@__ctrl.ID = "pageHeader";
			@__ctrl.Attributes["class"] = "pageHeader";
			@__ctrl.Attributes["style"] = "display: none;float:left; box-shadow: -1px 3px 3px 0 #CCCCCC; width: 100%; backgr" +
				"ound-color: #FFFFFF;";
			System.Web.UI.WebControls.RadioButtonList @__ctrl1 = this.@__BuildControltemplate();
			System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
			@__parser.AddParsedSubObject(@__ctrl1);
			System.Web.UI.WebControls.DataList @__ctrl2 = this.@__BuildControllistDiv();
			@__parser.AddParsedSubObject(@__ctrl2);
			@__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderpageHeader));
			return @__ctrl;
		}

		/// <summary>
		/// Places the template list at Controls[0] and the widget catalogue at Controls[1] side by
		/// side in a table, followed by a drag-and-drop hint image.
		/// </summary>
		private void @__RenderpageHeader(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
			__w.Write("\n            <table>\n                <tr>\n                    <td width=\"200\" valign=\"top\">\n                        ");
			parameterContainer.Controls[0].RenderControl(@__w);
			__w.Write("\n                        <td align=\"left\" valign=\"top\">\n                            ");
			parameterContainer.Controls[1].RenderControl(@__w);
			__w.Write("\n                        </td>\n                        <td align=\"left\" valign=\"bottom\"><img src=\"");
			__w.Write(LS.General.PathPrefix());
			__w.Write("images/dragdrop.png\" width=\"65\" height=\"70\" title=\"");
			__w.Write(LS.Tr.Do("Drag & Drop Widgets to customize your page", LS.Tr.TranslationEncoding.Html, new object[0]));
			__w.Write("\"/></td>\n                </tr>\n            </table>\n            <div class=\"bluel\">\n            </div>\n        ");
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlmainWidgets() {
			System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
			@__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
			this.mainWidgets = @__ctrl;
			@__ctrl.ID = "mainWidgets";
			System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
			@__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n            "));
			return @__ctrl;
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlbody() {
			System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
			@__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
			this.body = @__ctrl;
			@__ctrl.TemplateControl = this;
			@__ctrl.ID = "body";
			System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
			@__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n            "));
			System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl1 = this.@__BuildControlmainWidgets();
			@__parser.AddParsedSubObject(@__ctrl1);
			@__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n            <div id=\"MessageDialog\" title=\"Loading\" class=\"hide\">\n                <div" +
					" class=\"ajaxLoading\">\n                </div>\n            </div>\n            <iframe" +
					" name=\"frmwidget\" style=\"display: none\"></iframe>\n        "));
			return @__ctrl;
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
			System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl1 = this.@__BuildControlpageHeader();
			System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
			@__parser.AddParsedSubObject(@__ctrl1);
			System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl2 = this.@__BuildControlbody();
			@__parser.AddParsedSubObject(@__ctrl2);
			@__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
		}

		/// <summary>
		/// Non-agents get a markup dashboard written directly and the method returns early. Agents
		/// get only the two child controls built in __BuildControlContent2.
		/// </summary>
		private void @__RenderContent2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
			__w.Write("\n    ");
			if (!LS.User.Current().IsAgent()) { 
				// The news box appears only when the master's news dictionary has at least one
				// enabled entry. The rows themselves come from
				// NewsController.GetClonedCachedNews(), and only enabled entries are counted in i.
				if (((helpdesk_helpdesk)Master).news.Values.Count > 0 && global::System.Linq.Enumerable.Count<System.Collections.Generic.KeyValuePair<int, LS.Models.Helpdesk.News>>(global::System.Linq.Enumerable.Where<System.Collections.Generic.KeyValuePair<int, LS.Models.Helpdesk.News>>(((helpdesk_helpdesk)Master).news, x => x.Value.Enabled)) > 0) { 
					__w.Write("\n            <div id=\"news\">\n                <p><b>");
					__w.Write(LS.Tr.Do("News", LS.Tr.TranslationEncoding.Html, new object[0]));
					__w.Write(":</b></p>\n                <div>\n                    <table>\n                        <tbody>\n                            ");
					int i = 0;
					foreach (LS.Models.Helpdesk.News n in LS.Controllers.Helpdesk.NewsController.GetClonedCachedNews().Values) { 
						if (n.Enabled) { 
							__w.Write("\n                                        <tr>\n                                            <td valign=\"top\">");
							// A news item whose integer type is 5 gets an empty icon cell. Any
							// other type gets "images/p" plus its type and ".png", shown at 32×32.
							__w.Write(((int)n.Type).ToString() != "5" ? "<img alt=\"\" src=\"" + LS.General.PathPrefix() + "images/p" + n.Type + ".png" + "\" width=\"32\" height=\"32\"/>" : "");
							__w.Write("</td>\n                                            <td width=\"100%\">");
							// The item text in the current user's language passes through
							// HtmlSanitizer.SanitizeHtml with an empty string array before it is
							// written as HTML.
							__w.Write(LS.Extensions.HtmlSanitizer.HtmlSanitizer.SanitizeHtml(n.GetTextTranslation(LS.User.Current().Lang), new string[0]));
							__w.Write("</td>\n                                        </tr>\n                                    ");
							i++;
						} 
					} 
					// When the cloned cache holds no enabled item, a single "No news" row keeps
					// the table from being empty.
					if (i == 0) { 
						__w.Write("\n                                <tr><td>&nbsp;</td><td>");
						__w.Write(LS.Tr.Do("No news", LS.Tr.TranslationEncoding.Html, new object[0]));
						__w.Write("</td></tr>\n                            ");
					} 
					__w.Write("\n                        </tbody>\n                    </table>\n                </div>\n            </div>  \n        ");
				} else { 
					__w.Write("\n            <div style=\"margin-top: 100px;\">&nbsp;</div>\n        ");
				} 
				__w.Write("\n\n        <div style=\"margin: auto; width: 1000px; margin-bottom: 15px; margin-top: ");
				// The gap above the panels is 20px when the master holds any news entries, whether
				// enabled or not, and 45px when it holds none.
				__w.Write(((helpdesk_helpdesk)Master).news.Values.Count > 0 ? "20" : "45");
				__w.Write("px;\" id=\"hdclientmain\">\n            <div>\n                <img alt=\"\" src=\"");
				__w.Write(LS.General.PathPrefix());
				__w.Write("images/voice-support.png\" width=\"71\" height=\"71\"/>\n                <span>");
				__w.Write(LS.Tr.Do("Helpdesk", LS.Tr.TranslationEncoding.Html, new object[0]));
				__w.Write("</span>\n                <br class=\"clear\"/>\n                <div class=\"devider\"></div>\n                <table id=\"clientmainlinks\">\n                    <tr>\n                        <td><img alt=\"\" src=\"");
				__w.Write(LS.General.PathPrefix());
				__w.Write("images/startnew16.png\" width=\"16\" height=\"16\" align=\"absbottom\"/></td>\n                        <td><a href=\"");
				__w.Write(LS.General.PathPrefix());
				__w.Write("helpdesk/NewTicket.aspx?tid=");
				// The new-ticket type id comes from the "newticket" entry of the user's
				// SessionObjects. The cast requires that entry to exist and to hold a boxed int.
				__w.Write(((int)((Dictionary<string, object>)LS.User.Current().SessionObjects)["newticket"]));
				__w.Write("\">");
				__w.Write(LS.Tr.Do("New ticket", LS.Tr.TranslationEncoding.Html, new object[0]));
				__w.Write("</a></td>\n                        <td></td>\n                    </tr>\n                    <tr>\n                        <td><img alt=\"\" src=\"");
				__w.Write(LS.General.PathPrefix());
				__w.Write("images/layers-stack.png\" width=\"16\" height=\"16\" align=\"absbottom\"/></td>\n                        <td><a href=\"");
				__w.Write(LS.General.PathPrefix());
				__w.Write("helpdesk/Tickets.aspx?tst=-1\">");
				__w.Write(LS.Tr.Do("My open tickets", LS.Tr.TranslationEncoding.Html, new object[0]));
				__w.Write("</a></td>\n                        <td>(");
				__w.Write(mytickets.AddedRows.Count > 0 ? int.Parse(mytickets.AddedRows[0][1].ToString()) : 0);
				__w.Write(")</td>\n                    </tr>\n                    <tr>\n                        <td><img alt=\"\" src=\"");
				__w.Write(LS.General.PathPrefix());
				__w.Write("images/tick.png\" width=\"16\" height=\"16\" align=\"absbottom\"/></td>\n                        <td><a href=\"");
				__w.Write(LS.General.PathPrefix());
				__w.Write("helpdesk/Tickets.aspx?tst=1\">");
				__w.Write(LS.Tr.Do("My closed tickets", LS.Tr.TranslationEncoding.Html, new object[0]));
				__w.Write("</a></td>\n                        <td>(");
				__w.Write(mytickets.AddedRows.Count > 0 ? int.Parse(mytickets.AddedRows[0][0].ToString()) : 0);
				__w.Write(")</td>\n                    </tr>\n                    <tr>\n                        <td><img src=\"");
				__w.Write(LS.General.PathPrefix());
				__w.Write("images/layout--arrow.png\" width=\"16\" height=\"16\" align=\"absbottom\" alt=\"\"/></td>\n                        <td><a id=\"gototicket\" href=\"#\" title=\"");
				__w.Write(LS.Tr.Do("Go to ticket", LS.Tr.TranslationEncoding.Html, new object[0]));
				__w.Write("\">");
				__w.Write(LS.Tr.Do("Go to ticket", LS.Tr.TranslationEncoding.Html, new object[0]));
				__w.Write("</a></td>\n                        <td></td>\n                    </tr>\n                </table>\n            </div>\n            <div style=\"margin-left: 47px;\">\n                <img alt=\"\" src=\"");
				__w.Write(LS.General.PathPrefix());
				__w.Write("images/layers_big.png\" width=\"75\" height=\"71\" style=\"margin-left: 5px;\"/>\n                <span>");
				__w.Write(LS.Tr.Do("My Tickets", LS.Tr.TranslationEncoding.Html, new object[0]));
				__w.Write("</span>\n                <br class=\"clear\"/>\n                <div class=\"devider\"></div>\n                <table>\n                    ");
				// Rows are filtered in this order. A row with a total of 0 whose cached ticket
				// type is disabled is skipped. A tid already listed is skipped. Listing stops once
				// ten types are shown. For example, rows tid 4 (total 0, disabled), 7, 7 and 9
				// list 7 and 9. typecount and uniqueids are local to this render.
				int typecount = 0; List<string> uniqueids = new List<string>();
				foreach (DataRow dr in clienttickettypes.Rows) {
					if((int)dr["total"] == 0 && !LS.Controllers.Helpdesk.TicketTypeController.GetCachedTicketType((int)dr["tid"]).Enabled) { 
						continue; 
					} 
					if (uniqueids.Contains(dr["tid"].ToString())) continue;
					if(typecount >= 10) break;
					uniqueids.Add(dr["tid"].ToString()); 
					__w.Write("\n                            <tr>\n                                <td><img alt=\"\" src=\"");
					__w.Write(LS.General.PathPrefix());
					__w.Write("helpdesk/icons/");
					// The icon file name is read from the ticket-type cache entry by tid and
					// written under "helpdesk/icons/".
					__w.Write(LS.Controllers.CacheController.GetItemFromCache(LS.Enums.CacheItem.TicketTypes, LS.Enums.TranslationAttribute.Icon, dr["tid"].ToString(), null));
					__w.Write("\" width=\"16\" height=\"16\" align=\"absbottom\"/></td>\n                                <td style=\"white-space: nowrap; overflow: hidden; text-overflow: ellipsis; width: 230px;\"><a title=\"");
					__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Controllers.CacheController.GetItemFromCache(LS.Enums.CacheItem.TicketTypes, LS.Enums.TranslationAttribute.Description, dr["tid"].ToString(), null)));
					__w.Write("&nbsp;");
					// The total is appended in parentheses only when it is not "0". The same rule
					// is applied again to the link text below, so the tooltip and the label stay
					// alike.
					if (dr["total"].ToString() != "0") { 
						__w.Write("(");
						__w.Write(System.Web.HttpUtility.HtmlEncode(dr["total"]));
						__w.Write(")");
					}
					__w.Write("\" style=\"float: left; white-space: nowrap; overflow: hidden; text-overflow: ellipsis; width: 230px;\" style=\"white-space: nowrap; overflow: hidden; text-overflow: ellipsis; width: 230px;\" href=\"");
					__w.Write(LS.General.PathPrefix());
					__w.Write("helpdesk/Tickets.aspx?type=");
					__w.Write(System.Web.HttpUtility.HtmlEncode(dr["tid"]));
					__w.Write("\">");
					__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Controllers.CacheController.GetItemFromCache(LS.Enums.CacheItem.TicketTypes, LS.Enums.TranslationAttribute.Description, dr["tid"].ToString(), null)));
					__w.Write("&nbsp;");
					if (dr["total"].ToString() != "0") { 
						__w.Write("(");
						__w.Write(System.Web.HttpUtility.HtmlEncode(dr["total"]));
						__w.Write(")");
					}
					__w.Write("</a></td>\n                            </tr>\n                            ");
					typecount++;
				}
				// The trailing "..." row depends on the raw row count of clienttickettypes, not on
				// typecount. More than ten rows adds it even when filtering left fewer listed.
				if (clienttickettypes.Rows.Count > 10) { 
					__w.Write("<tr><td></td><td>...</td></tr>");
				} 
				__w.Write("\n                </table>\n            </div>\n            ");
				// Same condition as the width rules in the head CSS, so this third panel appears
				// exactly when the narrower panel widths are in effect.
				if (kbenabled && ((Dictionary<int, bool>)Session["kbcategories"]).Count > 0) { 
					__w.Write("\n                 <div style=\"margin-left: 47px;\">\n                    <img alt=\"\" src=\"");
					__w.Write(LS.General.PathPrefix());
					__w.Write("images/info-blog.png\" width=\"71\" height=\"71\"/>\n                    <span>");
					__w.Write(LS.Tr.Do("Knowledgebase", LS.Tr.TranslationEncoding.Html, new object[0]));
					__w.Write("</span>\n                    <br class=\"clear\"/>\n                    <div class=\"devider\"></div>\n                    <div><span style=\"margin-left: 20px; font-size: 13px;\">");
					__w.Write(LS.Tr.Do("Knowledgebase Search", LS.Tr.TranslationEncoding.Html, new object[0]));
					__w.Write(":</span></div>\n                    <div style=\"padding:4px;\">\n                        <table border=\"0\" cellpadding=\"2\" cellspacing=\"0\" style=\"margin-left: 28px;\">\n                            <tr>\n                                <td style=\"position: relative;\">\n                                    <input type=\"text\" id=\"kbsearchmain\" style=\"width: 150px; padding-right: 30px;\" class=\"stylish\"/>\n                                    <a id=\"kbsearchbtnmain\" style=\"float: right; margin-right: 7px; position: absolute; left: 175px; top: 6px; cursor: pointer;\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
					__w.Write(LS.General.PathPrefix());
					__w.Write("images/searchicon.png\" alt=\"\"></a>\n                                    <label id=\"kbsearcherrmain\" style=\"display: none; padding: 3px 5px; color: #ff0000; position: absolute; top: 25px; left: 145px; background-color: #ffffff; border: solid 1px #cccccc; border-radius: 3px; box-shadow: 1px 1px 1px #aaa;\">");
					__w.Write(LS.Tr.Do("Too short", LS.Tr.TranslationEncoding.Html, new object[0]));
					__w.Write("!</label>\n                                </td>\n                            </tr>\n                        </table>\n                    </div>\n                    <div><span style=\"margin-left: 20px; font-size: 13px;\">");
					__w.Write(LS.Tr.Do("Last added articles", LS.Tr.TranslationEncoding.Html, new object[0]));
					__w.Write(":</span></div>\n                    <table>\n                        ");
					// Each article in lastkb becomes a link to "Knowledgebase?kbid=" plus its
					// encoded id. Its name is used as both the tooltip and the link text.
					foreach(var article in lastkb.Values) { 
						__w.Write("\n                            <tr>\n                                <td valign=\"top\"><img alt=\"\" src=\"");
						__w.Write(LS.General.PathPrefix());
						__w.Write("images/file.gif\" width=\"16\" height=\"16\" valign=\"absbottom\"/></td>\n                                <td style=\"white-space: nowrap; overflow: hidden; text-overflow: ellipsis; width: 230px;\"><a title=\"");
						__w.Write(System.Web.HttpUtility.HtmlEncode(article.GetNameTranslation()));
						__w.Write("\" style=\"float: left; white-space: nowrap; overflow: hidden; text-overflow: ellipsis; width: 230px;\" href=\"");
						__w.Write(LS.General.PathPrefix());
						__w.Write("Knowledgebase?kbid=");
						__w.Write(System.Web.HttpUtility.HtmlEncode(article.KBArticleID));
						__w.Write("\">");
						__w.Write(System.Web.HttpUtility.HtmlEncode(article.GetNameTranslation()));
						__w.Write("</a></td>\n                            </tr>\n                        ");
					} 
					__w.Write("\n                    </table>\n                </div>  \n            ");
				} 
				__w.Write("\n        </div>\n        <br class=\"clear\"/>\n        <br class=\"clear\"/>\n    ");
				// Returning here means the agent controls pageHeader and body are never rendered
				// for non-agents.
				return;
			}
			// Agent view: the widget catalogue header is rendered first, then the board body.
			parameterContainer.Controls[0].RenderControl(__w); 
			__w.Write("\n\n        ");
			parameterContainer.Controls[1].RenderControl(__w); 
			__w.Write("\n    ");
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private void @__BuildControlTree(helpdesk_default_aspx @__ctrl) {
			@__ctrl.Title = "";
			@__ctrl.MasterPageFile = "~/helpdesk/helpdesk.master";
			@__ctrl.ResponseEncoding = "utf-8";
			@__ctrl.EnableViewState = false;
			@__ctrl.EnableEventValidation = false;
			this.InitializeCulture();
			this.AddContentTemplate("helpdeskhead", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
			this.AddContentTemplate("helpdeskcontent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
			System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
			// The page itself only receives whitespace literals; everything visible comes through
			// the two content templates.
			@__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
			@__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void FrameworkInitialize() {
			base.FrameworkInitialize();
			this.@__BuildControlTree(this);
			this.AddWrappedFileDependencies(helpdesk_default_aspx.@__fileDependencies);
			this.Request.ValidateInput();
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public override int GetTypeHashCode() {
			return 1114761635;
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public override void ProcessRequest(System.Web.HttpContext context) {
			base.ProcessRequest(context);
		}
	}
}
