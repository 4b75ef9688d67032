/*
 * Renders the e-mail alerts configuration page for a scanning server and serves requests itself as
 * an HTTP handler, on top of the Configuration_Emailalerts_Default page class, which supplies
 * every data table and flag read here. Building the control tree sets the master page and
 * registers one content builder per placeholder. Each builder only attaches a render delegate, so
 * all output is written at render time from Servers, MailConfig, Mailgroups, Reports,
 * ReportSchedules and TsysEventAlerts, and these must be filled before rendering starts. The head
 * part emits client script that polls for visible reports and export errors, and that posts edits
 * to Emailactions.aspx and ServerMailOptions.aspx. The main part writes the server tabs, the mail
 * server options, and editable tables for mail groups, reports and eventlog alerts, or a notice
 * when there is no server or no mail configuration row.
 */
namespace ASP {
    using System;
    using System.Configuration;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    ///Configuration_emailalerts_default_aspx 的 ASP.NET 应用程序
    ///</summary>
    public class configuration_emailalerts_default_aspx : global::Configuration_Emailalerts_Default, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static, so one value is shared by every instance of this page across all requests. It
        /// becomes true once the dependency list has been built, and later constructions then skip
        /// that work.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the wrapped dependency list built by the first constructed instance.
        /// FrameworkInitialize hands it back to the page on every request, so a change to any
        /// listed file makes the framework rebuild this page.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        ///configuration_emailalerts_default_aspx 构造函数。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_emailalerts_default_aspx() {
            // Sets the app-relative path the page reports, so paths relative to the page resolve
            // against ~/configuration/Emailalerts/ no matter how the handler was reached.
            this.AppRelativeVirtualPath = "~/configuration/Emailalerts/Default.aspx";
            // Only the first instance builds the list. Its five entries are the page itself, both
            // master pages and the code files of main.master and of this page, so editing any of
            // them marks the page as stale.
            if ((global::ASP.configuration_emailalerts_default_aspx.@__initialized == false)) {
                string[] dependencies;
                dependencies = new string[5];
                dependencies[0] = "~/configuration/Emailalerts/Default.aspx";
                dependencies[1] = "~/configuration/Config.master";
                dependencies[2] = "~/main.master";
                dependencies[3] = "~/main.master.cs";
                dependencies[4] = "~/configuration/Emailalerts/Default.aspx.cs";
                // GetWrappedFileDependencies turns the virtual paths into the framework's
                // dependency form once. The flag is set only after the field has been assigned, so
                // an instance that sees the flag as true also finds the list present.
                global::ASP.configuration_emailalerts_default_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.configuration_emailalerts_default_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// The master page invokes this when it instantiates the HeadContent placeholder. It adds
        /// no child controls and only routes the container's rendering to __RenderContent1, so the
        /// head markup is produced when the container renders and not while the tree is built.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(global::System.Web.UI.Control @__ctrl) {
    global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
#line 2 "..\..\configuration\Emailalerts\Default.aspx"
 // From here on the container's output comes from __RenderContent1, which receives the writer and
 // the container itself.
 @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1)); 
}
/// <summary>
/// Writes the head section: the page title, the sortable-table script include, one inline script
/// block and a style block. Server values are spliced into the script text at several points, so
/// the JavaScript is only valid once every fragment has been written in this order.
/// </summary>
private void @__RenderContent1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
#line 3 "..\..\configuration\Emailalerts\Default.aspx"
// The title is fixed text, because the page Title property is set to an empty string while the
// tree is built.
__w.Write("\n <title>E-mail alerts | Configuration</title>   \n    \n     <script src=\"");
            
            #line default
            #line hidden
            
            #line 6 "..\..\configuration\Emailalerts\Default.aspx"
      // PathPrefix is prepended to most application URLs on this page: scripts, images and handler
      // URLs. The relative "Emailactions.aspx" and "ServerMailOptions.aspx" posts further down
      // instead rely on the page being served from the configuration/Emailalerts folder.
      __w.Write(LS.General.PathPrefix()); 
            
            #line default
            #line hidden
            
            #line 6 "..\..\configuration\Emailalerts\Default.aspx"
                                   // Declares page-wide script state. first makes the first report
                                   // poll always apply row visibility, window.tables receives the
                                   // config table objects created on document ready, and
                                   // isExportAllowed is completed by the value written next.
                                   __w.Write("js/sorttable.js\" type=\"text/javascript\"></script>\n<script type=\"text/javascript\">\n    var emailgroups;\n    var alerttype;\n    var exporttype;\n    var timeschedule;\n    var overwrite;\n    window.tables = new Array();\n    var prev;\n    var first = true;\n    window.reportExportErrors;\n    var isExportAllowed = ");
#line 13 "..\..\configuration\Emailalerts\Default.aspx"
                      // IsExportAllowed is serialized to a JSON literal. Before every mail-now or
                      // send-now action the client reads its IsAllowed member, and when that is
                      // false it shows the Message member in a warning instead of posting
                      // anything.
                      __w.Write( LS.JSONHelper.ToJSON(IsExportAllowed)); 
#line default
#line hidden
__w.Write("\n    window.mailConfigSuccess = ");
            
            #line default
            #line hidden
            
            #line 14 "..\..\configuration\Emailalerts\Default.aspx"
                        // The value is 1 only when MailConfig has at least one row and that row's
                        // Error column reads exactly "0". An empty table or any other Error value
                        // gives 0; for example, Error "2" yields 0. checkSendRequirements disables
                        // each send or export button it checks unless this equals 1.
                        __w.Write(HttpUtility.HtmlEncode(MailConfig.Rows.Count > 0 && MailConfig.Rows[0]["Error"].ToString() == "0" ? 1 : 0)); 
            
            #line default
            #line hidden
            
            #line 14 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                                                   // getReportQueries fetches the ids of the report
                                                                                                                                   // rows to show, with caching turned off so that each
                                                                                                                                   // poll reaches the server. It counts the returned
                                                                                                                                   // entries and changes visibility only on the first
                                                                                                                                   // call or when the count differs from the number of
                                                                                                                                   // .reportrow rows. In that case every row is hidden
                                                                                                                                   // and then each returned id is shown. For example, 4
                                                                                                                                   // rows and 3 returned ids hides one row, while 4
                                                                                                                                   // returned ids after the first call leaves all rows
                                                                                                                                   // untouched.
                                                                                                                                   __w.Write(";\n\n    function getReportQueries() {\n        //load from DB\n        $.ajaxSetup(({ cache: false }));\n        $.getJSON(\"");
            
            #line default
            #line hidden
            
            #line 18 "..\..\configuration\Emailalerts\Default.aspx"
              __w.Write(LS.General.PathPrefix()); 
            
            #line default
            #line hidden
            
            #line 18 "..\..\configuration\Emailalerts\Default.aspx"
                                       // On document ready the script marks the menu entry, pushes
                                       // the server bar below the tab strip and builds the config
                                       // tables with a change callback. A string value is split on
                                       // "||": "edittsysmailgroups||Old||New" renames option Old
                                       // to New in every mail group select. An object whose action
                                       // is deltsysMailgroups removes that group's option from
                                       // every select and rechecks all send buttons. Both cases,
                                       // and row deletion, then move the bottom border to the last
                                       // non-dummy report row. Report visibility is polled every
                                       // 60 seconds.
                                       __w.Write("configuration/Emailalerts/Emailactions.aspx?action=getreportqueries\", function(result) {\n            var count = 0;\n            $.each(result, function(key, value) {\n                count++;\n            });\n            if (($(\".reportrow\").length != count) || (first == true)) {\n                $(\".reportrow\").css(\'display\', \'none\');\n                $.each(result, function(key, value) {\n                    $(\"#\" + value).css(\'display\', \'\');\n                });\n                first = false;\n            }\n        });\n    }\n    $(document).ready(function () {\n        //set menu act\n        $(\"#navigationLeft a#emailalerts\").addClass(\"active\");\n        $(\"#emailserversbar\").css(\"margin-top\", $(\"#selectserverd\").height() + \'px\');\n\n        //if ($(\'#SMTPserver\').val() != \'smtp.gmail.com\' &&\n        //    $(\'#SMTPserver\').val() != \'smtp.live.com\' &&\n        //    $(\'#SMTPserver\').val() != \'smtp.mail.yahoo.com\' &&\n        //    $(\'#SMTPserver\').val() != \'plus.smtp.mail.yahoo.com\'\n        //   ) $(\'#SMTPport\').hide();\n\n        //tables\n        window.tables = MakeConfigtablesArray(\".configtable\", \"Emailactions.aspx\", undefined, undefined, function (data) {\n            if (data != undefined && typeof data != \"object\") {\n                data = data.split(\'||\');\n                if (data.length > 2 && data[0] == \'edittsysmailgroups\') {\n                    $(\'.loademail\').each(function () {\n                        $(this).find(\'option[value=\"\' + data[1] + \'\"]\').val(data[2]).html(data[2]);\n                    });\n                }\n            }\n            else if (typeof data === \"object\" && data.action === \'deltsysMailgroups\') {\n                $(\'.loademail\').each(function () {\n                    $(this).find(\'option[value=\"\' + data.Mailgroup + \'\"]\').remove();\n                });\n                checkSendRequirementsForAll();\n            }\n\n            $(\"#edittsysreports tr td\").css(\"border-bottom\", \"\");\n            $(\"#edittsysreports tr:not(.dummy):last td:not(:last)\").css(\"border-bottom\", \"1px solid rgb(228, 228, 228)\");\n        }, { deleteCallback: function () {\n            $(\"#edittsysreports tr td\").css(\"border-bottom\", \"\");\n            $(\"#edittsysreports tr:not(.dummy):last td:not(:last)\").css(\"border-bottom\", \"1px solid rgb(228, 228, 228)\");\n        }\n        });\n\n\n        $(document).off(\"click\", \".editeventalert\");\n        $(document).on(\"click\", \".editeventalert\", function (event) {\n            event.preventDefault();\n            StandardDialog(\"Emailactions.aspx?action=getalertdetails&AlertID=\" + this.title, \"Edit alert\");\n        });\n\n        $(document).on(\'change\', \'.loadalerttype\', function () {\n            var row = $(this).parents(\"tr\").first();\n            setExportButtons(row);\n        });\n\n        $(document).on(\'change\', \'.loademail\', function () {\n            var row = $(this).parents(\"tr\").first();\n            checkSendRequirements(row);\n        });\n\n        window.setInterval(function () {\n\n            getReportQueries();\n        }, 60000);\n\n        //Mail now\n\n        $(\"#mailnow\").off(\"click\");\n        $(\"#mailnow\").on(\"click\", function (event) {\n            event.preventDefault();\n            if (!isExportAllowed.IsAllowed) {\n                CustomAlert(isExportAllowed.Message, \'Exporting not allowed\', \'warning\');\n            }\n            else if ($(\"#edittsysreports tbody tr:not(.dummy)\").length === 0) {\n                CustomAlert(\"There are no reports selected to be sent.\", \"Error\", \"error\");\n            }\n            else if (!$(\"#SendAlertreports\").prop(\"checked\")) {\n                CustomAlert(\"Please enable report mailing first.\", \"Error\", \"error\");\n            }\n            else if (\'");
