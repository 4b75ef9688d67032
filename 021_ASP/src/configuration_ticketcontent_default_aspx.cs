/*
 * Renders the helpdesk ticket content configuration page: a head block of styles and client
 * script, and a main block of editable tables for teams, ticket types, custom fields, states,
 * priorities, sources and template categories, plus a color palette. The constructor records the
 * page's file dependencies once per application domain in static fields. FrameworkInitialize sets
 * page options and attaches the two render methods as the HeadContent and MainContent templates of
 * the master page. The client script keeps the tables in sync by posting each edit, sort or delete
 * to TicketContentActions.aspx and patching related selects from the JSON replies.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Collections.Generic;
    using LS.Controllers.Helpdesk;
    using LS.Models.Helpdesk;
    using LS.Models.InfoBlocks;
    
    
    /// <summary>
    /// Page handler class that takes its page logic and data members (DsTeams, DsTypes, DsSetup,
    /// icons and the rest) from configuration_TicketContent_Default and implements IHttpHandler, so
    /// ASP.NET can dispatch requests for Default.aspx to it.
    /// </summary>
    public class configuration_ticketcontent_default_aspx : global::configuration_TicketContent_Default, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set true after the first constructor run, so the dependency list is built only once per
        /// application domain; being static, it is shared by every instance of the page.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the wrapped dependency list returned by GetWrappedFileDependencies;
        /// FrameworkInitialize hands it to AddWrappedFileDependencies on every request, tying each
        /// page instance to the five listed files.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Sets the app-relative path on every instance, but only the first instance fills the
        /// shared dependency list with the page, both master pages, the main master's code file and
        /// the page's code-behind file.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()] 
        public configuration_ticketcontent_default_aspx() {
            string[] dependencies;
            ((System.Web.UI.Page)(this)).AppRelativeVirtualPath = "~/configuration/TicketContent/Default.aspx";
            if ((global::ASP.configuration_ticketcontent_default_aspx.@__initialized == false)) {
                // The array is sized for exactly the five entries assigned below; adding a
                // dependency means growing this size as well.
                dependencies = new string[5];
                dependencies[0] = "~/configuration/TicketContent/Default.aspx";
                dependencies[1] = "~/configuration/Config.master";
                dependencies[2] = "~/main.master";
                dependencies[3] = "~/main.master.cs";
                dependencies[4] = "~/configuration/TicketContent/Default.aspx.cs";
                // GetWrappedFileDependencies turns the virtual paths into the form that
                // AddWrappedFileDependencies later accepts, so the conversion happens once rather
                // than per request.
                global::ASP.configuration_ticketcontent_default_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // The flag is raised only after the field is assigned, so within this thread the
                // field is filled whenever the flag reads true.
                global::ASP.configuration_ticketcontent_default_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Template builder for the HeadContent placeholder: it adds no child controls and only
        /// installs a render delegate, so all head output comes from __Render__control10.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()] 
        private void @__BuildControl__control10(System.Web.UI.Control @__ctrl) {
            ((System.Web.UI.Control)(@__ctrl)).SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control10));
        }
        
        /// <summary>
        /// Writes the head content: title, stylesheet and script references, the page CSS and one
        /// large inline script. Each LS.General.PathPrefix() call splices the site's path prefix
        /// into a URL, including URLs inside JavaScript string literals, so the script's AJAX
        /// endpoints and image paths resolve against the same base as the page itself.
        /// </summary>
        private void @__Render__control10(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write(@"
    <title>Ticket Content | Configuration</title>
    <link rel=""stylesheet"" media=""screen"" type=""text/css"" href=""");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write(@"css/colorpicker/colorpicker.css"" />
    <script src=""");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("js/jquery.MultiFile.js.aspx?");
            // Appends the web version as the query string of the MultiFile script URL,
            // HTML-encoded because it lands inside an attribute; a different version yields a
            // different URL, so a browser cannot reuse a copy cached under the old one.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            @__w.Write(@""" type=""text/javascript""></script>
    <script type=""text/javascript"" src=""");
            @__w.Write(LS.General.PathPrefix());
            // Emits the CSS and the start of the script. On document ready it blanks jQuery UI
            // dialog's tabbable-focus hook so dialogs open without moving focus, wraps the config
            // tables, and attaches color pickers to existing .colorSelect inputs; a delegated
            // click attaches one lazily to inputs added later, the pickerset class preventing a
            // second attach and the repeated click opening the new picker. It also removes header
            // and cell click handlers from the state and priority tables and URI-decodes template
            // text inputs.
            @__w.Write(@"js/colorpickerv2.js""></script>
    <style type=""text/css"">
        .ellipsis 
        {
            width: 75px; text-overflow: ellipsis; overflow: hidden; white-space: no-wrap;
        }
        .colorSelect
        {
            width: 23px; cursor: pointer;
        }

        .editcustomvalue {
            float: left;
            max-width: 390px; 
            text-overflow: ellipsis;
            overflow: hidden; 
            cursor: text;
            padding-right: 1px;
        }

        .lijntje {
            float: left;
            height: 30px;
            margin-bottom: 5px;
            margin-top: 5px;
            width: 100%;
        }

        .configtable table tr td 
        {
            border: none;   
            cursor: move;
        }
        .configtable td, .configtable th
        {
            white-space: nowrap;   
        }
        .ui-state-highlight {
            height: 1.5em;
            width: 100%; 
            line-height: 1.2em;
            float: left;
        }
        #metrocolorselect 
        {
            position: fixed;
            width: 145px;
            background-color: #ffffff;
            border: 2px solid #808080;
            border-radius: 5px;
            box-shadow: 2px 3px 5px #777777;
        }
        #metrocolorselect ul 
        {
            list-style: none;
            margin: 0px;
            float: left;
            padding: 7px;
        }
        #metrocolorselect ul li, .customfieldcolorselect
        {
            float: left;
            width: 17px;
            height: 17px;
            box-shadow: 2px 2px 5px #AAAAAA;
            cursor: pointer;
            border: solid 1px #ffffff;
            border-radius: 5px;
        }
        metrocolorselect img {
            float: left;
            margin-top: -1px;
            margin-left: -1px;
        }
        #metrocolorselect ul li:hover, .customfieldcolorselect:hover
        {
            border: solid 1px highlight;
        }
        #metrocolorselect ul li div, .customfieldcolorselect div
        {
            float: left;
            width: 14px;
            height: 14px;
            cursor: pointer;
            margin-left: 1px;
            margin-top: 1px;
        }
        #tblpriorities .up, #tblpriorities .down, #tblticketstates .up, #tblticketstates .down
        {
            display: inline-block;   
        }
        #tblticketstates th:hover, #tblpriorities th:hover 
        {
            cursor: default;   
        }
        .configtable select.typeicon, .configtable select.sourceicon
        {
            width: 125px;  
        }
        .editcustomvalue:hover
        {
            color: #ff6600;
        }
        .selectedrow {
            background-color: HighLight;
            color: HighLightText;
        } 
        #categorytitle {
            height: 25px;
            margin: 0px;       
            white-space: nowrap;
            padding: 0px;
        } 
        .tblscroll 
        {
            margin-top: 25px;
            height: 412px;
            width: 306px;
            overflow-y: scroll;
            overflow-x: hidden;
            float: left;        
            background-image: url(""../../images/arrowup.png"");
            background-repeat: no-repeat;
        }
        .tblscroll table 
        {
           overflow: hidden;          
        }      
        .tblscroll table th
        {
            border-top: 0px;
        }      
        
        .tblscroll table td
        {        
            overflow: hidden;
            text-overflow: ellipsis;
            white-space: nowrap;   
        }
        
        #categoryitems 
        {
            -moz-border-bottom-colors: none;
            -moz-border-left-colors: none;
            -moz-border-right-colors: none;
            -moz-border-top-colors: none;
            border-bottom-left-radius: 0;
            border-bottom-right-radius: 0;
            border-image: none;
            border-color: #B6B6B6;
            border-style: solid none;
            border-width: 1px medium;
            height: 400px;
            overflow-y: scroll;
            padding: 6px;
            background: none repeat scroll 0 0 transparent;
            display: block;
        }
        
        .customtypeselect option {
            padding-left: 4px;
        }
        
        .fixed {
            position: fixed; 
            z-index: 89;
        }

        #tblcustomfields td {
            vertical-align: top;
        }

        .custvaledit {
            width: 400px;
        }
        #typefieldform .titleSpan {
            word-wrap: break-word;
            display: inline-block;
            max-width: 90%;
        }
        
        table#editcategories tbody tr td + td {
            max-width: 242px;
            width: 242px;
            overflow: hidden;
            text-overflow: ellipsis;
            white-space: nowrap;
        }
    </style>
    <script type=""text/javascript"">
        var customcol = null;
        var lastDefaultTypeSelelected;
        $(document).ready(function () {
            $.ui.dialog.prototype._focusTabbable = function () { };

            $(""#navigationLeft a#hdcontent"").addClass(""active"");

            setConfigTables();

            $(document).on('click', '.colorSelect', function () {
                if (!$(this).hasClass('pickerset')) {
                    addColorpicker($(this));
                    $(this).addClass('pickerset');
                    $(this).click();
                }
            });

            $('.colorSelect').each(function () {
                addColorpicker($(this));
                $(this).addClass('pickerset');
            });

            $('#tblticketstates th').off('click');
            $('#tblpriorities th').off('click');

            $('.configtable table tr td').removeAttr('title');
            $('.configtable table tr td').off('click');

            $('.templatetext').each(function () {
                $(this).find('input').val(decodeURIComponent($(this).find('input').val()));
            });

            //Save to DB after sortupdate
            $(""tr"").unbind(""sortupdate"");
            $(""tr"").bind(""sortupdate"", function (event, ui) {
                var element = ui.item;
                var sort = 1;
                if (ui.item.prev().length != 0) sort = parseInt(ui.item.prev().attr('data-sort')) + 1;
                ui.item.attr('data-sort', sort);
                while (element.next().length > 0) {
                    sort++;
                    element.next().attr('data-sort', sort);
                    element = element.next();
                }
                var obj = new Object();
                var ids = '';
                obj[ui.item.data('lid')] = ui.item.attr('data-sort');
                ui.item.parent().find('tr').each(function () {
                    obj[$(this).data('lid')] = $(this).attr('data-sort');
                    if (ids != '') ids += ',';
                    ids += $(this).data('lid');
                });
                obj['ids'] = ids;
                $.post('");
            // The sortupdate handler renumbers data-sort after a drag: the moved row takes its
            // predecessor's value plus one, or 1 when it is first, and each following row counts
            // up from there; rows before it keep their values. Example: rows A,B,C,D sorted 1–4,
            // dragging D after A gives D=2, B=3, C=4. It then posts each row's lid mapped to its
            // sort plus an ids list of all lids in row order; unbinding first stops handlers
            // stacking.
            @__w.Write(LS.General.PathPrefix());
            // After the reorder post, ready-time setup continues: the first category row is
            // clicked so its items load, a resize event fires, the selected default ticket type is
            // remembered for rollback, and the delete link of the default priority's row is
            // hidden. setConfigTables wraps every .configtable through MakeConfigtablesArray, with
            // bDestroy letting it run again over tables already wrapped, and passes an add
            // callback keyed by table id.
            @__w.Write(@"configuration/TicketContent/TicketContentActions.aspx?action=reordervaluelinks', obj, 'json').fail(function (data) { CustomAlert('Ordering failed.', 'Error', 'error'); });
            });

            $('#editcategories tbody tr:first-child').trigger('click');
            $(window).trigger('resize');

            lastDefaultTypeSelelected = $(""#defaulttickettype option:selected"");

            // Disable the delete button for selected default priority
            $(""#tblpriorities tbody tr td[axis='priority']"").filter(function () {
                return $(this).text() == $('#defaultpriority').val();
            }).closest(""tr"").find('.table-action-deletelink').css('display', 'none');
        });

        function setConfigTables() {
            window.tables = MakeConfigtablesArray('.configtable', 'TicketContentActions.aspx', '{""bDestroy"": true}', '', function (data) {
                if (data == 'tblticketstates') {
                    var newstid = $('#tblticketstates tr:last-child td:nth-child(2)').html();
                    var newstnm = $('#tblticketstates tr:last-child td:nth-child(4)').html();
                    $('#tblticketstates tr').each(function () {
                        if (!$(this).hasClass('dummy')) {
                            $(this).find('select').append('<option value=' + newstid + '>' + newstnm + '</option>');
                        }
                    });
                }
                else if (data == 'tblpriorities') {
                    var newprid = $('#tblpriorities tr:last-child td:nth-child(2)').html();
                    var newprnm = $('#tblpriorities tr:last-child td:nth-child(4)').html();
                    var newprcolor = $('#tblpriorities tr:last-child td:nth-child(5) input').css('background-color');
                    $('#defaultpriority').append('<option style=""color: ' + newprcolor + ';"" value=' + newprid + '>' + newprnm + '</option>');
                }
                else if (data == 'tbltickettypes') {
                    var newtyid = $('#tbltickettypes tr:last-child td:nth-child(3)').html();
                    var newtynm = $('#tbltickettypes tr:last-child td:nth-child(2)').html();
                    $('#defaulttickettype').append('<option value=' + newtyid + '>' + newtynm + '</option>');

                    /* add new type to teams table */
                    var teamtypes = $('#tblteams tr td[axis=""teamid""]').filter(function () {
                        return $(this).text() === $('#tbltickettypes tr:last-child select.typeat').val();
                    }).parent().find('td.teamtypes');
                    var types = teamtypes.html();
                    if (types.length > 0) types += ', ';
                    types += newtynm;
                    teamtypes.html(types);
                }
                else if (data == 'tblteams') {
                    var newtnm = $('#tblteams tbody tr:last-child td:nth-child(2)').html();
                    var newtid = $('#tblteams tbody tr:last-child td:nth-child(3)').html();
                    $('.typeat').each(function () {
                        $(this).append('<option value=' + newtid + '>' + newtnm + '</option>');
                    });
                }
                else if (data == 'tblticketsources') {
                    var newtyid = $('#tblticketsources tr:last-child td:nth-child(2)').html();
                    var newtynm = $('#tblticketsources tr:last-child td:nth-child(3)').html();
                    $('#defaultsource').append('<option value=' + newtyid + '>' + newtynm + '</option>');
                }

                var splitdata = data.split('||');
                if (splitdata.length > 1 && splitdata[0] == 'tblteams') {
                    $('.typeat option').each(function () {
                        if ($(this).html() === splitdata[1]) $(this).html(splitdata[2]);
                    });
                }
                if (splitdata.length > 1 && splitdata[0] == 'tblticketsources') {
                    $('#defaultsource option').each(function () {
                        if ($(this).html() === splitdata[1]) $(this).html(splitdata[2]);
                    });
                }

            }, {
                tableSaveCallback: function (changedElement) {
                    if (changedElement.hasClass(""typeat"")) {
                        $.post('");
            // The add callback reads the newly added last row by column position: states take id
            // from column 2 and name from 4 and append an option to every non-dummy state row's
            // select; priorities add id 2, name 4 and column 5's color to #defaultpriority; types
            // add id 3 and name 2 to #defaulttickettype and append the name, after ', ' when
            // non-empty, to the owning team's type cell; teams and sources fill .typeat and
            // #defaultsource. A 'table||old||new' value renames matching options.
            @__w.Write(LS.General.PathPrefix());
            // tableSaveCallback reacts only to a type's agent-team select: the typeteamchange
            // reply lists [teamid, types text] pairs in AddedRows, and each team row whose third
            // cell equals a teamid gets its type list replaced. closeAction clears
            // window.dialogOpen, the flag that gates the palette click handler. addColorpicker
            // saves a picked color by posting to the action named in the input's data-type, with
            // its data-id.
            @__w.Write(@"configuration/TicketContent/TicketContentActions.aspx?action=typeteamchange', function (data) {
                            data = JSON.parse(data);
                            if (!data.Error) {
                                for (var i = 0; i < data.AddedRows.length; i++) {
                                    $('#tblteams').find('tr td:nth-child(3)').each(function () {
                                        if ($(this).html() === data.AddedRows[i][0]) $(this).parent().find('.teamtypes').html(data.AddedRows[i][1]);
                                    });
                                }
                            }
                        });
                    }
                }, closeAction: function () {
                    window.dialogOpen = false;
                }
            });
        }

        function addColorpicker(element) {
            initiateColorpicker(element, function (colpkr) {
                $.post(""");
            @__w.Write(LS.General.PathPrefix());
            // The color is read back from the input's computed background and converted by rgb2hex
            // before posting; the picker fades out when the post succeeds. The .typefields handler
            // takes the ticket type id from the tickettypeid cell two ancestors up (cell, then
            // row) and opens the custom-fields dialog for that type.
            @__w.Write(@"configuration/TicketContent/TicketContentActions.aspx?action="" + element.data('type') + ""&id="" + element.data('id'), { ""color"": rgb2hex(element.css('backgroundColor')) }, function (data) {
                        $(colpkr).fadeOut(500);
                        return false;
                    });
            });
        }

        $(document).on('click', '.typefields', function (e) {
            e.preventDefault();
            var element = $(this);
            var id = element.parents().eq(1).children().filter(""[axis='tickettypeid']"").html();
            StandardDialog('");
            @__w.Write(LS.General.PathPrefix());
            // When the dialog saves, its returned HTML replaces the link's cell content; the whole
            // custom fields block is then fetched again and setConfigTables rerun so the newly
            // inserted tables get wrapped. openCallback sizes the two field lists from the dialog
            // loader height minus 48 and minus 100 pixels, so a 500px loader gives 452px and
            // 400px.
            @__w.Write(@"configuration/TicketContent/TicketContentActions.aspx?action=altertypecustomfields&id=' + id, 'Change custom fields', function (data) {
                element.parent().html(data);
                element.parent().effect(""highlight"", 2000);
                $.get('");
            @__w.Write(LS.General.PathPrefix());
            // The .customtypeselect handler shows the row's showdetails toggle only for type
            // values 4, 5, 10 and 12 and hides the element after it; for any other value it first
            // collapses the values list if open, then shows that element and hides the toggle and
            // list. Only value 10 shows the per-value color swatches. The .typeicon handler
            // previews a chosen icon by pointing the row's first-cell image at helpdesk/icons/
            // plus the option value.
            @__w.Write(@"configuration/TicketContent/TicketContentActions.aspx?action=getCustomFields', function (response) {
                    $(""#customFieldsBlock"").html(response);
                    setConfigTables();
                });
            }, undefined, undefined, undefined, {
                openCallback: function () {
                    var height = $(""#DialogLoader"").height();
                    $(""#customFieldList"").css(""height"", height - 48 + ""px"");
                    $(""#savedFields"").css(""height"", height - 100 + ""px"");
                }
            });
        });

        $(document).on('change', '.customtypeselect', function () {
            var element = $(this).parents().eq(1).find('.showdetails');
            if ($(this).val() == '4' || $(this).val() == '5' || $(this).val() == '10' || $(this).val() == '12') {
                element.show();
                element.next().hide();
            }
            else {
                if (element.next().next().css('display') != 'none') element.trigger('click');
                element.next().show();
                element.next().next().hide();
                element.hide();
            }

            if ($(this).val() == '10') $(this).parent().parent().find('.customfieldcolorselect').show();
            else $(this).parent().parent().find('.customfieldcolorselect').hide();
        });
        
        $(document).on('change', '.typeicon', function() {
            $(this).parent().parent().find("">:first-child img"").attr('src', '");
            @__w.Write(LS.General.PathPrefix());
            // The .changetemplate handler opens its link's href with the template id from the
            // sibling templateid cell appended, titling the dialog with a translated string.
            @__w.Write(@"helpdesk/icons/' + $(this).val());
        });

        $(document).on('click', '.changetemplate', function (e) {
            e.preventDefault();
            var element = $(this).parent();
            StandardDialog($(this).attr('href') + '&id=' + element.siblings().filter(""[axis=templateid]"").html(), '");
            // The translation is HTML-encoded on the server and lands inside a single-quoted
            // JavaScript literal as the dialog title.
            @__w.Write(LS.Tr.Do("Edit template", LS.Tr.TranslationEncoding.HtmlEncode));
            // A successful template save replies with AddedRows[0] as [name, categoryid,
            // attachments flag]. If that category is still the selected row's category, the name
            // and paperclip cells update in place, 'True' showing the icon and anything else
            // clearing it; otherwise the template has left the shown category and its row is
            // deleted from #tbltemplates. On error the message is appended to an existing .verror
            // in the dialog's button pane, or a new one is prepended, and false is returned to
            // StandardDialog.
            @__w.Write(@"', function (data) {
                var dat = JSON.parse(data);
                if (!dat.Error) {
                    if ($('#editcategories tr.selectedrow td:nth-child(3)').html() == dat.AddedRows[0][1]) {
                        element.siblings().filter(""[axis=name]"").html(dat.AddedRows[0][0]);
                        if (dat.AddedRows[0][2] == ""True"") {
                            element.siblings().filter(""[axis=attachments]"").html(""<img src='");
            @__w.Write(LS.General.PathPrefix());
            // The .showdetails toggle looks two siblings ahead for the values list: when it is
            // hidden the list is shown and the link switches to the collapse icon labelled Hide
            // values, and when visible the reverse happens with the expand icon.
            @__w.Write(@"images/icon-paperclip.png'/>"");
                        } else {
                            element.siblings().filter(""[axis=attachments]"").html("""");
                        }
                        element.parent().effect(""highlight"", 2000);
                    }
                    else {
                        $('#tbltemplates').dataTable().fnDeleteRow(element.parent().get(0));
                    }
                }
                else {
                    $('.verror').html('');
                    if ($('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').length > 0) $('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').html($('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').html() + '<span class=""rred"">' + dat.Emsg + '</span>');
                    else $('#DialogLoader').parent().find('.ui-dialog-buttonpane').prepend('<div class=""verror"" style=""float: left;"" data-cy=""errormessage""><span class=""rred"">' + dat.Emsg + '</span><br></div>');
                    return false;
                }
            });
        });

        $(document).on('click', '.showdetails', function (e) {
            e.preventDefault();
            if ($(this).next().next().css('display') == 'none') {
                $(this).html('<img src=""");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write(@"images/collapse.gif"" alt="""" width=""9"" height=""9""/>&nbsp; Hide values');
                $(this).next().next().show();
            }
            else {
                $(this).html('<img src=""");
            @__w.Write(LS.General.PathPrefix());
            // The .addvalues handler opens the add-values dialog for the field id in the link's
            // data-fid; its closeAction clears window.dialogOpen so palette clicks act on the page
            // again after the dialog closes.
            @__w.Write(@"images/expand.gif"" alt="""" width=""9"" height=""9""/>&nbsp; Show values');
                $(this).next().next().hide();
            }   
        });

        $(document).on('click', '.addvalues', function (e) {
            e.preventDefault();
            var element = $(this);
            StandardDialog('");
            @__w.Write(LS.General.PathPrefix());
            // Each added value arrives as an AddedRows entry read at index 0 (value id, kept as
            // data-fvid), 1 (text) and 3 (color). Its swatch is visible only when the field's type
            // select, three ancestors up, reads '10'. The swatch image is images/dynamic/ plus the
            // color with its '#' removed, so '#AABBCC' becomes AABBCC.png.
            @__w.Write("configuration/TicketContent/TicketContentActions.aspx?action=addvalues&id=\' + element.data(\'fid\'), \'Add values\', function (data) {\r\n                data = JSON.parse(data);\r\n                if (!data.Error) {\r\n                    for (var i = 0; i < data.AddedRows.length; i++) {\r\n                        var div = \'<div style=\"width: 100%;\" data-fvid=\"\' + data.AddedRows[i][0] + \'\"><div class=\"lijntje\" style=\"position: relative;\">\';\r\n                        div += \'<div class=\"customfieldcolorselect\" style=\"\' + (element.parent().parent().parent().find(\'.customtypeselect\').val() == \'10\' ? \'\' : \'display: none;\') + \'\"><img alt=\"\" width=\"16\" height=\"16\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            // The new value's delete link carries class removevalue, so the delegated document
            // handler covers it without any rebinding.
            @__w.Write("images/dynamic/\' + data.AddedRows[i][3].replace(\'#\', \'\') + \'.png\"/></div>\';\r\n                        div += \'<a href=\"#\" style=\"float: right; margin-right: 10px;\" class=\"removevalue\"><img src=\"");
            @__w.Write(LS.General.PathPrefix());
            // The label span gets class editcustomvalue and a title equal to the text, making the
            // new value editable inline by the click handler further down. Failures go through the
            // same button-pane error logic as the template dialog and return false; success
            // appends one div per added value to the link's parent.
            @__w.Write(@"images/delete16.png"" width=""16"" height=""16""/></a><span class=""grr editcustomvalue"" title=""' + data.AddedRows[i][1] + '"">' + data.AddedRows[i][1] + '</span>';
                        div += '</div></div>';
                        element.parent().append(div);
                    }
                } else {
                    $('.verror').html('');
                    if ($('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').length > 0) $('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').html($('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').html() + '<span class=""rred"">' + data.Emsg + '</span>');
                    else $('#DialogLoader').parent().find('.ui-dialog-buttonpane').prepend('<div class=""verror"" style=""float: left;"" data-cy=""errormessage""><span class=""rred"">' + data.Emsg + '</span><br></div>');
                    return false;
                }
            }, undefined, undefined, undefined, { closeAction : function() {
                window.dialogOpen = false;
            }});
        });

        $(document).on('click', '.removevalue', function (e) {
            e.preventDefault();
            var element = $(this);
            CustomConfirmdialog('Are you sure you want to remove this value?', function (data) {
                if (data) {
                    $.post('");
            @__w.Write(LS.General.PathPrefix());
            // The value id is taken from data-fvid on the div two levels above the delete link,
            // and the value is removed from the page only when the JSON reply carries no Error.
            // The .removefieldlink handler confirms, then posts the link id stored in data-lid on
            // the link's grandparent row.
            @__w.Write(@"configuration/TicketContent/TicketContentActions.aspx?action=removevalue&id=' + element.parent().parent().data('fvid'), '', function (data) {
                        data = JSON.parse(data);
                        if (data.Error) {
                            CustomAlert(data.Emsg, 'Error', 'error');
                        }
                        else element.parent().parent().remove();
                    });
                }
                else return false;
            });
        });

        $(document).on('click', '.removefieldlink', function (e) {
            e.preventDefault();
            var element = $(this).parent().parent();
            CustomConfirmdialog('Are you sure you want to remove this link?', function (data) {
                if (data) {
                    $.post('");
            @__w.Write(LS.General.PathPrefix());
            // The field link row is removed once the post succeeds, without reading the reply.
            // #expandcustomvalues toggles all value lists at once, tracking its state in
            // data-expanded ('0' collapsed, '1' expanded) and relabelling itself each time.
            @__w.Write(@"configuration/TicketContent/TicketContentActions.aspx?action=removefieldlink&id=' + element.data('lid'), '', function (data) {
                        element.remove();
                        element.parent().parent().parent().css('float', 'left');
                    });
                }
                else return false;
            });
        });

        $(document).on('click', '#expandcustomvalues', function (e) {
            e.preventDefault();
            if ($(this).attr('data-expanded') == '0') {
                $(this).attr('data-expanded', '1');
                $(this).html('<img src=""");
            @__w.Write(LS.General.PathPrefix());
            // Expanding opens only lists that are currently closed and whose field type select
            // reads 4, 10 or 5; the loose == comparison lets the select's string value match these
            // numbers.
            @__w.Write(@"images/collapse.gif"" width=""9"" height=""9"" style=""padding-top:1px;""/>&nbsp;Collapse all values');
                $('.showdetails').each(function () {
                    var fieldtype = $(this).parents().eq(1).find("".customtypeselect"").val();
                    if ($(this).next().next().css('display') == 'none' && (fieldtype == 4 || fieldtype == 10 || fieldtype == 5)) {
                        $(this).html('<img src=""");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write(@"images/collapse.gif"" alt="""" width=""9"" height=""9""/>&nbsp; Hide values');
                        $(this).next().next().show();
                    }
                });
            }
            else {
                $(this).attr('data-expanded', '0');
                $(this).html('<img src=""");
            @__w.Write(LS.General.PathPrefix());
            // Collapsing mirrors expansion: only open lists of type 4, 10 or 5 are hidden and
            // their toggles reset to Show values.
            @__w.Write(@"images/expand.gif"" width=""9"" height=""9"" style=""padding-top:1px;""/>&nbsp;Expand all values');
                $('.showdetails').each(function () {
                    var fieldtype = $(this).parents().eq(1).find("".customtypeselect"").val();
                    if ($(this).next().next().css('display') != 'none' && (fieldtype == 4 || fieldtype == 10 || fieldtype == 5)) {
                        $(this).html('<img src=""");
            @__w.Write(LS.General.PathPrefix());
            // The swatch click handler remembers the swatch in customcol and places the fixed
            // palette 8px below and 14px right of its parent, converted to viewport coordinates by
            // subtracting scroll offsets; overflowing the window bottom or right by the 5px margin
            // flips it above or left. Example: parent top 700, scrollTop 100, palette 150 high,
            // window 700: top 608 plus 155 exceeds 700, so top becomes 453. The value id goes into
            // the palette's rel.
            @__w.Write(@"images/expand.gif"" alt="""" width=""9"" height=""9""/>&nbsp; Show values');
                        $(this).next().next().hide();
                    }
                });
            }
        });

        $(document).on('click', '.customfieldcolorselect', function (e) {
            e.preventDefault();
            e.stopPropagation();
            customcol = $(this);
            var top = $(this).parent().position().top - $(window).scrollTop() + 8;
            var left = $(this).parent().position().left - $(window).scrollLeft() + 14;
            if (top + $('#metrocolorselect').height() + 5 > $(window).height()) top = top - $('#metrocolorselect').height() - 5;
            if (left + $('#metrocolorselect').width() + 5 > $(window).width()) left = left - $('#metrocolorselect').width() - 5;
            $('#metrocolorselect').css({ 'top': top + 'px', 'left': left + 'px' });
            $('#metrocolorselect').attr('rel', $(this).parent().parent().attr('data-fvid'));
            $('#metrocolorselect').show();
        });

        $(window).scroll(function() {
            $('#metrocolorselect').hide();
        });

        window.dialogOpen = false;    //colorselect on click event overwritten in addcustomfield action. This code should not be executed when clicked in dialog.
        $(document).on('click', '#metrocolorselect ul li', function (e) {
            e.stopPropagation();
            if (!window.dialogOpen) {
                $.post('");
            @__w.Write(LS.General.PathPrefix());
            // Scrolling hides the palette, whose fixed position was computed for the old scroll
            // offset. Palette clicks do nothing while window.dialogOpen is true; otherwise the
            // value id from rel and the item's two colors are posted without waiting for a reply,
            // and the remembered swatch immediately shows the image for data-color2 before the
            // palette hides.
            @__w.Write(@"configuration/TicketContent/TicketContentActions.aspx?action=setcustomfieldcolor', { id: $('#metrocolorselect').attr('rel'), color: $(this).attr('data-color'), color2: $(this).attr('data-color2') });
                customcol.html('<img alt="""" src=""");
            @__w.Write(LS.General.PathPrefix());
            // The document-wide click handler hides the palette; the swatch and palette handlers
            // stop propagation so their own clicks do not reach it. The .statedefault radio posts
            // the state id from its row's ticketstateid cell with statedefault set to '1'.
            @__w.Write(@"images/dynamic/' + $(this).attr('data-color2').replace('#', '') + '.png"" width=""16"" height=""16""/>');
                /*customcol.css({ 'background-color': $(this).attr('data-color') });
                customcol.find('div').css({ 'background-color': $(this).attr('data-color2') });*/
                $('#metrocolorselect').hide();
            }
        });

        $(document).on('click', function (e) {
            if (!$(this).hasClass('customfieldcolorselect') && $(this).parent().parent().attr('id') != 'metrocolorselect') $('#metrocolorselect').hide();
        });

        $(document).on('click', '.statedefault', function () {
            var stateid = $(this).parent().parent().find('td[axis=""ticketstateid""]').html();
            $.post('");
            @__w.Write(LS.General.PathPrefix());
            // Only failures are reported; the radio keeps whatever state the browser gave it. The
            // .clientreplies radio posts to the same CHKtblticketstates action with clientreplies
            // set to '1' instead.
            @__w.Write(@"configuration/TicketContent/TicketContentActions.aspx?action=CHKtblticketstates', { ticketstateid: stateid, statedefault: '1' }, function (data) {
                data = JSON.parse(data);
                if (data.Error) {
                    CustomAlert(data.Emsg, 'Error', 'error');
                }
            });
        });

        $(document).on('click', '.clientreplies', function () {
            var stateid = $(this).parent().parent().find('td[axis=""ticketstateid""]').html();
            $.post('");
            @__w.Write(LS.General.PathPrefix());
            // For #tblpriorities .down the dummy template row is first moved to the table's end so
            // it can never be the neighbour being swapped; a row whose next sibling is missing or
            // is that dummy cannot move down and an alert is shown instead.
            @__w.Write(@"configuration/TicketContent/TicketContentActions.aspx?action=CHKtblticketstates', { ticketstateid: stateid, clientreplies: '1' }, function (data) {
                data = JSON.parse(data);
                if (data.Error) {
                    CustomAlert(data.Emsg, 'Error', 'error');
                }
            });
        });

        $(document).on('click', '#tblpriorities .down', function (e) {
            e.preventDefault();
            $('#tblpriorities tr:last-child').after($('#tblpriorities tr.dummy'));
            var element = $(this).parent().parent();
            if (element.next().length == 0 || element.next().hasClass('dummy')) CustomAlert('Can\'t go more down.', 'Error', 'error');
            else {
                $.post('");
            @__w.Write(LS.General.PathPrefix());
            // The request carries both priority ids and their current sort values. Only after a
            // reply without Error are the two sort cells exchanged and the row placed after its
            // neighbour, so the page order never runs ahead of the server. Example: row sort 3,
            // next row sort 4: afterwards the row shows 4 and sits below, the other shows 3, and
            // both flash.
            @__w.Write(@"configuration/TicketContent/TicketContentActions.aspx?action=prioritysortchange&id=' + element.find('td[axis=""priority""]').html() + '&oid=' + element.next().find('td[axis=""priority""]').html() + '&sort=' + element.find('td[axis=""sort""]').html() + '&sort2=' + element.next().find('td[axis=""sort""]').html(), '', function (data) {
                    data = JSON.parse(data);
                    if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');
                    else {
                        var srt = element.find('td[axis=""sort""]').html();
                        element.find('td[axis=""sort""]').html(element.next().find('td[axis=""sort""]').html());
                        element.next().find('td[axis=""sort""]').html(srt);
                        element.before(element.next());
                        element.effect('highlight', 700);
                        element.prev().effect('highlight', 700);
                    }
                });
            }
        });

        $(document).on('click', '#tblpriorities .up', function (e) {
            e.preventDefault();
            $('#tblpriorities tr:last-child').after($('#tblpriorities tr.dummy'));
            var element = $(this).parent().parent();
            if (element.prev().length == 0 || element.prev().hasClass('dummy')) CustomAlert('Can\'t go more up.', 'Error', 'error');
            else {
                $.post('");
            @__w.Write(LS.General.PathPrefix());
            // Moving up is the mirror case on the previous row, which must exist and not be the
            // dummy row; on success the sort values swap and the previous row is moved after the
            // current one.
            @__w.Write(@"configuration/TicketContent/TicketContentActions.aspx?action=prioritysortchange&id=' + element.find('td[axis=""priority""]').html() + '&oid=' + element.prev().find('td[axis=""priority""]').html() + '&sort=' + element.find('td[axis=""sort""]').html() + '&sort2=' + element.prev().find('td[axis=""sort""]').html(), '', function (data) {
                    data = JSON.parse(data);
                    if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');
                    else {
                        var srt = element.find('td[axis=""sort""]').html();
                        element.find('td[axis=""sort""]').html(element.prev().find('td[axis=""sort""]').html());
                        element.prev().find('td[axis=""sort""]').html(srt);
                        element.after(element.prev());
                        element.effect('highlight', 700);
                        element.next().effect('highlight', 700);
                    }
                });
            }
        });

        $(document).on('click', '#tblticketstates .down', function (e) {
            e.preventDefault();
            $('#tblticketstates tr:last-child').after($('#tblticketstates tr.dummy'));
            var element = $(this).parent().parent();
            if (element.next().length == 0 || element.next().hasClass('dummy')) CustomAlert('Can\'t go more down.', 'Error', 'error');
            else {
                $.post('");
            @__w.Write(LS.General.PathPrefix());
            // Ticket states use the same down-move scheme through the statesortchange action,
            // identifying each row by its ticketstateid cell.
            @__w.Write(@"configuration/TicketContent/TicketContentActions.aspx?action=statesortchange&id=' + element.find('td[axis=""ticketstateid""]').html() + '&oid=' + element.next().find('td[axis=""ticketstateid""]').html() + '&sort=' + element.find('td[axis=""sort""]').html() + '&sort2=' + element.next().find('td[axis=""sort""]').html(), '', function (data) {
                    data = JSON.parse(data);
                    if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');
                    else {
                        var srt = element.find('td[axis=""sort""]').html();
                        element.find('td[axis=""sort""]').html(element.next().find('td[axis=""sort""]').html());
                        element.next().find('td[axis=""sort""]').html(srt);
                        element.before(element.next());
                        element.effect('highlight', 700);
                        element.prev().effect('highlight', 700);
                    }
                });
            }
        });

        $(document).on('click', '#tblticketstates .up', function (e) {
            e.preventDefault();
            $('#tblticketstates tr:last-child').after($('#tblticketstates tr.dummy'));
            var element = $(this).parent().parent();
            if (element.prev().length == 0 || element.prev().hasClass('dummy')) CustomAlert('Can\'t go more up.', 'Error', 'error');
            else {
                var link = '");
            @__w.Write(LS.General.PathPrefix());
            // State up-moves build the same query into a link variable first. .deltickettype opens
            // a dialog at its href with the type id from column 3, naming the type from column 2.
            // A failed delete replaces the button-pane error, resets all conflict labels, then
            // gives class verror to labels whose data-id appears in ReturnValues.templateConflicts
            // or autoCloseConflicts, returning false. Success removes the type's
            // #defaulttickettype option and its row. The default type handler saves only when the
            // chosen type's Enabled box is checked.
            @__w.Write(@"configuration/TicketContent/TicketContentActions.aspx?action=statesortchange&id=' + element.find('td[axis=""ticketstateid""]').html() + '&oid=' + element.prev().find('td[axis=""ticketstateid""]').html() + '&sort=' + element.find('td[axis=""sort""]').html() + '&sort2=' + element.prev().find('td[axis=""sort""]').html();
                $.post(link, '', function (data) {
                    data = JSON.parse(data);
                    if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');
                    else {
                        var srt = element.find('td[axis=""sort""]').html();
                        element.find('td[axis=""sort""]').html(element.prev().find('td[axis=""sort""]').html());
                        element.prev().find('td[axis=""sort""]').html(srt);
                        element.after(element.prev());
                        element.effect('highlight', 700);
                        element.next().effect('highlight', 700);
                    }
                });
            }
        });


        $(document).on('click', '.deltickettype', function (e) {
            e.preventDefault();
            var element = $(this);
            StandardDialog(element.attr('href') + '&id=' + element.parent().parent().find('td:nth-child(3)').html(), 'Delete ticket type: ' + element.parent().parent().find('td:nth-child(2)').html(), function (data) {
                data = JSON.parse(data);
                if (data.Error) {
                    $("".ui-dialog-buttonpane .verror"").remove();
                    $("".ui-dialog-buttonpane"").prepend(""<div style='float: left;' class='verror' data-cy='errormessage'>  <span class='rred'><br /> "" + data.Emsg + ""</span><br></div>"");
                    $('#autoCloseConflicts li label').removeClass('verror').show();
                    $('#templateConflicts li label').removeClass('verror').show();
                    if (data.ReturnValues.templateConflicts != undefined) {
                        for (var i = 0; i < data.ReturnValues.templateConflicts.length; i++) {
                            $('#templateConflicts li[data-id=""' + data.ReturnValues.templateConflicts[i] + '""] label').addClass('verror');
                        }
                    }
                    if (data.ReturnValues.autoCloseConflicts != undefined) {
                        for (var i = 0; i < data.ReturnValues.autoCloseConflicts.length; i++) {
                            $('#autoCloseConflicts li[data-id=""' + data.ReturnValues.autoCloseConflicts[i] + '""] label').addClass('verror');
                        }
                    }
                    return false;
                }
                else {
                    $('#defaulttickettype option').each(function () {
                        if ($(this).attr('value') == element.parent().parent().find('td:nth-child(3)').html()) {
                            $(this).remove();
                        }
                    });
                    $('#tbltickettypes').dataTable().fnDeleteRow(element.parent().parent().get(0));
                    return true;
                }
            });
        });

        
        $(document).on('change', '#defaulttickettype', function (ev) {
            var defaultType = $(this).val();
            var row = $(""#tbltickettypes"").find(""tr td[axis='tickettypeid']"").filter(function(){return $(this).html() == defaultType}).parents(""tr"");
            var enabled = row.find("".TypeEnable"").is("":checked"");

            if(enabled) {
                lastDefaultTypeSelelected = $(this).find(""option:selected"");
                $.post('");
            @__w.Write(LS.General.PathPrefix());
            // An accepted choice is saved through selectchange with the select's id as type and
            // becomes the new rollback point. Choosing a disabled type re-selects the option
            // stored in lastDefaultTypeSelelected and warns, so the select goes back to the last
            // option it accepted.
            @__w.Write(@"configuration/TicketContent/TicketContentActions.aspx?action=selectchange&type=' + $(this).attr('id') + '&val=' + $(this).val(), function (data) {
                    data = JSON.parse(data);
                    if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');
                });
            }else {
                ev.preventDefault();
                lastDefaultTypeSelelected.prop(""selected"", true);
                CustomAlert(""You can not set a disabled ticket type as default."" , ""Warning"",""warning"");
            }
        });

        $(document).on('change', '#defaultpriority', function () {
            $.post('");
            @__w.Write(LS.General.PathPrefix());
            // #defaultpriority saves through the same selectchange action. Clicking an
            // .editcustomvalue span swaps its HTML for a text input with the current text, keeps
            // the original HTML in window.origcustval and moves the shared #customfieldvalueedit
            // hint beside it; the input-count check stops a second click from nesting inputs.
            // Losing focus restores the saved HTML, discarding anything not saved with Enter.
            @__w.Write(@"configuration/TicketContent/TicketContentActions.aspx?action=selectchange&type=' + $(this).attr('id') + '&val=' + $(this).val(), function (data) {
                data = JSON.parse(data);
                if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');
            });
        });

        $(document).on('click', '.editcustomvalue', function (e) {
            e.preventDefault();
            if ($(this).find('input').length == 0) {
                window.origcustval = $(this).html();
                $(this).html('<input class=""custvaledit"" type=""text"" value=""' + $(this).html() + '""/>');
                $('#customfieldvalueedit .tooltip').show();
                $('#customfieldvalueedit .verror').text("""").hide();
                $(this).parent().append($('#customfieldvalueedit'));
                $('#customfieldvalueedit').show();
                $('.custvaledit').trigger('focus').trigger('select');
            }
        });

        $(document).on('focusout', '.custvaledit', function () {
            $(this).parent().html(window.origcustval);
            $('#customfieldvalueedit').hide();
        });

        $(document).on('keypress', '.custvaledit', function (e) {
            var element = $(this);
            if (e.which == 13) {
                if (!(/^[^<>]+$/i.test($(this).val()))) {
                    $('#customfieldvalueedit .tooltip').hide();
                    $('#customfieldvalueedit .verror').text(""");
            // The validation message is HTML-encoded on the server before being placed in the
            // script's double-quoted string. On Enter, the test /^[^<>]+$/ fails for an empty
            // value and for any value containing < or >, so 'abc' passes while '' and 'a<b' show
            // the message.
            @__w.Write(System.Web.HttpUtility.HtmlEncode("\'<\' and \'>\' are not allowed."));
            @__w.Write(@""").show();
                }
                else {
                    $.post('");
            @__w.Write(LS.General.PathPrefix());
            // A valid value is posted trimmed, with the value id from data-fvid on the div around
            // its .lijntje and the field id from that field's .addvalues link. Success writes the
            // trimmed text back as the span's content and title and hides the hint; an error shows
            // the server message in the hint. .delcustomfield first asks testcustomfieldusage
            // about the field id in column 2 so the confirm can warn before deleting.
            @__w.Write(@"configuration/TicketContent/TicketContentActions.aspx?action=editcustomfieldvaluetxt&fvid=' + $(this).closest('.lijntje').parent().attr('data-fvid') + '&fid=' + $(this).closest('.lijntje').parent().parent().find("".addvalues"").attr('data-fid'), { text: $(this).val().trim() }, function (data) {
                        data = JSON.parse(data);
                        if (!data.Error) {
                            var span = element.parent();
                            span.html(element.val().trim());
                            span.attr('title', element.val().trim());
                            $('#customfieldvalueedit').hide();
                        }
                        else {
                            $('#customfieldvalueedit .tooltip').hide();
                            $('#customfieldvalueedit .verror').text(data.Emsg).show();
                        }
                    });
                }
            }
        });

        $(document).on('click', '.delcustomfield', function (e) {
            e.preventDefault();
            var element = $(this);
            $.post('");
            @__w.Write(LS.General.PathPrefix());
            // A warning line is added only for a count above zero; with no warnings the plain
            // row-delete question is asked.
            @__w.Write(@"configuration/TicketContent/TicketContentActions.aspx?action=testcustomfieldusage&cfid=' + element.parent().parent().find('td:nth-child(2)').html(), function (data) {
                data = JSON.parse(data);
                if (!data.Error) {
                    var msg = """";
                    if (data.ReturnValues.relatedFieldsCount > 0) {
                        msg += ""<li>There are other custom fields which are related to this one on a certain tickettype. These will be removed from the tickettype.</li>"";
                    }
                    if (data.ReturnValues.relatedTicketCount > 0) {
                        msg += ""<li>There are tickets with this custom field filled in. This custom field will be removed from these tickets.</li>"";
                    }

                    if (msg != """") {
                        msg = ""<p>There are some things you might want to review before deleting this custom field:</p> <ul style='font-style: italic;'>"" + msg + ""</ul><p>Are you sure you want to delete it?</p>"";
                    }
                    else msg = ""Are you sure you want to delete this row?"";
                    CustomConfirmdialog(msg, function (data) {
                        if (data) {
                            $.post('");
            @__w.Write(LS.General.PathPrefix());
            // After the delete post succeeds, every .typefields link drops the field name: first
            // the first 'name,' then the first bare 'name'. Example: 'Color, Size' without Color
            // becomes ' Size'; without Size it becomes 'Color, '. The row then leaves
            // #tblcustomfields. Clicking a category row loads its items from getcategory using the
            // id in column 3.
            @__w.Write(@"configuration/TicketContent/TicketContentActions.aspx?action=delcustomfield&fieldid=' + element.parent().parent().find('td:nth-child(2)').html(), function (data) {
                                var fieldid = element.parent().parent().find('td:nth-child(2)').html();
                                var name = element.parent().parent().find('td:nth-child(3)').html();
                                $('.typefields').each(function () {
                                    $(this).html($(this).html().replace(name + ',', '').replace(name, ''));
                                });
                                $('#tblcustomfields').dataTable().fnDeleteRow(element.parent().parent().get(0));
                            });
                        }
                        else return false;
                    });
                }
            });
        });

        $(document).on('click', '#editcategories tbody tr', function () {
            $('#categoryitems').load('");
            @__w.Write(LS.General.PathPrefix());
            // The category title comes from the input while the name cell is being edited, else
            // from the cell text. Delete links stop propagation so clicking one does not also
            // select its row. .delsource opens a dialog for the id in the row's sourceid cell.
            @__w.Write(@"configuration/TicketContent/TicketContentActions.aspx?action=getcategory&id=' + $(this).find('td:nth-child(3)').html());
            $('#editcategories tbody tr').removeClass('selectedrow');
            $(this).addClass('selectedrow');
            var titleelement = $(this).find('td:nth-child(2)');
            var title = titleelement.children().length > 0 ? titleelement.find('input').val() : titleelement.text();
            $('#categorytitle').text(title);
        });

        $(document).on('click', '.table-action-deletelink', function (e) {
            e.stopPropagation();
        });

        $(document).on('click', '.delsource', function (e) {
            e.preventDefault();
            var element = $(this);
            StandardDialog('");
            @__w.Write(LS.General.PathPrefix());
            // A successful source delete removes the table row and the #defaultsource option with
            // the same id; failures only alert. The .sourceicon handler previews the chosen icon
            // in the row's first-cell image.
            @__w.Write(@"configuration/TicketContent/TicketContentActions.aspx?action=delsource&sid=' + element.parent().parent().find('[axis=""sourceid""]').html(), 'Delete ticket source', function (data) {
                data = JSON.parse(data);
                if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');
                else {
                    $('#tblticketsources').dataTable().fnDeleteRow(element.parent().parent().get(0));
                    $('#defaultsource option[value=""' + element.parent().parent().find('[axis=""sourceid""]').html() + '""]').remove();
                }
            });
        });

        $(document).on('change', '#tblticketsources .sourceicon', function () {
            $(this).parent().parent().find('td:first-child img').attr('src', '");
            @__w.Write(LS.General.PathPrefix());
            // .TypeEnable refuses to uncheck the default type, or the type that the default type's
            // showdifferenttype select points to, re-checking the box with a warning. The
            // showdifferenttype handler reverts to data-lastValue, captured on focus and after
            // each accepted change, when the chosen type's Enabled box is unchecked.
            // #defaultsource saves through setdefsource.
            @__w.Write(@"helpdesk/icons/' + $(this).val());
        });

        $(document).on(""change"","".TypeEnable"", function(event) {
            var defaultType = $(""#defaulttickettype"").val();
            var currentType = $(this).parents(""tr"").first().find(""td[axis='tickettypeid']"").html();
            var defaultreplacement = $(""#tbltickettypes td[axis='tickettypeid']"").filter(function () {var html = $(this).html();return html === defaultType;}).parent().find('select[name=""showdifferenttype""]').val();
            if(!$(this).is("":checked"")) {
                if(defaultType === currentType) {
                    event.stopPropagation();
                    $(this).prop(""checked"",true);
                    CustomAlert(""You can't disable the default ticket type."", ""Warning"",""warning"");
                }
                else if(currentType === defaultreplacement) {
                    event.stopPropagation();
                    $(this).prop(""checked"",true);
                    CustomAlert(""You can't disable the type shown instead of the default ticket type."", ""Warning"",""warning"");
                }
            }
        });

        $(document).on('change', '#tbltickettypes select[name=""showdifferenttype""]', function(e) {
            var diffval = $(this).val();
            if($(""#tbltickettypes td[axis='tickettypeid']"").filter(function () {var html = $(this).html();return html === diffval;}).parent().find('.TypeEnable').prop('checked') === false) {
                e.stopPropagation();
                $(this).val($(this).attr('data-lastValue'));
                CustomAlert(""You can't show a disabled ticket type."", ""Warning"",""warning"");
            }
            else $(this).attr('data-lastValue',$(this).val());
        });

        $(document).on('focus', '#tbltickettypes select[name=""showdifferenttype""]', function() {
            $(this).attr('data-lastValue',$(this).val());
        });

        $(document).on('change', '#defaultsource', function () {
            $.post('");
            @__w.Write(LS.General.PathPrefix());
            // Picking an option with class disabledAgent in a .defAgent select puts the warning
            // icon in the next cell; any other choice clears it. A second #defaultpriority handler
            // shows every row's delete link, then hides the one for the new default, so the
            // current default priority has no visible delete link. .delticketstate opens a dialog
            // for the state id in its row.
            @__w.Write("configuration/TicketContent/TicketContentActions.aspx?action=setdefsource&sid=\' + $(this).val(), function (data) {\r\n                data = JSON.parse(data);\r\n                if (data.Error) CustomAlert(data.Emsg, \'Error\', \'error\');\r\n            });\r\n        });\r\n\r\n        $(document).on(\'change\', \'.defAgent\', function () {\r\n            var select = $(this);\r\n            var disabled = select.find(\"option:selected\").is(\".disabledAgent\");\r\n            if (disabled) {\r\n                select.closest(\'td\').next().html(\' <img align=\"absmiddle\" class=\"infoImageBalloon agentWarning\" style=\"cursor: help; display: inline-block; width: 16px; height: 16px;\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/everror.png\" rel=\"1The current default agent is disabled and this setting will be ignored.\">\');\r\n            } else {\r\n                select.closest(\'td\').next().html(\'\');\r\n            }\r\n        });\r\n        $(document).on(\'change\', \'#defaultpriority\', function () {\r\n            // Enable all delete buttons\r\n            $(\"#tblpriorities tbody tr td[axis=\'priority\']\").filter(function () {\r\n                return $(this);\r\n            }).closest(\"tr\").find(\'.table-action-deletelink\').css(\'display\', \'block\');\r\n\r\n            // Store the priority value\r\n            var priority = $(this).val();\r\n\r\n            // Disable the delete button for selected default priority\r\n            $(\"#tblpriorities tbody tr td[axis=\'priority\']\").filter(function () {\r\n                return $(this).text() == priority;\r\n            }).closest(\"tr\").find(\'.table-action-deletelink\').css(\'display\', \'none\');\r\n        });\r\n\r\n        $(document).on(\'click\', \'.delticketstate\', function (e) {\r\n            e.preventDefault();\r\n            var element = $(this);\r\n            StandardDialog(\'");
            @__w.Write(LS.General.PathPrefix());
            // State delete errors mark conflicting template and auto-close entries the same way as
            // for ticket types. On success the row goes, and every non-dummy state row drops
            // select options whose value equals ReturnValues.oldid, compared with parseInt so '7'
            // and 7 match.
            @__w.Write(@"configuration/TicketContent/TicketContentActions.aspx?action=delticketstate&id=' + element.parent().parent().find('[axis=""ticketstateid""]').html(), 'Delete ticket state', function (data) {
                data = JSON.parse(data);
                if (data.Error) {
                    $("".ui-dialog-buttonpane .verror"").remove();
                    $("".ui-dialog-buttonpane"").prepend(""<div style='float: left;' class='verror' data-cy='errormessage'>  <span class='rred'><br /> "" + data.Emsg + ""</span><br></div>"");
                    $('#autoCloseConflicts li label').removeClass('verror').show();
                    $('#templateConflicts li label').removeClass('verror').show();
                    if (data.ReturnValues.templateConflicts != undefined) {
                        for (var i = 0; i < data.ReturnValues.templateConflicts.length; i++) {
                            $('#templateConflicts li[data-id=""' + data.ReturnValues.templateConflicts[i] + '""] label').addClass('verror');
                        }
                    }
                    if (data.ReturnValues.autoCloseConflicts != undefined) {
                        for (var i = 0; i < data.ReturnValues.autoCloseConflicts.length; i++) {
                            $('#autoCloseConflicts li[data-id=""' + data.ReturnValues.autoCloseConflicts[i] + '""] label').addClass('verror');
                        }
                    }
                    return false;
                }
                else {
                    $('#tblticketstates').dataTable().fnDeleteRow(element.parent().parent().get(0));

                    $('#tblticketstates tr').each(function () {
                        if (!$(this).hasClass('dummy')) {
                            $(this).find('select option').each(function () {
                                if (parseInt($(this).attr('value')) === parseInt(data.ReturnValues.oldid)) $(this).remove();
                            });
                        }
                    });

                    return true;
                }
            });
        });

        $(document).on('click', '.delpriority', function (e) {
            e.preventDefault();
            var element = $(this);
            StandardDialog('");
            @__w.Write(LS.General.PathPrefix());
            // Priority deletes check only template conflicts; on success the row and the
            // #defaultpriority option whose value equals oldid are removed.
            @__w.Write(@"configuration/TicketContent/TicketContentActions.aspx?action=delpriority&id=' + element.parent().parent().find('[axis=""priority""]').html(), 'Delete priority', function (data) {
                data = JSON.parse(data);
                if (data.Error) {
                    $("".ui-dialog-buttonpane .verror"").remove();
                    $("".ui-dialog-buttonpane"").prepend(""<div style='float: left;' class='verror' data-cy='errormessage'>  <span class='rred'><br /> "" + data.Emsg + ""</span><br></div>"");
                    $('#templateConflicts li label').removeClass('verror').show();
                    if (data.ReturnValues.templateConflicts != undefined) {
                        for (var i = 0; i < data.ReturnValues.templateConflicts.length; i++) {
                            $('#templateConflicts li[data-id=""' + data.ReturnValues.templateConflicts[i] + '""] label').addClass('verror');
                        }
                    }
                    return false;
                }
                else {
                    $('#tblpriorities').dataTable().fnDeleteRow(element.parent().parent().get(0));

                    $('#defaultpriority option').each(function () {
                        if (parseInt($(this).attr('value')) === parseInt(data.ReturnValues.oldid)) {
                            $(this).remove();
                        }
                    });

                    return true;
                }
            });
        });

        $(document).on('click', '.delteam', function (e) {
            e.preventDefault();
            var element = $(this);
            StandardDialog('");
            @__w.Write(LS.General.PathPrefix());
            // Team deletes first move every .typeat select still set to the removed team onto
            // ReturnValues.newid and only then remove the old team's options; removing first would
            // drop each such select to its first option instead of the server's replacement.
            @__w.Write(@"configuration/TicketContent/TicketContentActions.aspx?action=delteam&id=' + element.parent().parent().find('[axis=""teamid""]').html(), 'Delete team', function (data) {
                data = JSON.parse(data);
                if (data.Error) {
                    $("".ui-dialog-buttonpane .verror"").remove();
                    $("".ui-dialog-buttonpane"").prepend(""<div style='float: left;' class='verror' data-cy='errormessage'>  <span class='rred'><br /> "" + data.Emsg + ""</span><br></div>"");
                    return false;
                }
                else {
                    $('#tblteams').dataTable().fnDeleteRow(element.parent().parent().get(0));

                    $('.typeat').each(function () {
                        if (parseInt($(this).val()) === parseInt(data.ReturnValues.oldid)) {
                            $(this).val(data.ReturnValues.newid);
                        }
                    });

                    $('.typeat option').each(function () {
                        if (parseInt($(this).attr('value')) === parseInt(data.ReturnValues.oldid)) {
                            $(this).remove();
                        }
                    });

                    return true;
                }
            });
        });
    </script>
");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()] 
        private void @__BuildControl__control12(System.Web.UI.Control @__ctrl) {
            ((System.Web.UI.Control)(@__ctrl)).SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control12));
        }
        
        /// <summary>
        /// Writes the main content: teams, ticket types, custom fields, states, priorities, sources
        /// and template categories, each an editable .configtable with a blank dummy row, then the
        /// color palette and the inline-edit hint. Values from data rows are HTML-encoded before
        /// output, and the table ids, axis attributes and column positions written here are what
        /// the head script looks up.
        /// </summary>
        private void @__Render__control12(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The teams section's info block is produced by Server.Execute running InfoBlock.aspx
            // inside this request, with the page type and static block id in its query string.
            @__w.Write(@"
    <div class=""configblock"" style=""margin-top: 0px;""> 
        <div class=""configbartop"">Helpdesk teams</div> 
        <div class=""content"" style=""margin-bottom: 10px;"">
            ");
            ((global::ASP.configuration_ticketcontent_default_aspx)(this)).Server.Execute(LS.General.PathPrefix() + "InfoBlock.aspx?display=1&type=" + ((int)(InfoBlock.Type.HelpdeskUsersPage)) + "&static=" + (LS.Models.InfoBlocks.StaticInfoBlock.TeamleaderPermissions.InfoBlockId));
            @__w.Write(@"
            <a href=""");
            @__w.Write(LS.General.PathPrefix());
            // rel carries tblteams, the same string the add callback in setConfigTables tests for
            // when syncing a new team into the .typeat selects.
            @__w.Write(@"configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=addteam"" rel=""tblteams"" class=""btn AddForm"" title=""Add Team""><img src=""");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write(@"images/plus.png"" width=""10"" height=""10"" style=""padding-top:2px""/>&nbsp;Add Team</a>
            <img align=""absmiddle"" class=""infoImageBalloon"" style=""cursor: help;"" src=""");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write(@"images/unknown16.png"" width=""16"" height=""16"" rel=""1Agent teams can encompass different ticket types and are used to divide agents into well defined groups. This allows for only displaying the appropriate tickets to the appropriate agents.""/>
            <br /><br/>
            <table class=""configtable"" id=""tblteams"">
                <thead>
                    <tr>
                        <th width=""16"">&nbsp;</th>
                        <th>Teamname</th>
                        <th class=""dummy"">&nbsp;</th>
                        <th>Color</th>
                        <th>Ticket types</th>
                        <th width=""16"">&nbsp;</th>
                        <th width=""16"">&nbsp;</th>
                    </tr>
                </thead>
                <tbody>
                    ");
            // Consecutive DsTeams rows with the same teamid fold into one table row: type names
            // are joined with ', ' and a row is written when the next row has another teamid or
            // the last row is reached. Example: (1,Bug),(1,Task),(2,Change) give team 1 'Bug,
            // Task' and team 2 'Change'. Rows must arrive grouped by teamid, or a team is written
            // more than once; an empty table writes no rows.
            string types = "";
            int i;
            for (i = 0; i < DsTeams.Rows.Count; i++) {
                types = types + (types == "" ? "" : ", ") + DsTeams.Rows[i]["typename"].ToString();
                // The Count - 1 test is evaluated first, so Rows[i + 1] is never read past the
                // last row.
                if (i == DsTeams.Rows.Count - 1 || DsTeams.Rows[i + 1]["teamid"].ToString() != DsTeams.Rows[i]["teamid"].ToString()) {
                    @__w.Write(@"
                            <tr>
                                <td><img src=""");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write(@"images/group.png"" width=""16"" height=""16"" /></td>
                                <td axis=""teamname"">");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(DsTeams.Rows[i]["teamname"]));
                    @__w.Write("</td>\r\n                                <td class=\"lock dummy\" axis=\"teamid\">");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(DsTeams.Rows[i]["teamid"]));
                    @__w.Write("</td>\r\n                                <td class=\"lock\"><input type=\"text\" data-type=\"teamcolor\" data-id=\"");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(DsTeams.Rows[i]["teamid"]));
                    @__w.Write("\" class=\"colorSelect stylish\" style=\"background-color: ");
                    // The team color fills both background and text, so the input's text is the
                    // same color as its swatch.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(DsTeams.Rows[i]["color"]));
                    @__w.Write("; color: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(DsTeams.Rows[i]["color"]));
                    @__w.Write(";\"/></td>\r\n                                <td class=\"lock teamtypes\" style=\"max-width: 1000px;overflow: hidden; text-overflow: ellipsis;\">" +
                            "");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(types));
                    @__w.Write("</td>\r\n                                <td class=\"lock\"><a href=\"#\" class=\"alteritemlanguages\" data-type=\"agentteam\" data-id=\"");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(DsTeams.Rows[i]["teamid"]));
                    @__w.Write("\"><img alt=\"lang\" src=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("images/translate.png\" width=\"16\" height=\"16\"/></a></td>\r\n                                <td style=" +
                            "\"text-align: center;\" class=\"lock\"><a href=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx\" class=\"delteam\"><img src=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                            </tr>\r" +
                            "\n                        ");
                    // Cleared after each written team so the next team's type list starts empty.
                    types = "";
                }
            }
            // Blank template row with class dummy; the script skips rows with this class when
            // copying options and moves it to the end before up/down swaps.
            @__w.Write("\r\n                        <tr class=\"dummy\">\r\n                            <td><img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/group.png\" width=\"16\" height=\"16\" /></td>\r\n                            <td axis=\"te" +
                    "amname\"></td>\r\n                            <td class=\"lock dummy\" axis=\"teamid\"></td" +
                    ">\r\n                            <td class=\"lock\"></td>\r\n                            <td " +
                    "class=\"lock teamtypes\" style=\"max-width: 1000px;overflow: hidden; text-overflow: ell" +
                    "ipsis;\"></td>\r\n                            <td class=\"lock\"></td>\r\n                 " +
                    "           <td style=\"text-align: center;\" class=\"lock\"><a href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx\" class=\"delteam\"><img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write(@"images/delete16.png""  width=""16"" height=""16""/></a></td>
                        </tr>
                </tbody>
            </table>
        </div>
    </div>

<div class=""config"">    
    <div id=""Div4"">
        <div class=""configblock""> 
            <div class=""configbar"">Ticket types</div> 
            <div class=""content"" style=""margin-bottom: 10px;"">

                <table style=""margin-left: -3px;"">
                    <tr>
                        <td><label>Default ticket type:</label></td>
                        <td>
                            <select id=""defaulttickettype"" name=""defaulttickettype"" class=""stylish"">
                                ");
            // One option per ticket type; the one equal to DsSetup's defaulttickettype is
            // pre-selected. DsSetup must hold at least one row, or Rows[0] throws.
            foreach (DataRow tt in DsTypes.Rows) {
                @__w.Write("\r\n                                    <option value=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(tt["tickettypeid"]));
                @__w.Write("\" ");
                if (DsSetup.Rows[0]["defaulttickettype"].ToString() == tt["tickettypeid"].ToString()) {
                    @__w.Write("selected=\"selected\"");
                }
                @__w.Write(">");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(tt["typename"]));
                @__w.Write("</option>\r\n                                ");
            }
            @__w.Write("\r\n                            </select>\r\n                        </td>\r\n                        <td" +
                    ">\r\n                            <img class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write(@"images/unknown16.png"" width=""16"" height=""16"" rel=""1Indicates which ticket type is first selected on the New Ticket page and which ticket type will be used when creating tickets without the web interface.""/>
                        </td>
                    </tr>
                </table>
                <br/>

                <a href=""");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write(@"configuration/TicketContent/TicketContentActions.aspx?action=addtickettype"" rel=""tbltickettypes"" class=""btn AddForm"" title=""Add Type""><img src=""");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write(@"images/plus.png"" width=""10"" height=""10"" style=""padding-top:2px""/>&nbsp;Add Ticket Type</a>
                <img align=""absmiddle"" class=""infoImageBalloon"" style=""cursor: help;"" src=""");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write(@"images/unknown16.png"" width=""16"" height=""16"" rel=""1Tickets need to be given a type when created, which will determine the custom fields displayed, the agent team that is able to see the ticket and to which agents the ticket can be assigned.<br/><br/>Ignoring the default state means the current ticket state will be selected instead when trying to add a note.""/>
                <br /><br/>
                <table class=""configtable"" id=""tbltickettypes"" data-ctsecret=""");
            // The current user's ConfigTableSecret is written, encoded, into the table's
            // data-ctsecret attribute; the states and sources tables carry the same attribute.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.User.Current().ConfigTableSecret));
            // Unlike the other tables, the ticket types' dummy row comes first in the body, with
            // its priority, default-state, worktime and enabled checkboxes pre-checked.
            @__w.Write("\">\r\n                    <thead>\r\n                        <tr>\r\n                            <th w" +
                    "idth=\"16\">&nbsp;</th>\r\n                            <th>Name</th>\r\n                       " +
                    "     <th class=\"dummy\"></th>\r\n                            <th>Default agent</th>\r\n  " +
                    "                          <th>&nbsp;</th>\r\n                            <th>Icon <span s" +
                    "tyle=\"color: grey\">(/helpdesk/icons)</span></th>\r\n                            <th>Agent " +
                    "team</th>\r\n                            <th>Default note type</th>\r\n                    " +
                    "        <th class=\"lock\">Custom fields</th>\r\n                            <th>Ticket des" +
                    "cription</th>\r\n                            <th>Extra new ticket options</th>\r\n        " +
                    "                    <th>User may add CC users</th>\r\n                            <th" +
                    ">User sets initial priority</th>\r\n                            <th>Ignore default stat" +
                    "e</th>\r\n                            <th>Input worktime</th>\r\n                          " +
                    "  <th>Enabled</th>\r\n                            <th>Show different type to users</th>\r" +
                    "\n                            <th width=\"16\">&nbsp;</th>\r\n                            <th wi" +
                    "dth=\"16\">&nbsp;</th>\r\n                        </tr>\r\n                    </thead>\r\n     " +
                    "               <tbody>\r\n                        <tr class=\"dummy\">\r\n                         " +
                    "   <td class=\"lock\"></td>\r\n                            <td axis=\"typename\"></td>\r\n                  " +
                    "          <td class=\"dummy lock\" axis=\"tickettypeid\"></td>\r\n                            <td class=\"lo" +
                    "ck\"></td>\r\n                            <td></td>\r\n                            <td></td>\r\n       " +
                    "                     <td></td>\r\n                            <td></td>\r\n                            <td clas" +
                    "s=\"lock\"></td>\r\n                            <td></td>\r\n                            <td></td>\r\n            " +
                    "                <td></td>\r\n                            <td><input type=\"checkbox\" name=\"initialpriority\" " +
                    "title=\"initialpriority\" checked=\"checked\"/></td>\r\n                            <td><input type=\"checkbox\" name=\"ig" +
                    "noredefaultstate\" title=\"ignoredefaultstate\" checked=\"checked\"/></td>\r\n                            <td><input type=\"check" +
                    "box\" name=\"timeworked\" title=\"timeworked\" checked=\"checked\"/></td>\r\n                            <td><input type=\"checkbox\"" +
                    " name=\"enabled\" title=\"enabled\" class=\"TypeEnable\" checked=\"checked\"/></td>\r\n                            <td>&nbsp;</td>\r\n             " +
                    "               <td class=\"lock\"></td>\r\n                            <td style=\"text-align: center;\">\r\n               " +
                    "                 <a href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("configuration/TicketContent/TicketContentActions.aspx?action=deltickettype\" class=" +
                    "\"deltickettype\"><img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a>\r\n                            </td>\r" +
                    "\n                        </tr>\r\n                    ");
            // One row per type; the icon, name and id at column 3 are where the deltickettype and
            // add-callback scripts read them.
            foreach (DataRow type in DsTypes.Rows) {
                @__w.Write("\r\n                         <tr>\r\n                            <td class=\"lock" +
                        "\"><img alt=\"\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("helpdesk/icons/");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(type["icon"]));
                @__w.Write("\" width=\"16\" height=\"16\"/></td>\r\n                            <td axis=\"typena" +
                        "me\">");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(type["typename"]));
                @__w.Write("</td>\r\n                            <td class=\"dummy lock\" axis=\"tickettype" +
                        "id\">");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(type["tickettypeid"]));
                @__w.Write(@"</td>
                            <td style=""position: relative"">
                                <select name=""defagent"" title=""defagent"" style=""width: 150px"" class=""defAgent"">
                                    <option value=""0"">None selected...</option>
                                    ");
                foreach (DataRow agent in DsAgents.Rows) {
                    // && binds tighter than ||, so an agent is listed when its active flag is
                    // non-null and true, or when it is this type's current default agent. An
                    // inactive current agent therefore stays listed and selected; a null active
                    // flag on the current agent lists it without the disabled styling below.
                    if (agent["active"] != DBNull.Value && (bool)agent["active"] || agent["agentid"].ToString() == type["agentid"].ToString()) {
                        @__w.Write("\r\n                                            <option \r\n               " +
                                "                                 value=\"");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(agent["agentid"]));
                        @__w.Write("\" \r\n                                                ");
                        if (agent["agentid"].ToString() == type["agentid"].ToString()) {
                            @__w.Write(" selected=\"selected\" ");
                        }
                        // Only a non-null false active flag adds the tomato style and class
                        // disabledAgent that the .defAgent change handler checks.
                        if (agent["active"] != DBNull.Value && !(bool)agent["active"]) {
                            @__w.Write(" style=\"color: tomato\" class=\"disabledAgent\"");
                        }
                        @__w.Write("\r\n                                                >\r\n                              " +
                                "                  ");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(agent["name"]));
                        @__w.Write("\r\n                                            </option>\r\n                  " +
                                "                      ");
                    }
                }
                @__w.Write("\r\n                                </select>\r\n                             </td>\r" +
                        "\n                             <td>\r\n                                ");
                // The warning icon appears when the type has a default agent whose cached record
                // is not Active; the cast requires the agentid column to hold an int.
                if (type["agentid"] != DBNull.Value && !LS.Controllers.Helpdesk.AgentController.GetCachedAgent(((int)(type["agentid"]))).Active) {
                    @__w.Write(@"
                                       <img align=""absmiddle"" class=""infoImageBalloon agentWarning"" style=""cursor: help; display: inline-block; width: 16px; height: 16px;"" src=""");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("images/everror.png\" rel=\"1The current default agent is disabled and this setti" +
                            "ng will be ignored.\">\r\n                                ");
                }
                @__w.Write(@"
                            </td>
                            <td>
                                <select name=""icon"" class=""typeicon"" title=""icon"">
                                    <option value=""0"">None selected...</option>
                                    ");
                // Every available icon is offered per type; an option is pre-selected when
                // getFileName of the stored icon equals it, and 0 means none selected.
                foreach (string icon in icons) {
                    @__w.Write("\r\n                                        <option value=\"");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(icon));
                    @__w.Write("\" ");
                    if (LS.WS.TicketContent.getFileName(type["icon"].ToString()) == icon) {
                        @__w.Write(" selected=\"selected\"");
                    }
                    @__w.Write(" style=\"background: url(\'");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("helpdesk/icons/");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(icon));
                    @__w.Write("\') left no-repeat; padding-left: 18px; padding-top: 1px; padding-bottom: 1px;\">");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(icon));
                    @__w.Write("</option>\r\n                                    ");
                }
                @__w.Write("\r\n                                </select>\r\n                            </td>\r\n            " +
                        "                <td>\r\n                                <select name=\"agentteam\" ti" +
                        "tle=\"agentteam\" class=\"typeat\" style=\"width: auto;\">\r\n                        " +
                        "            ");
                // Teams come from the team cache rather than DsTeams and are fetched again for
                // each type row; the option whose TeamID text equals the type's teamid is
                // selected.
                Dictionary<int, LS.Models.Helpdesk.Team> teams = LS.Controllers.Helpdesk.TeamController.GetCachedTeams();
                foreach (KeyValuePair<int, LS.Models.Helpdesk.Team> team in teams) {
                    @__w.Write("\r\n                                        <option value=\"");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(@team.Value.TeamID));
                    @__w.Write("\" style=\"color:");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(@team.Value.Color));
                    @__w.Write(";\" ");
                    int teamid = @team.Value.TeamID;
                    if (teamid.ToString() == type["teamid"].ToString()) {
                        @__w.Write("selected=\"selected\"");
                    }
                    @__w.Write(">");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(@team.Value.Name));
                    @__w.Write("</option>\r\n                                    ");
                }
                @__w.Write(@"
                                </select>
                            </td>
                            <td>
                                <select name=""defnotetype"" title=""defnotetype"">
                                    <option value=""1"" ");
                // Stored note type 1 or 2 selects Public reply or Internal note; any other value
                // leaves no option marked, so the browser shows the first.
                if (type["notetype"].ToString() == "1") {
                    @__w.Write("selected=\"selected\"");
                }
                @__w.Write(">Public reply</option>\r\n                                    <option value=\"2\" ");
                if (type["notetype"].ToString() == "2") {
                    @__w.Write("selected=\"selected\"");
                }
                @__w.Write(">Internal note</option>\r\n                                </select>\r\n                   " +
                        "         </td>\r\n                            <td class=\"lock\" title=\"Click to edit" +
                        "\"><a title=\'Alter Custom Fields\' href=\'#\' class=\'btn typefields\' style=\'margin: 0p" +
                        "x 3px;  padding: 2px 8px;width: 129px\'><img src=\'");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"images/customfields.png' style='margin-right: 5px;'>Alter Custom Fields</a></td>
                            <td>
                                <select name=""initialdescription"" title=""initialdescription"">
                                    <option value=""1"" ");
                // initialdescription 1, 2 and 3 select Required, Optional and Invisible;
                // extraticketoptions below maps 1, 2 and 3 to Visible, Only for agents and
                // Invisible the same way.
                if (type["initialdescription"].ToString() == "1") {
                    @__w.Write("selected=\"selected\"");
                }
                @__w.Write(">Required</option>\r\n                                    <option value=\"2\" ");
                if (type["initialdescription"].ToString() == "2") {
                    @__w.Write("selected=\"selected\"");
                }
                @__w.Write(">Optional</option>\r\n                                    <option value=\"3\" ");
                if (type["initialdescription"].ToString() == "3") {
                    @__w.Write("selected=\"selected\"");
                }
                @__w.Write(">Invisible</option>\r\n                                </select>\r\n                   " +
                        "         </td>\r\n                            <td>\r\n                                <s" +
                        "elect name=\"extraticketoptions\" title=\"extraticketoptions\">\r\n                   " +
                        "                 <option value=\"1\" ");
                if (type["extraticketoptions"].ToString() == "1") {
                    @__w.Write("selected=\"selected\"");
                }
                @__w.Write(">Visible</option>\r\n                                    <option value=\"2\" ");
                if (type["extraticketoptions"].ToString() == "2") {
                    @__w.Write("selected=\"selected\"");
                }
                @__w.Write(">Only for agents</option>\r\n                                    <option value=\"3\" ");
                if (type["extraticketoptions"].ToString() == "3") {
                    @__w.Write("selected=\"selected\"");
                }
                @__w.Write(">Invisible</option>\r\n                                </select>\r\n                   " +
                        "         </td>\r\n                            <td><input type=\"checkbox\" name=\"ad" +
                        "dccusers\" title=\"addccusers\" ");
                // Boolean columns are parsed from their string form; bool.Parse accepts True or
                // False in any case, and a DBNull, which prints as an empty string, makes it throw
                // FormatException.
                if (bool.Parse(type["addccusers"].ToString())) {
                    @__w.Write("checked=\"checked\"");
                }
                @__w.Write("/></td>\r\n                            <td><input type=\"checkbox\" name=\"initialp" +
                        "riority\" title=\"initialpriority\" ");
                if (bool.Parse(type["initialpriority"].ToString())) {
                    @__w.Write("checked=\"checked\"");
                }
                @__w.Write("/></td>\r\n                            <td><input type=\"checkbox\" name=\"ignoredef" +
                        "aultstate\" title=\"ignoredefaultstate\" ");
                if (bool.Parse(type["ignoredefaultstate"].ToString())) {
                    @__w.Write("checked=\"checked\"");
                }
                @__w.Write("/></td>\r\n                            <td><input type=\"checkbox\" name=\"timework" +
                        "ed\" title=\"timeworked\" ");
                if (bool.Parse(type["timeworked"].ToString())) {
                    @__w.Write("checked=\"checked\"");
                }
                @__w.Write("/></td>\r\n                            <td><input type=\"checkbox\" name=\"enabled\" " +
                        "title=\"enabled\" class=\"TypeEnable\" ");
                if (bool.Parse(type["enabled"].ToString())) {
                    @__w.Write("checked=\"checked\"");
                }
                @__w.Write("/></td>\r\n                            <td>\r\n                                <select " +
                        "title=\"showdifferenttype\" name=\"showdifferenttype\" style=\"width: 170px;\">\r\n    " +
                        "                                <option value=\"0\">None selected...</option>\r\n   " +
                        "                                 ");
                // The replacement list offers every other type, never the type itself; the option
                // equal to the type's replacementid is selected, with 0 standing for none.
                foreach (DataRow type2 in DsTypes.Rows) {
                    if (!(type2["tickettypeid"].ToString() == type["tickettypeid"].ToString())) {
                        @__w.Write("\r\n                                        <option value=\"");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(type2["tickettypeid"]));
                        @__w.Write("\" ");
                        if (type2["tickettypeid"].ToString() == type["replacementid"].ToString()) {
                            @__w.Write("selected=\"selected\"");
                        }
                        @__w.Write(" style=\"background: url(\'");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("helpdesk/icons/");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(type2["icon"]));
                        @__w.Write("\') left no-repeat; padding-left: 18px; padding-top: 1px; padding-bottom: 1px;\">");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(type2["typename"]));
                        @__w.Write("</option>\r\n                                    ");
                    }
                }
                @__w.Write("\r\n                                </select>\r\n                            </td>\r\n    " +
                        "                        <td class=\"lock\"><a href=\"#\" class=\"alteritemlanguages" +
                        "\" data-type=\"tickettype\" data-id=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(type["tickettypeid"]));
                @__w.Write("\"><img alt=\"lang\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/translate.png\" width=\"16\" height=\"16\"/></a></td>\r\n                   " +
                        "         <td style=\"text-align: center;\" class=\"lock\">\r\n                           " +
                        "     <a href=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("configuration/TicketContent/TicketContentActions.aspx?action=deltickettype\" class=" +
                        "\"deltickettype\"><img src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a>\r\n                          " +
                        "  </td>\r\n                        </tr>\r\n                    ");
            }
            @__w.Write(@"
                    </tbody>
                </table>
            </div>
        </div>
    </div>
</div>

<div class=""config"">    
    <div id=""Div4"">
        <div class=""configblock""> 
           <div class=""configbar"">Ticket custom fields</div>    
            <div id=""customFieldsBlock""> 
                ");
            ((global::ASP.configuration_ticketcontent_default_aspx)(this)).Server.Execute(LS.General.PathPrefix() + "configuration/TicketContent/TicketContentActions.aspx?action=getCustomFields");
            // The custom fields block is written by executing TicketContentActions.aspx with
            // action getCustomFields inside this request; the script reloads the same action into
            // #customFieldsBlock after custom fields change.
            @__w.Write(@"
            </div>
        </div>
    </div>
</div>   

<div class=""config"">    
    <div id=""ScanServerBlock"">
        <div class=""configblock""> 
           <div class=""configbar"">Ticket states</div>    
            <div class=""scanblockcontent"">
                <a href=""");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write(@"configuration/TicketContent/TicketContentActions.aspx?action=addticketstate"" rel=""tblticketstates"" class=""btn AddForm"" title=""Add State""><img src=""");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write(@"images/plus.png"" width=""10"" height=""10"" style=""padding-top:2px""/>&nbsp;Add Ticket State</a>
                <img align=""absmiddle"" class=""infoImageBalloon"" style=""cursor: help;"" src=""");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write(@"images/unknown16.png"" width=""16"" height=""16"" rel=""1Ticket states are used to display in which stage of completion a ticket currently resides. Open tickets are recently created and have not yet been assigned while Closed tickets have reached their final stage and don't require any further input. When a ticket has been assigned it receives the In Progress status. Other states can be created to further distinguish between what still has te be done. <br/>In order to track how long an agent has worked on a ticket, the Track as Work option should only be checked for states where an agent actually has a job to do. One could for instance add the state 'In Development' that is tracked as work and the state 'Waiting for Delivery' which would not be tracked as work.<br/> The default state is simply the state which is automatically selected when adding a note on the website.""/>
                <br /><br/>
                <table class=""configtable"" id=""tblticketstates"" data-ctsecret=""");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.User.Current().ConfigTableSecret));
            @__w.Write("\">\r\n                    <thead>\r\n                        <tr>\r\n                         " +
                    "   <th class=\"dummy\"></th>\r\n                            <th width=\"16\">&nbsp;</th>\r" +
                    "\n                            <th>Name</th>\r\n                            <th class=\"loc" +
                    "k\">Color</th>\r\n                            <th>Description</th>\r\n                      " +
                    "      <th>Default</th>\r\n                            <th>Set state when user replies</th" +
                    ">\r\n                            <th>Track as work</th>\r\n                            <th>Sho" +
                    "w different state to users</th>\r\n                            <th width=\"32\" style=\"col" +
                    "or: #F3F3F3;\">...........</th>\r\n                            <th width=\"16\">&nbsp;</th" +
                    ">\r\n                            <th class=\"dummy\"></th>\r\n                            <th class" +
                    "=\"lock\" width=\"16\"></th>\r\n                        </tr>\r\n                    </thead>" +
                    "\r\n                    <tbody>\r\n                        \r\n                        ");
            // State ids below 5 get class lock on name and description and no delete link, while
            // ids above 4 get a delete link, so each state is either locked or deletable;
            // int.Parse requires the id to print as an integer.
            foreach (DataRow state in DsStates.Rows) {
                @__w.Write("\r\n                             <tr>\r\n                                <td class=\"du" +
                        "mmy lock\" axis=\"ticketstateid\">");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(state["ticketstateid"]));
                @__w.Write("</td>\r\n                                <td class=\"lock\"><img alt=\"\" src=\"" +
                        "");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/Performanceinfo.png\" width=\"16\" height=\"16\"/></td>\r\n              " +
                        "                  <td axis=\"statename\" ");
                if (int.Parse(state["ticketstateid"].ToString()) < 5) {
                    @__w.Write("class=\"lock\"");
                }
                @__w.Write(">");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(state["statename"]));
                @__w.Write("</td>\r\n                                <td class=\"lock\"><input type=\"text\" da" +
                        "ta-type=\"statecolor\" data-id=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(state["ticketstateid"]));
                @__w.Write("\" class=\"colorSelect stylish\" style=\"background-color: ");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(state["color"]));
                @__w.Write("\"/></td>\r\n                                <td axis=\"description\" ");
                if (int.Parse(state["ticketstateid"].ToString()) < 5) {
                    @__w.Write("class=\"lock\"");
                }
                @__w.Write(">");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(state["description"]));
                @__w.Write("</td>\r\n                                <td><input type=\"radio\" name=\"statedef" +
                        "ault\" class=\"statedefault\" title=\"statedefault\" ");
                if (bool.Parse(state["default"].ToString())) {
                    @__w.Write("checked=\"checked\"");
                }
                @__w.Write("/></td>\r\n                                <td><input type=\"radio\" name=\"client" +
                        "replies\" class=\"clientreplies\" title=\"clientreplies\" ");
                if (bool.Parse(state["clientreplies"].ToString())) {
                    @__w.Write("checked=\"checked\"");
                }
                @__w.Write("/></td>\r\n                                <td><input type=\"checkbox\" name=\"statewo" +
                        "rk\" title=\"statework\" ");
                if (bool.Parse(state["trackaswork"].ToString())) {
                    @__w.Write("checked=\"checked\"");
                }
                @__w.Write(@"/></td>
                                <td>
                                    <select autocomplete=""off"" name=""differentstate"" title=""differentstate"" style=""width: 100%;"">
                                        <option value=""0"">None selected...</option>
                                        ");
                // The differentstate select lists every other state, pre-selecting the one equal
                // to this state's replacementid.
                foreach (DataRow state2 in DsStates.Rows) {
                    if (state2["ticketstateid"].ToString() != state["ticketstateid"].ToString()) {
                        @__w.Write("\r\n                                                <option value=\"");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(state2["ticketstateid"]));
                        @__w.Write("\" ");
                        if (state2["ticketstateid"].ToString() == state["replacementid"].ToString()) {
                            @__w.Write("selected=\"selected\"");
                        }
                        @__w.Write(">");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(state2["statename"]));
                        @__w.Write("</option>\r\n                                            ");
                    }
                }
                @__w.Write("\r\n                                    </select>\r\n                               " +
                        " </td>\r\n                                <td class=\"lock\">\r\n                     " +
                        "               <a href=\"#\" class=\"down\"><img src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"img/ContextMenu/arrow_down.png"" width=""16"" height=""16""/></a>
                                    <a href=""#"" class=""up""><img src=""");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("img/ContextMenu/arrow_up.png\" width=\"16\" height=\"16\"/></a>\r\n                    " +
                        "            </td>\r\n                                <td class=\"lock\"><a href=\"#\" " +
                        "class=\"alteritemlanguages\" data-type=\"ticketstate\" data-id=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(state["ticketstateid"]));
                @__w.Write("\"><img alt=\"lang\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/translate.png\" width=\"16\" height=\"16\"/></a></td>\r\n                      " +
                        "          <td class=\"dummy\" axis=\"sort\">");
                // This hidden sort cell is what the up/down handlers send and swap after each
                // successful move.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(state["sortorder"]));
                @__w.Write(@"</td>
                                <td style=""text-align: center;"" class=""lock"">
                                    ");
                if (int.Parse(state["ticketstateid"].ToString()) > 4) {
                    @__w.Write("\r\n                                        <a href=\"#\" class=\"delticketstate\"><img s" +
                            "rc=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a>\r\n                            " +
                            "        ");
                }
                @__w.Write("\r\n                                </td>\r\n                            </tr>\r\n                " +
                        "        ");
            }
            @__w.Write("\r\n                            <tr class=\"dummy\">\r\n                                <td class=\"" +
                    "dummy lock\" axis=\"ticketstateid\"></td>\r\n                                <td cla" +
                    "ss=\"lock\"><img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/Performanceinfo.png\" width=\"16\" height=\"16\"/></td>\r\n                   " +
                    "             <td axis=\"statename\"></td>\r\n                                <td class" +
                    "=\"lock\"><input type=\"text\" class=\"colorSelect stylish\"/></td>\r\n                  " +
                    "              <td axis=\"description\"></td>\r\n                                <td></" +
                    "td>\r\n                                <td></td>\r\n                                <td>" +
                    "</td>\r\n                                <td></td>\r\n                                <td cl" +
                    "ass=\"lock\"></td>\r\n                                <td class=\"lock\"></td>\r\n            " +
                    "                    <td class=\"dummy\" axis=\"sort\"></td>\r\n                             " +
                    "   <td style=\"text-align: center;\" class=\"lock\">\r\n                                    <" +
                    "a href=\"#\" class=\"delticketstate\"><img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a>\r\n                              " +
                    "  </td>\r\n                            </tr>\r\n\r\n                    </tbody>\r\n\r\n     " +
                    "           </table>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n<div" +
                    " class=\"config\">    \r\n    <div id=\"Div1\">\r\n        <div class=\"configblock\"> \r\n    " +
                    "       <div class=\"configbar\">Ticket priorities</div>    \r\n            <div class=\"sc" +
                    "anblockcontent\">\r\n\r\n                <table style=\"margin-left: -3px;\">\r\n               " +
                    "     <tr>\r\n                        <td><label>Default priority:</label></td>\r\n        " +
                    "                <td>\r\n                            <select id=\"defaultpriority\" name=" +
                    "\"defaultpriority\" class=\"stylish\">\r\n                                ");
            // Default priority options carry each priority's color as text color; DsSetup's
            // defaultpriority decides which one is selected.
            foreach (DataRow pr in DsPriorities.Rows) {
                @__w.Write("\r\n                                    <option value=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(pr["priority"]));
                @__w.Write("\" style=\"color: ");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(pr["color"]));
                @__w.Write("\" ");
                if (DsSetup.Rows[0]["defaultpriority"].ToString() == pr["priority"].ToString()) {
                    @__w.Write("selected=\"selected\"");
                }
                @__w.Write(">");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(pr["name"]));
                @__w.Write("</option>\r\n                                ");
            }
            @__w.Write("\r\n                            </select>\r\n                        </td>\r\n              " +
                    "          <td>\r\n                            <img class=\"infoImageBalloon\" style=\"" +
                    "cursor: help;\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1Indicates which priority is fir" +
                    "st selected on the New Ticket page and which priority will be used when creating ti" +
                    "ckets without the web interface.\"/>\r\n                        </td>\r\n                 " +
                    "   </tr>\r\n                </table>\r\n                <br/>\r\n\r\n                <a hre" +
                    "f=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("configuration/TicketContent/TicketContentActions.aspx?action=addpriority\" rel=\"tblpr" +
                    "iorities\" class=\"btn AddForm\" title=\"Add Priority\"><img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write(@"images/plus.png"" width=""10"" height=""10"" style=""padding-top:2px""/>&nbsp;Add Ticket Priority</a>
                <img align=""absmiddle"" class=""infoImageBalloon"" style=""cursor: help;"" src=""");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write(@"images/unknown16.png"" width=""16"" height=""16"" rel=""1Ticket priority indicates the importance of a ticket. Its sole purpose is to have a visual overview of which tickets are more important.""/>
                <br /><br/>
                <table class=""configtable"" id=""tblpriorities"">
                    <thead>
                        <tr>
                            <th class=""dummy""></th>
                            <th width=""16""></th>
                            <th>Name</th>
                            <th>Color</th>
                            <th width=""32"">&nbsp;</th>
                            <th width=""16"">&nbsp;</th>
                            <th class=""dummy""></th>
                            <th width=""16""></th>
                        </tr>
                    </thead>
                    <tbody>

                        ");
            // Every priority row gets a delete link; the script hides the one belonging to the
            // current default.
            foreach (DataRow pri in DsPriorities.Rows) {
                @__w.Write(@"
                             <tr>
                                <td class=""dummy lock"" axis=""priority"">");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(pri["priority"]));
                @__w.Write("</td>\r\n                                <td class=\"lock\"><img alt=\"\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/bar.png\" width=\"16\" height=\"16\"/></td>\r\n                              " +
                        "  <td axis=\"name\">");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(pri["name"]));
                @__w.Write("</td>\r\n                                <td class=\"lock\"><input type=\"text\" d" +
                        "ata-type=\"prioritycolor\" data-id=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(pri["priority"]));
                @__w.Write("\" class=\"colorSelect stylish\" style=\"background-color: ");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(pri["color"]));
                @__w.Write("; color: ");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(pri["color"]));
                @__w.Write(";\"/></td>\r\n                                <td class=\"lock\">\r\n                " +
                        "                    <a href=\"#\" class=\"down\"><img src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"img/ContextMenu/arrow_down.png"" width=""16"" height=""16""/></a>
                                    <a href=""#"" class=""up""><img src=""");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"img/ContextMenu/arrow_up.png"" width=""16"" height=""16""/></a>
                                </td>
                                <td class=""lock""><a href=""#"" class=""alteritemlanguages"" data-type=""priority"" data-id=""");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(pri["priority"]));
                @__w.Write("\"><img alt=\"lang\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/translate.png\" width=\"16\" height=\"16\"/></a></td>\r\n                      " +
                        "          <td class=\"dummy\" axis=\"sort\">");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(pri["sortorder"]));
                @__w.Write(@"</td>
                                <td style=""text-align: center;"" class=""lock"">
                                    <a href=""#"" class=""delpriority""><img src=""");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a>\r\n                            " +
                        "    </td>\r\n                            </tr>\r\n                        ");
            }
            @__w.Write("\r\n                            <tr class=\"dummy\">\r\n                                <td class=\"" +
                    "dummy lock\" axis=\"priority\"></td>\r\n                                <td class=\"l" +
                    "ock\"><img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/bar.png\" width=\"16\" height=\"16\"/></td>\r\n                                <td " +
                    "axis=\"name\"></td>\r\n                                <td class=\"lock\"><input type=\"t" +
                    "ext\" class=\"colorSelect stylish\"/></td>\r\n                                <td class=" +
                    "\"lock\"></td>\r\n                                <td class=\"lock\"></td>\r\n              " +
                    "                  <td class=\"dummy\" axis=\"sort\"></td>\r\n                              " +
                    "  <td style=\"text-align: center;\" class=\"lock\">\r\n                                    <a" +
                    " href=\"#\" class=\"delpriority\"><img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a>\r\n                              " +
                    "  </td>\r\n                            </tr>\r\n                    </tbody>\r\n                " +
                    "</table>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n<div class=\"conf" +
                    "ig\">    \r\n    <div id=\"Div1\">\r\n        <div class=\"configblock\"> \r\n           <div" +
                    " class=\"configbar\">Ticket sources</div>    \r\n            <div class=\"scanblockconte" +
                    "nt\">\r\n                ");
            // Sources come from a cloned copy of the cached collection, are sorted by Name, and
            // are rebuilt into a dictionary keyed by source id; both loops below enumerate it.
            Dictionary<int, HDSource> sources = System.Linq.Enumerable.ToDictionary<KeyValuePair<int, LS.Models.Helpdesk.HDSource>, int, HDSource>(System.Linq.Enumerable.OrderBy<KeyValuePair<int, LS.Models.Helpdesk.HDSource>, string>(LS.Controllers.Helpdesk.HDSourceController.GetClonedCachedSources(), ((Func<KeyValuePair<int, LS.Models.Helpdesk.HDSource>, string>)((@x) => {
                return @x.Value.Name;
            }))), ((Func<KeyValuePair<int, LS.Models.Helpdesk.HDSource>, int>)((@x) => {
                return @x.Key;
            })), ((Func<KeyValuePair<int, LS.Models.Helpdesk.HDSource>, HDSource>)((@x) => {
                return @x.Value;
            })));
            @__w.Write("\r\n                <table style=\"margin-left: -3px;\">\r\n                    <tr>\r\n                    " +
                    "    <td><label>Default ticket source:</label></td>\r\n                        <td>\r\n   " +
                    "                         <select id=\"defaultsource\" name=\"defaultsource\" class=\"st" +
                    "ylish\">\r\n                                ");
            foreach (KeyValuePair<int, HDSource> ss in sources) {
                // Source ids 2 and 3 are left out of the default-source choice, though they still
                // appear as rows in the table below.
                if (ss.Key != 2 && ss.Key != 3) {
                    @__w.Write("\r\n                                        <option value=\"");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(@ss.Key));
                    @__w.Write("\" ");
                    if (DsSetup.Rows[0]["defaultsourceid"].ToString() == ss.Key.ToString()) {
                        @__w.Write("selected=\"selected\"");
                    }
                    @__w.Write(">");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(@ss.Value.Name));
                    @__w.Write("</option>\r\n                                ");
                }
            }
            @__w.Write("\r\n                            </select>\r\n                        </td>\r\n              " +
                    "          <td>\r\n                            <img class=\"infoImageBalloon\" style=\"" +
                    "cursor: help;\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1Indicates which source will be s" +
                    "elected by default on the New Ticket page.\"/>\r\n                        </td>\r\n          " +
                    "          </tr>\r\n                </table>\r\n                <br/>\r\n\r\n                <" +
                    "a href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("configuration/TicketContent/TicketContentActions.aspx?action=addticketsource\" rel=\"" +
                    "tblticketsources\" class=\"btn AddForm\" title=\"Add Ticket Source\"><img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write(@"images/plus.png"" width=""10"" height=""10"" style=""padding-top:2px""/>&nbsp;Add Ticket Source</a>
                <br /><br/>
                <table class=""configtable"" id=""tblticketsources"" data-ctsecret=""");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.User.Current().ConfigTableSecret));
            @__w.Write("\">\r\n                    <thead>\r\n                        <tr>\r\n                     " +
                    "       <th width=\"16\"></th>\r\n                            <th class=\"dummy\"></th>\r\n" +
                    "                            <th>Name</th>\r\n                            <th>Icon <span" +
                    " style=\"color: grey;\">(/helpdesk/icons)</span></th>\r\n                            <th>D" +
                    "escription</th>\r\n                            <th></th>\r\n                            <t" +
                    "h width=\"16\"></th>\r\n                        </tr>\r\n                    </thead>\r\n " +
                    "                   <tbody>\r\n\r\n                        ");
            foreach (KeyValuePair<int, HDSource> source in sources) {
                @__w.Write("\r\n                             <tr>\r\n                                <td class=\"l" +
                        "ock\"><img alt=\"\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("helpdesk/icons/");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(source.Value.Icon));
                @__w.Write("\" width=\"16\" height=\"16\"/></td>\r\n                                <td class" +
                        "=\"dummy lock\" axis=\"sourceid\">");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(@source.Key));
                @__w.Write("</td>\r\n                                <td axis=\"name\">");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(source.Value.Name));
                @__w.Write(@"</td>
                                <td>
                                    <select name=""sourceicon"" class=""sourceicon"" title=""sourceicon"">
                                        <option value=""0"">None selected...</option>
                                        ");
                foreach (string icon in icons) {
                    @__w.Write("\r\n                                            <option value=\"");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(icon));
                    @__w.Write("\" ");
                    if (LS.WS.TicketContent.getFileName(source.Value.Icon) == icon) {
                        @__w.Write(" selected=\"selected\"");
                    }
                    @__w.Write(" style=\"background: url(\'");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("helpdesk/icons/");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(icon));
                    @__w.Write("\') left no-repeat; padding-left: 18px; padding-top: 1px; padding-bottom: 1px;\">");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(icon));
                    @__w.Write("</option>\r\n                                        ");
                }
                @__w.Write("\r\n                                    </select>\r\n                                " +
                        "</td>\r\n                                <td axis=\"description\" ");
                // Ids below 51 lock the description and ids above 50 get a delete link, so every
                // source falls on exactly one side.
                if (@source.Key < 51) {
                    @__w.Write("class=\"lock\"");
                }
                @__w.Write(">");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(source.Value.Description));
                @__w.Write("</td>\r\n                                <td style=\"text-align: center;\" class=\"" +
                        "lock\">\r\n                                    <a href=\"#\" class=\"alteritemlanguag" +
                        "es\" data-type=\"source\" data-id=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(@source.Key));
                @__w.Write("\"><img alt=\"lang\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/translate.png\" width=\"16\" height=\"16\"/></a>\r\n                         " +
                        "       </td>\r\n                                <td style=\"text-align: center;\" c" +
                        "lass=\"lock\">\r\n                                    ");
                if (source.Key > 50) {
                    @__w.Write("<a href=\"#\" class=\"delsource\"><img src=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a>");
                }
                @__w.Write("\r\n                                </td>\r\n                            </tr>\r\n        " +
                        "                ");
            }
            @__w.Write("\r\n                            <tr class=\"dummy\">\r\n                                <td c" +
                    "lass=\"lock\"><img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/bar.png\" width=\"16\" height=\"16\"/></td>\r\n                                <" +
                    "td class=\"dummy lock\" axis=\"sourceid\"></td>\r\n                                <td " +
                    "axis=\"name\"></td>\r\n                                <td axis=\"icon\"></td>\r\n        " +
                    "                        <td axis=\"description\"></td>\r\n                             " +
                    "   <td style=\"text-align: center;\" class=\"lock\">\r\n                                   " +
                    " <a href=\"#\" class=\"alteritemlanguages\" data-type=\"source\"><img alt=\"lang\" src=" +
                    "\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/translate.png\" width=\"16\" height=\"16\"/></a>\r\n                            " +
                    "    </td>\r\n                                <td style=\"text-align: center;\" class=" +
                    "\"lock\">\r\n                                    <a href=\"#\" class=\"delsource\"><img" +
                    " src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a>\r\n                             " +
                    "   </td>\r\n                            </tr>\r\n                    </tbody>\r\n          " +
                    "      </table>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n<div clas" +
                    "s=\"config\">    \r\n    <div id=\"Div3\">\r\n        <div class=\"configblock\"> \r\n        " +
                    "   <div class=\"configbar\">Ticket templates</div>    \r\n            <div class=\"scanb" +
                    "lockcontent\" style=\"width: 100%;\"> \r\n\r\n                <div>\r\n                    " +
                    "<a href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("configuration/TicketContent/TicketContentActions.aspx?action=addtemplatecategory\" t" +
                    "itle=\"Add category\" class=\"btn AddForm\" rel=\"editcategories\"><img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write(@"images/plus.png"" width=""10"" height=""10"" style=""padding-top:2px""/>&nbsp;Add category</a>&nbsp; 
                    &nbsp;<img align=""absmiddle"" class=""infoImageBalloon"" style=""cursor: help;"" src=""");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write(@"images/unknown16.png"" width=""16"" height=""16"" rel=""1Ticket templates provide agents with a quick way to create tickets and to respond to reocurring problems.""/>
                </div>
                <div class=""tblscroll"">
                    <table id=""editcategories"" width=""288"" cellspacing=""0"" cellpadding=""0"" class=""configtable editabletable selectable"">
                        <thead>
                            <tr>
                                <th style=""width:16px"" ></th>
                                <th width=""242"" >Name</th>
                                <th width=""0"" class=""dummy""></th>
                                <th style=""width:16px"" ></th>
                            </tr>
                        </thead>
                        <tbody>
                            ");
            // One selectable row per template category; the click handler reads the categoryid
            // from column 3 to load its items.
            foreach (DataRow category in DsTemplateCategories.Rows) {
                @__w.Write("\r\n                                <tr>\r\n                                    <td><img" +
                        " src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/cards-bind.png\" width=\"16\" height=\"16\"/></td>\r\n                     " +
                        "               <td class=\"required\" axis=\"name\">");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(category["name"]));
                @__w.Write("</td>\r\n                                    <td class=\"dummy\" axis=\"categoryid" +
                        "\">");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(category["categoryid"]));
                @__w.Write("</td>\r\n                                    <td style=\"text-align: center;\"><a" +
                        " href=\"#\" rel=\"delCat\" class=\"table-action-deletelink\"><img src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                    " +
                        "            </tr>\r\n                            ");
            }
            @__w.Write("\r\n                                <tr class=\"dummy\">\r\n                                 " +
                    "   <td><img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/cards-bind.png\" width=\"16\" height=\"16\"/></td>\r\n                         " +
                    "           <td class=\"required\" axis=\"name\"></td>\r\n                               " +
                    "     <td class=\"dummy\" axis=\"categoryid\"></td>\r\n                                   " +
                    " <td style=\"text-align: center;\"><a href=\"#\" rel=\"delCat\" class=\"table-action-del" +
                    "etelink\"><img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                        " +
                    "        </tr>\r\n\r\n                        </tbody>\r\n                    </table>\r\n   " +
                    "             </div>      \r\n        \r\n       \r\n                <div id=\"categoryde" +
                    "tails\">\r\n                        <h3 id=\"categorytitle\"></h3>\r\n                       " +
                    " <div id=\"categoryitems\"></div>\r\n                </div> \r\n            </div>\r\n       " +
                    " </div>\r\n    </div>\r\n</div>\r\n\r\n<div id=\"metrocolorselect\" style=\"display: none;\">" +
                    "\r\n    <ul>\r\n        ");
            // i counts written palette items from 1. Entries of Metrocolors2 equal to FFFFFF are
            // skipped without advancing i, so Metrocolors is indexed by written items: for
            // Metrocolors2 [A, FFFFFF, B], A pairs with Metrocolors[0] and B with Metrocolors[1].
            // Items 5, 10, 15 and so on get no right margin.
            i = 1;
            foreach (string metrocol in global::configuration_TicketContent_Default.Metrocolors2) {
                if ((metrocol != "FFFFFF")) {
                    @__w.Write("\r\n            <li style=\"");
                    if (((i %  5) 
                                != 0)) {
                        @__w.Write("margin-right: 5px; ");
                    }
                    @__w.Write("margin-bottom: 5px;\" data-color=\"#");
                    // data-color takes the Metrocolors2 code, while data-color2 and the image name
                    // take the paired Metrocolors code; the palette click posts both and shows the
                    // data-color2 image.
                    @__w.Write(metrocol);
                    @__w.Write("\" data-color2=\"#");
                    @__w.Write(global::configuration_TicketContent_Default.Metrocolors[(i - 1)]);
                    @__w.Write("\"><img alt=\"\" src=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("images/dynamic/");
                    @__w.Write(global::configuration_TicketContent_Default.Metrocolors[(i - 1)]);
                    @__w.Write(".png\" width=\"16\" height=\"16\"/></li>\r\n        ");
                    i = (i + 1);
                }
            }
            // A final white item showing a red cross image follows the loop, with both colors set
            // to #ffffff.
            @__w.Write("\r\n        <li style=\"background-color:#ffffff; margin-right: 5px; margin-left: 51px;\" data" +
                    "-color=\"#ffffff\" data-color2=\"#ffffff\"><div style=\"color: #ffffff; background-color: #f" +
                    "fffff;\"><img style=\"width: 18px; height: 18px; margin-left: -2px; margin-top: -2px;" +
                    " opacity: 0.6;\" alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write(@"images/crossover_red.png"" width=""20"" height=""20""/></div></li>
    </ul>
</div>

<div style=""position: absolute; top: 17px; left: 5px;"" id=""customfieldvalueedit"">
    <label class=""tooltip"">Press 'Enter' to save</label>
    <label class=""verror"" style=""display: none;"" data-cy=""errormessage""></label>
</div>

");
        }
        
        /// <summary>
        /// Configures the page before content renders: empty title, Config.master as master page,
        /// UTF-8 responses, view state and event validation off; then binds HeadContent to the head
        /// builder and MainContent to the table builder.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()] 
        private void @__BuildControl____Control1(System.Web.UI.Control @__ctrl) {
            global::ASP.configuration_ticketcontent_default_aspx @__ctrl1 = ((global::ASP.configuration_ticketcontent_default_aspx)(@__ctrl));
            @__ctrl1.Title = "";
            @__ctrl1.MasterPageFile = "~/configuration/Config.master";
            @__ctrl1.ResponseEncoding = "utf-8";
            @__ctrl1.EnableViewState = false;
            @__ctrl1.EnableEventValidation = false;
            this.InitializeCulture();
            this.AddContentTemplate("HeadContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control10)));
            this.AddContentTemplate("MainContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control12)));
            @__ctrl1.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            @__ctrl1.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
        }
        
        /// <summary>
        /// Builds the control tree, attaches the shared file dependencies, then calls
        /// Request.ValidateInput so request values are checked for potentially dangerous input when
        /// they are read.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()] 
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControl____Control1(this);
            this.AddWrappedFileDependencies(global::ASP.configuration_ticketcontent_default_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a constant identifying this page type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()] 
        public override int GetTypeHashCode() {
            return 476332658;
        }
        
        /// <summary>
        /// Delegates to Page.ProcessRequest, which runs the page lifecycle for this request.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()] 
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
