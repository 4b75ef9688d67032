/*
 * Builds and renders the report editing page: a head holding the title, a meta tag, asset links
 * and a large inline script, and a form holding a toolbar and the query builder controls.
 * FrameworkInitialize calls __BuildControlTree, which adds the head (from
 * __BuildControl__control2) and the form (from __BuildControlsqlEditorFrm) as children 0 and 1,
 * then sets __Render__control1 to write the page around them. Most output depends on whether
 * ViewModel.QbId is empty. With no QbId the page shows a limit notice, and its script only polls
 * for a free slot and sends heartbeats. With a QbId it emits the editor toolbar, the builder
 * controls, a loading overlay and a Save As dialog, and its script posts save, test, free and
 * title-check actions to EditReportActions.aspx, with the request's det value choosing between
 * stored and default SQL.
 */
namespace ASP {
    
    /// <summary>
    /// Page handler for the report editor. The fields it assigns (PlaceHolderHead,
    /// QueryBuilderControl1, ObjectTreeView1, Canvas1, Grid1, SqlEditor1, PlaceHolder1,
    /// sqlEditorFrm and others) and the ViewModel it reads all come from qbtest, the class it
    /// derives from.
    /// </summary>
    public class report_editreport_aspx : global::qbtest, System.Web.IHttpHandler {
        /// <summary>
        /// Static flag shared by every instance of the page type; the first constructor run sets
        /// it, so the dependency list is built once and later instances reuse it.
        /// </summary>
        static bool __initialized;
        
        /// <summary>
        /// Opaque dependency object from GetWrappedFileDependencies, stored once in the constructor
        /// and attached to each request's page in FrameworkInitialize through
        /// AddWrappedFileDependencies.
        /// </summary>
        static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public report_editreport_aspx() {
            // Set on every instance, unlike the static dependency data, because it belongs to each
            // page object.
            this.AppRelativeVirtualPath = "~/Report/editreport.aspx";
            // Only the first construction builds the list; later instances skip straight past and
            // use the stored static value.
            if ((global::ASP.report_editreport_aspx.__initialized == false)) {
                // Two entries, the markup file and its code-behind, so a change to either file is
                // tracked as a dependency of this page.
                string[] fileDependencies = new string[2];
                fileDependencies[0] = "~/Report/editreport.aspx";
                fileDependencies[1] = "~/Report/editreport.aspx.cs";
                // Converts the virtual paths into the form that AddWrappedFileDependencies expects
                // later; it has to be stored before the flag below is set.
                global::ASP.report_editreport_aspx.__fileDependencies = this.GetWrappedFileDependencies(fileDependencies);
                // Set last, so the flag only reads true once __fileDependencies holds a value.
                global::ASP.report_editreport_aspx.__initialized = true;
            }
        }

        /// <summary>
        /// Creates the page title element; it gets no static text, and all of its content comes
        /// from the render delegate __Render__control3.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle __BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            // Because a render delegate is set, the title writes only what __Render__control3
            // outputs, and that is computed freshly on each render.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control3));
            return __ctrl;
        }

        /// <summary>
        /// Writes the title text from ViewModel.ReportTitle; parameterContainer is not used because
        /// the title has no child controls.
        /// </summary>
        private void __Render__control3(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Null or empty ReportTitle gives "Create new report"; a title of Sales gives "Edit
            // report: Sales". The whole string is HTML-encoded, so characters such as < or & in a
            // title cannot break the title markup.
            __w.Write(System.Web.HttpUtility.HtmlEncode(string.IsNullOrEmpty(this.ViewModel.ReportTitle) ? "Create new report" : ("Edit report: " + this.ViewModel.ReportTitle)));
            
        }