#line 80 "..\..\configuration\Emailalerts\Default.aspx"
                // Writes "True" or "False", the string form of the protocol test, into a quoted
                // script literal that the mail-now check compares with 'True' as part of its mail
                // server field test. Before that test the handler refuses when export is not
                // allowed, when the report table has no non-dummy row, or when report mailing is
                // unchecked. Only when every check passes does it post to the link's own href.
                __w.Write(HttpUtility.HtmlEncode(EmailAlertProtocol != LS.Models.AlertMailing.AlertMailingProtocol.Disabled)); 
#line default
#line hidden
// The rest of the ready handler runs as follows. Typing in #SMTPserver re-enables or disables each
// .scannow button by whether its row has a mail group selected, but only while the field is
// non-empty and report mailing is checked. The report table's last-row border is set once, and
// export error polling starts after 30 seconds. reloadEmailGroups then begins by refetching the
// group map with caching turned off.
__w.Write("\' === \'True\' && $(\'#SMTPserver\').val() === \'\' || $(\'#SMTPFROM\').val() === \'\' || $(\'#SMTPFROMDISPLAY\').val() === \'\') {\n                CustomAlert(\"Please configure the E-mail server for this scanserver first.\", \"Error\", \"error\");\n            } else {\n                $.post(this.href, \"\", function (data) { CustomAlert(\"Report mails will be sent. Empty reports will be excluded.\", \"\", \"info\"); });\n            }\n        });\n\n        $(document).on(\'keyup\', \'#SMTPserver\', function () {\n            if ($(\'#SMTPserver\').val() != undefined && $(\'#SMTPserver\').val() != \"\") {\n                if ($(\'#SendAlertreports\').is(\':checked\')) {\n                    $(\'.scannow\').each(function () {\n                        if ($(this).parent().parent().find(\'.loademail option:selected\').text() == \"\") {\n                            $(this).attr(\'disabled\', \'disabled\');\n                        } else {\n                            $(this).removeAttr(\'disabled\');\n                        }\n                    });\n                }\n            }\n        });\n\n        $(\"#edittsysreports tr:not(.dummy):last td:not(:last)\").css(\"border-bottom\", \"1px solid rgb(228, 228, 228)\");\n\n        setTimeout(function () {\n            getExportReportErrors();\n        }, 30000);\n    });\n\n    function reloadEmailGroups(){\n        //load from DB\n        $.ajaxSetup(({ cache: false }));\n        $.getJSON(\"");
#line 118 "..\..\configuration\Emailalerts\Default.aspx"
              // The group map comes from Emailactions.aspx with action getemailgroups and is also
              // kept in the global emailgroups.
              __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
// reloadEmailGroups rebuilds every mail group select from the map, using keys as display text and
// values as option values. Each select keeps its current choice through a case-insensitive match
// on the values and always begins with an empty option; for example, a selected "ops" still
// selects value "OPS". The #sendnow handler ignores disabled buttons, posts setsendnow with the
// report id from rel, and reads the row's fifth cell, the alert type select, only to choose its
// message: "true" means the mail was queued, anything else means an export.
__w.Write("configuration/Emailalerts/Emailactions.aspx?action=getemailgroups\", function (result) {\n            emailgroups = result;\n\n            $(\"select.loademail\").each(function(keyy, valuee) {\n                var select = $(this);\n                //clear option\n                var selected = $(this).val();\n                if (selected == null) selected = \"\";\n                select.empty();\n                select.append($(\"<option value=\'\'/>\"));\n                //fill option\n                $.each(emailgroups, function (key, value) {\n                    if (selected.toLowerCase() != value.toLowerCase()) select.append($(\"<option />\").val(value).text(key));\n                    else select.append($(\"<option selected=\'selected\' />\").val(value).text(key));\n                });\n\n            });\n        });\n    }\n    \n    $(document).on(\'click\', \'#sendnow\', function (e) {\n        e.preventDefault();\n        if (!isExportAllowed.IsAllowed) {\n            CustomAlert(isExportAllowed.Message, \'Exporting not allowed\', \'warning\');\n        }\n        else if ($(this).attr(\'disabled\') != \'disabled\') {\n            var selector = $(this).closest(\'tr\').find(\"td:nth-child(5) select\").val();\n            $.post(\"Emailactions.aspx?action=setsendnow&id=\" + $(this).attr(\'rel\'), \"\", function (data) {\n                if ( selector == \"true\") {\n                    CustomAlert(\"Report mail will be sent, if the report is not empty.\", \"Added to the report mailing queue\", \"info\");\n                } else {\n                    CustomAlert(\"Report will be exported, if the report is not empty.\", \"Added to the report export queue\", \"info\");\n                }\n            });\n        }\n    });\n\n    $(document).on(\'click\',\'#addTimeScheduleBtn\', function (e) {\n        e.preventDefault();\n        var reportquery = $(this).attr(\'rel\');\n        var element = $(this);\n        StandardDialog(\"Emailactions.aspx?action=addtimeschedules&selectedtimeschedules&reportquery=\"+reportquery,\"Add TimeSchedules\", function(parameters) {\n                    \n            var selectedTimeSchedulesTbl = $(\"#selectedTimeSchedulesTbl\");\n            selectedTimeSchedulesTbl.empty();\n            $(\"#selectedTimeSchedules\").val($(\"#tempSelectedTimeSchedules\").val());\n            var selectedTimeSchedules = $(\"#tempSelectedTimeSchedules\").val() != \"\" ? JSON.parse($(\"#tempSelectedTimeSchedules\").val()) : new Object();\n            if(Object.keys(selectedTimeSchedules).length != 0){\n                var TimeScheduleIDs = new Array();\n                var TimeScheduleNames = new Array();\n                $.each(Object.keys(selectedTimeSchedules), function () {\n                    TimeScheduleNames.push($(\"#\" + this.toString()).find(\"td:nth-child(2)\").html());\n                    TimeScheduleIDs.push(this.toString().replace(\"timeschedule_\",\"\"));\n                    selectedTimeSchedulesTbl.append(\"<tr><td style=\'display:none\'>\"+this+\"</td><td style=\'width:16px\'><img src=\'");
#line 172 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                          // The time schedule dialog's callback copies
                                                                                                          // #tempSelectedTimeSchedules into
                                                                                                          // #selectedTimeSchedules and parses it as an object
                                                                                                          // keyed "timeschedule_<id>" whose values are names;
                                                                                                          // an empty field counts as no selection. For each
                                                                                                          // key it appends a row to #selectedTimeSchedulesTbl,
                                                                                                          // reads the display name from the second cell of the
                                                                                                          // element with that id and strips the prefix to get
                                                                                                          // the id.
                                                                                                          __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
