/*
 * Builds the HTML fragments that the knowledgebase admin screens load into panels and popups: a
 * category's team-permission grid with its article list, an add-category form, an add-article form
 * and an edit-article form. FrameworkInitialize creates three multipart post forms whose inner
 * markup comes from render delegates. Render then picks one fragment from the "action" query value
 * on a non-postback request and writes only that fragment, with the inline script and styles it
 * needs. The emitted scripts post team permissions back to this page, open the article edit dialog
 * and collect uploads and removed attachments into hidden fields. Article, category, team and
 * client data come from cached controller collections, and attachment rows come from the database.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using LS;
using LS.Controllers;
using LS.Controllers.Helpdesk;
using LS.Enums;
using LS.Models.Helpdesk;

public partial class Knowledgebase_Knowledgebase_KnowledgebaseActions
{
    /// <summary>
    /// Add-category popup form. Its body comes from RenderAddCategoryForm, and Render writes it
    /// only for action=addkbcategory.
    /// </summary>
    protected HtmlForm Form1;
    /// <summary>
    /// Add-article popup form, written only for action=addkbarticle. It is multipart so the kbfiles
    /// inputs upload their contents with the title and text.
    /// </summary>
    protected HtmlForm addkbfrm;
    /// <summary>
    /// Edit-article popup form, written only for action=editkbarticle. Its body comes from
    /// RenderEditArticleForm, which reads the article id from the query string.
    /// </summary>
    protected HtmlForm kbeditfrm;

    /// <summary>
    /// Creates the three forms before the request is processed, so they already exist when Render
    /// decides which one to write. View state is off, so the forms carry no view state. Event
    /// validation is also off, because the posted inputs are plain HTML written by the render
    /// delegates rather than server controls.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;

        // Each form gets a render delegate instead of child controls. Its inner markup, including
        // any cache and database reads, is produced only when Render calls RenderControl on that
        // form, so the two unused forms cost nothing per request.
        Form1 = BuildPopupForm("Form1", RenderAddCategoryForm);
        addkbfrm = BuildPopupForm("addkbfrm", RenderAddArticleForm);
        kbeditfrm = BuildPopupForm("kbeditfrm", RenderEditArticleForm);

        // Adding the forms puts them in the page's control tree. They are still not drawn by
        // normal page rendering, because Render never calls base.Render; each form appears only
        // through its own RenderControl call.
        Controls.Add(Form1);
        Controls.Add(addkbfrm);
        Controls.Add(kbeditfrm);
    }

    /// <summary>
    /// Builds one post form with the shared popup class and multipart encoding, with renderMethod
    /// writing everything between the form tags. The id must stay as given, because the emitted
    /// styles select on it (for example #addkbfrm and #kbeditfrm).
    /// </summary>
    private static HtmlForm BuildPopupForm(string id, RenderMethod renderMethod)
    {
        var form = new HtmlForm();
        form.ID = id;
        form.Method = "post";
        form.Attributes["class"] = "frmConfigPopup";
        form.Enctype = "multipart/form-data";
        form.SetRenderMethodDelegate(renderMethod);
        return form;
    }

    /// <summary>
    /// Replaces normal page output. Request["action"] is compared with four values, and for the
    /// first match on a non-postback request one fragment is written. The first three branches
    /// return at once. For any other action, or on a postback, nothing at all is written, since
    /// base.Render is never called. Only the getkbcategory branch checks that id is not empty;
    /// every branch that uses id parses it with int.Parse, which throws on a missing or non-numeric
    /// value.
    /// </summary>
    protected override void Render(HtmlTextWriter writer)
    {
        // Application path prefix. It goes in front of every image, page and AJAX URL written
        // below, both in the HTML and inside the emitted script strings.
        var prefix = General.PathPrefix();

        //get kbcategory information
        if (Request["action"] == "getkbcategory" && Request["id"] != "" && !IsPostBack)
        {
            // Script for the category panel. MakeConfigtablesArray turns #editarticles into a
            // table. The definitions for columns 7, 8 and 9 redraw the move arrows, edit link and
            // translate link for rows added on the client, taking the article id from full[2].
            // That is the hidden kbid cell in the third column of the server rows below. After the
            // table callback, #kbmenuli is reloaded after 500 ms. Every handler is removed with
            // off before on, so reloading this panel does not bind clicks twice.
            writer.Write(@"
    <script type=""text/javascript"">

        $(document).ready(function () {
            window.tables[""editarticles""] = MakeConfigtablesArray(""#editarticles"", ""KnowledgebaseActions.aspx"", {
                ""aoColumnDefs"": [
                    {
                        ""mData"": """",
                        ""mRender"": function (data, type, full) {
                            return '<a href=""#"" class=""down"" style=""float: left;""><img src=""" + prefix + @"img/ContextMenu/arrow_down.png"" width=""16"" height=""16""/></a><a href=""#"" class=""up"" style=""float: left;""><img src=""" + prefix + @"img/ContextMenu/arrow_up.png"" width=""16"" height=""16""/></a>';
                        },
                        ""aTargets"": [7]
                    },
                    {
                        ""mData"": """",
                        ""mRender"": function (data, type, full) {
                            return '<a href=""#"" title=""edit"" class=""editarticle"" rel=""' + full[2] + '""><img alt="""" src=""" + prefix + @"images/edit.png""/></a>';
                        }, ""aTargets"": [8]
                    },
                    {
                        ""mData"": """",
                        ""mRender"": function (data, type, full) {
                            return '<a href=""#"" class=""altertextlanguages"" data-type=""kb"" data-id=""' + full[2] + '""><img alt=""lang"" src=""" + prefix + @"images/translate.png""/></a>';
                        }, ""aTargets"": [9]
                    }
                ]
            }, undefined, function() {
                setTimeout(function () {
                    $('#kbmenuli').load('" + prefix + @"Knowledgebase/KnowledgebasePageActions.aspx?action=kbmenuli');
                }, 500);
            })[""editarticles""];

            $('#selectallteams').css('left', $('#kbteampermissions thead th:first-child').next().width() + 112 + 'px');
            $('#selectalleditpermissions').css('left', $('#kbteampermissions thead th:first-child').next().width() + 310 + 'px');

            if ($('.teameditaccess:checked').length == $('.teameditaccess').length) {
                $('#selectalleditpermissions').html('<img src=""" + prefix + @"images/red_cross.png"" align=""absbottom"" width=""16"" height=""16"">&nbspUnselect all');
                $('#selectalleditpermissions').attr('data-selected', '1');
            }
            if ($('.teams:checked').length == $('.teams').length) {
                $('#selectallteams').html('<img src=""" + prefix + @"images/red_cross.png"" align=""absbottom"" width=""16"" height=""16"">&nbspUnselect all');
                $('#selectallteams').attr('data-selected', '1');
            }
        });

        $(document).off('click', '.editarticle');
        $(document).on('click', '.editarticle', function (e) {
            e.preventDefault();
            var child = $(this);
            var element = $(this).parent().parent();
            StandardDialog('" + prefix + @"Knowledgebase/KnowledgebaseOptions/KnowledgebaseActions.aspx?action=editkbarticle&id=' + element.find('td[axis=""kbid""]').html(), '" + Tr.Do("Edit knowledgebase article", Tr.TranslationEncoding.JavaScript) + @"', function (data) {
                var dat = JSON.parse(data);
                if (dat.Error == false) {
                    if (child.attr('rel') != dat.AddedRows[0][2]) {
                        $('#editcategories tbody tr.selectedrow').trigger('click');
                    }
                    else {
                        element.find('td:nth-child(2)').html(dat.AddedRows[0][0]);
                        element.find('td:nth-child(6)').html(dat.AddedRows[0][2]);
                        element.find('td:nth-child(7)').html(dat.AddedRows[0][3]);
                        element.effect(""highlight"", 2000);
                    }
                }
                else {
                    CustomAlert(dat.Emsg, ""Error"", ""error"");
                    return false;
                }
            }, undefined, undefined, undefined, {
                openCallback: function () {
                    $(""#DialogLoader"").scroll(function () {
                        if ($('#dropeditorkbtext').length != 0) {
                            var bar = $('#dropeditorkbtext .cleditorToolbar');
                            var header = $(this).parent().find("".ui-dialog-titlebar"");
                            var editor = $(""#dropzonekbtext"");
                            var editorBottom = editor.offset().top + editor.outerHeight() - $(window).scrollTop();
                            var headerBottom = header.offset().top + header.outerHeight() - $(window).scrollTop();
                            var barTop = editor.offset().top - bar.outerHeight() - $(window).scrollTop();           //kan hier bar niet nemen omdat die verplaatst -> neem plaats waar hij zou moeten staan
                            var barBottom = bar.offset().top + bar.outerHeight() - $(window).scrollTop();
                            var buttonPaneTop = $(this).parent().find("".ui-dialog-buttonpane"").offset().top - $(window).scrollTop();
                            var leftPos = editor.offset().left + 1;
                            var width = editor.outerWidth();

                            if (headerBottom < 0 && barBottom <= editorBottom && (barTop <= headerBottom || barTop <= 0) && 0 < buttonPaneTop) {
                                bar.addClass('fixed');
                                bar.css(""top"", 0);
                                bar.css(""left"", leftPos);
                                bar.css(""width"", width);
                            } else if (barTop <= headerBottom && barBottom <= editorBottom && headerBottom < buttonPaneTop) {
                                bar.addClass('fixed');
                                bar.css(""top"", headerBottom);
                                bar.css(""left"", leftPos);
                                bar.css(""width"", width);
                            } else if (barBottom >= editorBottom && editorBottom > 0 && (editorBottom - bar.outerHeight()) < buttonPaneTop) {
                                bar.addClass('fixed');
                                bar.css(""top"", editorBottom - bar.outerHeight());
                                bar.css(""left"", leftPos);
                                bar.css(""width"", width);
                            }
                            else {
                                bar.removeClass('fixed');
                                bar.css(""top"", '');
                                bar.css(""left"", '');
                                bar.css(""width"", '');
                            }

                        }
                    });
                }
            });
        });

        $(document).off('click', '.teams');
        $(document).on('click', '.teams', function (e) {
            if ($(this).prop('checked')) $(this).parent().parent().find('.teameditaccess').prop('disabled', false);
            else {
                $(this).parent().parent().find('.teameditaccess').prop('checked', false);
                $(this).parent().parent().find('.teameditaccess').prop('disabled', true);
            }
            saveKBTeamPermissions();
        });
        
        $(document).off('click', '.teameditaccess');
        $(document).on('click', '.teameditaccess', function (e) {
            saveKBTeamPermissions();
        });
        
        function saveKBTeamPermissions()     {
            var permissions = new Object();
            $('#kbteampermissions tbody tr').each(function () {
                permissions[$(this).attr('data-id')] = ($(this).find('.teams').prop('checked') ? '1' : '0') + ($(this).find('.teameditaccess').prop('checked') ? '1' : '0');
            });
            $.post('" + prefix + @"Knowledgebase/KnowledgebaseOptions/KnowledgebaseActions.aspx?action=kbteampermissions', { id: '" + HttpUtility.JavaScriptStringEncode(Request["id"]) + @"', teams: JSON.stringify(permissions) }, function (data) {
                data = JSON.parse(data);
                if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');
                else {
                    $('#kbmenuli').load('" + prefix + @"Knowledgebase/KnowledgebasePageActions.aspx?action=kbmenuli');
                }
            });
        }
        $(document).off('click', '#selectallteams');
        $(document).on('click', '#selectallteams', function (e) {
            e.preventDefault();
            if ($(this).attr('data-selected') == '0') {
                $('.teams').prop('checked', true);
                $(this).html('<img src=""" + prefix + @"images/red_cross.png"" align=""absbottom"" width=""16"" height=""16"">&nbspUnselect all');
                $(this).attr('data-selected', '1');
            }
            else {
                $('.teameditaccess').prop('checked', false);
                $('.teameditaccess').prop('disabled', true);
                $('.teams').prop('checked', false);
                $(this).html('<img src=""" + prefix + @"images/tick.png"" align=""absbottom"" width=""16"" height=""16"">&nbspSelect all');
                $(this).attr('data-selected', '0');
                $('#selectalleditpermissions').html('<img src=""" + prefix + @"images/tick.png"" align=""absbottom"" width=""16"" height=""16"">&nbspSelect all');
                $('#selectalleditpermissions').attr('data-selected', '0');
            }
            saveKBTeamPermissions();
        });

        $(document).off('click', '#selectalleditpermissions');
        $(document).on('click', '#selectalleditpermissions', function (e) {
            e.preventDefault();
            if ($(this).attr('data-selected') == '0') {
                $('.teams').prop('checked', true);
                $('.teameditaccess').prop('disabled', false);
                $('.teameditaccess').prop('checked', true);
                $(this).html('<img src=""" + prefix + @"images/red_cross.png"" align=""absbottom"" width=""16"" height=""16"">&nbspUnselect all');
                $(this).attr('data-selected', '1');
                $('#selectallteams').html('<img src=""" + prefix + @"images/red_cross.png"" align=""absbottom"" width=""16"" height=""16"">&nbspUnselect all');
                $('#selectallteams').attr('data-selected', '1');
            }
            else {
                $('.teameditaccess').prop('checked', false);
                $(this).html('<img src=""" + prefix + @"images/tick.png"" align=""absbottom"" width=""16"" height=""16"">&nbspSelect all');
                $(this).attr('data-selected', '0');
            }
            saveKBTeamPermissions();
        });
    </script>
    <style type=""text/css"">
        .ui-dialog .ui-dialog-content {
            overflow: hidden;
        }
      
    </style>
    
    ");

            // TeamAccess of the requested category, looked up by team id. A key that is present
            // ticks the access box, and its boolean value ticks the add/edit box. int.Parse throws
            // when id is absent or not numeric, even though the empty-string check above passed.
            var kbcat = KBCategoryController.GetClonedCachedKbCategories()[int.Parse(Request["id"])].TeamAccess;
            // Every cached team gets a row, whether or not it currently has access to this
            // category.
            var teams = TeamController.GetClonedCachedTeams();

            writer.Write(@"
    <div style=""margin: 10px;"">
        <table class=""configtable"" id=""kbteampermissions"" style=""float: left;"">
            <thead>
                <tr>
                    <th>&nbsp;</th>
                    <th>Team</th>
                    <th>Access To articles (Overridden by user access)</th>
                    <th>Add/Edit Permission</th>
                </tr>
            </thead>
            <tbody>
                ");
            // Each row's state follows kbcat. With no key, both boxes are unchecked and the edit
            // box is disabled. A key with false checks access and leaves edit unchecked but
            // enabled. A key with true checks both. The client .teams handler keeps the same rule,
            // clearing and disabling the edit box whenever access is unticked.
            foreach (var team in teams)
            {
                // data-id holds the team id that saveKBTeamPermissions uses as the map key. That
                // function builds one two-character code per row, access digit first and then edit
                // digit, so access without edit rights is sent as "10". It posts the whole map as
                // JSON, with the category id, to action=kbteampermissions after every checkbox or
                // select-all click. On success #kbmenuli is reloaded, and on error dat.Emsg is
                // shown.
                writer.Write(@"
                    <tr data-id=""" + team.Value.TeamID + @""">
                        <td><img src=""" + prefix + @"images/group.png"" align=""absbottom"" width=""16"" height=""16""></td>
                        <td><span style=""color: " + HttpUtility.HtmlEncode(team.Value.Color) + @""">" + HttpUtility.HtmlEncode(team.Value.Name) + @"</span></td>
                        <td><input class=""teams"" type=""checkbox"" " + (kbcat.ContainsKey(team.Value.TeamID) ? "checked=\"checked\"" : "") + @"/></td>
                        <td><input class=""teameditaccess"" type=""checkbox"" " + (kbcat.ContainsKey(team.Value.TeamID) ? (kbcat[team.Value.TeamID] ? "checked=\"checked\"" : "") : "disabled=\"disabled\"") + @"/></td>
                    </tr>
                ");
            }
            // Both select-all buttons start with data-selected="0". The ready handler moves them
            // over the access and edit columns (team-name header width plus 112 or 310 px) and
            // switches a button to "Unselect all" when every box in its column is checked.
            // Selecting all edit rights also ticks and enables every access box. Unselecting all
            // access also clears and disables every edit box and resets the edit button.
            writer.Write(@"
            </tbody>
        </table>
        <br class=""clear""/>
        <div style=""position: relative; float: left;"">
            <a data-selected=""0"" id=""selectallteams"" class=""btn"" href=""#"" style=""position: absolute; top: 10px; left: 100px;""><img src=""" + prefix + @"images/tick.png"" align=""absbottom"" width=""16"" height=""16"">&nbspSelect all</a>
            <a data-selected=""0"" id=""selectalleditpermissions"" class=""btn"" href=""#"" style=""position: absolute; top: 10px; left: 200px;""><img src=""" + prefix + @"images/tick.png"" align=""absbottom"" width=""16"" height=""16"">&nbsp;Select all</a>           
        </div>
    </div>
    <br class=""clear""/>

    <a style=""margin-left: 10px; margin-top: 10px;"" href=""" + prefix + @"Knowledgebase/KnowledgebaseOptions/KnowledgebaseActions.aspx?action=addkbarticle&id=" + int.Parse(Request["id"]) + @""" title=""" + Strings.UCaseFirst(Tr.Do("Add article", Tr.TranslationEncoding.UCaseFirstLetter)) + @""" class=""AddForm btn"" rel=""editarticles""><img width=""10"" height=""10"" src=""" + prefix + @"images/plus.png"" style=""padding-top:2px""/>&nbsp;Add article</a>
    <br class=""clear"" />
    <br/>
    <table id=""editarticles"" class=""configtable"" width=""500"" style=""margin-left: 10px;"">
        <thead>
            <tr>
                <th width=""16"" style=""width: 16px;""></th>
                <th>" + Strings.UCaseFirst("Title") + @"</th>
                <th class=""dummy""></th>
                <th>" + Strings.UCaseFirst("Created By") + @"</th>
                <th>" + Strings.UCaseFirst("Created") + @"</th>
                <th>" + Strings.UCaseFirst("Last changed by") + @"</th>
                <th>" + Strings.UCaseFirst("Last changed") + @"</th>
                <th width=""34"" style=""color: #eeeeee;"">...........</th>
                <th width=""16""></th>
                <th width=""16""></th>
                <th width=""16""></th>
            </tr>
        </thead>
        <tbody>
            ");

            // Keeps only the cached articles whose category id equals the requested id, calling
            // int.Parse once per article inside the predicate. An empty category writes no article
            // rows, leaving just the dummy row below.
            foreach (var article in KBArticleController.GetClonedCachedArticles().AsEnumerable().Where(row => row.Value.Category.KBCatergoryID == int.Parse(Request["id"])).ToDictionary(row => row.Key, row => row.Value))
            {
                // Cells line up with the eleven header columns: icon, title, hidden kbid, creator,
                // created, last changed by, last changed, move arrows, edit, translate and delete.
                // The kbid cell, at index 2, is found through td[axis=kbid] by the edit handler
                // and read as full[2] by the column renderers.
                writer.Write(@"          
            <tr>
                <td><img src=""" + prefix + @"images/file.gif"" width=""16"" height=""16""/></td>
                <td axis=""name"" class=""lock"">" + HttpUtility.HtmlEncode(article.Value.Name) + @"</td>
                <td axis=""kbid"" class=""dummy"">" + HttpUtility.HtmlEncode(article.Value.KBArticleID) + @"</td>
                <td class=""lock"">
                    ");
                // The creator is looked up in the client cache. A client that is not cached shows
                // as "Unknown" instead of failing.
                var client = ClientController.GetCachedClient(article.Value.CreatedBy);
                writer.Write((client != null) ? HttpUtility.HtmlEncode(client.Name) : Strings.UCaseFirst("Unknown"));
                writer.Write(@"
                </td>
                <td class=""lock"">" + article.Value.Added.ToString(LS.User.Current().DateTimeFormat) + @"</td>
                ");

                // Looks up the same client twice: once to test for null and once to read the name.
                // An id that is not cached gives "Unknown". The value is HTML-encoded when it is
                // written below.
                string alteredby = (ClientController.GetCachedClient(article.Value.AlteredBy) != null) ? ClientController.GetCachedClient(article.Value.AlteredBy).Name : Strings.UCaseFirst("Unknown");
                // An article counts as changed only when Altered differs both from Added and from
                // the value FixDbNull yields for null. For example, when Added equals Altered,
                // both last-changed cells stay empty even if AlteredBy names a cached client.
                bool altered = article.Value.Added != article.Value.Altered && article.Value.Altered != Utils.FixDbNull<DateTime>(null);

                // Clicking .editarticle opens StandardDialog on action=editkbarticle with the
                // row's kbid. If the returned JSON has Error false and AddedRows[0][2] equals the
                // link's rel, cells 2, 6 and 7 are updated in place and highlighted. Otherwise the
                // selected #editcategories row is clicked again to reload the list. An error shows
                // dat.Emsg.
                writer.Write(@"
                <td class=""lock"">" + HttpUtility.HtmlEncode(altered ? alteredby : "") + @"</td>
                <td class=""lock"">" + HttpUtility.HtmlEncode(altered ? article.Value.Altered.ToString(LS.User.Current().DateTimeFormat) : "") + @"</td>
                <td class=""lock"">
                    <a href=""#"" class=""down"" style=""float: left;""><img src=""" + prefix + @"img/ContextMenu/arrow_down.png"" width=""16"" height=""16""/></a>
                    <a href=""#"" class=""up"" style=""float: left;""><img src=""" + prefix + @"img/ContextMenu/arrow_up.png"" width=""16"" height=""16""/></a>
                </td>
                <td><a href=""#"" class=""editarticle"" rel=""" + HttpUtility.HtmlEncode(article.Value.KBArticleID) + @""" title=""edit""><img alt="""" src=""" + prefix + @"images/edit.png"" width=""16"" height=""16""/></a></td>
                <td class=""lock""><a href=""#"" class=""altertextlanguages"" data-type=""kb"" data-id=""" + HttpUtility.HtmlEncode(article.Value.KBArticleID) + @"""><img alt=""lang"" src=""" + prefix + @"images/translate.png"" width=""16"" height=""16""/></a></td>
                <td style=""text-align: center;""><a href=""#"" rel=""delkbarticle"" class=""table-action-deletelink""><img src=""" + prefix + @"images/delete16.png"" width=""16"" height=""16""/></a></td>
            </tr>
                ");
            }

            // Always written after the real rows, even for an empty category. It has the same
            // eleven cells, with only the icon and the delete link filled in.
            writer.Write(@"
            <tr class=""dummy"">
                <td style=""width: 16px;""><img src=""" + prefix + @"images/file.gif"" width=""16"" height=""16""/></td>
                <td axis=""name"" class=""lock""></td>
                <td axis=""kbid"" class=""dummy""></td>
                <td class=""lock""></td>
                <td class=""lock""></td>
                <td class=""lock""></td>
                <td class=""lock""></td>
                <td class=""lock""></td>
                <td class=""lock""></td>
                <td class=""lock""></td>
                <td style=""text-align: center;""><a href=""#"" rel=""delkbarticle"" class=""table-action-deletelink""><img src=""" + prefix + @"images/delete16.png"" width=""16"" height=""16""/></a></td>
            </tr>

        </tbody>
    </table>
  ");
            return;
        }

        //add new category through the popup window
        if (Request["action"] == "addkbcategory" && !IsPostBack)
        {
            // Colour picker for the add-category form. It starts from #colorSelect's background
            // colour. Each change paints both background and text of that box, so no text shows,
            // and copies "#" plus the hex value into the hidden color input, which is the field
            // that gets posted. If the picker is never touched, #000000 is posted.
            writer.Write(@"
<script type=""text/javascript"">
    $(document).ready(function () {
        $('#colorSelect').each(function () {
            var element = $(this);
            element.ColorPicker({
                color: rgb2hex(element.css('backgroundColor')),
                onShow: function (colpkr) {
                    $(colpkr).fadeIn(500);
                    return false;
                },
                onHide: function (colpkr) {
                    $(colpkr).fadeOut(500);
                    return false;
                },
                onChange: function (hsb, hex, rgb) {
                    element.css('backgroundColor', '#' + hex);
                    element.css('color', '#' + hex);
                    $('#color').val('#' + hex);
                }
            });
        });
    });
</script>
    ");
            // Writes the category form, whose body comes from RenderAddCategoryForm. The trailing
            // newline only separates output.
            Form1.RenderControl(writer);
            writer.Write("\n");
            return;
        }

        //add a new kbarticle
        if (Request["action"] == "addkbarticle" && !IsPostBack)
        {
            // Styles and script for the add-article popup. The .fixed class pins the editor
            // toolbar, and .hiddeinputs hides the raw kbfiles inputs behind the
            // ButtonBrowseOverlap link, which passes its click on to them. The editor height is
            // the window height minus 230, capped at 500, so a 900 px window gives 500 and a 600
            // px window gives 370. That height, width 890, the attachment list id and the
            // inlineattachments field are passed to createCLeditor, and the inline counter is
            // reset to 0.
            writer.Write(@"
    <style type=""text/css"">
        .cleditorPopup 
        {
            z-index: 101;   
        }
        #addkbfrm .MultiFile-title 
        {
            float: left;
            height: 16px;
        }
        #addkbfrm .MultiFile-remove 
        {
            color: #0084B4;
            color: #0084B4;
            float: left;
            margin-top: 6px;
        }
        #addkbfrm .MultiFile-remove:hover
        {
            color: #FF6600;
        }
        #kbfiles_wrap_list 
        {
            margin-top: 5px;
        }
        #addkbfrm .MultiFile-label {
            float: left;
            margin-top: 10px;
        }
        @media screen and (-webkit-min-device-pixel-ratio:0)
        { 
            #addkbfrm .MultiFile-label {
                margin-top: 20px; 
            }
        }
        .MultiFile-label a
        {
            margin-top: 4px;
        }
        .MultiFile-label span {
            padding: 4px 5px 5px 4px;
        }

        .fixed {
            position: fixed;
            
            left:66px;
            width: 919px; 
            z-index: 89;
        }
        #kbfiles.hiddeinputs input {
            display: none;
        }
    </style>
    <script type=""text/javascript"">
        $(document).ready(function () {
            var editorHeight = parseInt($(window).height()) - 230;
            if (editorHeight > 500) editorHeight = 500;
            createCLeditor('kbtext', 'kbfiles_wrap_list', 'inlineattachments', 890, editorHeight, true);
            window.inlineattachmentteller = 0;
            $('#kbfiles').MultiFile();

            $("".infoIcon"").tooltip();

            $('#dropzonekbtext').css('z-index', '1');
        });

        $(window).scroll(function () {
            var sticky = $('#dropeditortext .cleditorToolbar');
            var scroll = $(window).scrollTop();
            if ($(""#dropzonetdescription"").offset() != undefined && scroll >= $(""#dropzonetdescription"").offset().top - 105) sticky.addClass('fixed');
            else sticky.removeClass('fixed');
        });

        $(document).off('click', '#ButtonBrowseOverlap');
        $(document).on('click', '#ButtonBrowseOverlap', function (e) {
            e.preventDefault();
            $(this).parent().find('.MultiFile-wrap input').each(function () {
                if ($(this).attr('id').indexOf('templateattachment') == -1 && $(this).attr('id').indexOf('inlineattachment') == -1 && $(this).attr('style') == undefined || $(this).attr('style').indexOf('-3000px') == -1) $(this).trigger('click');
            });
        });
        $('#kbfiles').addClass('hiddeinputs');
    </script>
    ");
            // The form posts title, kbtext, the kbfiles uploads, the CSRF field, catid and
            // inlineattachments as one multipart request.
            addkbfrm.RenderControl(writer);
            writer.Write("\n");
            return;
        }

        //edit a kbarticle
        if (Request["action"] == "editkbarticle" && !IsPostBack)
        {
            // Edit-dialog script. Before the editor is created, the textarea's text is parsed as
            // HTML, and each hidden #currentfiles entry is moved into #alreadyUploaded unless the
            // text contains a cid: reference built from the id, an underscore and that entry's
            // title span. The parsed HTML is then written back as the textarea text. The editor
            // height is the window height minus 420. Clicking an existing file's x link appends
            // "|||" and its data-contentid to filestodelete, so removing entries with ids a and b
            // gives "|||a|||b".
            writer.Write(@"
    <style type=""text/css"">
        .cleditorPopup 
        {
            z-index: 101;   
        }
        #kbeditfrm .MultiFile-title 
        { 
            float: left;
            height: 16px;  
        }
        #kbeditfrm .MultiFile-remove, #kbeditfrm .ExistingFile a
        {
            color: #0084B4;
            float: left;
            margin-top: 8px;
        }
        #kbeditfrm .MultiFile-remove:hover, #kbeditfrm .ExistingFile a:hover
        {
            color: #FF6600;
        }
        #kbfiles_wrap_list 
        {
            margin-top: 5px;
        }
        #kbeditfrm .MultiFile-label {
            float: left;
            margin-top: 10px;
        }
        @media screen and (-webkit-min-device-pixel-ratio:0)
        { 
            #kbeditfrm .MultiFile-label {
                margin-top: 30px; 
            }
        }
        #kbeditfrm .MultiFile-label a
        {
            margin-top: 4px;
        }
        #kbeditfrm .MultiFile-label span {
            padding: 4px 5px 5px 4px;
        }
        
        #DialogLoader 
        {
            overflow-y: auto;
        }
        #kbfiles.hiddeinputs input {
            display: none;
        }
    </style>
    <script type=""text/javascript"">
        $(document).ready(function () {

            var areatext = $('<div/>', { html: $('#kbtext').text() });
            $('#currentfiles li').each(function () {
                if (areatext.html().indexOf('src=""cid:" + HttpUtility.JavaScriptStringEncode(Request["id"]) + @"_' + $(this).find('span').html()) == -1) $('#alreadyUploaded').append($(this).find('div'));
            });

            $('#kbtext').text(areatext.html());

            createCLeditor('kbtext', 'kbfiles_wrap_list', 'inlineattachments', 890, parseInt($(window).height()) - 420, true);
            window.inlineattachmentteller = 0;
            
            $('#kbfiles').MultiFile();

            $("".infoIcon"").tooltip();

            $('#dropzonekbtext').css('z-index', '1');
        });

        $(document).on('click', '.ExistingFile a', function (e) {
            e.preventDefault();
            $('#filestodelete').val($('#filestodelete').val() + '|||' + $(this).parent().attr('data-contentid'));
            $(this).parent().remove();
        });

        $(document).off('click', '#ButtonBrowseOverlap');
        $(document).on('click', '#ButtonBrowseOverlap', function (e) {
            e.preventDefault();
            $(this).parent().find('.MultiFile-wrap input').each(function () {
                if ($(this).attr('id').indexOf('templateattachment') == -1 && $(this).attr('id').indexOf('inlineattachment') == -1 && $(this).attr('style') == undefined || $(this).attr('style').indexOf('-3000px') == -1) $(this).trigger('click');
            });
        });
        $('#kbfiles').addClass('hiddeinputs');
    </script>
    ");
            // The .editarticle handler opens this form in a dialog and attaches a scroll callback
            // to #DialogLoader that keeps the editor toolbar visible. The bar is pinned at the top
            // of the viewport once the title bar has scrolled off, under the title bar when it
            // would slide beneath it, or at the editor's lower edge when it reaches it. Each case
            // applies only while that spot lies above the button pane; otherwise the bar returns
            // to normal flow.
            kbeditfrm.RenderControl(writer);
            writer.Write("\n");
        }
    }

    /// <summary>
    /// Only the title input and the hidden color field carry names, so they are the only values
    /// this form posts. #colorSelect has no name and serves only as the visible swatch for the
    /// picker.
    /// </summary>
    private void RenderAddCategoryForm(HtmlTextWriter writer, Control container)
    {
        writer.Write(@"
        <table width=""100%"">
                <tr>
                    <td><label for=""title"">" + Tr.Do("Title", Tr.TranslationEncoding.UCaseFirstLetter) + @":</label></td>
                    <td><input name=""title"" id=""title"" data-testid=""input-title"" class=""required stylish""/></td>
                </tr>
                <tr>
                    <td>Color:</td>
                    <td><input type=""text"" id=""colorSelect"" style=""background-color: #000000; color: #000000; width: 50px; cursor: pointer;""/></td>
                </tr>
        </table>
        <input type=""hidden"" id=""color"" name=""color"" value=""#000000""/>
    ");
    }

    /// <summary>
    /// Body of the add-article form. catid echoes the HTML-encoded id query value, which is the
    /// category the article is added to. inlineattachments starts at 0, and the editor script can
    /// change it before submission. The CSRF markup comes from General.GetCsrfHtml.
    /// </summary>
    private void RenderAddArticleForm(HtmlTextWriter writer, Control container)
    {
        writer.Write(@"
        <table>
                <tr>
                    <td><label for=""title"">" + Tr.Do("Title", Tr.TranslationEncoding.UCaseFirstLetter) + @":</label></td>
                    <td><input name=""title"" id=""title"" data-testid=""input-title"" class=""required stylish"" style=""width: 892px;""/></td>
                </tr>
                <tr>
                    <td valign=""top""><label for=""text"">" + Tr.Do("Text", Tr.TranslationEncoding.UCaseFirstLetter) + @":</label></td>
                    <td><textarea id=""kbtext"" name=""kbtext"" cols=""110"" rows=""10""></textarea></td>
                </tr>
                <tr>
                    <td valign=""top""><label for=""kbfiles"">" + Tr.Do("Files", Tr.TranslationEncoding.UCaseFirstLetter) + @":</label></td>
                    <td>
                            <a id=""ButtonBrowseOverlap"" title=""" + Tr.Do("Drag & drop documents on the text area above to add multiple attachments at once", Tr.TranslationEncoding.UCaseFirstLetter) + @"."" class=""btn infoIcon"" style=""margin-left: 0px; z-index: 2; min-width: 105px;""><img alt="""" src=""" + General.PathPrefix() + @"images/icon-paperclip.png"" align=""absbottom"" width=""16"" height=""16""/>&nbsp;" + Tr.Do("Add attachment", Tr.TranslationEncoding.UCaseFirstLetter) + @"</a>
                            <input type=""file"" class=""multi"" name=""kbfiles"" id=""kbfiles"" style=""margin-left:5px; width:123px; ""/>
                    </td>
                </tr>
        </table>
        " + General.GetCsrfHtml() + @"
        <input type=""hidden"" id=""catid"" name=""catid"" value=""" + HttpUtility.HtmlEncode(Request["id"]) + @"""/>
        <input type=""hidden"" id=""inlineattachments"" name=""inlineattachments"" value=""0""/>
    ");
    }

    /// <summary>
    /// Body of the edit form for the article whose id is in the query string. It writes the title
    /// and a creator line, plus a last-change line when the article was changed, each only when
    /// that client is cached. It then writes the default-language text, a category list, file
    /// inputs, and a hidden list of earlier attachments that the client script sorts.
    /// </summary>
    private void RenderEditArticleForm(HtmlTextWriter writer, Control container)
    {
        writer.Write(@"
        <table>
            <tbody>
            ");

        // The code below uses the article without a null check, so the id must name a cached
        // article; int.Parse throws on a non-numeric id.
        var article = KBArticleController.GetCachedArticle(int.Parse(Request["id"]));
        var allcategories = KBCategoryController.GetClonedCachedKbCategories();

        writer.Write(@"
                <tr>
                    <td><label>" + Strings.UCaseFirst(Tr.Do("Title", Tr.TranslationEncoding.UCaseFirstLetter)) + @":</label></td>
                    <td><input name=""name"" id=""name"" class=""required"" value=""" + HttpUtility.HtmlEncode(article.Name) + @""" style=""width: 892px;""/></td>
                </tr>
                ");

        var createdby = ClientController.GetCachedClient(article.CreatedBy);
        // When the creator is not in the client cache, the whole Created row is left out rather
        // than showing "Unknown".
        if (createdby != null)
        {
            writer.Write(@"
                    <tr>
                        <td><label>" + Strings.UCaseFirst(Tr.Do("Created", Tr.TranslationEncoding.UCaseFirstLetter)) + @":</label></td>
                        <td>
                        
                            " + (createdby.Name == "" ? "" : createdby.Name) + "&nbsp;(" + article.Added.ToString(LS.User.Current().DateTimeFormat) + @")
                        </td>
                    </tr>
                ");
        }

        // Uses the same changed-article test as the category article list, so the Last changed row
        // appears only when Altered differs from Added and from FixDbNull's null value.
        if (article.Added != article.Altered && article.Altered != Utils.FixDbNull<DateTime>(null))
        {
            var alteredby = ClientController.GetCachedClient(article.AlteredBy);
            if (alteredby != null)
            {
                writer.Write(@"
                        <tr>
                            <td><label>" + Strings.UCaseFirst(Tr.Do("Last changed", Tr.TranslationEncoding.UCaseFirstLetter)) + @":</label></td>
                            <td>
                                " + (alteredby.Name == "" ? "" : alteredby.Name) + "&nbsp;(" + article.Altered.ToString(LS.User.Current().DateTimeFormat) + @")
                            </td>
                        </tr>  
                    ");
            }
        }

        // The textarea holds the default-language message, HTML-encoded so any markup arrives as
        // plain text. The client script reads it back with .text() and parses it as HTML before
        // building the editor.
        writer.Write(@"
                <tr>
                    <td valign=""top""><label for=""text"">" + Strings.UCaseFirst(Tr.Do("Text", Tr.TranslationEncoding.UCaseFirstLetter)) + @":</label></td>
                    <td><textarea id=""kbtext"" name=""kbtext"" cols=""110"" rows=""10"">" + HttpUtility.HtmlEncode(article.GetMessageTranslation((Language)TranslationController.GetDefaultLanguage().Id)) + @"</textarea></td>
                </tr>
                <tr id=""kbcattr"">
                    <td><label for=""category"">" + Strings.UCaseFirst(Tr.Do("Category", Tr.TranslationEncoding.UCaseFirstLetter)) + @":</label></td>
                    <td>
                        <select id=""category"" data-testid=""select-category"" name=""category"">
                            ");

        // One option per cached category, with the article's current category preselected, so
        // submitting without touching the list keeps the article where it is.
        foreach (var row in allcategories)
        {
            writer.Write(@"
                                <option value=""" + HttpUtility.HtmlEncode(row.Value.KBCatergoryID) + @""" " + ((row.Value.KBCatergoryID == article.Category.KBCatergoryID) ? "selected=\"selected\"" : "") + ">" + HttpUtility.HtmlEncode(row.Value.Name) + @"</option>
                            ");
        }

        writer.Write(@"
                        </select>
                    </td>
                </tr>
                <tr>
                    <td valign=""top""><label for=""kbfiles"" style=""width: 55px;"">" + Tr.Do("Files", Tr.TranslationEncoding.UCaseFirstLetter) + @":</label></td>
                    <td>
                        <a id=""ButtonBrowseOverlap"" title=""" + Tr.Do("Drag & drop documents on the text area above to add multiple attachments at once", Tr.TranslationEncoding.UCaseFirstLetter) + @"."" class=""btn infoIcon"" style=""margin-left: 0px; z-index: 2; min-width: 105px;""><img alt="""" src=""" + General.PathPrefix() + @"images/icon-paperclip.png"" align=""absbottom"" width=""16"" height=""16""/>&nbsp;" + Tr.Do("Add attachment", Tr.TranslationEncoding.UCaseFirstLetter) + @"</a>
                        <input type=""file"" class=""multi"" name=""kbfiles"" id=""kbfiles"" style=""margin-left:5px; width:123px; ""/>
                    </td>
                </tr>
            </tbody>
        </table>
        <table style=""margin-top: 5px;"">
            <tbody>
                <tr>
                    <td valign=""top""><label style=""margin-top: 5px;"">" + Tr.Do("Previously uploaded", Tr.TranslationEncoding.UCaseFirstLetter) + @":</label></td>
                    <td>&nbsp;</td>
                </tr>
                <tr>
                    <td valign=""top"" id=""alreadyUploaded"">&nbsp;</td>
                    <td>&nbsp;</td>
                </tr>
            </tbody>
        </table>
        " + General.GetCsrfHtml() + @"
        <br class=""clear""/>
        <br class=""clear""/>

        ");

        // Loads every attachment of this article with its file name, content id and stored file
        // uid, passing the article id as the @kbid parameter.
        var attachedfiles = DB.ExecuteDataset("SELECT htblknowledgebaseattachments.filename, htblknowledgebaseattachments.contentid, htblfiles.uid FROM htblknowledgebaseattachments INNER JOIN htblfiles ON htblknowledgebaseattachments.fileid = htblfiles.fileid WHERE htblknowledgebaseattachments.kbid = @kbid", DB.NewDBParameter("@kbid", int.Parse(Request["id"])));
        // The added column starts as DBNull in every row, and its ToString gives "". Only rows
        // explicitly set to "0" below are hidden; every other row is listed.
        attachedfiles.Columns.Add("show", typeof(string));

        foreach (DataRow row in attachedfiles.Rows)
        {
            // An inline attachment is hidden once its content id appears in the main message or in
            // any translation. The main message is checked first, so the translation loop runs
            // only when it has no match. For example, an id found only in one translation still
            // gets "0".
            if (row["contentid"].ToString() != "")       //is inline attachment
            {
                if (article.Message.Contains(row["contentid"].ToString()))
                {
                    row["show"] = "0";
                }
                else
                {
                    foreach (var message in article.MessageTranslations.Values)
                    {
                        if (message.Contains(row["contentid"].ToString()))
                        {
                            row["show"] = "0";
                            break;
                        }
                    }
                }
            }
        }

        // The hidden list is written only when at least one attachment stays visible. Otherwise
        // #currentfiles does not exist, and the client loop over its items does nothing.
        if (attachedfiles.AsEnumerable().Where(x => x["show"].ToString() != "0").ToList().Count > 0)
        {
            writer.Write(@"
            <ul id=""currentfiles"" style=""display: none;"">
                ");
            foreach (DataRow row in attachedfiles.Rows)
            {
                if (row["show"].ToString() != "0")
                {
                    // data-contentid is what the client appends to filestodelete when this entry's
                    // x link is clicked. General.GetIcon picks the icon image from the file name.
                    writer.Write(@"
                    <li>
                        <div class=""MultiFile-label ExistingFile"" data-contentid=""" + HttpUtility.HtmlEncode(row["contentid"]) + @""">
                            <a href=""#"">x</a>
                            <span class=""MultiFile-title"" title=""File selected: " + HttpUtility.HtmlEncode(row["filename"]) + @""">&nbsp;<img width=""16"" height=""16"" align=""absbottom"" src=""" + General.PathPrefix() + "images/" + General.GetIcon(row["filename"].ToString()) + @""" alt=""""/><b>" + HttpUtility.HtmlEncode(row["filename"]) + @"</b></span>
                        </div>
                    </li>  
                ");
                }
            }
            writer.Write(@"
            </ul>
        ");
        }

        // catid carries the same id query value that loaded the article above, while the chosen
        // category is posted separately as the category field. filestodelete starts empty and
        // inlineattachments starts at 0.
        writer.Write(@"

        <input type=""hidden"" id=""catid"" name=""catid"" value=""" + HttpUtility.HtmlEncode(Request["id"]) + @"""/>
        <input type=""hidden"" id=""filestodelete"" name=""filestodelete"" value=""""/>
        <input type=""hidden"" id=""inlineattachments"" name=""inlineattachments"" value=""0""/>
    ");
    }
}