        /// <summary>
        /// Creates the content-type meta element, declaring UTF-8 for the page.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlMeta __BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlMeta __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlMeta();
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("http-equiv", "Content-Type");
            __ctrl.Content = "text/html; charset=utf-8";
            return __ctrl;
        }

        /// <summary>
        /// Creates the head placeholder and stores it in PlaceHolderHead; its whole content, the
        /// asset links and inline script, comes from __RenderPlaceHolderHead.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.PlaceHolder __BuildControlPlaceHolderHead() {
            System.Web.UI.WebControls.PlaceHolder __ctrl;
            __ctrl = new System.Web.UI.WebControls.PlaceHolder();
            this.PlaceHolderHead = __ctrl;
            __ctrl.ID = "PlaceHolderHead";
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderPlaceHolderHead));
            return __ctrl;
        }

        /// <summary>
        /// Writes every asset reference and the client script for the head. Each versioned URL is
        /// PathPrefix plus a relative path plus a query string holding GetWebversion(false), so a
        /// change in that value gives each asset a new URL. Script order matters: jQuery first,
        /// then jQuery UI, then the plugins, CodeMirror and its SQL mode, because later scripts and
        /// the inline block call into the earlier ones.
        /// </summary>
        private void __RenderPlaceHolderHead(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // jQuery loads first; jQuery UI and the inline script below depend on $ already being
            // defined.
            __w.Write("\n        \n        <script type=\"text/javascript\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("js/aqb/jquery-3.6.0.min.js?");
            // The version string is HTML-encoded before it goes inside the src attribute.
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __w.Write("\"></script>\n        <script type=\"text/javascript\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("js/aqb/jquery-ui.min.js?");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __w.Write("\"></script>\n        <link rel=\"stylesheet\" type=\"text/css\" href=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("css/aqb/jquery-ui.min.css?");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __w.Write("\" />\n        <link rel=\"stylesheet\" type=\"text/css\" href=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("css/aqb/jquery-ui.theme.min.css?");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __w.Write("\" />\n        <link rel=\"stylesheet\" type=\"text/css\" href=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("css/style.aspx?");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __w.Write("\" />\n        <script src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("js/jquery.browser.min.js?");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __w.Write("\" type=\"text/javascript\"></script>\n        <script src=\"");
            __w.Write(LS.General.PathPrefix());
            // This script URL carries extra query values besides the version: the current user's
            // language and date format.
            __w.Write("js/ralvorix.js.aspx?");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __w.Write("&lang=");
            // Lang is cast to int, so its numeric value goes into the query string rather than an
            // enum name.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)(LS.User.Current().Lang))));
            __w.Write("&dateformat=");
            // The date format is HTML-encoded because it sits inside an attribute value.
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.User.Current().DateFormat));
            __w.Write("\" type=\"text/javascript\" language=\"javascript\"></script>\n        <link type=\"text/css\" rel=\"stylesheet\" href=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("css/codemirror.css?");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __w.Write("\" />\n        <script type=\"text/javascript\" src=\"");
            __w.Write(LS.General.PathPrefix());
            // codemirror.js has no version query string, unlike the other assets, so its URL stays
            // the same when GetWebversion changes.
            __w.Write("js/codemirror.js\"></script>\n        <script type=\"text/javascript\" src=\"");
            __w.Write(LS.General.PathPrefix());
            // The SQL mode script must follow codemirror.js, because it registers itself with the
            // CodeMirror core, and the editor below is created with mode text/x-sql.
            __w.Write("js/mode/sql.min.js?");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __w.Write("\"></script>\n        \n        <link type=\"text/css\" rel=\"stylesheet\" href=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("css/aqb/Custom.css?");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            // Starts the inline style block. .qb-ui-layout is positioned absolutely at top 46px,
            // which leaves room for the toolbar in .grtop, and .compmenu pins the last-saved
            // footer to the bottom of the window. The collapsed tree node background takes
            // PathPrefix, so the spinner image resolves under the same prefix as the other assets.
            __w.Write("\" />\n        \n        <style type=\"text/css\">/* TODO: height calculation (ex. bookmarks bar & without)*/\n            .tabheader {\n                border-bottom: none;\n            }\n            .tabheader a, .tabheader table {\n                float: left;\n            }\n            .tabheader a {\n                margin-right: 5px;\n            }\n             .qb-ui-layout .qb-ui-editor {\n                 overflow-x: hidden;\n             }\n            .qb-ui-layout {\n                position: absolute;\n                top: 46px;\n            }\n            .compmenu {\n                position: fixed;\n                bottom : 0px;\n                left: 0px;\n                z-index: 9900;\n                width: 100%;\n            }\n            .properties__root .clearfix {\n                height: auto;\n            }\n            .context-menu-item.icon \n            {\n                padding: 2px 5px 2px 30px;\n                height: auto;\n                width: auto;\n            }\n            .properties__root input.properties__editor {\n                box-shadow: 1px 1px 2px rgb(175, 175, 175);\n                border: 1px solid rgb(175, 175, 175);\n                border-radius: 4px;\n                padding: 2px 7px;\n                box-sizing: border-box;\n            }\n            .qb-ui-layout__right .qb-ui-editor-statusbar {\n                background-color: transparent;\n            }\n            .qb-ui-editor-statusbar .qb-ui-editor-statusbar-message {\n                color: #ff0000;\n                padding-top: 2px;\n            }\n            .qb-ui-editor .error {\n                border: none;\n                background: transparent;\n            }\n            .qb-ui-editor-refresh-button-container .qb-ui-editor-refresh-button {\n                bottom: 15px;\n            }\n            .qb-ui-editor-refresh-button-container .ui-state-default {\n                cursor: pointer;\n            }\n            .qb-ui-layout__right {\n                border-left: solid 1px #cccccc;\n            }\n            .ui-widget-overlay {\n                opacity: 0.5 !important;\n            }\n            .qb-ui-tree-items > ul > li.node-collapsed {\n                background: url(");
            __w.Write(LS.General.PathPrefix());
            // Ends the styles and opens the inline script. draggingBottom, draggingMiddle and
            // codeMirror are globals shared by the drag handlers, the mouseup handler and every
            // function that reads or writes the SQL text. The styled dragbar ids are inserted
            // later by the script, not present in the markup.
            __w.Write("img/spinner.gif) no-repeat top 26px left 120px;\n            }\n            .breadcrumbs {\n                color: #ffffff;\n            }\n            .qb-ui-tree-items {\n                overflow: hidden;\n            }\n            .qb-ui-overlay {\n                display: normal;\n                left: -9999px;\n                float: left;\n            }\n            #dragbarBottom {\n                cursor: s-resize;\n                background: url(/ActiveQueryBuilder/Handler/resources/svg/splitter_h);\n                background-repeat: no-repeat;\n                background-position: center;\n                bottom: 1px;\n                height: 7px;\n                width: 100%;\n                left: 0px;  \n            }\n            #dragbarMiddle {\n                cursor: s-resize;\n                background: url(/ActiveQueryBuilder/Handler/resources/svg/splitter_h);\n                background-repeat: no-repeat;\n                background-position: center;\n                bottom: 1px;\n                height: 7px;\n                width: 100%;\n                left: 0px;\n                position: relative;\n                z-index: 90;\n            }\n            .qb-ui-layout__right > .qb-ui-canvas {\n                border-bottom: solid 1px #cccccc;\n            }\n            #sqlEditorFrm {\n                margin-top: -10px;\n            }\n        </style>\n        <script type=\"text/javascript\">\n            var draggingBottom = false;\n            var draggingMiddle = false;\n            var codeMirror;\n\n            $(document).ready(function () {\n\n                ");
            // Chosen when no builder id was given. There is no editor in this case, so the script
            // only retries CheckAqbIdAvailability every 15 seconds and sends a heartbeat every 20
            // seconds.
            if (string.IsNullOrEmpty(this.ViewModel.QbId)) {
                __w.Write("\n                    setTimeout(CheckAqbIdAvailability, 15000);\n                    setInterval(function () {\n                        heartbeat();\n                    }, 20000);\n                ");
            }
            else {
                // Chosen when a builder id exists: it creates the CodeMirror editor and sizes the
                // panes on resize. For a window with innerHeight 900, windowHeight becomes 898,
                // the layout 856, and itemHeight is parseInt(835 / 3) = 278, so the top panes get
                // 556, the bottom editor 278 and its text area 271. Once the application is ready,
                // the handler removes the library's resize handles, inserts #dragbarBottom and
                // #dragbarMiddle, and clamps middle drags to at least 100px, so pageY 150 gives 70
                // and then 100.
                __w.Write("\n                    codeMirror = CodeMirror(document.body,\n                    {\n                        mode: 'text/x-sql',\n                        indentWithTabs: true,\n                        smartIndent: true,\n                        lineNumbers: true,\n                        matchBrackets: true,\n                        lineWrapping: true\n                    });\n\n                    $(window).resize(function () {\n                        var windowHeight = parseInt($(window).height());\n                        if (!navigator.userAgent.match(/Trident\\/7\\./)) {\n                            windowHeight = parseInt(window.innerHeight) - 2;\n                        }\n\n                        $('.qb-ui-layout').css('height', windowHeight - 42 + 'px');\n\n                        var itemHeight = parseInt((windowHeight - 63) / 3);\n                        $('.qb-ui-layout__right .qb-ui-canvas').css({'height':itemHeight + 'px', 'min-height':'100px'});\n                        $('.qb-ui-layout__right .ui-qb-grid').css({'height':(itemHeight - 45) + 'px', 'box-shadow':'0px 3px 0px #ddd'});\n                        $('.qb-ui-layout__right').css('height', itemHeight * 2 + 'px');\n                        $('.qb-ui-layout__top').css('height', itemHeight * 2 + 'px');\n                        $('.qb-ui-layout__left').css('height', itemHeight * 2 + 5 + 'px');\n                        $('.qb-ui-structure-tabs__content').css('height', itemHeight * 2 -27 + 'px');\n                        $('.qb-ui-tree-view').css('height', itemHeight * 2 - 38 + 'px');\n                        $('.qb-ui-layout__bottom .qb-ui-editor').css('height', itemHeight + 'px');\n                        $('.qb-ui-layout__bottom .qb-ui-editor textarea, .CodeMirror').css('height', itemHeight - 7 + 'px');\n                        $('.qb-ui-layout__bottom').css('height', itemHeight + 'px');\n\n                        $('.qb-ui-tree-item-block').css('height', itemHeight * 2 - 76 + 'px');\n\n                        window.AQB.Web.QueryBuilder.refreshSql();\n\n                        $('#dragbarMiddle').css('bottom', '1px');\n\n                        setTimeout(function() {\n                            if (parseInt($('.ui-qb-grid-row-header').width()) < parseInt($('.ui-qb-grid').width())) {\n                                $('.ui-qb-grid').css('overflow-x', 'hidden');\n                            }\n                        }, 1000);\n                    });\n\n                    window.AQB.Web.onApplicationReady(function (qb) {\n                        $('.qb-ui-layout__bottom .ui-resizable-handle').remove();\n\n                        HideLoadingx();\n\n                        setTimeout(function() {\n                            $(window).trigger('resize');\n                        }, 500);\n                    \n                        $('.qb-ui-layout__bottom').prepend('<div id=\"dragbarBottom\" style=\"background-size: 56px;\"></div>');\n                        $('.qb-ui-layout__right .ui-resizable-handle.ui-resizable-s').remove();\n                        $('.qb-ui-layout__right .ui-qb-grid').before('<div id=\"dragbarMiddle\" style=\"background-size: 56px;\"></div>');\n\n                        $('#dragbarBottom').mousedown(function(e) {\n                            e.preventDefault();\n                            draggingBottom = true;\n\n                            $(document).mousemove(function (e) {\n\n                                var position = parseInt($(window).height()) - e.pageY;\n                                if (!/webkit/.test(navigator.userAgent.toLowerCase()) && /mozilla/.test(navigator.userAgent.toLowerCase())) position += 35;\n                                var newItemHeight = parseInt((e.pageY - 63) / 2);\n\n                                $('.qb-ui-layout__right .qb-ui-canvas').css({'height':newItemHeight + 'px', 'min-height':'100px'});\n                                $('.qb-ui-layout__right .ui-qb-grid').css({'height':(newItemHeight - 45) + 'px', 'box-shadow':'0px 3px 0px #ddd'});\n                                $('.qb-ui-layout__right').css('height', newItemHeight * 2 + 'px');\n                                $('.qb-ui-layout__top').css('height', newItemHeight * 2 + 'px');\n                                $('.qb-ui-layout__left').css('height', newItemHeight * 2 + 5 + 'px');\n                                $('.qb-ui-structure-tabs__content').css('height', newItemHeight * 2 - 27 + 'px');\n                                $('.qb-ui-tree-view').css('height', newItemHeight * 2 - 38 + 'px');\n\n                                $('.qb-ui-tree-item-block').css('height', newItemHeight * 2 - 76 + 'px');\n\n                                $('.qb-ui-layout__bottom').css('height', position + 'px');\n                                $('.qb-ui-layout__bottom .qb-ui-editor').css('height', position + 'px');\n                                $('.qb-ui-layout__bottom .qb-ui-editor textarea, .CodeMirror').css('height', position - 7 + 'px');\n                            });\n                        });\n\n                        $('#dragbarMiddle').mousedown(function(e) {\n                            e.preventDefault();\n                            draggingBottom = true;\n                        \n                            $(document).mousemove(function(e) {\n                                var cursorheight = parseInt(e.pageY) - 80;\n                                if(cursorheight < 100) cursorheight = 100;\n\n                                var newItemHeight = parseInt($('.qb-ui-layout__left').height()) - cursorheight;\n\n                                $('.qb-ui-layout__right .qb-ui-canvas').css({'height':cursorheight + 'px', 'min-height':'100px'});\n                                $('.qb-ui-layout__right .ui-qb-grid').css({'height':(newItemHeight - 50) + 'px', 'box-shadow':'0px 3px 0px #ddd'});\n                            });\n                        });\n\n                        $(document).mouseup(function(e){\n                            if (draggingBottom) \n                            {\n                                $(document).unbind('mousemove');\n                                draggingBottom = false;\n                            }\n                            else if(draggingMiddle) {\n                                $(document).unbind('mousemove');\n                                draggingMiddle = false;\n                            }\n                        });\n\n                        setTimeout(function() {\n                            $('.qb-ui-layout__right .ui-resizable-handle.ui-resizable-s').remove();\n                        }, 500);\n\n                        setSyntaxHighlighting();\n\n                        $('.tabheader a').removeClass('disabled');\n\n                        setTimeout(function() {\n                            $('.tree-node-icon').filter(function() {\n                                return $(this).next().text() === 'Tables';\n                            }).attr('db-type', 'database');\n\n                            $('.tree-node-icon').filter(function() {\n                                return $(this).next().text() === 'Views';\n                            }).attr('db-type', 'schema');\n                        }, 1);\n\n                        $('.qb-ui-tree-item-filter-block input').attr('placeholder', 'Search...');\n\n                        $(document).on('mouseup', '.ui-resizable-handle', function () {\n                            var newGridHeight = parseInt($('.qb-ui-layout__left').height()) - parseInt($('.qb-ui-layout__right .qb-ui-canvas').height());\n                            $('.qb-ui-layout__right .ui-qb-grid').css({ 'height': (newGridHeight - 50) + 'px', 'box-shadow': '0px 3px 0px #ddd' });\n                        });\n\n                        ");
                // A det that is missing or only whitespace loads the default SQL into the editor;
                // any other det loads the stored report SQL.
                if (string.IsNullOrWhiteSpace(base.Request["det"])) {
                    __w.Write("\n                            setReportSQL(true);\n                        ");
                }
                else {
                    __w.Write("\n                            setReportSQL(false);\n                        ");
                }
                // Keeps the heartbeat going and sets up the Save As dialog. An empty title shows
                // an inline error. Otherwise the title is checked with isacceptedtitle; on success
                // it is copied into #reporttitle, window.saveas is set, the builder is updated,
                // and saveQuery runs with action id saveas.
                __w.Write("\n                    });\n\n                    setInterval(function () {\n                        heartbeat();\n                    }, 20000);\n\n                    //Save As form\n                    $(\"#dialog-saveasform\").dialog({\n                        autoOpen: false,\n                        height: 150,\n                        width: 400,\n                        modal: true,\n                        buttons: {\n                            \"Save\": function () {\n                                var title = $('#dialog-saveasform #title').val();\n                                if (title === '') showSaveAsError('Please enter a title before running/saving the report.');\n                                else {\n                                    ShowLoadingx();\n                                    $.post('");
                // Action URLs are built from PathPrefix so they resolve from this page's folder
                // level.
                __w.Write(LS.General.PathPrefix());
                __w.Write("Report/EditReportActions.aspx?action=isacceptedtitle', { title: title }, function (data) {\n                                        data = JSON.parse(data);\n                                        if (data.Error) {\n                                            showSaveAsError(data.Emsg);\n                                            HideLoadingx();\n                                        } else {\n                                            $(\"#reporttitle\").val($(\"#dialog-saveasform #title\").val());\n                                            window.saveas = true;\n                                            window.AQB.Web.QueryBuilder.update();\n                                            $(\"#dialog-saveasform\").dialog(\"close\");\n                                            saveQuery($(\"#reporttitle\").val(), 'saveas');\n                                        }\n                                    });    \n                                }               \n                            },\n                            Cancel: function () {\n                                window.saveas = false;\n                                $(this).dialog(\"close\");\n                            }\n                        },\n                        close: function () {\n                            $(\"#dialog-saveasform #title\").removeClass(\"verror\");\n                            $(\".ui-dialog-buttonpane div.verror\").remove();\n                        }\n                    });\n                ");
            }
            // Closes the ready handler and defines showSaveAsError, which swaps in a single error
            // row and clears window.saveas. On focus leaving any input or textarea, the handler
            // clicks the refresh button twice, again after 100ms, then after 2 seconds posts
            // testquery. It skips that post only when the refresh container is visible and carries
            // the error class.
            __w.Write("\n            });\n\n            function showSaveAsError(errorMessage) {\n                $(\"#dialog-saveasform #title\").removeClass(\"verror\");\n                $(\"#dialog-saveasform #title\").addClass(\"verror\");\n                $(\".ui-dialog-buttonpane div.verror\").remove();\n                $(\".ui-dialog-buttonpane\").append(\"<div style='float: left;' class='verror' data-cy='errormessage'><span class='rred'>* \" + errorMessage + \"</span><br></div>\");\n                window.saveas = false;\n                return false;\n            }\n\n            $(document).on('focusout', 'textarea, input', function (e) {\n                if ($('.qb-ui-editor-refresh-button-container').css('display') != 'none') {\n                    $('.qb-ui-editor-refresh-button').trigger('click').trigger('click');\n                    setTimeout(function () {\n                        $('.qb-ui-editor-refresh-button').trigger('click').trigger('click');\n                    }, 100);\n                }\n                setTimeout(function () {\n                    if (!$('.qb-ui-editor-refresh-button-container').is(\":visible\") || !$('.qb-ui-editor-refresh-button-container').hasClass('error')) {\n                        $.post('");
            __w.Write(LS.General.PathPrefix());
            __w.Write("Report/EditReportActions.aspx?action=testquery', { qbid: '");
            // QbId is placed inside a single-quoted JavaScript string in the post data.
            __w.Write(System.Web.HttpUtility.HtmlEncode(this.ViewModel.QbId));
            // Any edit to an input or textarea clears the status message. #btnNewCrep resets the
            // editor to the default SQL, and heartbeat posts the id to the session heartbeat
            // handler.
            __w.Write("' }, function (data) {\n                            data = JSON.parse(data);\n                            if (data.Error) {\n                                setErrorMessage(data.Emsg, true);\n                            } else {\n                                setErrorMessage('');\n                            }\n                        });\n                    }\n                }, 2000);\n            });\n\n            $(document).on('change keyup paste', 'input', function (e) {\n                setErrorMessage('');\n            });\n            $(document).on('change keyup paste', 'textarea', function (e) {\n                setErrorMessage('');\n            });\n            \n            $(document).on('click', '#btnNewCrep', function (event) {\n                event.preventDefault();\n                setReportSQL(true);\n            });\n\n            function heartbeat () {\n                $.post('");
            __w.Write(LS.General.PathPrefix());
            __w.Write("helpdesk/SessionHeartbeat.ashx', {aqb: '");
            // The heartbeat sends QbId under the key aqb, URL-encoded inside the script string.
            __w.Write(System.Web.HttpUtility.UrlEncode(this.ViewModel.QbId));
            // Handles every .sqlEditorSave button; while a button still has the disabled class,
            // which onApplicationReady removes, clicks do nothing. An empty editor shows "Query
            // not filled in." Save and Save & Run require a title that passes isacceptedtitle
            // before saveQuery runs, and any other id, such as btnSaveAs, opens the Save As
            // dialog.
            __w.Write("'});\n            }\n\n            $(document).on('click', '.sqlEditorSave', function (e) {\n                e.preventDefault();\n                var actionId = $(this).attr('id');\n                if (!$(this).hasClass('disabled')) {\n                    if (codeMirror.getValue() === '') setErrorMessage('Query not filled in.', true);\n                    else {\n                        if (actionId === 'asavereport' || actionId === 'arunreport') {\n                            var title = $('#reporttitle').val();\n                            if (title === '') CustomAlert('Please enter a title before running/saving the report.', 'Error', 'error');\n                            else {\n                                ShowLoadingx();\n                                $.post('");
            __w.Write(LS.General.PathPrefix());
            // saveQuery clicks refresh if its container is shown, waits one second, and then posts
            // the editor text only when the container is hidden or has no error class; otherwise
            // it just hides the loading overlay.
            __w.Write("Report/EditReportActions.aspx?action=isacceptedtitle', { title: title }, function (data) {\n                                    data = JSON.parse(data);\n                                    if (data.Error) {\n                                        HideLoadingx();\n                                        CustomAlert(data.Emsg, 'Error', 'error');\n                                    } else {\n                                        saveQuery(title, actionId);\n                                    }\n                                });\n                            }\n                        }\n                        else {\n                            $(\"#dialog-saveasform\").dialog(\"open\");\n                        }\n                    }\n                }\n            });\n\n            function saveQuery(title, actionId) {\n                if ($('.qb-ui-editor-refresh-button-container').css('display') != 'none') {\n                    $('.qb-ui-editor-refresh-button').trigger('click');\n                }\n                setTimeout(function () {\n                    if (!$('.qb-ui-editor-refresh-button-container').is(\":visible\") || !$('.qb-ui-editor-refresh-button-container').hasClass('error')) {\n                        var sqlValue = codeMirror.getValue();\n                        $.post('");
            __w.Write(LS.General.PathPrefix());
            // The title is URI-encoded in the post, and for saveas det is sent empty, so the
            // server receives no existing report id for that save.
            __w.Write("Report/EditReportActions.aspx?action=savereport', { title: encodeURI(title), qbid: '");
            __w.Write(System.Web.HttpUtility.HtmlEncode(this.ViewModel.QbId));
            __w.Write("', det: actionId === 'saveas' ? '' : encodeURI('");
            // det is read from the request and JavaScript-string-encoded, since it lands inside a
            // quoted string literal.
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(this.Request["det"]));
            // After a successful Save & Run, the builder id is freed and the browser goes to
            // report.aspx with the Det and Title the server returned.
            __w.Write("') }, function (data) {\n                            data = JSON.parse(data);\n                            if (data.Error) {\n                                setErrorMessage(data.Emsg, true);\n                                HideLoadingx();\n                            } else {\n                                if (actionId === 'arunreport') {\n                                    freeAqbAndRedirect('");
            __w.Write(LS.General.PathPrefix());
            // After a successful Save As, the page reopens the editor on the newly returned Det.
            __w.Write("Report/report.aspx?det=' + data.ReturnValues.Det + '&title=' + data.ReturnValues.Title);\n                                }\n                                else if (actionId === 'saveas') {\n                                    freeAqbAndRedirect(window.location = '");
            __w.Write(LS.General.PathPrefix());
            __w.Write("Report/editreport.aspx?det=' + data.ReturnValues.Det + '&title=' + data.ReturnValues.Title);\n                                }\n                                else {\n                                    ");
            // A plain Save on a page with no det redirects to the editor URL for the returned Det,
            // so the new report gets its own address. With a det, the footer is updated in place
            // instead.
            if (string.IsNullOrEmpty(this.Request["det"])) {
                __w.Write("\n                                    freeAqbAndRedirect('");
                __w.Write(LS.General.PathPrefix());
                __w.Write("Report/editreport.aspx?det=' + data.ReturnValues.Det + '&title=' + data.ReturnValues.Title);\n                                    ");
            }
            else {
                // Fills the last-saved spans from the response and shows #querylastsaved, which
                // starts hidden when LastSavedBy was blank.
                __w.Write("\n                                    $('#lastsaved').html(data.ReturnValues.LastSaved);\n                                    $('#lastsavedby').html(data.ReturnValues.LastSavedBy);\n                                    HideLoadingx();\n                                    $('#querylastsaved').show();\n                                    CustomAlert(data.Emsg, 'Info', 'info');\n                                    ");
            }
            // freeAqbAndRedirect posts freeaqb and navigates only in the success callback, so the
            // redirect waits for the server to answer.
            __w.Write("\n                                }\n                            }\n                        });\n                    }\n                    else\n                    {\n                        HideLoadingx();\n                    }\n                }, 1000);\n            }\n\n            function freeAqbAndRedirect(redirectLocation) {\n                $.post('");
            __w.Write(LS.General.PathPrefix());
            __w.Write("Report/EditReportActions.aspx?action=freeaqb', { aqbid: '");
            __w.Write(System.Web.HttpUtility.HtmlEncode(this.ViewModel.QbId));
            // setErrorMessage hides the status bar for an empty message or while the refresh
            // container is visible. Otherwise it colours the bar red for errors and grey for info,
            // then sizes it by message height: above 26px it uses a 52px bar with the dragbar at
            // 66px, else 26px with the dragbar at 40px. ShowLoadingx and HideLoadingx toggle the
            // two overlay divs that exist only when QbId is set, and setReportSQL begins here.
            __w.Write("' }, function () {\n                    window.location = redirectLocation;\n                });\n            }\n\n            function setErrorMessage(msg, error) {\n                if(msg === '' || $('.qb-ui-editor-refresh-button-container').is(':visible')) {\n                    $('.qb-ui-editor-statusbar-message').html(' ');\n                    $('.qb-ui-editor-statusbar').addClass('slideup').hide();\n                    $('#dragbarMiddle').css('bottom', '1px');\n                } else {\n                    if(error) {\n                        $('.qb-ui-editor-statusbar-message').css('color', '#ff0000');\n                        $('.qb-ui-editor-statusbar').css('background-color', '#ffefef');\n                    } else {\n                        $('.qb-ui-editor-statusbar-message').css('color', '#000000');\n                        $('.qb-ui-editor-statusbar').css('background-color', '#f0f0f0');\n                    }\n\n                    var image = error ? 'warning.gif' : 'evinformation.png';\n                    $('.qb-ui-editor-statusbar-message').html(msg);\n                    \n                    $('.qb-ui-editor-statusbar').removeClass('slideup');\n\n                    $('#dragbarMiddle').css('bottom', '66px');\n                    $('.qb-ui-editor-statusbar').show();\n                    $('.qb-ui-editor-statusbar-message').effect('highlight', 2000);\n\n                    console.info(parseInt($('.qb-ui-editor-statusbar-message').height()));\n                    if (parseInt($('.qb-ui-editor-statusbar-message').height()) > 26) {\n                        $('#dragbarMiddle').css('bottom', '66px');\n                        $('.qb-ui-editor-statusbar').css('height', '52px');\n                    } else {\n                        $('#dragbarMiddle').css('bottom', '40px');\n                        $('.qb-ui-editor-statusbar').css('height', '26px');\n                    }\n                }\n            }\n\n            $(document).on('click', '.ui-state-default', function() {setErrorMessage('');});\n\n            function ShowLoadingx() {\n                $(\"#loadingDialogx\").show();\n                $(\"#loadingDialogx2\").show();\n            }\n            function HideLoadingx() {\n                $(\"#loadingDialogx\").hide();\n                $(\"#loadingDialogx2\").hide();\n            }\n\n            function setReportSQL(useDefaultQuery) {\n                if (useDefaultQuery) {\n                    codeMirror.setValue(fixAt('");
            // DefaultSql is JavaScript-string-encoded into the literal and passed through fixAt
            // before it reaches the editor.
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(this.ViewModel.DefaultSql));
            __w.Write("'));\n                } else {\n                    codeMirror.setValue(fixAt('");
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(this.ViewModel.ReportSql));
            __w.Write("'));\n                }\n                \n                window.AQB.Web.QueryBuilder.refreshSql();\n                setErrorMessage('');\n            }\n\n            function setSyntaxHighlighting() {\n                window.AQB.Web.QueryBuilder.setEditor({\n                    element: document.querySelector('.CodeMirror'),\n                    getSql: function () {\n                        return codeMirror.getValue();\n                    },\n                    setSql: function (sql) {\n                        codeMirror.setValue(fixAt(sql));\n                    },\n                    setCursorPosition: function (pos, col, line) {\n                        this.focus();\n                        codeMirror.setCursor(line - 1, col - 1, { scroll: true });\n                    },\n                    focus: function () {\n                        codeMirror.focus();\n                    },\n                    onChange: function (callback) {\n                        this.changeCallback = callback;\n                        codeMirror.on('change', this.changeCallback);\n                    },\n                    remove: function () {\n                        codeMirror.off('change', this.changeCallback);\n                        this.element.remove();\n                    }\n                });\n                setTimeout(function() {\n                    window.AQB.Web.QueryBuilder.refreshSql();\n                }, 500);\n            }\n\n            $(document).on('click', '#CloseReport', function (e) {\n                e.preventDefault();\n                freeAqbAndRedirect('");
            // PrevLink is HTML-encoded into a JavaScript string used as the leave destination.
            __w.Write(System.Web.HttpUtility.HtmlEncode(this.ViewModel.PrevLink));
            // CheckAqbIdAvailability reloads the page once checkaqbavailability returns no error
            // and a ReturnValue above 0; otherwise it schedules itself again in 15 seconds.
            __w.Write("');\n            });\n\n            function CheckAqbIdAvailability() {\n\n                $.post('");
            __w.Write(LS.General.PathPrefix());
            // On unload the overlay is shown and freeaqb is posted with async false, so the
            // request runs synchronously while the page unloads.
            __w.Write("Report/EditReportActions.aspx?action=checkaqbavailability', function (data) {\n                    data = JSON.parse(data);\n                    if (!data.Error && parseInt(data.ReturnValue) > 0) {\n                        window.location.reload();\n                    }\n                    else {\n                        setTimeout(CheckAqbIdAvailability, 15000);\n                    }\n                });\n            }\n\n            window.onbeforeunload = function () {\n                ShowLoadingx();\n                $.ajax({\n                    type: 'POST',\n                    url: '");
            __w.Write(LS.General.PathPrefix());
            __w.Write("Report/EditReportActions.aspx?action=freeaqb',\n                    data: { aqbid: '");
            __w.Write(System.Web.HttpUtility.HtmlEncode(this.ViewModel.QbId));
            // Key 116 (F5) or Ctrl plus key 82 (R) is intercepted, the id is freed, and the page
            // reloads only after that post returns.
            __w.Write("' },\n                    async: false\n                });\n            };\n\n            $(document).on('keydown', function (e) {\n                if (e.which == 116 || (e.ctrlKey && e.which == 82)) {\n                    e.preventDefault();\n                    $.post('");
            __w.Write(LS.General.PathPrefix());
            __w.Write("Report/EditReportActions.aspx?action=freeaqb', { aqbid: '");
            __w.Write(System.Web.HttpUtility.HtmlEncode(this.ViewModel.QbId));
            // The back button fires popstate, which frees the id and goes to PrevLink. The
            // pushState call below adds an extra history entry, so the first Back triggers this
            // handler instead of leaving the page at once.
            __w.Write("' }, function () {\n                        window.location.reload();\n                    });\n                }\n            });\n\n            window.onpopstate = function () {\n                freeAqbAndRedirect('");
            __w.Write(System.Web.HttpUtility.HtmlEncode(this.ViewModel.PrevLink));
            // fixAt brackets the alias at in SQL text, case-insensitively and for every match. For
            // example, "FROM t as at WHERE at.y = 1" becomes "FROM t AS [at] WHERE [at].y = 1"; it
            // also covers the alias at a line end and after a comma or newline.
            __w.Write("');\n            };\n            history.pushState({}, '');\n\n            function fixAt(query) {\n                var newQuery = query.replace(new RegExp(' as at ', 'ig'), ' AS [at] ');\n                newQuery = newQuery.replace(new RegExp('as at\\n', 'ig'), 'AS [at]\\n');\n                newQuery = newQuery.replace(new RegExp(' at\\\\.', 'ig'), ' [at].');\n                newQuery = newQuery.replace(new RegExp(',at\\\\.', 'ig'), ',[at].');\n                newQuery = newQuery.replace(new RegExp('\\nat\\\\.', 'ig'), '\\n[at].');\n                return newQuery;\n            }\n        </script>\n    ");
        }

        /// <summary>
        /// Assembles the head. The order of the AddParsedSubObject calls is the child order, so the
        /// title, the meta tag and then the placeholder render in that sequence.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead __BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead __ctrl;
            // HtmlHead is given the tag name head explicitly.
            __ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle __ctrl1 = this.__BuildControl__control3();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.HtmlControls.HtmlMeta __ctrl2 = this.__BuildControl__control4();
            __parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.WebControls.PlaceHolder __ctrl3 = this.__BuildControlPlaceHolderHead();
            __parser.AddParsedSubObject(__ctrl3);
            return __ctrl;
        }
        
        /// <summary>
        /// Creates the main builder control and stores it in QueryBuilderControl1. The skin is
        /// applied before the ID and Theme are set, so the jqueryui theme set here overrides any
        /// theme value a skin supplies.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private ActiveQueryBuilder.Web.WebForms.QueryBuilderControl __BuildControlQueryBuilderControl1() {
            ActiveQueryBuilder.Web.WebForms.QueryBuilderControl __ctrl;
            __ctrl = new ActiveQueryBuilder.Web.WebForms.QueryBuilderControl();
            this.QueryBuilderControl1 = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "QueryBuilderControl1";
            __ctrl.Theme = "jqueryui";
            return __ctrl;
        }

        /// <summary>
        /// Creates the database object tree with objects sorted by name in ascending order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private ActiveQueryBuilder.Web.WebForms.ObjectTreeView __BuildControlObjectTreeView1() {
            ActiveQueryBuilder.Web.WebForms.ObjectTreeView __ctrl;
            __ctrl = new ActiveQueryBuilder.Web.WebForms.ObjectTreeView();
            this.ObjectTreeView1 = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "ObjectTreeView1";
            // The tree's sort order is fixed here; the inline script later retags the nodes
            // labelled Tables and Views by their text.
            __ctrl.SortingType = ActiveQueryBuilder.View.DatabaseSchemaView.ObjectsSortingType.NameAsc;
            return __ctrl;
        }
        
        /// <summary>
        /// Creates the sub-query navigation bar, which is placed in the right pane above the
        /// canvas.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private ActiveQueryBuilder.Web.WebForms.SubQueryNavigationBar __BuildControlSubQueryNavigationBar1() {
            ActiveQueryBuilder.Web.WebForms.SubQueryNavigationBar __ctrl;
            __ctrl = new ActiveQueryBuilder.Web.WebForms.SubQueryNavigationBar();
            this.SubQueryNavigationBar1 = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "SubQueryNavigationBar1";
            return __ctrl;
        }
        
        /// <summary>
        /// Creates the query canvas. The inline script sizes its container, .qb-ui-layout__right
        /// .qb-ui-canvas, to itemHeight with a 100px minimum.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private ActiveQueryBuilder.Web.WebForms.Canvas __BuildControlCanvas1() {
            ActiveQueryBuilder.Web.WebForms.Canvas __ctrl;
            __ctrl = new ActiveQueryBuilder.Web.WebForms.Canvas();
            this.Canvas1 = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "Canvas1";
            return __ctrl;
        }
        
        /// <summary>
        /// Creates the status bar that sits between the canvas and the grid in the right pane.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private ActiveQueryBuilder.Web.WebForms.StatusBar __BuildControlStatusBar1() {
            ActiveQueryBuilder.Web.WebForms.StatusBar __ctrl;
            __ctrl = new ActiveQueryBuilder.Web.WebForms.StatusBar();
            this.StatusBar1 = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "StatusBar1";
            return __ctrl;
        }
        
        /// <summary>
        /// Creates the column grid. The script inserts #dragbarMiddle just before .ui-qb-grid and
        /// sizes the grid from the remaining left-pane height minus 50.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private ActiveQueryBuilder.Web.WebForms.Grid __BuildControlGrid1() {
            ActiveQueryBuilder.Web.WebForms.Grid __ctrl;
            __ctrl = new ActiveQueryBuilder.Web.WebForms.Grid();
            this.Grid1 = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "Grid1";
            return __ctrl;
        }
        
        /// <summary>
        /// Creates the library SQL editor inside the bottom pane; the script targets that pane's
        /// text area and the CodeMirror element together when it sets heights.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private ActiveQueryBuilder.Web.WebForms.SqlEditor __BuildControlSqlEditor1() {
            ActiveQueryBuilder.Web.WebForms.SqlEditor __ctrl;
            __ctrl = new ActiveQueryBuilder.Web.WebForms.SqlEditor();
            this.SqlEditor1 = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "SqlEditor1";
            return __ctrl;
        }
        
        /// <summary>
        /// Builds PlaceHolder1 by interleaving literal layout markup with the builder controls. The
        /// class names in the markup (qb-ui-layout, __top, __left, __right, __bottom) are the
        /// selectors that the inline CSS and the resize and drag handlers depend on, so renaming
        /// them breaks the sizing.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.PlaceHolder __BuildControlPlaceHolder1() {
            System.Web.UI.WebControls.PlaceHolder __ctrl;
            __ctrl = new System.Web.UI.WebControls.PlaceHolder();
            this.PlaceHolder1 = __ctrl;
            __ctrl.ID = "PlaceHolder1";
            // The builder control is added first, ahead of the layout divs that host its views.
            ActiveQueryBuilder.Web.WebForms.QueryBuilderControl __ctrl1 = this.__BuildControlQueryBuilderControl1();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            // Opens the layout and the left pane, with the Database tab radio pre-checked, so the
            // object tree inserted next is visible on load.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n                <div class=\"qb-ui-layout\">\n                    <div class=\"qb-ui-layout__top\">\n                        <div class=\"qb-ui-layout__left\">\n                            <div class=\"qb-ui-structure-tabs\">\n                                <div class=\"qb-ui-structure-tabs__tab\">\n                                    <input type=\"radio\" id=\"tree-tab\" name=\"qb-tabs\" checked />\n                                    <label class=\"ui-widget-header qb-widget-header\" for=\"tree-tab\">Database</label>\n                                    <div class=\"qb-ui-structure-tabs__content\">\n                                        "));
            ActiveQueryBuilder.Web.WebForms.ObjectTreeView __ctrl2 = this.__BuildControlObjectTreeView1();
            __parser.AddParsedSubObject(__ctrl2);
            // Closes the left pane and opens the right pane, which holds the navigation bar,
            // canvas, status bar and grid in that order.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n                                    </div>\n                                </div>\n                            </div>\n                        </div>\n                        <div class=\"qb-ui-layout__right\">\n                            "));
            ActiveQueryBuilder.Web.WebForms.SubQueryNavigationBar __ctrl3 = this.__BuildControlSubQueryNavigationBar1();
            __parser.AddParsedSubObject(__ctrl3);
            ActiveQueryBuilder.Web.WebForms.Canvas __ctrl4 = this.__BuildControlCanvas1();
            __parser.AddParsedSubObject(__ctrl4);
            ActiveQueryBuilder.Web.WebForms.StatusBar __ctrl5 = this.__BuildControlStatusBar1();
            __parser.AddParsedSubObject(__ctrl5);
            // The grid comes after the canvas and status bar; the middle dragbar logic assumes the
            // canvas lies above the grid.
            ActiveQueryBuilder.Web.WebForms.Grid __ctrl6 = this.__BuildControlGrid1();
            __parser.AddParsedSubObject(__ctrl6);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n                        </div>\n                    </div>\n                    <div class=\"qb-ui-layout__bottom\">\n                        "));
            // The SQL editor goes into the bottom pane, the element that #dragbarBottom is
            // prepended to.
            ActiveQueryBuilder.Web.WebForms.SqlEditor __ctrl7 = this.__BuildControlSqlEditor1();
            __parser.AddParsedSubObject(__ctrl7);
            // Closes the bottom pane and the layout root.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n                    </div>\n                </div>\n            "));
            return __ctrl;
        }
        
        /// <summary>
        /// Creates the page form. PlaceHolder1 is its only parsed child, which is why
        /// __RendersqlEditorFrm reaches it as Controls[0].
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlsqlEditorFrm() {
            System.Web.UI.HtmlControls.HtmlForm __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.sqlEditorFrm = __ctrl;
            __ctrl.ID = "sqlEditorFrm";
            __ctrl.Name = "sqlEditorFrm";
            System.Web.UI.WebControls.PlaceHolder __ctrl1 = this.__BuildControlPlaceHolder1();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            // With a render delegate set, the form's children appear only where
            // __RendersqlEditorFrm renders them explicitly.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RendersqlEditorFrm));
            return __ctrl;
        }

        /// <summary>
        /// Writes the form body: the toolbar, the builder placeholder when a builder id exists, the
        /// last-saved footer and the CSRF markup.
        /// </summary>
        private void __RendersqlEditorFrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n        <div class=\"grtop\">\n            <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n                <tr>\n                    <td valign=\"middle\" class=\"tabheader\">\n                        ");
            // The save and run buttons appear only with a builder id, and all start with the
            // disabled class until the builder reports ready.
            if (!string.IsNullOrEmpty(this.ViewModel.QbId)) {
                __w.Write("\n                            <a class=\"btn sqlEditorSave disabled\" href=\"#\" title=\"Save report\" id=\"asavereport\" data-testid=\"button-saveReport\">\n                                <img src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/savereport.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> Save\n                            </a> \n                            <a class=\"btn sqlEditorSave disabled\" title=\"Run report\" href=\"#\" id=\"arunreport\" data-testid=\"button-runReport\">\n                                <img src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/runreport.png\" width=\"16\" height=\"16\" align=\"absbottom\"/> Save &amp; Run\n                            </a> \n                            ");
                // ShowTitle gates the Save As and Default SQL buttons, the title input and the
                // documentation link.
                if (this.ViewModel.ShowTitle) {
                    __w.Write("\n                                <a class=\"btn sqlEditorSave disabled\" title=\"Save as new report\" href=\"#\" id=\"btnSaveAs\" data-testid=\"button-saveAsReport\"><img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    // btnNewCrep has no sqlEditorSave class, so it bypasses the save handler and
                    // is handled by its own click handler instead.
                    __w.Write("images/save.png\" width=\"16\" height=\"16\" align=\"absbottom\"/> Save As</a>\n                                <a class=\"btn\" href=\"#\" title=\"New computer report\" id=\"btnNewCrep\" data-testid=\"button-NewCrep\"><img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    // The #reporttitle input is what the save handler reads for the title and what
                    // Save As overwrites.
                    __w.Write("images/rep.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> Default SQL</a> \n                                <table>\n                                    <tr>\n                                        <td>\n                                            <label for=\"reporttitle\">Title: </label>\n                                        </td>\n                                        <td>\n                                            <input name=\"reporttitle\" id=\"reporttitle\" data-testid=\"input-reportTitle\" type=\"text\" style=\"width:315px;\" value=\"");
                    // The current title is HTML-encoded into the value attribute.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(this.ViewModel.ReportTitle));
                    __w.Write("\" class=\"stylish\"/>\n                                        </td>\n                                    </tr>\n                                </table>\n                                <table style=\"margin-top: 3px;\">\n                                    <tr>\n                                        <td>\n                                            <img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/lightbulb.png\" width=\"16\" height=\"16\" />\n                                        </td>\n                                        <td>\n                                            <a href=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("Report/DatabaseDocumentation.aspx\" target=\"_blank\">View Database Documentation</a>\n                                        </td>\n                                    </tr>\n                                </table>\n                            ");
                }
            }
            // The Leave Editor button is written in both branches, so it exists even when no
            // builder id was given.
            __w.Write("\n                        <a class=\"btn\" style=\"position:fixed;right: 30px;\" title=\"Close editor\" data-testid=\"button-closeEditor\" href=\"#\" id=\"CloseReport\"><img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/return.png\" width=\"16\" height=\"16\" align=\"absbottom\"/> Leave Editor</a>\n                    </td>\n                </tr>\n                <tr>\n                    <td></td>\n                </tr>\n            </table>\n        </div>\n        ");
            if (!string.IsNullOrEmpty(this.ViewModel.QbId)) {
                // Controls[0] is PlaceHolder1, so the builder controls render only when QbId is
                // set; without one, the whole builder is left out of the output.
                parameterContainer.Controls[0].RenderControl(__w);
                __w.Write("\n            <div class=\"compmenu sml\" style=\"border-top:1px solid #CCCCCC;color:#727272\">\n                <div style=\"float: right;\">\n                    <img src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/dashboardsm.gif\" width=\"10\" height=\"10\" style=\"float: left; margin-right: 2px; padding-top: 5px;\" align=\"absbottom\"/>\n                    <div id=\"querylastsaved\" style=\"");
                // The last-saved block starts hidden when LastSavedBy is null, empty or
                // whitespace; a later plain save shows it.
                if (string.IsNullOrWhiteSpace(this.ViewModel.LastSavedBy)) {
                    __w.Write("display: none;");
                }
                __w.Write(" float: left; margin-right: 5px; padding-top: 4px;\">Last saved on <span id=\"lastsaved\">");
                // LastSaved and LastSavedBy are HTML-encoded into the spans that saveQuery later
                // overwrites.
                __w.Write(System.Web.HttpUtility.HtmlEncode(this.ViewModel.LastSaved));
                __w.Write("</span> by <span id=\"lastsavedby\">");
                __w.Write(System.Web.HttpUtility.HtmlEncode(this.ViewModel.LastSavedBy));
                __w.Write("</span></div>\n                </div>\n            </div>\n        ");
            }
            // The CSRF markup is written at the end of the form whether or not QbId is set.
            __w.Write(LS.General.GetCsrfHtml());
            __w.Write("\n    ");
        }
        
        /// <summary>
        /// Builds the page's control tree. View state is turned off for the whole page, and
        /// InitializeCulture runs before any child is built. The head is added first and the form
        /// second, matching the Controls[0] and Controls[1] lookups in __Render__control1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(ASP.report_editreport_aspx __ctrl) {
            __ctrl.EnableViewState = false;
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlHead __ctrl1 = this.__BuildControl__control2();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.HtmlControls.HtmlForm __ctrl2 = this.__BuildControlsqlEditorFrm();
            __parser.AddParsedSubObject(__ctrl2);
            // The page renders through __Render__control1, which places the two children inside
            // its own markup.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }

        /// <summary>
        /// Writes the document shell: doctype and html, the head, then a body whose overlay and
        /// dialogs depend on QbId, with the form rendered between them.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n<!DOCTYPE html>\n\n<html>\n");
            // Controls[0] is the head built in __BuildControlTree.
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("\n<body>\n    ");
            // With a builder id, the loading overlay is rendered visible; onApplicationReady hides
            // it once the builder is up.
            if (!string.IsNullOrEmpty(this.ViewModel.QbId)) {
                __w.Write("\n        <div id=\"loadingDialogx\" class=\"ui-widget-overlay\" style=\"position:fixed;text-align: center; width: 100%; height: 100%; z-index: 1001;\"></div>\n        <div id=\"loadingDialogx2\" style=\"padding: 5px;border: 1px solid black; background-color: white;color: black; font-size: 20px;position:fixed;top:50%;left:40%; z-index: 1009;\"><img style=\"float:left;margin-right:5px;\" src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/loading.gif\" /><div style=\"float:left;\">Loading ...</div></div>\n    ");
            }
            else {
                // Without a builder id, a permanent overlay explains the per-user limit; the
                // page's script then polls and reloads when a slot frees.
                __w.Write("\n        <div class=\"ui-widget-overlay\" style=\"position:fixed;text-align: center; width: 100%; height: 100%; z-index: 1001;\"></div>\n        <div style=\"border: 1px solid black; background-color: white;color: black; position:fixed; top:50%; left:40%; z-index: 1009; user-select: none;\">\n            <div class=\"ui-dialog-titlebar ui-corner-all ui-widget-header ui-helper-clearfix\" style=\"padding: 10px; font-size: 14px;\">Too many reports being added or edited</div>\n            <div style=\"float:left; padding: 10px; font-size: 16px;\">\n                Only ");
                // The limit shown comes from the current user's AqbIdStore.MaxPossibleAqbIds,
                // HTML-encoded.
                __w.Write(System.Web.HttpUtility.HtmlEncode(LS.User.Current().AqbIdStore.MaxPossibleAqbIds));
                __w.Write(" reports can be added or edited at the same time per user.<br />\n                Please close another browser tab or window containing the report builder.\n            </div>\n        </div>\n    ");
            }
            // Controls[1] is the form, rendered in both branches; without a builder id it holds
            // only the toolbar's Leave Editor button and the CSRF markup.
            parameterContainer.Controls[1].RenderControl(__w);
            __w.Write("\n    ");
            // The info and Save As dialog markup exists only with a builder id; the #title input
            // here is what the Save As dialog reads.
            if (!string.IsNullOrEmpty(this.ViewModel.QbId)) {
                __w.Write("\n        <div id=\"dialog-message\" title=\"Info\"></div>\n        <div id=\"dialog-saveasform\" title=\"Save As\">\n            <form>\n                <br class=\"clear\"/>\n                <label for=\"title\">Title:</label>\n                <input type=\"text\" name=\"name\" id=\"title\" data-testid=\"input-title\" class=\"text ui-widget-content ui-corner-all\" style=\"width: 320px;\" />\n                <br class=\"clear\"/>\n            </form>\n        </div>\n    ");
            }
            __w.Write("\n    </body>\n</html>\n");
        }
        
        /// <summary>
        /// Sets up the page for each request: base setup first, then the control tree, then the
        /// file dependencies stored by the constructor. Last, request validation is turned on, so
        /// later reads of request values such as Request["det"] are checked as they are accessed.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.report_editreport_aspx.__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed constant for this page type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -938763504;
        }
        
        /// <summary>
        /// Passes the request straight to the base page pipeline, which in turn runs
        /// FrameworkInitialize and the render delegates above.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