// The ids are posted as a comma list: keys timeschedule_3 and timeschedule_7 post
// selectedtimeschedules=3,7, and the link then shows the names joined by ", ". With no keys the
// callback posts 0 and resets the link to "Set time schedules". The two checkboxes save 1 or 0 to
// ServerMailOptions.aspx for the server in #uscanserver. A reply with Error shows Emsg and flips
// the box back, and a successful report toggle rechecks all send buttons. setExportButtons
// switches a row between e-mail and directory behaviour, adding or removing export option 3 and
// the matching button label.
__w.Write("images/windows16.png\' class=\'icon\'></td><td class=\'selected\'>\"+selectedTimeSchedules[this]+\"</td></tr>\");\n                });\n                $.post(\"Emailactions.aspx?action=addalerttimeschedules&selectedtimeschedules=\" + TimeScheduleIDs + \"&reportquery=\" + reportquery, \"\", function (data) { });\n                var names = TimeScheduleNames.join(\", \");\n                element.text(names.substring(0, names.length ));\n\n                $(\"#selectedTimeScheduleIds\").val(TimeScheduleIDs.join(\",\"));\n                $(\"#selectedTimeScheduleBox\").show();\n            } else {\n                $.post(\"Emailactions.aspx?action=addalerttimeschedules&selectedtimeschedules=0&reportquery=\" + reportquery, \"\", function (data) { });\n                element.text(\"Set time schedules\");\n                $(\"#selectedTimeScheduleIds\").val(\"\");\n                $(\"#selectedTimeScheduleBox\").hide();\n            }\n        }); \n    });\n\n    $(document).on(\'change\', \'#SendAlertreports\', function (e) {\n        var check = $(this).is(\':checked\') ? 1 : 0;\n        $.post(\"ServerMailOptions.aspx?action=savereportsetting&state=\" + check, { scanserver: $(\'#uscanserver\').val() }, function (data) {\n            data = JSON.parse(data);\n            if (data.Error) {\n                CustomAlert(data.Emsg, \'Error\', \'error\');\n                $(\'#SendAlertreports\').prop(\'checked\', check === 1 ? false : true);\n            }\n            else checkSendRequirementsForAll();\n        });\n    });\n\n    $(document).on(\'change\', \'#SendEventalerts\', function(e){\n        var check = $(this).is(\':checked\') ? 1 : 0;\n        $.post(\"ServerMailOptions.aspx?action=savealertsetting&state=\" + check, { scanserver: $(\'#uscanserver\').val() }, function (data) {\n            data = JSON.parse(data);\n            if (data.Error) {\n                CustomAlert(data.Emsg, \'Error\', \'error\');\n                $(\'#SendEventalerts\').prop(\'checked\', check === 1 ? false : true);\n            }\n        });\n    });\n\n    function setExportButtons(row) {\n        if (row.find(\"select.loadalerttype\").val() == \"true\") {\n            row.find(\"input.loadoverwrite\").prop(\'disabled\', true);\n            row.find(\"select.loademail\").prop(\'disabled\', false);\n\n            row.find(\"select.loadexporttype\").append($(\"<option value=\'3\'> HTML </option>\"));\n            row.find(\"a.scannow\").html(\'<img alt=\"\" src=\"/images/scannow.png\" align=\"absbottom\" width=\"10\" height=\"10\" style=\"padding-top: 2px;\">&nbsp;Send now\');\n            \n            checkSendRequirements(row);\n        } else {\n            row.find(\"input.loadoverwrite\").prop(\'disabled\', false);\n            row.find(\"select.loademail\").prop(\'disabled\', true);\n            row.find(\"select.loadexporttype option[value=\'3\']\").remove();\n            row.find(\"a.scannow\").html(\'<img alt=\"\" src=\"/images/scannow.png\" align=\"absbottom\" width=\"10\" height=\"10\" style=\"padding-top: 2px;\">&nbsp;Export now\');\n            if (!$(\'#SendAlertreports\').is(\':checked\')) {\n                row.find(\'.scannow\').attr(\'disabled\', \'disabled\');\n            } else {\n                row.find(\'.scannow\').removeAttr(\'disabled\');\n            }\n        }\n    }\n\n    function checkSendRequirementsForAll() {\n        $(\'#edittsysreports tbody tr\').each(function () {\n            checkSendRequirements($(this));\n        });\n    }\n\n    function checkSendRequirements(row) {\n        if (window.mailConfigSuccess !== 1 || !$(\'#SendAlertreports\').is(\':checked\') || (row.find(\'.loadalerttype\').val() === \'true\' && row.find(\'.loademail option:selected\').text() === \"\")) {\n            row.find(\'.scannow\').attr(\'disabled\', \'disabled\');\n        }\n        else {\n            row.find(\'.scannow\').removeAttr(\'disabled\');\n        }\n    }\n\n    $(document).on(\'click\', \'.emailalertserver\', function (e) {\n        e.preventDefault();\n        if (!$(this).hasClass(\'selected\')) {\n            var url = \'");
#line 272 "..\..\configuration\Emailalerts\Default.aspx"
            // checkSendRequirements disables a row's button when mailConfigSuccess is not 1, when
            // report mailing is off, or when the row is set to e-mail and its selected group text
            // is empty; otherwise it enables the button. The ForAll variant applies this to every
            // report body row. Clicking a server tab other than the selected one cancels the
            // link's own target and reloads this page with server set to the tab's span text,
            // URI-encoded.
            __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
// getExportReportErrors reads AddedRows as pairs of report id and message. For each pair it finds
// the report row with a cell containing the id text and writes the message in red into that row's
// exporterror cell. The next poll is scheduled 30 seconds later, and only from the success
// callback, so polling stops after a failed request or a reply that cannot be parsed.
__w.Write("Configuration/Emailalerts/default.aspx?server=\' + encodeURIComponent($(this).find(\'span\').text());\n            window.location = url;\n        }\n    });\n\n    function getExportReportErrors() {\n        $.get(\'");
#line 277 "..\..\configuration\Emailalerts\Default.aspx"
           __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
// The style block that closes the head sets the report table's outer borders and the widths and
// floats of the page blocks. The unclick and click classes switch pointer events off and on.
__w.Write("Configuration/Emailalerts/Emailactions.aspx?action=getexportreporterrors\', function (data) {\n            data = JSON.parse(data);\n            for (var i = 0; i < data.AddedRows.length; i++) {\n                $(\'#edittsysreports tr td:contains(\"\' + data.AddedRows[i][0] + \'\")\').parent().find(\'td[axis=\"exporterror\"]\').html(data.AddedRows[i][1]).css(\'color\', \'#ff0000\');\n            }\n            setTimeout(function () {\n                getExportReportErrors();\n            }, 30000);\n        });\n    }\n</script>\n<style type=\"text/css\">\n    \n     #edittsysreports th{\n         border-top: 1px solid rgb(228, 228, 228);\n     }\n            \n    #edittsysreports tr td:first-child, #edittsysreports tr th:first-child{\n        border-left: 1px solid rgb(228, 228, 228);\n    }\n    \n    #SelectServerTab {\n        width: 700px;\n        min-height: 500px;\n    }\n    #Mailreports {\n        width: 400px;\n        float: left;\n    }\n    #tbleventlogalertscontainer\n    {\n        width: 500px;\n        float: left;\n        margin-right: 50px;  \n    }\n    #edittsyseventalertsDetails {\n        width: 350px;\n        float: left;\n    }\n    #dialogpart {\n        color: grey;\n    }\n\n    #ScanServerBlock {\n         \n        margin-top: 0px;\n        margin-left: -8px;\n        height: 21px;\n        float: left;\n        border-bottom: 1px solid #CCCCCC;\n        width: 100%;\n        \n       \n    }\n    #ServerEmailoptions {\n        float: left;\n    }\n\n    .unclick {\n        pointer-events: none;\n    }\n\n    .click {\n        pointer-events: auto;\n    }\n    .lastScan \n    {\n        color: grey;\n        font-size: 10px;\n        white-space: nowrap;\n    }\n</style>\n");

}
        
        /// <summary>
        /// The master page invokes this for the MainContent placeholder. Like the head builder, it
        /// adds no controls and routes the container's rendering to __RenderContent2.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(global::System.Web.UI.Control @__ctrl) {
    global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
