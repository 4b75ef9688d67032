/*
 * Renders one HTML fragment for knowledge base work, chosen by the request's "action" value and
 * served only on first (non-postback) requests: a form to add an article, a form to edit one, a
 * per-language text editor, a form that turns a ticket's notes into an article, or a
 * navigation-bar entry with its menu. CreateChildControls builds four HtmlForm controls whose
 * render delegates write their field markup from cached categories, languages and articles and
 * from direct database queries. Render writes the style and script block that drives the selected
 * form, renders that form, then returns, so at most one fragment leaves the page. The session
 * dictionary "kbcategories" decides which categories each form and menu offers.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using LS.CustomControls.NavBar;
using LS.CustomControls;

public partial class Knowledgebase_KnowledgebasePageActions
{
    #region NavBar

    /// <summary>
    /// Runs for every request before any action is chosen, so these settings apply to all
    /// fragments; the base call comes first so the page's normal initialization still happens
    /// before the overrides.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        ResponseEncoding = "utf-8";
        // With view state off, no serialized control state is kept between requests; every value
        // the forms need is read again from the request, cache or database at render time.
        EnableViewState = false;
        // With event validation off, posted field values are not checked against values registered
        // during rendering; the fields here are written as raw markup and changed by script after
        // load.
        EnableEventValidation = false;
    }

    /// <summary>
    /// Replaces the page's whole rendering: the base Render is not called, so only the markup
    /// written here is sent, and forms that no branch renders never run their render delegates.
    /// </summary>
    protected override void Render(HtmlTextWriter __w)
    {
        Response.BufferOutput = true;
        Response.CacheControl = "no-cache";
        // Expires is in minutes, so -1 puts the expiry in the past and, together with no-cache,
        // makes the browser fetch the fragment again on each request.
        Response.Expires = -1;
        #region Forms

        // Add-article form. The !IsPostBack check keeps a posted form from receiving this fragment
        // again.
        if (Request["action"] == "addknowledge" && !IsPostBack)
        {
            #region addknowledge
            // The script sizes the editor to the window height minus 230, capped at 500: a 900px
            // window gives 670, capped to 500, and a 600px window gives 370. createCLeditor gets
            // the textarea id, the list that shows chosen files and the hidden field that counts
            // inline attachments. The browse handler is removed with off before on so that loading
            // this fragment again does not bind a second click handler.
            __w.Write(@"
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
        .MultiFile-label {
            float: left;
            margin-top: 10px; 
        }
       
        .MultiFile-label a
        {
            margin-top: 4px;
        }
        @media screen and (-webkit-min-device-pixel-ratio:0)
        { 
            #addkbfrm .MultiFile-label {
                margin-top: 30px; 
            }
        }
        .MultiFile-label span {
            padding: 4px 5px 5px 4px;
        }
      
        .ui-dialog-titlebar
        {
            z-index: 90
        }
        #kbfiles.hiddeinputs input {
            display: none;
        }
    </style>
    <script type=""text/javascript"">
        $(document).ready(function () {
            var editorHeight = parseInt($(window).height()) - 230;
            if (editorHeight > 500) editorHeight = 500;
            if ($(""#text"").length != 0) createCLeditor('text', 'kbfiles_wrap_list', 'inlineattachments', 890, editorHeight);
            $('#kbfiles').MultiFile();

            $("".infoIcon"").tooltip();

            $('#dropzonetext').css('z-index', '1');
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
            // The form's markup comes from the render delegate set in CreateChildControls; the
            // script above expects ids that delegate writes (text, kbfiles, ButtonBrowseOverlap,
            // inlineattachments).
            addkbfrm.RenderControl(__w);
            __w.Write("\n");
            #endregion
            // Returning here keeps the later branches from writing a second fragment into the same
            // response.
            return;
        }
        // Edit-article form, needing a "kbid" request value that the form's delegate parses.
        if (Request["action"] == "editkbarticle" && !IsPostBack)
        {
            #region editkbarticle
            // On load, each hidden entry in #currentfiles is moved into #alreadyUploaded unless
            // the article text already holds an image source starting with "cid:" plus the
            // HTML-encoded kbid and an underscore followed by the entry's span content. The editor
            // height here is the window height minus 420 with no cap. Clicking an existing file's
            // link appends "|||" and its data-contentid to #filestodelete and removes the entry:
            // removing ids a and then b leaves "|||a|||b".
            __w.Write(@"
    <style type=""text/css"">
        #addkbfrm2 .MultiFile-title 
        {
            float: left;
            height: 16px;
        }
        #addkbfrm2 .MultiFile-remove 
        {
            color: #0084B4;
            float: left;
            margin-top: 8px;
        }
        .cleditorPopup 
        {
            z-index: 101;   
        }
        .MultiFile-title 
        {
            float: left;  
        }
        #addkbfrm2 .MultiFile-remove, #addkbfrm2 .ExistingFile a
        {
            color: #0084B4;
        }
        #addkbfrm2 .MultiFile-remove:hover, #addkbfrm2 .ExistingFile a:hover
        {
            color: #FF6600;
        }
        #kbfiles_wrap_list 
        {
            margin-top: 5px;
        }
        .MultiFile-label {
            float: left;
            margin-top: 10px; 
        }
        .MultiFile-label a
        {
            margin-top: 4px;
        }
        @media screen and (-webkit-min-device-pixel-ratio:0)
        { 
            #addkbfrm2 .MultiFile-label {
                margin-top: 30px; 
            }
        }

        .MultiFile-label span {
            padding: 4px 5px 5px 4px;
        }
        #kbfiles.hiddeinputs input {
            display: none;
        }
    </style>
    <script type=""text/javascript"">
        $(document).ready(function () {

            var areatext = $('<div/>', { html: $('#text').text() });
            $('#currentfiles li').each(function () {
                if (areatext.html().indexOf('src=""cid:" + HttpUtility.HtmlEncode(Request["kbid"]) + @"_' + $(this).find('span').html()) == -1) $('#alreadyUploaded').append($(this).find('div'));
            });

            $('#text').text(areatext.html());

            if ($(""#text"").length != 0) createCLeditor('text', 'kbfiles_wrap_list', 'inlineattachments', 890, parseInt($(window).height()) - 420);

            $('#kbfiles').MultiFile();

            $("".infoIcon"").tooltip();

            $('#dropzonetext').css('z-index', '1');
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
            // Renders addkbfrm2, whose delegate reads the article named by "kbid" and lists its
            // stored attachments.
            addkbfrm2.RenderControl(__w);
            __w.Write("\n");
            #endregion
            return;
        }
        // Per-language editor for the article named by the "id" request value.
        if (!IsPostBack && Request["action"] == "editkblang")
        {
            #region editkblang
            // Before any editor is built, each language textarea's HTML has image sources
            // beginning "cid:" rewritten to the kbfiles folder, so "cid:12_a.png" becomes
            // "kbfiles/12_a.png" and the image can show in the editor.
            __w.Write(@"
    <script type=""text/javascript"">
        $(document).ready(function () {
            $('.difflangtables textarea').each(function () {
                var areatext = $('<div/>', { html: $(this).text() });
                areatext.find('img').each(function () {
                    if ($(this).attr('src') != undefined && $(this).attr('src').length >= 4 &&  $(this).attr('src').substring(0, 4) == 'cid:') $(this).attr('src', 'kbfiles/' + $(this).attr('src').substring(4));
                });
                $(this).text(areatext.html());
            });
            ");
            // Emits one script block per enabled language from the cached translation table; each
            // fills that language's empty title input or empty text area from the same row of
            // table item1.
            foreach (KeyValuePair<int, LS.Models.LanguageModel> language in ((Dictionary<int, LS.Models.LanguageModel>)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.Translations)).Where(x => x.Value.Enabled))
            {
                // Language 1 is the source of the copied values, so it gets no block of its own.
                // jQuery's index() counts from 0 and nth-child from 1, hence index + 1: the second
                // row has index 1 and reads item1's nth-child(2).
                if (language.Key != 1)
                {
                    __w.Write(@"
                    $('#item" + language.Key + @" tr').each(function() {
                        var index = $(this).index();
                        if ($(this).find('input').length != 0) {
                            if ($(this).find('input').val() == '') {
                                $(this).find('input').val($('#item1 tr:nth-child(' + (index + 1) + ') input').val());
                            }
                        }
                        else if ($(this).find('textarea').length != 0) {
                            if ($(this).find('textarea').html() == '') {
                                $(this).find('textarea').text($('#item1 tr:nth-child(' + (index + 1) + ') textarea').text());
                            }
                        }
                    });
                ");
                }
            }
            // SetEditor(1) opens the editor on language 1 first. SetEditor tears down any existing
            // editor (moves the textarea back before it, drops its data, removes its frame) so
            // only one is live, then builds one on #lang{nr}x with the window height minus 280,
            // capped at 500. A dropzone div at z-index 3 covers the editor frame at z-index 2 so
            // dropped files reach DragUpload; clicking it focuses the editor and lowers it to 1,
            // and blur raises it back to 3. Dropped images are inserted inline from the reader
            // result.
            __w.Write(@"
            SetEditor(1);
        });

        function SetEditor(nr) {
            $('#altertextlanguagesfrm .difflangtables').hide();
            if ($('#altertextlanguagesfrm .cleditorMain').length != 0) {
                var editor = $('#altertextlanguagesfrm .cleditorMain').find('textarea.text').cleditor()[0];
                editor.$area.insertBefore(editor.$main);
                editor.$area.removeData(""cleditor"");
                editor.$main.remove();
            }
            var editorHeight = parseInt($(window).height()) - 280;
            if (editorHeight > 500) editorHeight = 500;
            $('#altertextlanguagesfrm #lang' + nr + 'x').cleditor(cleditorOptions(890, editorHeight));
            $('#altertextlanguagesfrm .cleditorMain').css('position', 'relative').append('<div id=""dropzone"" style=""position: absolute; left: 0px; top: 25px; width: 875px; height: ' + (editorHeight - 5) + 'px; z-index: 3;""></div>');
            $('#altertextlanguagesfrm .cleditorMain iframe').css({ 'z-index': '2', 'position': 'absolute' });
            $('#altertextlanguagesfrm .cleditorMain').attr('id', 'dropeditor');
            $(document).off('click', '#altertextlanguagesfrm #dropzone');
            $(document).on('click', '#altertextlanguagesfrm #dropzone', function (e) {
                $('#lang' + nr + 'x').cleditor()[0].focus();
                $(this).css('z-index', '1');
            });
            $('#altertextlanguagesfrm #lang' + nr + 'x').cleditor()[0].blurred(function () { $('#altertextlanguagesfrm #dropzone').css('z-index', '3'); });
            DragUpload('dropeditor', function (e, file) {
                if (file.type.indexOf('image') > -1) {
                    $('#altertextlanguagesfrm #lang' + nr + 'x').cleditor()[0].execCommand('inserthtml', '<span><img style=""max-width: 950px;"" src=""' + this.result + '"" alt=""' + file.name + '""/></span>');
                    $('#altertextlanguagesfrm #lang' + nr + 'x').cleditor()[0].updateFrame();
                    $('#altertextlanguagesfrm #lang' + nr + 'x').cleditor()[0].focus();
                }
            });
            $('#altertextlanguagesfrm #dropeditor textarea').css({ 'position': 'absolute', 'z-index': '2' });
            $('#altertextlanguagesfrm #dropeditor').resizable({ handles: 's', resize: function () { $('#altertextlanguagesfrm #dropeditor iframe, #altertextlanguagesfrm #dropeditor #dropzone, #altertextlanguagesfrm #dropeditor textarea').css('height', $('#altertextlanguagesfrm #dropeditor').height() - 27 + 'px'); } });

            $('#item' + nr).show();
        }

        $(document).off('change', '#languages');
        $(document).on('change', '#languages', function () {
            SetEditor($(this).val());
        });
    </script>

    ");

            // The script above targets the item{key} tables, the lang{key}x textareas and the
            // #languages select written by this form's delegate.
            altertextlanguagesfrm.RenderControl(__w); __w.Write(" \n");
            #endregion
            return;
        }

        // Article-from-ticket form, needing a "tick" request value with the ticket whose notes
        // become the article.
        if (Request["action"] == "addknowledgebytick" && !IsPostBack)
        {
            #region addknowledgebytick
            // Editor height is the window height minus 300, capped at 420: a 700px window gives
            // 400. Every entry in #currentfiles is moved into #alreadyUploaded without a check,
            // because the server lists only attachments that are not inline. The browse button
            // clicks the element just before #kbfiles_list, and removing an entry appends "|||"
            // and its data-name (a file id) to #filestodelete, which the server has already
            // pre-filled.
            __w.Write(@"
    <style type=""text/css"">
        .cleditorPopup 
        {
            z-index: 101;
        }
        #addkbtickfrm .MultiFile-remove, #addkbfrm2 .ExistingFile a
        {
            color: #0084B4;
        }
        #addkbtickfrm .MultiFile-remove:hover, #addkbfrm2 .ExistingFile a:hover
        {
            color: #FF6600;
        }
        #kbfiles_wrap_list 
        {
            margin-top: 5px;
        }
        .MultiFile-label {
            float: left;
            margin-top: 10px;
        }
        .MultiFile-label a
        {
            margin-top: 4px;
        }
        
        @media screen and (-webkit-min-device-pixel-ratio:0)
        { 
           #addkbtickfrm .MultiFile-label {
                margin-top: 30px; 
            }
        }
        .MultiFile-label span {
            padding: 4px 5px 5px 4px;
        }
        #kbfiles.hiddeinputs input {
            display: none;
        }
    </style>
    <script type=""text/javascript"">
        $(document).ready(function () {
            var editorHeight = parseInt($(window).height()) - 300;
            if (editorHeight > 420) editorHeight = 420;
            if ($(""#text"").length != 0) createCLeditor('text', 'kbfiles_wrap_list', 'inlineattachments', 890, editorHeight);

            $('#kbfiles').MultiFile();

            $('#currentfiles li').each(function () {
                $('#alreadyUploaded').append($(this).find('div'));
            });
            $("".infoIcon"").tooltip();

            $('#dropzonetext').css('z-index', '1');
        });

        $(document).off('click', '#ButtonBrowseOverlap');
        $(document).on('click', '#ButtonBrowseOverlap', function (e) {
            e.preventDefault();
            $('#kbfiles_list').prev().trigger('click');
        });
        $('#kbfiles').addClass('hiddeinputs');

        $(document).on('click', '.ExistingFile a', function (e) {
            e.preventDefault();
            $('#filestodelete').val($('#filestodelete').val() + '|||' + $(this).parent().attr('data-name'));
            $(this).parent().remove();
        });
    </script>
    ");
            // Renders addkbtickfrm, whose delegate builds the text, file list and delete list from
            // the ticket's notes.
            addkbtickfrm.RenderControl(__w);
            __w.Write("\n");
            #endregion
            return;
        }
        #endregion
        // Navigation entry for the knowledge base, written only on first requests with action
        // "kbmenuli".
        if (Request["action"] == "kbmenuli" && !IsPostBack)
        {
            #region Kbmenuli
            // True when the helpdesk setup row enables the knowledge base and either it is not
            // agent-only or the current user is an agent. With kbenabled true and kbagentonly
            // true, a non-agent gets false.
            bool knowledgebasemenu = (bool)((DataTable)Application["hdsetup"]).Rows[0]["kbenabled"] && (!(bool)((DataTable)Application["hdsetup"]).Rows[0]["kbagentonly"] || LS.User.Current().IsAgent());
            // The script hides #kbmenuli only when the menu is off and the user also lacks
            // KB_OPTIONS; either one is enough to keep it shown.
            __w.Write(@"

<script type=""text/javascript"">
    $(document).ready(function() {
        " + (!knowledgebasemenu && !LS.User.Current().IsInRole(LS.Enums.Permission.KB_OPTIONS) ? "\n            $('#kbmenuli').hide();\n        " : "\n            $('#kbmenuli').show();\n        ") + @"
});
</script>
    ");
            // When the menu is off but the entry is shown (a KB_OPTIONS user), the link points at
            // the options folder instead of the knowledge base root.
            __w.Write(new NavBarLinkControl("knowledgebase-sm.png",
                LS.Tr.Do("Knowledgebase", LS.Tr.TranslationEncoding.None),
                LS.General.PathPrefix() + "Knowledgebase/" + (knowledgebasemenu ? "" : "KnowledgebaseOptions/")));
            __w.Write("\n    ");
            // The menu box is written when the menu is on and the session holds at least one
            // category, or when the user has KB_OPTIONS regardless of setup.
            if ((knowledgebasemenu && ((Dictionary<int, bool>)Session["kbcategories"]).Count > 0) || LS.User.Current().IsInRole(LS.Enums.Permission.KB_OPTIONS))
            {
                // Locks the cached category object while the menu is built, so this block waits
                // for any other code holding a lock on that same object.
                lock (LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.KBCategories))
                {
                    __w.Write(new NavBarMenuBoxControl
                    {
                        MinimumListHeight = 270,
                        Frames = new List<NavBarFrameControl> {
                            new NavBarFrameControl {
                                // For English users the translated label is used as returned; for
                                // other languages it is lowercased and then passed through
                                // UCaseFirst. The search frame shows only when the menu is on and
                                // the session has categories.
                                Text = LS.User.Current().Lang == LS.Enums.Language.English ? LS.Tr.Do("Knowledgebase Search", LS.Tr.TranslationEncoding.None) : LS.Strings.UCaseFirst(LS.Tr.Do("Knowledgebase Search", LS.Tr.TranslationEncoding.None).ToLowerInvariant()),
                                SearchId = "kbsearchinmenu",
                                SearchLabelId = "kbsearchinmenuerr",
                                SpecialRequirements = knowledgebasemenu && ((Dictionary<int, bool>)Session["kbcategories"]).Count > 0
                            },
                            new NavBarFrameControl {
                                Text = LS.Tr.Do("Knowledgebase", LS.Tr.TranslationEncoding.None),
                                SpecialRequirements = knowledgebasemenu && (LS.User.Current().IsInRole(LS.Enums.Permission.KB_OPTIONS) || ((Dictionary<int, bool>)Session["kbcategories"]).Count > 0 || (LS.User.Current().IsAgent() && ((Dictionary<int, bool>)Session["kbcategories"]).Count > 0 && ((Dictionary<int, bool>)Session["kbcategories"]).ContainsValue(true))),
                                Links = new List<NavBarFrameLinkControl> {
                                    new NavBarFrameLinkControl {
                                        // && binds tighter than ||, so this link shows when (menu
                                        // on and categories present) or the user has KB_OPTIONS.
                                        Text = LS.Tr.Do("Knowledgebase", LS.Tr.TranslationEncoding.None),
                                        Link = LS.General.PathPrefix() + "Knowledgebase/Default.aspx",
                                        Image = "cards-stack.png",
                                        SpecialRequirements = knowledgebasemenu && ((Dictionary<int, bool>)Session["kbcategories"]).Count > 0 || LS.User.Current().IsInRole(LS.Enums.Permission.KB_OPTIONS)
                                    },
                                    new NavBarFrameLinkControl {
                                        Text = LS.User.Current().Lang == LS.Enums.Language.English ? LS.Tr.Do("New Article", LS.Tr.TranslationEncoding.None) : LS.Strings.UCaseFirst(LS.Tr.Do("New Article", LS.Tr.TranslationEncoding.None).ToLowerInvariant()),
                                        Link = LS.General.PathPrefix() + "Knowledgebase/Default.aspx?new=1",
                                        Image = "card--plus.png",
                                        SpecialRequirements = LS.User.Current().IsInRole(LS.Enums.Permission.KB_OPTIONS) || (LS.User.Current().IsAgent() && knowledgebasemenu != false && ((Dictionary<int, bool>)Session["kbcategories"]).Count > 0 && ((Dictionary<int, bool>)Session["kbcategories"]).ContainsValue(true) && LS.User.Current().IsInRole(LS.Enums.Permission.KB_NEW_ARTICLE))
                                    }
                                }
                            },
                            new NavBarFrameControl {
                                Text = LS.User.Current().Lang == LS.Enums.Language.English ? LS.Tr.Do("Article Categories", LS.Tr.TranslationEncoding.None) : LS.Strings.UCaseFirst(LS.Tr.Do("Article Categories", LS.Tr.TranslationEncoding.None).ToLowerInvariant()),
                                FlyoutId = "kbCategoriesMenu",
                                AmountOfRowsInReport = LS.Controllers.Helpdesk.KBCategoryController.GetClonedCachedKbCategories().Count,
                                SpecialRequirements = knowledgebasemenu && ((Dictionary<int, bool>)Session["kbcategories"]).Count > 0
                            },
                            new NavBarFrameControl{
                                Text = LS.User.Current().Lang == LS.Enums.Language.English ? LS.Tr.Do("Knowledgebase Configuration", LS.Tr.TranslationEncoding.None) : LS.Strings.UCaseFirst(LS.Tr.Do("Knowledgebase Configuration", LS.Tr.TranslationEncoding.None).ToLowerInvariant()),
                                Permission = LS.Enums.Permission.KB_OPTIONS,
                                Links = new List<NavBarFrameLinkControl> {
                                    new NavBarFrameLinkControl{
                                        // Both configuration links carry no requirements of their
                                        // own; the enclosing frame's KB_OPTIONS permission governs
                                        // them.
                                        Text = LS.User.Current().Lang == LS.Enums.Language.English ? LS.Tr.Do("Knowledgebase Options", LS.Tr.TranslationEncoding.None) : LS.Strings.UCaseFirst(LS.Tr.Do("Knowledgebase Options", LS.Tr.TranslationEncoding.None).ToLowerInvariant()),
                                        Link = LS.General.PathPrefix() + "Knowledgebase/KnowledgebaseOptions",
                                        Image = "cards--pencil.png"
                                    },
                                    new NavBarFrameLinkControl{
                                        Text = LS.User.Current().Lang == LS.Enums.Language.English ? LS.Tr.Do("Import Articles", LS.Tr.TranslationEncoding.None) : LS.Strings.UCaseFirst(LS.Tr.Do("Import Articles", LS.Tr.TranslationEncoding.None).ToLowerInvariant()),
                                        Link = LS.General.PathPrefix() + "Knowledgebase/KnowledgebaseOptions/ImportKnowledgebase.aspx",
                                        Image = "card-import.png"
                                    }
                                }
                            }
                        },
                        FlyoutLists = new Dictionary<string, List<NavBarFrameLinkControl>> {
                            {   "kbCategoriesMenu",
                                LS.Controllers.Helpdesk.KBCategoryController.GetClonedCachedKbCategories().Values.Select(category => {
                                    // A category yields null, not a link, when it lacks user
                                    // access and the user is either not an agent or has no entry
                                    // for it in the session dictionary; agents therefore also see
                                    // non-public categories they have an entry for.
                                    if (!category.UserAccess && (!LS.User.Current().IsAgent() || !((Dictionary<int, bool>)Session["kbcategories"]).ContainsKey(category.KBCatergoryID))) return null;
                                    // The link points at the list for that category id and carries
                                    // the category's article count.
                                    return new NavBarFrameLinkControl {
                                        Text = category.GetNameTranslation(),
                                        Link = LS.General.PathPrefix() + "Knowledgebase/Default.aspx?catid=" + category.KBCatergoryID,
                                        Image = "cards-bind.png",
                                        AmountOfRowsInReport = category.ArticleCount
                                    };
                                }).ToList()
                            }
                        }
                    });
                    __w.Write(@"
        ");
                }

            }
            #endregion
        }
    }

    #region Article Form

    /// <summary>
    /// The four forms are created in CreateChildControls and each is rendered by exactly one Render
    /// branch: addkbfrm for "addknowledge", addkbfrm2 for "editkbarticle".
    /// </summary>
    protected HtmlForm addkbfrm;
    protected HtmlForm addkbfrm2;
    /// <summary>
    /// Rendered for "editkblang"; addkbtickfrm below for "addknowledgebytick".
    /// </summary>
    protected HtmlForm altertextlanguagesfrm;
    protected HtmlForm addkbtickfrm;

    /// <summary>
    /// Builds all four forms on every request, but their render delegates read the request, cache
    /// and database only when Render renders that form, so the "kbid", "id" and "tick" values are
    /// needed only by their own action.
    /// </summary>
    protected override void CreateChildControls()
    {
        addkbfrm = new HtmlForm();
        addkbfrm.ID = "addkbfrm";
        addkbfrm.Method = "post";
        addkbfrm.Attributes["class"] = "frmConfigPopup";
        // multipart/form-data is required for the file inputs to post file contents.
        addkbfrm.Enctype = "multipart/form-data";
        addkbfrm.Attributes["style"] = "max-width: 1000px;";
        // The delegate replaces the form's normal child rendering, so the whole form body is the
        // markup written here.
        addkbfrm.SetRenderMethodDelegate((__w, parameterContainer) =>
        {
            __w.Write(@"
        <table id=""addarticletbl"">
            <tr>
                <td><label for=""category"">" + LS.Tr.Do("Category") + @":</label></td>
                <td>
                    <select id=""category"" data-testid=""select-category"" name=""category"">
                        ");
            // Categories are read from a cloned copy under the cache lock; only those whose
            // session flag is true become options. A "catid" request value of 7 preselects the
            // option for category 7, and without catid nothing is preselected.
            lock (LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.KBCategories))
                foreach (LS.Models.Helpdesk.KBCategory category in LS.Controllers.Helpdesk.KBCategoryController.GetClonedCachedKbCategories().Values)
                {
                    if (((Dictionary<int, bool>)Session["kbcategories"]).ContainsKey(category.KBCatergoryID) && ((Dictionary<int, bool>)Session["kbcategories"])[category.KBCatergoryID])
                    {
                        __w.Write(@"
                                    <option " + (Request["catid"] != null ? (Request["catid"] == category.KBCatergoryID.ToString() ? "selected=\"selected\"" : "") : "") + @" value=""" + HttpUtility.HtmlEncode(category.KBCatergoryID) + @""">" + HttpUtility.HtmlEncode(category.GetNameTranslation()) + @"</option>
                            ");
                    }
                }
            // The textarea becomes the rich editor through the script in Render. The hidden
            // inlineattachments field starts at 0 and is handed to createCLeditor by id.
            __w.Write(@"                        
                    </select>
                </td>
            </tr>
            <tr>
                <td><label for=""title"">" + LS.Tr.Do("Title") + @":</label></td>
                <td><input name=""title"" id=""title"" data-testid=""input-title"" type=""text"" class=""required"" style=""width: 892px;""/></td>
            </tr>
            <tr>
                <td valign=""top""><label for=""text"">" + LS.Tr.Do("Text") + @":</label></td>
                <td><textarea id=""text"" data-testid=""input-text"" name=""text"" cols=""110"" rows=""10""></textarea></td>
            </tr>
            <tr>
                <td valign=""top""><label for=""kbfiles"" style=""padding-top: 6px; "">" + LS.Tr.Do("Files") + @":</label></td>
                    <td><a id=""ButtonBrowseOverlap"" title=""" + LS.Tr.Do("Drag & drop documents on the text area above to add multiple attachments at once") + @"."" class=""btn infoIcon"" style=""margin-left: 0px; z-index: 2;""><img alt="""" src=""" + LS.General.PathPrefix() + @"images/icon-paperclip.png"" align=""absbottom"" width=""16"" height=""16""/>&nbsp;" + LS.Tr.Do("Add attachment") + @"</a>
                    <input type=""file"" name=""kbfiles"" id=""kbfiles"" style=""width: 120px; ""/>
                </td>
            </tr>
        </table>
        " + LS.General.GetCsrfHtml() + @"
        <input type=""hidden"" id=""inlineattachments"" name=""inlineattachments"" value=""0""/>
    ");
        });
        Controls.Add(addkbfrm);

        // The delegate is attached before ID, method and class are set; all are in place before
        // rendering, so the order has no effect.
        addkbfrm2 = new HtmlForm();
        addkbfrm2.SetRenderMethodDelegate((__w, parameterContainer) =>
        {
            __w.Write(@"
        <table id=""addarticletbl"">
            ");
            // int.Parse throws when "kbid" is missing or not an integer, which aborts rendering
            // this form.
            LS.Models.Helpdesk.KBArticle article = LS.Controllers.Helpdesk.KBArticleController.GetCachedArticle(int.Parse(Request["kbid"]));
            // Shows the name of the current user's language, looked up in the cached translation
            // table by the numeric value of that language. The title input is named "name" here,
            // unlike "title" in the add forms.
            __w.Write(@"
                <tr>
                    <td><label>" + LS.Strings.UCaseFirst(LS.Tr.Do("Language")) + @":</label></td>
                    <td>" + ((Dictionary<int, LS.Models.LanguageModel>)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.Translations))[(int)LS.User.Current().Lang].Name + @"</td>
                </tr>
                <tr>
                    <td><label for=""title"">" + LS.Tr.Do("Title") + @":</label></td>
                    <td><input name=""name"" id=""name"" type=""text"" class=""required"" value=""" + HttpUtility.HtmlEncode(article.GetNameTranslation()) + @""" style=""width: 892px;""/></td>
                </tr>
                ");
            // The creator row is written only when the client lookup finds the article's creator.
            LS.Models.Helpdesk.Client creator = LS.Controllers.Helpdesk.ClientController.GetCachedClient(article.CreatedBy);
            if (creator != null)
            {

                __w.Write(@"
                    <tr>
                        <td><label>" + LS.Tr.Do("Created") + @":</label></td>
                        <td>
                            " + HttpUtility.HtmlEncode(creator.Name == "" ? (creator.Name) : creator.Name) + @"&nbsp;(" + article.Added.ToString(LS.User.Current().DateTimeFormat) + @")
                        </td>
                    </tr>
                ");
            }
            DateTime altered = article.Added;
            // The last-changed row appears only when Altered differs from Added and differs from
            // what FixDbNull returns for null.
            if (altered.CompareTo(article.Altered) != 0 && article.Altered != LS.Utils.FixDbNull<DateTime>(null))
            {
                // As with the creator, the row is skipped when no client matches AlteredBy.
                LS.Models.Helpdesk.Client alterer = LS.Controllers.Helpdesk.ClientController.GetCachedClient(article.AlteredBy);
                if (alterer != null)
                {
                    __w.Write(@"
                        <tr>
                            <td><label>" + LS.Strings.UCaseFirst(LS.Tr.Do("Last changed")) + @":</label></td>
                            <td>
                                " + HttpUtility.HtmlEncode(alterer.Name == "" ? alterer.Name : alterer.Name) + @"&nbsp;(" + article.Altered.ToString(LS.User.Current().DateTimeFormat) + @")
                            </td>
                        </tr>  
                    ");

                }
            }
            // The message is HTML-encoded into the textarea, so the script's .text() read in
            // Render gets the article markup back as a string.
            __w.Write(@"
                <tr>
                    <td valign=""top""><label for=""text"">" + LS.Tr.Do("Text") + @":</label></td>
                    <td><textarea id=""text"" data-testid=""input-text"" name=""text"" cols=""110"" rows=""10"">" + HttpUtility.HtmlEncode(article.GetMessageTranslation()) + @"</textarea></td>
                </tr>
                <tr>
                    <td><label for=""category"">" + LS.Tr.Do("Category") + @":</label></td>
                    <td>
                        <select id=""category"" data-testid=""select-category"" name=""category"">
                            ");
            // Same session filter as the add form, but the option matching the article's current
            // category is preselected.
            lock (LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.KBCategories))
                foreach (LS.Models.Helpdesk.KBCategory category in LS.Controllers.Helpdesk.KBCategoryController.GetClonedCachedKbCategories().Values)
                {
                    if (((Dictionary<int, bool>)Session["kbcategories"]).ContainsKey(category.KBCatergoryID) && ((Dictionary<int, bool>)Session["kbcategories"])[category.KBCatergoryID])
                    {
                        __w.Write(@"
                                        <option value=""" + HttpUtility.HtmlEncode(category.KBCatergoryID) + @""" " + (category.KBCatergoryID == article.Category.KBCatergoryID ? "selected=\"selected\"" : "") + @">" + HttpUtility.HtmlEncode(category.GetNameTranslation()) + @"</option>
                                ");
                    }
                }
            __w.Write(@"
                        </select>
                    </td>
                </tr>
                <tr>
                    <td valign=""top""><label for=""kbfiles"">" + LS.Tr.Do("Files") + @":</label></td>
                        <td><a id=""ButtonBrowseOverlap"" title=""" + LS.Tr.Do("Drag & drop documents on the text area above to add multiple attachments at once") + @"."" class=""btn infoIcon"" style=""margin-left: 0px; z-index: 2;""><img alt="""" src=""" + LS.General.PathPrefix() + @"images/icon-paperclip.png"" align=""absbottom"" width=""16"" height=""16""/>&nbsp;" + LS.Tr.Do("Add attachment") + @"</a>
                        <input type=""file"" class=""multi"" name=""kbfiles"" id=""kbfiles"" style=""margin-left:5px; width:123px;""/>
                    </td>
                </tr>
            </table>
        <table style=""margin-top: 5px;"">
            <tbody>
                <tr>
                    <td valign=""top""><label >" + LS.Tr.Do("Previously uploaded") + @":</label></td>
                    <td>&nbsp;</td>
                </tr>
                <tr>
                    <td valign=""top""  id=""alreadyUploaded"">&nbsp;</td>
                    <td>&nbsp;</td>
                </tr>
            </tbody>
        </table>
        " + LS.General.GetCsrfHtml() + @"

        ");
            // Loads every stored attachment of the article with its file name, content id and file
            // uid; the kbid is passed as a parameter.
            DataTable dt = LS.DB.ExecuteDataset("SELECT htblknowledgebaseattachments.filename, htblknowledgebaseattachments.contentid, htblfiles.uid FROM htblknowledgebaseattachments INNER JOIN htblfiles ON htblknowledgebaseattachments.fileid = htblfiles.fileid WHERE htblknowledgebaseattachments.kbid = @kbid", LS.DB.NewDBParameter("@kbid", int.Parse(Request["kbid"])));
            // The new "show" column starts as DBNull, whose ToString is empty, so rows default to
            // visible.
            dt.Columns.Add("show", typeof(string));
            foreach (DataRow dr in dt.Rows)
            {

                // Rows with a content id referenced in the base message or in any translated
                // message are marked "0" and hidden, since they are inline images. A content id
                // found only in a translation is still hidden; rows with an empty content id stay
                // visible.
                if (dr["contentid"].ToString() != "")
                    if (article.Message.Contains(dr["contentid"].ToString())) dr["show"] = "0";
                    else
                    {
                        foreach (String message in article.MessageTranslations.Values) if (message.Contains(dr["contentid"].ToString())) { dr["show"] = "0"; break; }
                    }
            }

            // The hidden #currentfiles list is written only when at least one attachment remains
            // visible, so an article with only inline files gets no list.
            if (dt.AsEnumerable().Where(x => x["show"].ToString() != "0").ToList().Count > 0)
            {
                __w.Write(@"
            <ul id=""currentfiles"" style=""display: none;"">
                ");
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["show"].ToString() != "0")
                    {
                        // data-contentid is what the delete-link script in Render appends to
                        // #filestodelete.
                        __w.Write(@"
                    <li>
                        <div class=""MultiFile-label ExistingFile"" data-contentid=""" + HttpUtility.HtmlEncode(dr["contentid"]) + @""">
                            <a href=""#"">x</a>
                            <span class=""MultiFile-title"" title=""File selected: " + HttpUtility.HtmlEncode(dr["filename"]) + @""">&nbsp;<img width=""16"" height=""16"" src=""" + LS.General.PathPrefix() + @"images/" + LS.General.GetIcon(dr["filename"].ToString()) + @""" alt=""""/><b>" + HttpUtility.HtmlEncode(dr["filename"]) + @"</b></span>
                        </div>
                    </li>  
                ");
                    }
                }
                __w.Write(@"
            </ul>
        ");
            }

            // The hidden field named catid carries the kbid value; filestodelete starts empty and
            // is filled by the script.
            __w.Write(@"
        <input type=""hidden"" id=""catid"" name=""catid"" value=""" + HttpUtility.HtmlEncode(Request["kbid"]) + @"""/>
        <input type=""hidden"" id=""filestodelete"" name=""filestodelete"" value=""""/>
        <input type=""hidden"" id=""inlineattachments"" name=""inlineattachments"" value=""0""/>
    ");
        });

        addkbfrm2.ID = "addkbfrm2";
        addkbfrm2.Method = "post";
        addkbfrm2.Attributes["class"] = "frmConfigPopup";
        addkbfrm2.Enctype = "multipart/form-data";
        Controls.Add(addkbfrm2);

        // Per-language editor form; its delegate reads the article named by the "id" request
        // value.
        altertextlanguagesfrm = new HtmlForm();
        altertextlanguagesfrm.SetRenderMethodDelegate((__w, parameterContainer) =>
        {
            __w.Write(@"
        ");
            // int.Parse throws when "id" is missing or not an integer.
            LS.Models.Helpdesk.KBArticle article = LS.Controllers.Helpdesk.KBArticleController.GetCachedArticle(int.Parse(Request["id"]));
            __w.Write(@" 
        <table style=""margin-bottom: 7px; border-bottom: solid 2px #ccc;"">
            <tr>
                <td><label>" + LS.Tr.Do("Language") + @":</label></td>
                <td>
                     <select id=""languages"">
                        ");
            // Option values are language keys; the change handler in Render passes the chosen
            // value to SetEditor.
            foreach (KeyValuePair<int, LS.Models.LanguageModel> language in ((Dictionary<int, LS.Models.LanguageModel>)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.Translations)).Where(x => x.Value.Enabled))
            {
                __w.Write(@"
                            <option value=""" + HttpUtility.HtmlEncode(language.Key) + @""">" + HttpUtility.HtmlEncode(language.Value.Name) + @"</option>
                        ");
            }
            __w.Write(@"
                    </select>
                </td>
            </tr>
        </table>
        ");

            var translations = LS.DB.ExecuteDataset("SELECT 1 AS [language], name, message FROM htblknowledgebase WHERE kbid = @p1 UNION ALL SELECT [language], name, message FROM htblknowledgebaseLang WHERE kbid = @p1 ORDER BY [language] ASC", LS.DB.NewDBParameter("@p1", Request["id"])).AsEnumerable().Select(row => new { Language = row.Field<int>(0), Name = row.Field<string>(1), Message = row.Field<string>(2) })
                .ToDictionary(row => row.Language, row => new[] { row.Name, row.Message });
            // One hidden table per enabled language, with id item{key}, a title input named
            // lang{key} and a textarea with id and name lang{key}x, which SetEditor turns into the
            // editor and shows.
            foreach (KeyValuePair<int, LS.Models.LanguageModel> language in ((Dictionary<int, LS.Models.LanguageModel>)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.Translations)).Where(x => x.Value.Enabled))
            {
                __w.Write(@"
            <table cellpadding=""1"" cellspacing=""1"" id=""item" + language.Key + @""" style=""display: none;"" class=""difflangtables"">
                <tr>
                    <td valign=""top""><label for=""lang" + HttpUtility.HtmlEncode(language.Key) + @""">" + LS.Tr.Do("Title") + @":</label></td>
                    <td>
                        <input style=""width: 892px;"" type=""text"" id=""Text" + HttpUtility.HtmlEncode(language.Key) + @""" name=""lang" + HttpUtility.HtmlEncode(language.Key) + @""" value=""" + HttpUtility.HtmlEncode(article.GetNameTranslation((LS.Enums.Language)language.Key)) + @"""/>
                    </td>
                </tr>
                <tr>
                    <td valign=""top""><label>" + LS.Tr.Do("Text") + @":</label></td>
                    <td>
                        <textarea rows=""10"" cols=""170"" style=""resize: none;"" class=""text"" id=""lang" + HttpUtility.HtmlEncode(language.Key) + @"x"" name=""lang" + HttpUtility.HtmlEncode(language.Key) + @"x"">" + HttpUtility.HtmlEncode(article.GetMessageTranslation((LS.Enums.Language)language.Key)) + @"</textarea>
                    </td>
                </tr>
            </table>
        ");
            }
            // The article id and the "type" request value go back with the post as hidden fields.
            __w.Write(@"
        <input type=""hidden"" id=""id"" name=""id"" value=""" + HttpUtility.HtmlEncode(Request["id"]) + @"""/>
        <input type=""hidden"" id=""Hidden2"" name=""type"" value=""" + HttpUtility.HtmlEncode(Request["type"]) + @"""/>
    ");
        });
        altertextlanguagesfrm.ID = "altertextlanguagesfrm";
        altertextlanguagesfrm.Method = "post";
        altertextlanguagesfrm.Enctype = "multipart/form-data";
        altertextlanguagesfrm.Attributes["class"] = "frmConfigPopup";
        Controls.Add(altertextlanguagesfrm);


        // Article-from-ticket form; its delegate needs the "tick" request value.
        addkbtickfrm = new HtmlForm();
        addkbtickfrm.SetRenderMethodDelegate((__w, parameterContainer) =>
        {
            __w.Write(@"
        <table id=""addarticletbl"">
            ");
            // Loads the ticket's notes oldest first, each joined to the ticket's subject.
            DataTable dt = LS.DB.ExecuteDataset("SELECT htblnotes.noteid, htblnotes.note, htblticket.subject FROM htblnotes INNER JOIN htblticket ON htblticket.ticketid = htblnotes.ticketid WHERE htblnotes.ticketid = @p1 ORDER BY htblnotes.date ASC", LS.DB.NewDBParameter("@p1", Request["tick"]));
            // names collects all notes' HTML into one article text; contenids collects the file
            // ids of images embedded inline.
            string names = "";
            List<string> contenids = new List<string>();
            foreach (DataRow dr in dt.Rows)
            {
                // The separator goes only between notes, never before the first.
                if (names != "") names += "<br class=\"clear\"/><br/>";
                string note = dr["note"].ToString();
                string newnote = "";
                string fileid = "";
                int start = 0;
                int startsrc;
                // Finds each src="cid: after position start; IndexOf on the substring gives an
                // offset from start, added back below. Tracing a<img src="cid:ab">: startsrc is 6,
                // the content id begins at 6 + 9 = 15, the closing quote is at 17, so endsrc is 17
                // and the id is "ab".
                while ((startsrc = note.Substring(start, note.Length - start).IndexOf("src=\"cid:")) > -1)
                {
                    startsrc += start;
                    int endsrc = note.Substring(startsrc + 9).IndexOf('"') + startsrc + 9;
                    string noteid = "";
                    try
                    {
                        string contentid = note.Substring(startsrc + 9, endsrc - startsrc - 9);
                        DataTable dr2 = LS.DB.ExecuteDataset("select htblfiles.uid, htblfiles.fileid, htblattachements.noteid from htblfiles inner join htblattachements on htblattachements.fileid = htblfiles.fileid where htblattachements.contentid = @p1 AND htblattachements.noteid = @p2", LS.DB.NewDBParameter("@p1", contentid), LS.DB.NewDBParameter("@p2", dr["noteid"]));
                        fileid = dr2.Rows[0]["uid"].ToString();
                        noteid = dr2.Rows[0]["noteid"].ToString();
                        // The file id is recorded so the file is left out of the attachment list
                        // and pre-filled into filestodelete.
                        contenids.Add(dr2.Rows[0]["fileid"].ToString());
                    }
                    catch
                    {
                    }
                    // The image source becomes a download link built from the file uid and note
                    // id.
                    string att = LS.General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getattachement&fileuid=" + fileid + "&nid=" + noteid;
                    // startsrc + 5 keeps the text up to and including src=" and drops the four
                    // characters cid:. In the trace, the text from 0 to 11 is a<img src=",
                    // followed by the link and a closing quote.
                    newnote += note.Substring(start, startsrc + 5 - start) + att + "\"";
                    // Resumes after the closing quote: 17 + 1 = 18 in the trace, leaving > for the
                    // tail.
                    start = endsrc + 1;
                }
                // Appends whatever follows the last cid source, or the whole note when it has
                // none.
                newnote += note.Substring(start, note.Length - start);
                names += newnote;
            }
            // Loads every attachment of every note on the ticket, inline or not.
            DataTable dtatt = LS.DB.ExecuteDataset("SELECT htblnotes.ticketid, htblfiles.fileid, htblfiles.uid, htblattachements.filename, htblfiles.bithash, htblattachements.noteid FROM  htblnotes INNER JOIN htblattachements ON htblnotes.noteid = htblattachements.noteid INNER JOIN htblfiles ON htblattachements.fileid = htblfiles.fileid WHERE     (htblnotes.ticketid = @tid)", LS.DB.NewDBParameter("@tid", Request["tick"]));
            string contentidsst = "";
            // Builds the same "|||"-separated form the delete script appends to: file ids 5 and 9
            // give "|||5|||9".
            foreach (string contentid in contenids)
            {
                contentidsst += "|||" + contentid;
            }
            // The title is taken from the first note's row, so the ticket needs at least one note
            // or Rows[0] throws.
            __w.Write(@"
                <tr>
                    <td><label for=""title"">" + LS.Tr.Do("Title") + @":</label></td>
                    <td><input name=""title"" id=""title"" data-testid=""input-title"" class=""required"" type=""text"" value=""" + HttpUtility.HtmlEncode(dt.Rows[0]["subject"]) + @""" style=""width: 892px;""/></td>
                </tr>
                <tr>
                    <td valign=""top""><label for=""text"">" + LS.Tr.Do("Text") + @":</label></td>
                    <td><textarea id=""text"" data-testid=""input-text"" name=""text"" cols=""110"" rows=""10"">" + HttpUtility.HtmlEncode(names) + @"</textarea></td>
                </tr>
                <tr>
                    <td><label for=""category"">" + LS.Tr.Do("Category") + @":</label></td>
                    <td>
                        <select id=""category"" data-testid=""select-category"" name=""category"">
                            ");
            // Unlike the other forms, options show the category's plain Name rather than its
            // translation, and none is preselected.
            lock (LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.KBCategories))
                foreach (LS.Models.Helpdesk.KBCategory category in LS.Controllers.Helpdesk.KBCategoryController.GetClonedCachedKbCategories().Values)
                {
                    if (((Dictionary<int, bool>)Session["kbcategories"]).ContainsKey(category.KBCatergoryID) && ((Dictionary<int, bool>)Session["kbcategories"])[category.KBCatergoryID])
                    {
                        __w.Write(@"
                                        <option value=""" + HttpUtility.HtmlEncode(category.KBCatergoryID) + @""">" + HttpUtility.HtmlEncode(category.Name) + @"</option>
                                ");
                    }
                }
            __w.Write(@"
                        </select>
                    </td>
                </tr>
                <tr>
                    <td valign=""top""><label for=""kbfiles"">" + LS.Tr.Do("Files") + @":</label></td>
                    <td>
                            <a id=""ButtonBrowseOverlap"" title=""" + LS.Tr.Do("Drag & drop documents on the text area above to add multiple attachments at once") + @"."" class=""btn infoIcon"" style=""margin-left: 0px; z-index: 2;""><img alt="""" src=""" + LS.General.PathPrefix() + @"images/icon-paperclip.png"" align=""absbottom"" width=""16"" height=""16""/>&nbsp;" + LS.Tr.Do("Add attachment") + @"</a>
                            <input type=""file"" class=""multi"" name=""kbfiles"" id=""kbfiles"" style=""width: 120px;""/>
                    </td>
                </tr>
        </table>
        <table style=""margin-top: 5px;"">
            <tbody>
            <tr>
                <td valign=""top"" style=""padding-top: 5px;""><label>" + LS.Tr.Do("Ticket attachments") + @":</label></td>
                <td>&nbsp;</td>
            </tr>
            <tr>
                <td valign=""top"" id=""alreadyUploaded"">&nbsp;</td>
                <td>&nbsp;</td>
            </tr>
            </tbody>
        </table>

        <ul id=""currentfiles"" style=""display: none;"">
            ");

            // Only attachments whose file id is not among the inline ones are listed; the inline
            // ones are already in filestodelete.
            foreach (DataRow dr in dtatt.Rows)
            {
                if (contenids.IndexOf(dr["fileid"].ToString()) == -1)
                {
                    // data-name carries the file id that the delete script in Render appends to
                    // #filestodelete.
                    __w.Write("    " + @"
                    <li><div class=""MultiFile-label ExistingFile"" data-name=""" + HttpUtility.HtmlEncode(dr["fileid"]) + @""">
                        <a href=""#"">x</a>
                        <span class=""MultiFile-title"" title=""File selected: " + HttpUtility.HtmlEncode(dr["filename"]) + @""">
                            <img src=""" + LS.General.PathPrefix() + @"images/" + LS.General.GetIcon(dr["filename"].ToString()) + @""" alt="""" width=""16"" height=""16"" align=""absbottom"">
                            <b>" + HttpUtility.HtmlEncode(dr["filename"]) + @"</b>
                        </span>
                    </div></li>  
                ");
                }
            }
            __w.Write("\n        </ul>\n\n        ");

            // filestodelete starts with the inline file ids, so the post names them even if the
            // user removes nothing.
            __w.Write(LS.General.GetCsrfHtml() + @"
        <input type=""hidden"" id=""inlineattachments"" name=""inlineattachments"" value=""0""/>
        <input type=""hidden"" id=""filestodelete"" name=""filestodelete"" value=""" + contentidsst + @"""/>
    ");
        });
        // ID, method, class and multipart encoding match the other three forms.
        addkbtickfrm.ID = "addkbtickfrm";
        addkbtickfrm.Method = "post";
        addkbtickfrm.Attributes["class"] = "frmConfigPopup";
        addkbtickfrm.Enctype = "multipart/form-data";
        Controls.Add(addkbtickfrm);
    }

    #endregion
    #endregion

}