#line 127 "..\..\configuration\Emailalerts\Default.aspx"
 @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2)); 
}
/// <summary>
/// Writes the main content. MailConfig.Rows[0] is read only inside the branch that first checks
/// MailConfig has rows, so anything moved outside that branch needs its own check.
/// </summary>
private void @__RenderContent2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
#line 128 "..\..\configuration\Emailalerts\Default.aspx"
__w.Write("\n    ");
#line 129 "..\..\configuration\Emailalerts\Default.aspx"
     // The tab strip appears only with two or more servers. With exactly one, the server name in
     // the bar below is hidden instead.
     if (Servers.Rows.Count > 1) { 
#line default
#line hidden
__w.Write("\n        <div class=\"scanningblock\" style=\"width: 98%; margin-left: -9px;\">\n            <div id=\"SelectServerTab\" style=\"width: 100%; min-height: 16px;\">\n                <div id=\"MainContent_Div1\">\n                    <div id=\"menuheader\">\n                        <div>\n                            <div id=\"selectserverd\">\n                                <div style=\"width: 2px;\">\n                                </div>\n                               ");
#line 137 "..\..\configuration\Emailalerts\Default.aspx"
                                 // Each server gets a tab. The one whose Servername equals
                                 // Scanserver is drawn as selected, and every other one is drawn
                                 // as a plain menu tab.
                                 foreach (DataRow S in Servers.Rows) {
                                        // The comparison is an exact, case-sensitive string match,
                                        // so a Scanserver differing only in letter case selects no
                                        // tab.
                                        if (S["Servername"].ToString() == Scanserver) {
                                  
#line default
#line hidden
__w.Write("\n                                  <div style=\"display: inline-block;\" class=\"menuheadertab\">\n                                            <div style=\"display: inline-block;margin-left: 4px;\"><img src=\"");
#line 139 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                                          // The selected tab uses the white tab images and the
                                                                                                                          // "selected" class, which the tab click handler
                                                                                                                          // checks so that clicking the current server does
                                                                                                                          // nothing.
                                                                                                                          __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/tablw.png\" style=\"border-bottom: 1px solid #FFFFFF;\" height=\"21\" width=\"3\"/>\n                                            </div><div style=\"vertical-align: top;display: inline-block;height:18px;background-image:url(");
#line 140 "..\..\configuration\Emailalerts\Default.aspx"
                     __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/tabbackw.png);border-bottom:1px solid #FFFFFF;padding:3px 5px 0px 5px;\">\n                                            <a style=\"cursor: pointer; margin-left: 2px;margin-right:2px;\" xml:lang=\"60\" class=\"selected emailalertserver\" href=\"");
#line 141 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                                                                                   __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("configuration/Emailalerts/ServerMailOptions.aspx?servername=");
#line 141 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                                                                                                                    // The server name is written three times with two
                                                                                                                                                                                                    // encodings: URL-encoded inside the href query and
                                                                                                                                                                                                    // HTML-encoded in rel and the span text. The span
                                                                                                                                                                                                    // text is what the click handler reads to build the
                                                                                                                                                                                                    // navigation URL.
                                                                                                                                                                                                    __w.Write(HttpUtility.UrlEncode(S["Servername"].ToString())); 
#line default
#line hidden
__w.Write("\" rel=\"");
#line 141 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                                                                                                                                                                                    __w.Write(HttpUtility.HtmlEncode(S["Servername"])); 
#line default
#line hidden
__w.Write("\">\n                                                        <span lang=\"default.aspx?tabID=60\">");
#line 142 "..\..\configuration\Emailalerts\Default.aspx"
                                                                      __w.Write(HttpUtility.HtmlEncode(S["Servername"])); 
#line default
#line hidden
__w.Write("</span> </a>\n                                        </div><div style=\"display: inline-block;\"><img src=\"");
#line 143 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                        __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/tabrw.png\" style=\"border-bottom: 1px solid #FFFFFF;\"></div>\n              \n   " +
"                               </div>\n                                  ");
#line 145 "..\..\configuration\Emailalerts\Default.aspx"
                                        } else {
                                  
#line default
#line hidden
// Unselected tabs use the gray tab images and the "mnu" class. Their hrefs are never followed,
// because the click handler cancels the default action and navigates to this page instead.
__w.Write("\n                                    <div style=\"display: inline-block;\" class=\"menuheadertab\">\n                                        <div style=\"display: inline-block; margin-left: 4px;\"><img src=\"");
#line 147 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                               __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/tabl.png\" style=\"border-bottom: 1px solid #cccccc;\" height=\"21\" width=\"3\">\n                                        </div><div style=\"vertical-align: top;display: inline-block;height:18px;background-image:url(");
#line 148 "..\..\configuration\Emailalerts\Default.aspx"
                     __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/tabback.png);border-bottom:1px solid #cccccc;padding:3px 5px 0px 5px;\">\n                                             <a style=\"cursor: pointer; margin-left: 2px;margin-right:2px;\" xml:lang=\"63\" class=\"mnu emailalertserver\"  href=\"");
#line 149 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                                                                               __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("configuration/Emailalerts/ServerMailOptions.aspx?servername=");
#line 149 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                                                                                                                __w.Write(HttpUtility.UrlEncode(S["Servername"].ToString())); 
#line default
#line hidden
__w.Write("\" rel=\"");
#line 149 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                                                                                                                                                                                __w.Write(HttpUtility.HtmlEncode(S["Servername"])); 
#line default
#line hidden
__w.Write("\">\n                                            <span lang=\"default.aspx?tabID=63\">");
#line 150 "..\..\configuration\Emailalerts\Default.aspx"
                                                                    __w.Write(HttpUtility.HtmlEncode(S["Servername"])); 
#line default
#line hidden
__w.Write("</span> \n                                        </a>\n                                        </div><div style=\"display: inline-block;\"><img src=\"");
#line 152 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                        __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/tabr.png\" style=\"border-bottom: 1px solid #cccccc;\"/></div>\n                      " +
"              </div>\n                                  ");
#line 154 "..\..\configuration\Emailalerts\Default.aspx"
                                        }
                                  } 
#line default
#line hidden
__w.Write("\n                        </div>\n                    </div>\n                    <div" +
" class=\"clearall\"> </div>\n                </div>  \n          </div> <br class=" +
"\"clear\"/>\n          </div>\n        </div>\n        <br/>\n    ");
#line 161 "..\..\configuration\Emailalerts\Default.aspx"
     } 
#line default
#line hidden
// The bar's id emailserversbar is what the ready handler offsets by the height of #selectserverd,
// so the bar sits below the tab strip.
__w.Write("  \n   <div class=\"configbar\" id=\"emailserversbar\">E-mail Server <span style=\"color: " +
"#777; ");
#line 162 "..\..\configuration\Emailalerts\Default.aspx"
                         // With exactly one server the server name in brackets is hidden, since
                         // the tab strip is absent and the name adds nothing.
                         if (Servers.Rows.Count == 1) {  
#line default
#line hidden
__w.Write("display: none;");
#line 162 "..\..\configuration\Emailalerts\Default.aspx"
                                                     }  
#line default
#line hidden
__w.Write("\">(");
#line 162 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                    // The name shown is Request["server"], which the
                                                                                                    // request indexer looks up across query string,
                                                                                                    // form, cookies and server variables. Failing that
                                                                                                    // it is the first server's name, or empty when there
                                                                                                    // are no servers. It is read independently of
                                                                                                    // Scanserver and is HTML-encoded.
                                                                                                    __w.Write(HttpUtility.HtmlEncode(Request["server"] ?? (Servers.Rows.Count > 0 ? Servers.Rows[0]["Servername"].ToString() : ""))); 
#line default
#line hidden
__w.Write(")</span><a href=\"https://community.example/t5/reporting/sending-report-" +
"and-event-log-alerts/ta-p/64333\" class=\"onlinehelp\" target=\"_blank\"><img alt=" +
"\"\" src=\"");
#line 162 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                                                                                                                          __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/linkext.png\" width=\"15\" height=\"10\" style=\"padding-right:2px;\"/>Online " +
"Help</a></div>\n\n  ");
#line 164 "..\..\configuration\Emailalerts\Default.aspx"
   // Everything from the server options to the eventlog alerts table needs at least one server and
   // one mail configuration row. Otherwise only the notice at the end is written.
   if (Servers.Rows.Count > 0 && MailConfig.Rows.Count > 0) { 
#line default
#line hidden
__w.Write(" \n              \n    <div class=\"content\" id=\"serverformcontent\"> \n  " +
"      <div id=\"serverformwrapper\">\n            <div id=\"ServerEmailoptions\" styl" +
"e=\"margin-top: 10px; width: 100%;\">\n                ");
#line 169 "..\..\configuration\Emailalerts\Default.aspx"
           // Server.Execute runs ServerMailOptions.aspx for the current scanning server inside
           // this request, so its options form appears in this block. The name is URL-encoded so
           // that spaces or an ampersand stay within the single servername value.
           Server.Execute("ServerMailOptions.aspx?servername=" + HttpUtility.UrlEncode(Scanserver));  
#line default
#line hidden
__w.Write("\n            </div>\n        </div>\n    </div> \n    <div class=\"cle" +
"ar\"></div>\n   \n    <div class=\"configbar\">E-mail groups <a href=\"https://comm" +
"unity.example/t5/reporting/sending-report-and-event-log-alerts/ta-p/6433" +
"3\" class=\"onlinehelp\" target=\"_blank\"><img alt=\"\" src=\"");
#line 176 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                                                                                       __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/linkext.png\" width=\"15\" height=\"10\" style=\"padding-right:2px;\"/>Online" +
" Help</a></div>\n    <div class=\"content\">\n        \n        <a href=\"");
#line 180 "..\..\configuration\Emailalerts\Default.aspx"
__w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
// The rel value names the table the new row belongs to, edittsysmailgroups, and the same name is
// what the table callback matches before renaming group options.
__w.Write("configuration/Emailalerts/Emailactions.aspx?action=addmailgroup\" title=\"Add E-ma" +
"il Group\" class=\"btn AddForm\" rel=\"edittsysmailgroups\"><img src=\"");
#line 180 "..\..\configuration\Emailalerts\Default.aspx"
                                                                               __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Add E-m" +
"ail Group</a><br /><br />\n\n        <table id=\"edittsysmailgroups\" cellspacin" +
"g=\"0\" cellpadding=\"0\" class=\"configtable editabletable\">\n                <th" +
"ead>\n                    <tr>\n                        <th>&nbsp;</th>\n    " +
"                    <th class=\"dummy\"></th>\n                        <th>Grou" +
"p</th>\n                        <th>E-mail addresses</th>\n                   " +
"     <th width=\"16\"></th>\n                    </tr>\n                </the" +
"ad>\n                <tbody>\n    ");
#line 199 "..\..\configuration\Emailalerts\Default.aspx"
 // Each group row carries axis names on its cells: MailgroupID, hidden in a dummy-class cell,
 // Mailgroup, marked required, and Members. Every value is HTML-encoded.
 foreach (DataRow M in Mailgroups.Rows) { 
#line default
#line hidden
__w.Write("\n        <tr>\n            <td ><img alt=\"\" src=\"");
#line 201 "..\..\configuration\Emailalerts\Default.aspx"
                                       __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/group.png\" width=\"16\" height=\"16\" /></td>\n            <td class=\"d" +
"ummy\" axis=\"MailgroupID\">");
#line 202 "..\..\configuration\Emailalerts\Default.aspx"
__w.Write(HttpUtility.HtmlEncode(M["MailgroupID"])); 
#line default
#line hidden
__w.Write("</td>\n            <td class=\"required\" axis=\"Mailgroup\">");
#line 203 "..\..\configuration\Emailalerts\Default.aspx"
__w.Write(HttpUtility.HtmlEncode(M["Mailgroup"])); 
#line default
#line hidden
__w.Write("</td>\n            <td axis=\"Members\">");
#line 204 "..\..\configuration\Emailalerts\Default.aspx"
__w.Write(HttpUtility.HtmlEncode(M["Members"])); 
#line default
#line hidden
__w.Write("</td>\n            <td style=\"text-align: center;\"><a href=\"#\" rel=\"deltsysMailgr" +
"oups\" class=\"table-action-deletelink\"><img src=\"");
#line 205 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                       __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/delete16.png\" /></a></td>\n        </tr>\n  \n    ");
#line 207 "..\..\configuration\Emailalerts\Default.aspx"
 } 
#line default
#line hidden
// An empty row with class dummy is always written after the group rows, even when there are none.
// Its cells repeat the same axis names with no values.
__w.Write("\n         <tr class=\"dummy\">\n            <td ><img src=\"");
#line 209 "..\..\configuration\Emailalerts\Default.aspx"
                               __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/group.png\" width=\"16\" height=\"16\" /></td>\n            <td class=\"dumm" +
"y\" axis=\"MailgroupID\"></td>\n            <td class=\"required\" axis=\"Mailgroup\"></t" +
"d>\n            <td axis=\"Members\"></td>\n            <td style=\"text-align: cen" +
"ter;\"><a href=\"#\" rel=\"deltsysMailgroups\" class=\"table-action-deletelink\"><img s" +
"rc=\"");
#line 213 "..\..\configuration\Emailalerts\Default.aspx"
                    __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/delete16.png\" /></a></td>\n        </tr>\n        \n\n        <" +
"/tbody>\n        </table>\n    </div>\n    <div class=\"clear\"></div>   \n    <" +
"div class=\"configbar\">E-mail/Export reports <a href=\"https://community.exam" +
"ple/t5/reporting/sending-report-and-event-log-alerts/ta-p/64333\" class=\"onli" +
"nehelp\" target=\"_blank\"><img src=\"");
#line 219 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                                                                         __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/linkext.png\" width=\"15\" height=\"10\" style=\"padding-right:2px;\"/>Online H" +
"elp</a></div>    \n    <div class=\"content\">\n        ");
#line 220 "..\..\configuration\Emailalerts\Default.aspx"
         // The hint that alert reports can be enabled on only one scanning server appears only
         // when there are two or more servers.
         if (Servers.Rows.Count > 1) { 
#line default
#line hidden
__w.Write("\n            <div style=\"width:345px;background:#ffffd5;padding:7px;color:#262626" +
";line-height:20px;border-radius: 3px;\">\n                <table>\n             " +
"       <tbody>\n                        <tr>\n                            <td va" +
"lign=\"top\">\n                                <img style=\"margin-top: 2px;\" a" +
"lt=\"\" src=\"");
#line 226 "..\..\configuration\Emailalerts\Default.aspx"
                                           __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/lightbulb.png\" width=\"16\" height=\"16\" align=\"absbottom\">\n           " +
"                 </td>\n                            <td valign=\"top\">\n        " +
"                        Alert reports can only be enabled on one scanning server" +
".\n                            </td>\n                        </tr>\n      " +
"              </tbody>\n                </table>\n            </div>\n        " +
"    <br />\n        ");
#line 236 "..\..\configuration\Emailalerts\Default.aspx"
 } 
#line default
#line hidden
__w.Write("\n        <table>\n            <tr>\n                <td>\n            " +
"        <input id=\"SendAlertreports\" type=\"checkbox\" ");
#line 239 "..\..\configuration\Emailalerts\Default.aspx"
                                                        // ConvertChecked turns the row's SendAlertReports
                                                        // text into whatever goes inside the input tag, so
                                                        // the checkbox opens in the stored state. The change
                                                        // handler saves any toggle at once.
                                                        __w.Write(ConvertChecked(MailConfig.Rows[0]["SendAlertReports"].ToString())); 
#line default
#line hidden
__w.Write("/>\n                </td>\n                <td>\n                    <labe" +
"l for=\"SendAlertreports\">Enable report mailing</label>\n                </td>" +
"\n            </tr>\n        </table>\n        <br/>\n            <div id" +
"=\"reporttablecontainer\">\n            \n                <a href=\"");
#line 248 "..\..\configuration\Emailalerts\Default.aspx"
// The add-report link passes the current scanning server, URL-encoded, to Mailreports.aspx, and
// its rel names the report table as the target.
__w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("configuration/Emailalerts/Mailreports.aspx?servername=");
#line 248 "..\..\configuration\Emailalerts\Default.aspx"
                                                              __w.Write(HttpUtility.UrlEncode(Scanserver)); 
#line default
#line hidden
__w.Write("\" title=\"Add Report\" class=\"btn AddForm\" rel=\"edittsysreports\" style=\"margin-to" +
"p:5px;\">\n                    <img src=\"");
#line 249 "..\..\configuration\Emailalerts\Default.aspx"
                           __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>\n            " +
"        &nbsp;Add report\n                </a> \n                &nbsp; &nb" +
"sp;\n                <a href=\"");
#line 252 "..\..\configuration\Emailalerts\Default.aspx"
// The mail-now link's href, ServerMailOptions.aspx with the server and mailnow=true, is exactly
// what the mail-now handler posts to once its checks pass.
__w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("configuration/Emailalerts/ServerMailOptions.aspx?servername=");
#line 252 "..\..\configuration\Emailalerts\Default.aspx"
                                                                   __w.Write(HttpUtility.UrlEncode(Scanserver)); 
#line default
#line hidden
__w.Write("&amp;mailnow=true\" id=\"mailnow\" class=\"btn\" style=\"margin-top:4px\">\n       " +
"             <img src=\"");
#line 253 "..\..\configuration\Emailalerts\Default.aspx"
                       __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/email_go.png\" width=\"16\" height=\"16\" />\n                    &nbsp;E" +
"-mail / save all configured reports now\n                </a>\n                <br" +
" /><br/>\n                <table id=\"edittsysreports\" cellspacing=\"0\" cellpadd" +
"ing=\"0\" class=\"configtable\">\n                <thead>\n                    " +
"<tr>\n                        <th>Send now</th>\n               " +
"         <th width=\"16\"></th>\n                        <th class=\"dummy\">Repor" +
"tquery</th>\n                        <th>Report</th>\n                        <" +
"th>Alert Type &nbsp; <img align=\"absbottom\" class=\"infoImageBalloon\" style=\"curs" +
"or: help;\" src=\"");
#line 264 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                                                                                                                            __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/unknown16.png\" width=\"12\" height=\"12\" rel=\"IIf you choose \'directory\'," +
" the file will be saved in the Ralvorix installation folder on the scanningser" +
"ver. The files will be located in \\Ralvorix\\service\\export\\ folder.\"/></th>\n   " +
"                     <th>E-mail Group</th>\n                        <th>Export" +
" Type</th>\n                        <th style=\"max-width:250px;\">Time schedules" +
"</th>\n                        <th>Overwrite</th>\n                        <th>D" +
"ate Format</th>\n                        <th>Last sent</th>\n             " +
"           <th width=\"16\"></th>\n                        <th><span id=\"emailreport" +
"error\" ");
#line 271 "..\..\configuration\Emailalerts\Default.aspx"
 // The Error header stays hidden unless at least one report has a non-empty ExportError. All is
 // true for an empty Reports table, so with no reports the header is hidden as well.
 if (Reports.AsEnumerable().All(x => x["ExportError"].ToString() == "")) { 
#line default
#line hidden
__w.Write("style=\"display: none;\"");
#line 271 "..\..\configuration\Emailalerts\Default.aspx"
                                                                         } 
#line default
#line hidden
__w.Write(">Error</span></th>  \n                    </tr>\n                </thead>\n " +
"               <tbody>\n    ");
#line 274 "..\..\configuration\Emailalerts\Default.aspx"
 // Each report gets one row whose columns match the header order. The alert type select sits in
 // the fifth cell, which the send-now handler relies on.
 foreach (DataRow R in Reports.Rows) { 
#line default
#line hidden
__w.Write("\n       \n        <tr id=\"");
#line 276 "..\..\configuration\Emailalerts\Default.aspx"
// The row id is the Reportquery value, which getReportQueries matches against the ids it fetches
// to show or hide the row.
__w.Write(HttpUtility.HtmlEncode(R["Reportquery"])); 
#line default
#line hidden
__w.Write("\" class=\"reportrow\">\n            <td class=\"lock\">\n                <a hre" +
"f=\"#\" id=\"sendnow\" rel=\"");
#line 278 "..\..\configuration\Emailalerts\Default.aspx"
// rel carries the Reportquery that the send-now handler posts as the id of the report to queue.
__w.Write(HttpUtility.HtmlEncode(R["Reportquery"])); 
#line default
#line hidden
__w.Write("\" class=\"btn scannow scanbtn\"\n                    ");
#line 279 "..\..\configuration\Emailalerts\Default.aspx"
                     // The button starts disabled when report mailing is off, when the mail
                     // configuration row's Error is not "0", or when the report is of e-mail type
                     // but has no mail group. These are the same conditions checkSendRequirements
                     // applies later in the browser.
                     if (!LS.Utils.FixDbNull<bool>(MailConfig.Rows[0]["SendAlertReports"]) ||
                                        MailConfig.Rows.Count == 0 ||
                                        MailConfig.Rows[0]["Error"].ToString() != "0" ||
                                        LS.Utils.FixDbNull<bool>(R["AlertType"]) && string.IsNullOrEmpty(R["Mailgroup"].ToString())
                                        ) { 
#line default
#line hidden
__w.Write(" disabled=\"disabled\" ");
#line 282 "..\..\configuration\Emailalerts\Default.aspx"
                     } 
#line default
#line hidden
__w.Write(">\n                    <img alt=\"\" src=\"");
#line 283 "..\..\configuration\Emailalerts\Default.aspx"
__w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/scannow.png\" align=\"absbottom\" width=\"10\" height=\"10\" style=\"padding-to" +
"p: 2px;\"/>&nbsp;\n                    ");
#line 284 "..\..\configuration\Emailalerts\Default.aspx"
                     // The label follows the alert type, "Send now" for e-mail and "Export now"
                     // otherwise, with the same wording setExportButtons uses when the type
                     // changes in the browser.
                     if (R["AlertType"].ToString().ToLower() == "true") {
                                    __w.Write(HttpUtility.HtmlEncode("Send now")); 
#line default
#line hidden
 __w.Write(" "); } else {
                                    __w.Write(HttpUtility.HtmlEncode("Export now")); 
#line default
#line hidden
 __w.Write(" "); } 
#line default
#line hidden
__w.Write("</a></td>\n            <td style=\"text-align: center;\"><img src=\"");
#line 285 "..\..\configuration\Emailalerts\Default.aspx"
                                                __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/rep.png\" /></td>\n            <td class=\"dummy\" axis=\"Reportquery\"" +
">");
#line 286 "..\..\configuration\Emailalerts\Default.aspx"
__w.Write(HttpUtility.HtmlEncode(R["Reportquery"])); 
#line default
#line hidden
__w.Write("</td>\n            <td class=\"lock\" axis=\"Reporttitle\">");
#line 287 "..\..\configuration\Emailalerts\Default.aspx"
__w.Write(HttpUtility.HtmlEncode(R["Reporttitle"])); 
#line default
#line hidden
__w.Write("</td>\n            <td axis=\"AlertType\"><select class=\"loadalerttype\" title=\"Al" +
"ertType\"><option value=\"true\" ");
#line 288 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                                            // The alert type select offers E-mail as "true" and
                                                                                                                            // Directory as "false", and it marks whichever
                                                                                                                            // matches the stored AlertType compared
                                                                                                                            // case-insensitively as text.
                                                                                                                            if (R["AlertType"].ToString().ToLower() == "true") { 
#line default
#line hidden
__w.Write(HttpUtility.HtmlEncode("selected='selected'")); 
#line default
#line hidden
 } 
#line default
#line hidden
__w.Write(">E-mail</option><option value=\"false\" ");
#line 288 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                                                                                                                                if (R["AlertType"].ToString().ToLower() == "false") { 
#line default
#line hidden
__w.Write(HttpUtility.HtmlEncode("selected='selected'")); 
#line default
#line hidden
 } 
#line default
#line hidden
__w.Write(" >Directory</option></select></td>\n            <td><select ");
#line 289 "..\..\configuration\Emailalerts\Default.aspx"
                     // For directory reports the mail group select starts disabled, in the same
                     // way setExportButtons disables it when the type is switched to Directory.
                     if (R["AlertType"].ToString().ToLower() == "false") { 
#line default
#line hidden
__w.Write(HttpUtility.HtmlEncode("disabled")); 
#line default
#line hidden
 __w.Write(" "); } 
#line default
#line hidden
__w.Write(" class=\"loademail\" title=\"Mailgroup\">\n                        <option value=" +
"\"\"></option>\n                    ");
#line 290 "..\..\configuration\Emailalerts\Default.aspx"
                     // The options list every mail group after an empty first option,
                     // HTML-encoding each name both as value and as text.
                     foreach (DataRow M in Mailgroups.Rows) { 
#line default
#line hidden
__w.Write("\n                        <option value=\"");
#line 291 "..\..\configuration\Emailalerts\Default.aspx"
__w.Write(HttpUtility.HtmlEncode( M["Mailgroup"].ToString())); 
#line default
#line hidden
__w.Write("\" ");
#line 291 "..\..\configuration\Emailalerts\Default.aspx"
                                                   // A group is preselected only on an exact,
                                                   // case-sensitive name match with the report's
                                                   // Mailgroup. The browser's reloadEmailGroups later
                                                   // matches without regard to letter case.
                                                   if (R["Mailgroup"].ToString() == M["Mailgroup"].ToString()) { 
#line default
#line hidden
__w.Write("selected");
#line 291 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                            } 
#line default
#line hidden
__w.Write(">");
#line 291 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                                      __w.Write(HttpUtility.HtmlEncode(M["Mailgroup"])); 
#line default
#line hidden
__w.Write("</option>\n                     ");
#line 292 "..\..\configuration\Emailalerts\Default.aspx"
                     } 
#line default
#line hidden
__w.Write("\n                </select></td> \n            <td axis=\"ExportType\"><select" +
" class=\"loadexporttype\" title=\"ExportType\"><option value=\"1\" ");
#line 294 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                                    // Export types are 1 for Excel and 2 for CSV,
                                                                                                                    // preselected by the stored ExportType text.
                                                                                                                    if (R["ExportType"].ToString() == "1") { 
#line default
#line hidden
__w.Write(HttpUtility.HtmlEncode("selected='selected'")); 
#line default
#line hidden
 } 
#line default
#line hidden
__w.Write(">Excel</option> <option value=\"2\" ");
#line 294 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                                                                                             if (R["ExportType"].ToString() == "2") { 
#line default
#line hidden
__w.Write(HttpUtility.HtmlEncode("selected='selected'")); 
#line default
#line hidden
 } 
#line default
#line hidden
__w.Write(">CSV</option>  ");
#line 294 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                                                                                                                                                                                                                                        // Option 3, HTML, is offered only for e-mail
                                                                                                                                                                                                                                                                                                                        // reports. setExportButtons adds or removes it when
                                                                                                                                                                                                                                                                                                                        // the alert type changes in the browser.
                                                                                                                                                                                                                                                                                                                        if (R["AlertType"].ToString().ToLower() == "true") { 
#line default
#line hidden
__w.Write(" <option value=\"3\" ");
#line 294 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                                                                                                                                                                                                                                                                                                                                                                       if (R["ExportType"].ToString().ToLower() == "3") { 
#line default
#line hidden
__w.Write(HttpUtility.HtmlEncode("selected='selected'")); 
#line default
#line hidden
 } 
#line default
#line hidden
__w.Write(">HTML</option>");
#line 294 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                 } 
#line default
#line hidden
__w.Write("</select></td>\n            ");
#line 295 "..\..\configuration\Emailalerts\Default.aspx"
   // Collects the names of this report's schedules: if2 gathers them with separators, and if3
   // receives the trimmed form that is displayed.
   var counter = 0; 
#line default
#line hidden
#line 296 "..\..\configuration\Emailalerts\Default.aspx"
            var if2 = "";
            var if3 = "";
             
#line default
#line hidden
#line 298 "..\..\configuration\Emailalerts\Default.aspx"
             foreach (DataRow RS in ReportSchedules.Rows) { 
#line default
#line hidden
#line 299 "..\..\configuration\Emailalerts\Default.aspx"
 // A schedule belongs to the report when its AlertId text equals the report's Reportquery text.
 if (RS["AlertId"].ToString() == R["Reportquery"].ToString()) {
                    if2 += RS["ScheduleName"].ToString();
                     
#line default
#line hidden
#line 301 "..\..\configuration\Emailalerts\Default.aspx"
                     // counter counts only this report's matches and so stays below the total
                     // schedule count at every match. Each name is therefore followed by ", ".
                     if (counter < ReportSchedules.Rows.Count) { 
#line default
#line hidden
#line 302 "..\..\configuration\Emailalerts\Default.aspx"
                          if2 += ", "; 
#line default
#line hidden
#line 302 "..\..\configuration\Emailalerts\Default.aspx"
                                   }
                    counter += 1;
                } 
#line default
#line hidden
#line 305 "..\..\configuration\Emailalerts\Default.aspx"
             } 
#line default
#line hidden
#line 306 "..\..\configuration\Emailalerts\Default.aspx"
 // Trimming the last two characters removes the final separator. Names "Daily" and "Weekly" build
 // "Daily, Weekly, ", which becomes "Daily, Weekly".
 if (if2.Length > 0) {
                if3 = if2.Substring(0, if2.Length - 2); } 
#line default
#line hidden
__w.Write("\n                <td style=\"max-width: 250px; text-overflow: ellipsis; overflow: h" +
"idden;\"><a  href=\"#\" id=\"addTimeScheduleBtn\" class=\"loadtimeschedule\" rel=\"");
#line 307 "..\..\configuration\Emailalerts\Default.aspx"
__w.Write(HttpUtility.HtmlEncode(R["Reportquery"])); 
#line default
#line hidden
__w.Write("\"> ");
#line 307 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                       // With no matching schedule the link shows "Set time
                                                                                                       // schedules", the same text the dialog callback
                                                                                                       // restores when every schedule is removed.
                                                                                                       if (if2 == "") { 
#line default
#line hidden
 __w.Write(" Set time schedules "); } else {
                       __w.Write(HttpUtility.HtmlEncode(if3)); 
#line default
#line hidden
 __w.Write(" "); } 
#line default
#line hidden
__w.Write("</a></td>\n            \n            <td><input type=\"checkbox\" class=\"lo" +
"adoverwrite\" title=\"Overwrite\" ");
#line 309 "..\..\configuration\Emailalerts\Default.aspx"
                                                     // The overwrite box opens checked from the report's
                                                     // Overwrite value and is disabled for e-mail
                                                     // reports, matching setExportButtons.
                                                     if ((bool) R["Overwrite"]) { 
#line default
#line hidden
__w.Write(HttpUtility.HtmlEncode("checked")); 
#line default
#line hidden
 } 
#line default
#line hidden
                     if (R["AlertType"].ToString().ToLower() == "true") { 
#line default
#line hidden
__w.Write(HttpUtility.HtmlEncode(" disabled")); 
#line default
#line hidden
 __w.Write(" "); } 
#line default
#line hidden
__w.Write("/></td>\n            <td>\n                <select class=\"loaddateformat\" t" +
"itle=\"DateFormat\" style=\"width: 90px;\">\n                   ");
#line 312 "..\..\configuration\Emailalerts\Default.aspx"
                     // The date format options come from the current user's AcceptedDateFormats.
                     // Each option's value is the entry's key and its text is the entry's value.
                     foreach (var dateformat in LS.User.Current().AcceptedDateFormats) { 
#line default
#line hidden
__w.Write("\n                        <option value=\"");
#line 313 "..\..\configuration\Emailalerts\Default.aspx"
__w.Write(HttpUtility.HtmlEncode(dateformat.Key)); 
#line default
#line hidden
__w.Write("\" ");
#line 313 "..\..\configuration\Emailalerts\Default.aspx"
                                                 // The stored DateFormat is compared with the entry's
                                                 // value, the displayed text, and not with the key
                                                 // the option submits.
                                                 if (R["DateFormat"].ToString() == dateformat.Value) { 
#line default
#line hidden
__w.Write("selected=\"selected\"");
#line 313 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                        } 
#line default
#line hidden
__w.Write(">");
#line 313 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                                   __w.Write(HttpUtility.HtmlEncode(dateformat.Value)); 
#line default
#line hidden
__w.Write("</option> \n                   ");
#line 314 "..\..\configuration\Emailalerts\Default.aspx"
                     } 
#line default
#line hidden
__w.Write("\n                </select>\n            </td>\n            <td class=\"lock" +
"\"><span class=\"lastScan\">");
#line 317 "..\..\configuration\Emailalerts\Default.aspx"
                               // When LastAlert is empty nothing visible is written. Otherwise the
                               // value is treated as a DateTime and formatted with the current
                               // user's DateTimeFormat.
                               if (R["LastAlert"].ToString() == "") {  
#line default
#line hidden
__w.Write(HttpUtility.HtmlEncode("")); 
#line default
#line hidden
 } else { 
#line 317 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                     __w.Write(HttpUtility.HtmlEncode(((DateTime) R["LastAlert"]).ToString(LS.User.Current().DateTimeFormat))); 
#line default
#line hidden
                                                                                                                                                                          } 
#line default
#line hidden
__w.Write("</span></td>\n            <td style=\"text-align: center;\"><a rel=\"deledittsysrepo" +
"rts\" href=\"");
#line 318 "..\..\configuration\Emailalerts\Default.aspx"
__w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("configuration/Emailalerts/Emailactions.aspx?id=");
#line 318 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                                                   // The delete link's id is the report's Reportquery,
                                                                                                                                   // HTML-encoded, and its rel names the report table's
                                                                                                                                   // delete action.
                                                                                                                                   __w.Write(HttpUtility.HtmlEncode(R["Reportquery"])); 
#line default
#line hidden
__w.Write("\" class=\"table-action-deletelink\"><img src=\"");
#line 318 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                                                                                                                    __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/delete16.png\" /></a></td>\n            <td class=\"lock\" axis=\"exporter" +
"ror\" style=\"color:red;\">");
#line 319 "..\..\configuration\Emailalerts\Default.aspx"
                     // When the report has an export error its text is written, followed by " on "
                     // and the error date when ErrorDate is non-empty. Later polling by
                     // getExportReportErrors replaces this cell's contents.
                     if (R["ExportError"].ToString() != "") {
                        __w.Write(HttpUtility.HtmlEncode(R["ExportError"].ToString())); 
#line default
#line hidden
__w.Write(" ");
#line 320 "..\..\configuration\Emailalerts\Default.aspx"
                         if (R["ErrorDate"].ToString() != "") { 
#line default
#line hidden
                             __w.Write(" on "); 
#line default
#line hidden
                             // ErrorDate is parsed from its string form with DateTime.Parse under
                             // the current culture and then reformatted with the user's
                             // DateTimeFormat.
                             __w.Write(HttpUtility.HtmlEncode(DateTime.Parse(R["ErrorDate"].ToString()).ToString(LS.User.Current().DateTimeFormat))); 
#line default
#line hidden
 }
                         }
                     
#line default
#line hidden
__w.Write("</td>\n        </tr>\n    ");
#line 323 "..\..\configuration\Emailalerts\Default.aspx"
 } 
#line default
#line hidden
// As in the group table, one blank dummy row always closes the report body. The client script
// excludes tr.dummy when it counts reports and when it draws the last-row border.
__w.Write("\n    \n        <tr class=\"dummy\">\n            <td class=\"lock\" ></td>" +
"\n            <td style=\"text-align: center\"><img src=\"");
#line 326 "..\..\configuration\Emailalerts\Default.aspx"
                                              __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/rep.png\" /></td>\n            <td class=\"dummy\" axis=\"Reportquery\">" +
"</td>\n            <td class=\"lock\" axis=\"Reporttitle\"></td>\n            <td a" +
"xis=\"AlertType\"><select class=\"loadalerttype\" title=\"AlertType\"><option></option></" +
"select></td>\n            <td><select class=\"loademail\" title=\"Mailgroup\"><option>" +
"</option></select></td>\n            <td axis=\"ExportType\"><select class=\"loadexpor" +
"ttype\" title=\"ExportType\"><option></option></select></td>\n            <td><a  href=" +
"\"#\" id=\"a1\" class=\"loadtimeschedule\" rel=\"\">Set time schedules</a></td>\n         " +
"   <td><input type=\"checkbox\" class=\"loadoverwrite\" title=\"Overwrite\"/></td>\n       " +
"     <td \"DateFormat\" title=\"DateFormat\"></td>\n            <td class=\"lock\" class=" +
"\"lastScan\"></td>\n            <td style=\"text-align: center;\"><a rel=" +
"\"deledittsysreports\" href=\"");
#line 337 "..\..\configuration\Emailalerts\Default.aspx"
__w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("configuration/Emailalerts/Emailactions.aspx\" class=\"table-action-deletelink\"><im" +
"g src=\"");
#line 338 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                                                                                          __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/delete16.png\" /></a></td>\n            <td class=\"lock\" axis=\"exporter" +
"ror\" style=\"color:red;background-color: blue;\"></td>\n        </tr>\n\n        <" +
"/tbody>\n        </table>\n        </div>\n\n\n    </div>\n    <div class=\"clea" +
"r\"></div>\n     \n    <div class=\"configbar\">E-mail Eventlog alerts <a href=\"htt" +
"ps://community.example/t5/reporting/sending-report-and-event-log-alerts/" +
"ta-p/64333\" class=\"onlinehelp\" target=\"_blank\"><img alt=\"\" src=\"");
#line 346 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                                                                                                                                    __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/linkext.png\" width=\"15\" height=\"10\" style=\"padding-right:2px;\"/>Online H" +
"elp</a></div>\n    <div class=\"content\">\n        ");
#line 347 "..\..\configuration\Emailalerts\Default.aspx"
         // The hint that every server which should send eventlog alerts needs them enabled appears
         // only with two or more servers.
         if (Servers.Rows.Count > 1) { 
#line default
#line hidden
__w.Write("\n            <div style=\"width:590px;background:#ffffd5;padding:7px;color:#26262" +
"6;line-height:20px;border-radius: 3px;\">\n                <table>\n           " +
"         <tbody>\n                        <tr>\n                            <" +
"td valign=\"top\">\n                                <img style=\"margin-top: 2px;\"" +
" alt=\"\" src=\"");
#line 353 "..\..\configuration\Emailalerts\Default.aspx"
                                           __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/lightbulb.png\" width=\"16\" height=\"16\" align=\"absbottom\">\n           " +
"                 </td>\n                            <td valign=\"top\">\n        " +
"                        Eventlog alerts are sent by the scanning server that sc" +
"ans the event. If you have multiple scanning servers, enable eventlog alerts for" +
" each server that should send e-mails about the below events.\n              " +
"              </td>\n                        </tr>\n                    </tb" +
"ody>\n                </table>\n            </div>\n            <br />\n  " +
"      ");
#line 363 "..\..\configuration\Emailalerts\Default.aspx"
         } 
#line default
#line hidden
__w.Write("\n        <table>\n            <tr>\n                <td>\n               " +
"     <input type=\"checkbox\" id=\"SendEventalerts\" ");
#line 366 "..\..\configuration\Emailalerts\Default.aspx"
                                                      // The eventlog alert checkbox opens from
                                                      // SendEventAlerts through ConvertChecked, and its
                                                      // change handler saves any toggle to
                                                      // ServerMailOptions.aspx at once.
                                                      __w.Write(ConvertChecked(MailConfig.Rows[0]["SendEventAlerts"].ToString())); 
#line default
#line hidden
__w.Write("/>\n                </td>\n                <td>\n                    <label" +
" for=\"SendEventalerts\">Enable eventlog alerts</label>\n                </td>\n  " +
"          </tr>\n        </table>\n        <br />\n        <div id=\"tbleven" +
"tlogalertscontainer\">\n         \n\n          <a href=\"");
#line 375 "..\..\configuration\Emailalerts\Default.aspx"
// The add-event link's rel names the eventlog alert table as the target for the new row.
__w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("configuration/Emailalerts/Emailactions.aspx?action=addeventalert\" title=\"Add even" +
"t\" class=\"btn AddForm\" rel=\"edittsyseventalerts\"><img src=\"");
#line 375 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                                                                 __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Add even" +
"t filter</a><br />\n<br />\n           <table id=\"edittsyseventalerts\" class=\"confi" +
"gtable\" cellspacing=\"0\" cellpadding=\"0\" data-ctsecret=\"");
#line 378 "..\..\configuration\Emailalerts\Default.aspx"
__w.Write(HttpUtility.HtmlEncode(LS.User.Current().ConfigTableSecret)); 
#line default
#line hidden
__w.Write("\">\n                <thead>\n                    <tr>\n                   " +
"     <th width=\"16\"></th>\n                        <th class=\"dummy\">AlertID</th>" +
"\n                        <th>Alert name</th>\n                        <th>E-mail" +
" Group</th>\n                        <th width=\"16\"></th>\n                  " +
"      <th width=\"16\"></th>\n                    </tr>\n                </thead>" +
"\n                <tbody>\n    ");
#line 389 "..\..\configuration\Emailalerts\Default.aspx"
 // Each eventlog alert row has a hidden AlertID cell, the alert name, a mail group select built
 // like the one in the report rows, an edit link and a delete link.
 foreach (DataRow T in TsysEventAlerts.Rows) { 
#line default
#line hidden
__w.Write("\n        <tr>\n            <td style=\"text-align: center\"><img src=\"");
#line 391 "..\..\configuration\Emailalerts\Default.aspx"
                                               __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/alertreport.png\" /></td>\n            <td class=\"dummy\" axis=\"AlertID\"" +
">");
#line 392 "..\..\configuration\Emailalerts\Default.aspx"
__w.Write(HttpUtility.HtmlEncode(T["AlertID"])); 
#line default
#line hidden
__w.Write("</td>\n            <td axis=\"Alertname\">");
#line 393 "..\..\configuration\Emailalerts\Default.aspx"
__w.Write(HttpUtility.HtmlEncode(T["Alertname"])); 
#line default
#line hidden
__w.Write("</td>\n            <td>\n                <select class=\"loademail\" title=\"Ma" +
"ilgroup\">\n                    <option value=\"\"></option>\n                " +
"    ");
#line 396 "..\..\configuration\Emailalerts\Default.aspx"
                     foreach (DataRow M in Mailgroups.Rows) { 
#line default
#line hidden
__w.Write("\n                        <option value=\"");
#line 397 "..\..\configuration\Emailalerts\Default.aspx"
__w.Write(HttpUtility.HtmlEncode( M["Mailgroup"].ToString())); 
#line default
#line hidden
__w.Write("\" ");
#line 397 "..\..\configuration\Emailalerts\Default.aspx"
                                                   // Preselection again uses an exact, case-sensitive
                                                   // comparison of the alert's Mailgroup with each
                                                   // group name.
                                                   if (T["Mailgroup"].ToString() == M["Mailgroup"].ToString()) { 
#line default
#line hidden
__w.Write("selected");
#line 397 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                            } 
#line default
#line hidden
__w.Write(">");
#line 397 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                                      __w.Write(HttpUtility.HtmlEncode(M["Mailgroup"])); 
#line default
#line hidden
__w.Write("</option>\n                    ");
#line 398 "..\..\configuration\Emailalerts\Default.aspx"
                     } 
#line default
#line hidden
__w.Write("\n                </select>\n            </td>\n             <td><a href=" +
"\"#\" class=\"editeventalert\" title=\"");
#line 401 "..\..\configuration\Emailalerts\Default.aspx"
                                        // The AlertID written into the edit link's title is what
                                        // the editeventalert click handler reads through
                                        // this.title to open the details dialog.
                                        __w.Write(T["AlertID"]); 
#line default
#line hidden
__w.Write("\"><img src=\"");
#line 401 "..\..\configuration\Emailalerts\Default.aspx"
                                                            __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/edit.png\"/></a></td>\n            <td style=\"text-align: center;\"><a h" +
"ref=\"");
#line 402 "..\..\configuration\Emailalerts\Default.aspx"
__w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("configuration/Emailalerts/Emailactions.aspx?action=removeeventalert?id=");
#line 402 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                                                    __w.Write(T["AlertID"]); 
#line default
#line hidden
__w.Write("\" rel=\"deltsyseventalerts\" class=\"table-action-deletelink\"><img src=\"");
#line 402 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                                                                                                               __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/delete16.png\" /></a></td>\n           \n        </tr>\n  \n  \n" +
"\n    ");
#line 406 "..\..\configuration\Emailalerts\Default.aspx"
 } 
#line default
#line hidden
// The eventlog table also closes with a dummy row. Its only group option is value -1 labelled
// NONE, which is preselected.
__w.Write("\n     <tr class=\"dummy\">\n            <td style=\"text-align: center\"><img sr" +
"c=\"");
#line 408 "..\..\configuration\Emailalerts\Default.aspx"
                                   __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/alertreport.png\" /></td>\n            <td class=\"dummy\" axis=\"AlertID\">" +
"</td>\n            <td axis=\"Alertname\"></td>\n            <td><select class=\"lo" +
"ademail\" title=\"Mailgroup\"><option value=\"-1\" selected=\"selected\">NONE</option></selec" +
"t></td>\n             <td><a href=\"#\"><img alt=\"\" src=\"");
#line 412 "..\..\configuration\Emailalerts\Default.aspx"
                                            __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/edit.png\"/></a></td>\n            <td style=\"text-align: center;\"><a href" +
"=\"");
#line 413 "..\..\configuration\Emailalerts\Default.aspx"
__w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("configuration/Emailalerts/Emailactions.aspx?action=removeeventalert\" rel=\"deltsyse" +
"ventalerts\" class=\"table-action-deletelink\"><img src=\"");
#line 413 "..\..\configuration\Emailalerts\Default.aspx"
                                                                                                                       __w.Write(LS.General.PathPrefix()); 
#line default
#line hidden
__w.Write("images/delete16.png\" /></a></td>\n           \n        </tr>\n        </tbody" +
">\n        </table>\n        </div>\n        \n        \n        <div id=" +
"\"edittsyseventalertsDetails\"></div>\n        \n        \n        \n\n    </d" +
"iv>\n    <div class=\"clear\"></div>\n");
#line 422 "..\..\configuration\Emailalerts\Default.aspx"
   } else { 
#line default
#line hidden
// Written when there is no server or no mail configuration row, in place of all the tables above.
__w.Write("\n    <span style=\"color:red\"> There are no scanningservers available </span" +
">\n");
#line 425 "..\..\configuration\Emailalerts\Default.aspx"
 }
} 

#line default
#line hidden
        
        /// <summary>
        /// Builds the page's own tree once per request: page settings first, then culture, then the
        /// two content templates handed to the master page, then the literal text outside them.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.configuration_emailalerts_default_aspx @__ctrl) {
            
            #line 1 "..\..\configuration\Emailalerts\Default.aspx"
System.Web.UI.IParserAccessor @__parser = @__ctrl;
            
            #line default
            #line hidden
            
            #line 2 "..\..\configuration\Emailalerts\Default.aspx"
 // Sets an empty title, Config.master as the master page and UTF-8 output. View state and event
 // validation are both turned off, since every edit on this page is sent by script posts rather
 // than postbacks.
 @__ctrl.Title = "";
   @__ctrl.MasterPageFile = "~/Configuration/Config.master";
   @__ctrl.ResponseEncoding = "utf-8";
   @__ctrl.EnableViewState = false;
   @__ctrl.EnableEventValidation = false;
    
            #line default
            #line hidden
            
            #line 2 "..\..\configuration\Emailalerts\Default.aspx"
  // Culture is initialized here, before any content is rendered, so the date formatting during
  // render sees it.
  this.InitializeCulture();

            
            #line default
            #line hidden
            
            #line 2 "..\..\configuration\Emailalerts\Default.aspx"
  // CompiledTemplateBuilder defers __BuildControlContent1 until the master page places
  // HeadContent. The name must match a content placeholder in the master page.
  this.AddContentTemplate("HeadContent", new System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent1));

            
            #line default
            #line hidden
            
            #line 127 "..\..\configuration\Emailalerts\Default.aspx"
  // Same for MainContent, whose builder attaches __RenderContent2.
  this.AddContentTemplate("MainContent", new System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent2));

            
            #line default
            #line hidden
            
            #line 1 "..\..\configuration\Emailalerts\Default.aspx"
// The whitespace around the content blocks is added as literal controls. With a master page only
// the content templates reach the output.
@__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n\n"));

            
            #line default
            #line hidden
            
            #line 425 "..\..\configuration\Emailalerts\Default.aspx"
@__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n\n"));

            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Runs before the page life cycle. The base class initializes, the control tree is built,
        /// the shared file dependencies are attached, and then request validation is turned on.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(@__fileDependencies);
            // ValidateInput turns on validation of form, query string and cookie values, so
            // potentially dangerous input is rejected when those collections are read.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed number for this page type to the framework; no state of the page goes
        /// into it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1657794279;
        }
        
        /// <summary>
        /// Serves the request directly as an IHttpHandler by delegating to the page life cycle of
        /// the base class.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
