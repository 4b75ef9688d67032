/*
 * Generates a JavaScript resource on the server for the helpdesk pages: the response is marked as
 * script, and Render writes a fixed sequence of script sections, one per private Write method.
 * Server values are spliced into the literal script text: the path prefix used in every URL,
 * strings translated through LS.Tr.Do, the current user's language, date formats and agent status,
 * and offsets derived from the menu height. The request's "agent" value switches agent-only
 * sections on in the startup and tab-scrolling output, and the "aa" and "customheader" values are
 * echoed into the script. The sections share browser globals such as webaccess, shuvtabs,
 * alteredCustomfields, closing and the per-menu hover flags, and they call each other's functions,
 * so the script works only as the single response Render assembles.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LS;

namespace ASP
{
    /// <summary>
    /// The page's whole output is the generated script. The IReadOnlySessionState marker gives it
    /// read access to session state without taking the exclusive session lock, so the page can be
    /// served alongside other requests from the same session.
    /// </summary>
    public class js_helpdesk_master_js_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState
    {
        /// <summary>
        /// Runs before rendering, so the content type, encoding and request settings below are
        /// fixed before any script text is written.
        /// </summary>
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            // Makes browsers treat the body as script rather than HTML, which matters when it is
            // loaded through a script tag.
            ContentType = "text/javascript";
            // Translated strings and user-specific values are sent as UTF-8.
            ResponseEncoding = "utf-8";
            // View state and event validation are switched off because Render writes only script
            // text and never renders a form or server controls.
            EnableViewState = false;
            EnableEventValidation = false;
            // The culture hook is called here, before Render translates any text or reads user
            // formats.
            InitializeCulture();
            // Switches on ASP.NET request validation, so a later read of a Request value such as
            // "aa", "agent" or "customheader" throws HttpRequestValidationException when the value
            // holds markup-like input, instead of returning it.
            Request.ValidateInput();
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // Response.Expires is given in minutes: 10080 lets browsers cache the script for 7
            // days (10080 / 60 / 24). A change to the generated text, or to the user and server
            // values written into it, can take that long to reach a client that cached it.
            Response.Expires = 10080;
            // The prefix goes in front of every relative URL the script posts to or loads images
            // from.
            string pathPrefix = LS.General.PathPrefix();
            // Only the exact value "1" selects the agent view; a missing value or any other text
            // gives the non-agent output.
            bool agentView = Request["agent"] == "1";

            // The sections end up in one script. Function declarations are hoisted, so any section
            // can call functions from another, but top-level var initialisations such as
            // webaccess, shuvtabs, alteredCustomfields and down run in the order written here. For
            // example, the ttype change handler in WriteNotifications calls setCustomFields from
            // WriteCustomFieldHandling.
            WriteStartup(writer, pathPrefix, agentView);
            WriteTabHandlers(writer, pathPrefix);
            WriteCustomFieldBuilder(writer, pathPrefix);
            WriteCustomFieldHandling(writer, pathPrefix);
            WriteArrowMenus(writer);
            WriteTabScrolling(writer, pathPrefix, agentView);
            WriteNotifications(writer);
        }

        /// <summary>
        /// Wraps LS.Tr.Do and passes no format arguments. The encoding tells the translator how to
        /// escape the text for the place it is written, for example inside a single-quoted script
        /// string.
        /// </summary>
        private static string Translate(string text, LS.Tr.TranslationEncoding encoding)
        {
            return LS.Tr.Do(text, encoding, new object[0]);
        }

        /// <summary>
        /// Writes the script's globals and its document-ready handler. On load the handler shows
        /// the email prompt when window.askforemail is set, sizes the left menu, places the
        /// open-ticket tab, makes filter tabs sortable in the agent view, adds tooltips to the
        /// action lists and applies the custom-filter limit.
        /// </summary>
        private void WriteStartup(HtmlTextWriter writer, string pathPrefix, bool agentView)
        {
            // shuvtabs holds the direction of edge scrolling for the tab strip (-1, 0 or 1). The
            // mousemove handler from WriteTabScrolling writes it and movetab reads it.
            writer.Write(@"

var webaccess = '");
            // The "aa" value is HTML-encoded, placed in a quoted string and compared with '1', so
            // webaccess is true only when the value is exactly "1"; any other value, or no value,
            // gives false.
            writer.Write(HttpUtility.HtmlEncode(Request["aa"]));
            writer.Write(@"' == '1' ? true : false;
var nrjump = '';
var shorcutignore = false;
var shuvtabs = 0;

$(document).ready(function() {

    if(window.askforemail)
    {
        StandardDialog('");
            // The email dialog posts to submitemail. Its callback parses the JSON reply and
            // branches on AddedRows[0][0]: '-1' offers to ask an administrator to assign the
            // existing address, '-2' reports that the address belongs to another user, and any
            // other value reloads the page.
            writer.Write(pathPrefix);
            writer.Write(@"helpdesk/HelpdeskActions.aspx?action=submitemail','");
            writer.Write(Translate("Getting Started", LS.Tr.TranslationEncoding.JavaScript));
            writer.Write(@"',function(data){
            data = JSON.parse(data);
            if (data.AddedRows[0][0] == '-1') {
                var test;
                CustomConfirmdialog('");
            // The message and the question are translated separately and joined here with ". " and
            // a trailing "?", so the dialog reads "<message>. <question>?".
            writer.Write(Translate("This email-address is already found in the database", LS.Tr.TranslationEncoding.Html));
            writer.Write(". ");
            writer.Write(Translate("Do you want to ask an administrator to assign it to you", LS.Tr.TranslationEncoding.JavaScript));
            writer.Write(@"?', function(conf2) {
                    test = conf2;
                    if (conf2) {
                        $.post('");
            // When the user confirms, the address from AddedRows[0][1] is posted to
            // asksubmitemail. The alert is shown, the #DialogLoader dialog destroyed and the page
            // reloaded only after that post returns.
            writer.Write(pathPrefix);
            writer.Write(@"helpdesk/HelpdeskActions2.aspx?action=asksubmitemail', { email: data.AddedRows[0][1] }, function() {
                            CustomAlert('");
            writer.Write(Translate("A request has been sent", LS.Tr.TranslationEncoding.JavaScript));
            writer.Write(".', '");
            writer.Write(Translate("Info", LS.Tr.TranslationEncoding.JavaScript));
            writer.Write(@"', 'info');
                            $( ""#DialogLoader"" ).dialog( ""destroy"" );
                            window.location.reload();
                        });
                    } else return false;
                });
                return false;
            } else if (data.AddedRows[0][0] == '-2') {
                CustomAlert('");
            // A "!" is added after the translated text. This branch returns false without
            // reloading, unlike the final else, which reloads.
            writer.Write(Translate("This email-address is already assigned to another user! Please enter another email-address", LS.Tr.TranslationEncoding.Html));
            writer.Write("!', '");
            writer.Write(Translate("Info", LS.Tr.TranslationEncoding.JavaScript));
            writer.Write(@"', 'info');
                return false;
            }
            else window.location.reload();
        });
    }

    $('#hdMenuLeft').css('height', $(window).height() - parseInt('");
            // The left menu is the window height minus (menu height + 65) pixels. With a window
            // 800 high and a menu height of 61 that is 800 - 126 = 674px. The resize handler from
            // WriteTabHandlers repeats the formula, and resize is triggered a few lines later.
            writer.Write(HttpUtility.HtmlEncode(LS.General.GetMenuHeight() + 65));
            writer.Write(@"') + 'px');

    ");
            // In the agent view the open-ticket tab's list item is moved just before the last tab
            // in #tickettabs. Otherwise it goes just after the last tab. Its div is shown in both
            // cases.
            if (agentView)
            {
                writer.Write(@"
        $('#tickettabs > li:last').before($('.opentickettab').parent().parent());
    ");
            }
            else
            {
                writer.Write(@"
        $('#tickettabs > li:last').after($('.opentickettab').parent().parent());
    ");
            }
            // Triggering resize at once runs the handler from WriteTabHandlers, so its height
            // rules also apply on first load. When jQuery reports Chrome, #tickstonewtab is
            // removed.
            writer.Write(@"
    $('.opentickettab').parent().parent().find('div').show();


    $(window).trigger('resize');

    if($.browser.chrome) $('#tickstonewtab').remove();

    ");
            if (agentView)
            {
                // Lets agents drag filter tabs. Only li.filtertab items move, and .nodrag elements
                // cannot start a drag. window.isActive is false while a drag is in progress and is
                // set back to true in stop right after the reorder post is sent, not when it
                // returns.
                writer.Write(@"
        $(""#tickettabs"").sortable({

            placeholder: 'ui-state-highlight',
            tolerance: 'pointer',
            items: ""li.filtertab"",
            cancel: "".nodrag"",
            forcePlaceholderSize:true,
            start: function(e, ui){
                ui.helper.height('15');
                ui.helper.width(parseInt($(ui.item).width()) + 10);
                ui.placeholder.height('15');
                window.isActive = false;
            },
            change: function(event, ui){
                if(ui.placeholder.index() == 0){
                        $(ui.placeholder).hide();
                }
            },
            stop: function(event, ui) {
                if($(ui.item).prev().attr('id') != undefined) {
                    $(ui.item).prev().attr('id').replace('tabid', '');
                }
                var order = '';
                $('#tickettabs li.filtertab').each(function() {
                    if (order != '') order += ',';
                    order += $(this).attr('data-fid');
                });
                $.post('");
                // On drop, the data-fid of every filter tab is read in its new order and joined
                // with commas. For example, three tabs dropped in the order fid 2, 0, 1 post order
                // "2,0,1" to changefiltersorder.
                writer.Write(pathPrefix);
                // An Error reply shows Emsg and leaves the tabs as dropped. Otherwise each tab is
                // renumbered by position: the example above becomes ids filtertab0 to filtertab2,
                // data-fid 0 to 2 and links with fid 0 to 2, so the client numbering matches the
                // saved order.
                writer.Write(@"helpdesk/HelpdeskActions2.aspx?action=changefiltersorder', { order: order }, function(data) {
                    data = JSON.parse(data);
                    if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');
                    else {
                        var teller = 0;
                        $('#tickettabs li.filtertab').each(function() {
                            $(this).find('.selecttab').attr('id', 'filtertab' + teller);
                            $(this).attr('data-fid', teller);
                            $(this).find('div a:first-child').attr('href', '");
                writer.Write(pathPrefix);
                // teller++ advances once per tab, so each link's fid equals the tab's new
                // position.
                writer.Write(@"helpdesk/Tickets.aspx?fid=' + (teller++));
                        });
                    }
                });
                window.isActive = true;
            }
        });
    ");
            }
            // Each action list item gets a title from its direct span's text. With more than 29
            // filters, meaning window.filtercount of 30 or more, the links inside
            // #selectcustomfilter are removed.
            writer.Write(@"

    $('#ticketactionslist li').each(function() {
        $(this).attr('title', $(this).find('> span').text());
    });
    $('#ticketoptions ul li').each(function() {
        $(this).attr('title', $(this).find('> span').text());
    });

    if(parseInt(window.filtercount) > 29) $('#selectcustomfilter ul a').remove();
});

");
        }

        /// <summary>
        /// Writes the handlers that close ticket tabs and filter tabs, and the window-resize rules
        /// that keep the menu, filter panel and content heights matched to the window.
        /// </summary>
        private void WriteTabHandlers(HtmlTextWriter writer, string pathPrefix)
        {
            // Closing the new-ticket tab asks for confirmation first. A link of '#' means a tab
            // that was never saved: it is closed on the server with id 0, then removed together
            // with its previous and next siblings. Any other link is followed instead.
            writer.Write(@"$(document).on('click', '#newtickettabclose', function (e) {
    e.preventDefault();
    var link = $(this).attr('href');
    var element = $(this);
    CustomConfirmdialog('Are you sure you want to close this tab without saving?', function (data) {
        if (data) {
            if (link == '#') {
                $.post('");
            writer.Write(pathPrefix);
            writer.Write(@"helpdesk/HelpdeskActions2.aspx?action=closetab', { ""id"": '0' }, function (dat) {
                    element.parent().next().remove();
                    element.parent().prev().remove();
                    element.parent().remove();
                });
            }
            else window.location = link;
        }
        else return false;
    });
});

$(document).on('click', '.closetab, .closefiltertab', function (e) {
    e.preventDefault();
    var element = $(this);
    if(webaccess || '");
            // "customheader" is JavaScript-string-encoded into the condition. The tab's
            // neighbouring siblings are removed only when webaccess is true or customheader is not
            // "1". The tab itself and the filter menu item with the same data-id are always
            // removed.
            writer.Write(HttpUtility.JavaScriptStringEncode(Request["customheader"]));
            writer.Write(@"' != '1')
    {
        element.parent().next().remove();
        element.parent().prev().remove();
    }
    $('.hdfiltermenuitem[data-id=""' + element.data('id') + '""]').remove();
    element.parent().remove();
    $(window).trigger('resize');
    $.post('");
            // The DOM is updated before the post is sent. The post sends type 1 for .closetab and
            // 2 for .closefiltertab, and the reply text is parsed into window.tabscount.
            writer.Write(pathPrefix);
            writer.Write(@"helpdesk/HelpdeskActions2.aspx?action=closetab&type=' + (element.hasClass('closetab') ? '1' : '2'), { ""id"": $(this).data('id') }, function (dat) {
        window.tabscount = parseInt(dat);
    });
});

$(window).resize(function() {
    $('#hdMenuLeft').css('height', $(window).height() - parseInt('");
            // Same formula as on load: window height minus (menu height + 65).
            writer.Write(LS.General.GetMenuHeight() + 65);
            writer.Write(@"') + 'px');
    $('#filtersdiv').css('height', $(window).height() - parseInt('");
            // The filter panel uses menu height + 64 and also subtracts the height of
            // #configtable. For example, a window of 800, a menu of 61 and a config table of 200
            // give 800 - 125 - 200 = 475px.
            writer.Write(LS.General.GetMenuHeight() + 64);
            // When the new-ticket form exists and is shorter than window height - 115, #hdcontent
            // is set to window height - 101; otherwise its height is auto. #ticketcont is
            // stretched to window height - 140 when it is shorter than window height - 115. For
            // example, with a window of 800, a container 500 high becomes 660px, and a taller one
            // has its inline height cleared.
            writer.Write(@"') - parseInt($('#configtable').height()) + 'px');

    if($('#newticketfrm').length != 0 && $('#newticketfrm').height() < ($(window).height() - 115)) $('#hdcontent').css('height', $(window).height() - 101 + 'px');
    else $('#hdcontent').css('height', 'auto');

    if($('#ticketcont').height() < ($(window).height() - 115)) $('#ticketcont').css('height', $(window).height() - 140 + 'px');
    else $('#ticketcont').css('height', '');
});

");
        }

        /// <summary>
        /// Writes the client-side builder for custom-field rows, the sort helper, and the
        /// initialisers for date, time, date-time and multi-select controls. The row-handling code
        /// written next calls these for rows added after load.
        /// </summary>
        private void WriteCustomFieldBuilder(HtmlTextWriter writer, string pathPrefix)
        {
            // The user's language is read once and written into the script four times, as the key
            // into the fields' name and label translation maps.
            object currentLanguage = LS.User.Current().Lang;
            // The language is HTML-encoded before it goes inside a double-quoted script string.
            string language = HttpUtility.HtmlEncode(currentLanguage);

            // encodeAttr turns null or undefined into '' and escapes & first, so the entities
            // added by the later replacements are not escaped a second time; a"b<c becomes
            // a&quot;b&lt;c. makeCustomField returns the markup of one row as a string: a label
            // cell, then a cell holding the control that matches field.Type.
            writer.Write(@"function encodeAttr(value) {
    return String(value == null ? '' : value).replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;').replace(/""/g, '&quot;').replace(/'/g, '&#39;');
}

function makeCustomField(field, editaction) {
    var required = field.Required ? 'req' : '';
    var requiredOnClosing = field.RequiredOnClosing ? 'requiredOnClosing' : '';
    var fieldName;

    if (field.NameTranslations[""");
            // The translated name is used when the entry for the user's language is truthy. A
            // missing or empty translation falls back to field.Name.
            writer.Write(language);
            writer.Write(@"""]) {
        fieldName = field.NameTranslations[""");
            writer.Write(language);
            writer.Write(@"""];
    } else {
        fieldName = field.Name;
    }

    var labelText;

    if (field.LabelTextTranslations[""");
            // Labels follow the same rule: the translation for the user's language if it is
            // truthy, otherwise field.LabelText.
            writer.Write(language);
            writer.Write(@"""]) {
        labelText = field.LabelTextTranslations[""");
            writer.Write(language);
            // Row attributes: data-fid holds TypeCustomFieldID and data-cfid holds
            // HDCustomFieldID. Controls get id c_<TypeCustomFieldID> and name c_<HDCustomFieldID>,
            // and editAction takes the field id from the part of the name after the underscore. A
            // checkbox is named cc_ and pairs with a hidden c_ input that holds 1 or 0, and its
            // label points at the cc_ id. The filledInLinked attribute carries the
            // CustomFieldValueID of the value named "filled in" in any letter case. The req and
            // requiredOnClosing classes mark required fields, and data-type holds the field type.
            writer.Write(@"""];
    } else {
        labelText = field.LabelText;
    }

    var row = '<tr data-fid=""' + field.TypeCustomFieldID + '"" data-cfid=""'+field.HDCustomFieldID+'""><td valign=""top""><label for=""' + (field.Type == customFieldTypes.Checkbox ? 'c' : '')  + 'c_' + field.TypeCustomFieldID + '"" ' + (field.Type == customFieldTypes.Checkbox ? "" class='checkboxLbl' "" : """")+' style=""white-space:nowrap; float: none;display:inline-block""> ' + fieldName + ' : <\/label><\/td><td style=""  white-space: nowrap;"">';
    row += '<div class=""displayspan"" style=""display: none;""><\/div>';

    var filledInLinked;
    $.each(field.Values, function () {
        if(this.Name.toLowerCase() == ""filled in"") filledInLinked = this.CustomFieldValueID;
    });
    switch (field.Type)
    {
        case customFieldTypes.Textbox:
        case customFieldTypes.Hyperlink:
            row += '<input class=""editfield stylish ' + required + ' ' + requiredOnClosing + '"" data-type=""' + field.Type + '"" id=""c_' + field.TypeCustomFieldID + '"" name=""c_' + field.HDCustomFieldID + '"" value=""' + encodeAttr(field.Data) + '"" filledInLinked=""'+filledInLinked+'""';
            row += 'style=""width: 252px;"" type=""text"" \/>';
            break;
        case customFieldTypes.Textarea:
            row += '<textarea class=""editfield stylish ' + required + ' ' + requiredOnClosing + '"" data-type=""1"" id=""c_' + field.TypeCustomFieldID + '"" name=""c_' + field.HDCustomFieldID + '"" filledInLinked=""'+filledInLinked+'"" ';
            row += 'style=""width: 230px; height:100px;"" >' + encodeAttr(field.Data) + '<\/textarea>';
            break;
        case customFieldTypes.Date:
            row += '<input data-type=""2"" class=""datepicker2 editfield stylish ' + required + ' ' + requiredOnClosing + '"" type=""text""  id=""c_' + field.TypeCustomFieldID + '"" name=""c_' + field.HDCustomFieldID + '"" value=""' + encodeAttr(field.Data) + '"" filledInLinked=""'+filledInLinked+'""';
            row += 'style=""width: 80px;"" \/>';
            break;
        case customFieldTypes.Checkbox:
            var onLinked = """";
            var offLinked = """";
            $.each(field.Values, function () {
                if(this.Name == ""1"") onLinked = this.CustomFieldValueID;
                if(this.Name == ""0"") offLinked = this.CustomFieldValueID;
            });
            row += '<input class=""editfield ' + required + ' ' + requiredOnClosing + '"" data-type=""3"" type=""checkbox"" name=""cc_' + field.HDCustomFieldID + '"" filledInLinked=""'+filledInLinked+'"" onLinked=""'+onLinked+'"" offLinked=""'+offLinked+'"" id=""cc_' + field.TypeCustomFieldID + '"" ' + (field.Data== '1' ? 'checked=""checked"" ' : ' ');
            row += ' \/><input type=""hidden"" name=""c_' + field.HDCustomFieldID + '"" id=""c_' + field.TypeCustomFieldID + '"" value=""' + encodeAttr(field.Data) + '""\/>';
            break;
        case customFieldTypes.Combobox:
            row += '<select class=""editfield selectp ' + required + ' ' + requiredOnClosing + '"" data-type=""4"" id=""c_' + field.TypeCustomFieldID + '"" name=""c_' + field.HDCustomFieldID + '"" filledInLinked=""'+filledInLinked+'"">';
            row += '<option value="""">' + htmlEncode('");
            // The first option, "None selected", has an empty value, so a field with no data shows
            // it. It is translated with JavaScript encoding because it lands in a single-quoted
            // string passed to htmlEncode. The remaining values are copied into an array, sorted
            // with SortValueByName when there are two or more, "filled in" is skipped, and the
            // option whose name equals field.Data ignoring case is selected.
            writer.Write(Translate("None selected", LS.Tr.TranslationEncoding.JavaScript));
            writer.Write(@"') + '...<\/option>';

            var values = new Array();
            $.each(field.Values, function () {          //omzetten naar array om sortorder om te sorteren
                values.push(this);
            });
            if(values.length > 1) values.sort(SortValueByName);

            $.each(values,function () {
                if(this.Name.toLowerCase() != 'filled in'){
                    row += '<option data-color=""' + this.Color1 + '"" data-color2=""' + this.Color2 + '"" data-fid=""' + field.HDCustomFieldID + '"" value=""' + encodeAttr(this.Name) + '"" data-fvid=""' + this.CustomFieldValueID + '"" ' + (this.Name.toLowerCase() == field.Data.toLowerCase() ? 'selected=""selected""' : '') + '>' + encodeAttr(this.Name) + '<\/option>';
                }
            });
            row += '<\/select>';
            break;
        case customFieldTypes.ColorCombobox:
            row += '<select class=""editfield selectp ' + required + ' ' + requiredOnClosing + '"" data-type=""10"" id=""c_' + field.TypeCustomFieldID + '"" name=""c_' + field.HDCustomFieldID + '"" filledInLinked=""'+filledInLinked+'""';
            row += '>';
            row += '<option value="""" style=""background-image: url(");
            // In the colour combobox the empty option uses images/blank.png as its swatch.
            writer.Write(pathPrefix);
            writer.Write(@"images/blank.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;"">' + htmlEncode('");
            writer.Write(Translate("None selected", LS.Tr.TranslationEncoding.JavaScript));
            writer.Write(@"') + '...<\/option>';

            var values = new Array();
            $.each(field.Values, function () {          //omzetten naar array om sortorder om te sorteren
                values.push(this);
            });
            if(values.length > 1) values.sort(SortValueByName);

            $.each(values,function () {
                if(this.Name.toLowerCase() != 'filled in'){
                    row += '<option style=""background-image: url(");
            // Each colour option's swatch image is named after Color2 without its '#': Color2
            // "#3366cc" loads images/dynamic/3366cc.png. Sorting, skipping "filled in" and
            // selection work as in the plain combobox, with Color1 and Color2 also kept in data
            // attributes.
            writer.Write(pathPrefix);
            // Radio buttons keep the order of field.Values (no sort) and share the name
            // c_<HDCustomFieldID>. Currency fields show window.currency after the box. A
            // multi-select is a table in which a cell gets the class checked when its lower-cased
            // name is among the comma-split Data; Data "Red,blue" marks Red and Blue. Its hidden
            // c_ input holds the comma list that setMultiSelect keeps current. A non-empty
            // labelText adds an info icon whose rel carries the text.
            writer.Write(@"images/dynamic/' + this.Color2.replace(""#"","""") + '.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;"" data-color=""'+ this.Color1 + '"" data-color2=""' + this.Color2 + '"" data-fid=""' + field.HDCustomFieldID + '"" value=""' + encodeAttr(this.Name) + '"" data-fvid=""' + this.CustomFieldValueID + '"" ' + (this.Name.toLowerCase() == field.Data.toLowerCase() ? 'selected=""selected""' : '') + '>' + encodeAttr(this.Name) + '<\/option>';
                }
            });
            row += '<\/select>';
            break;
        case customFieldTypes.Radiobuttons:
            row += ""<div style='display: inline-block;vertical-align: top;margin-right: 1px;'>"";
            $.each(field.Values,function () {
                if(this.Name.toLowerCase() != 'filled in'){
                    row += '<div style=""margin-bottom: 3px;""><label style=""float:none; margin-top: 3px; display:inline-block; width:100%; max-width:252px;overflow:hidden; text-overflow:ellipsis;"">';
                    row += '<input data-fid=""' + field.HDCustomFieldID + '"" style=""vertical-align: sub;"" class=""radio editfield ' + required + ' ' + requiredOnClosing + '"" data-type=""5"" type=""radio"" name=""c_' + field.HDCustomFieldID + '"" value=""' + encodeAttr(this.Name) + '"" filledInLinked=""'+filledInLinked+'"" data-fvid=""' + this.CustomFieldValueID + '"" ' + (field.Data.toLowerCase() == this.Name.toLowerCase() ? 'checked=""checked""' : '') + '\/>' + encodeAttr(this.Name) + '<\/label>';
                    row += ""<\/div>"";
                }
            });
            row += ""</div>"";
            break;
        case customFieldTypes.Currency:
            row += '<input data-type=""7"" pattern=""[0-9]*"" class=""numeric editfield stylish ' + required + ' ' + requiredOnClosing + '"" type=""text"" id=""c_' + field.TypeCustomFieldID + '"" name=""c_' + field.HDCustomFieldID + '"" filledInLinked=""'+filledInLinked+'"" value=""' + encodeAttr(field.Data) + '"" ';
            row += ' style=""width: 237px;"" /><span style=""line-height:21px; display: inline-block; margin: 0 4px"">' + window.currency + '</span>';
            break;
        case customFieldTypes.Numeric:
            row += '<input class=""editfield stylish numeric ' + required + ' ' + requiredOnClosing + '"" data-type=""8"" pattern=""[0-9]*"" type=""text""  id=""c_' + field.TypeCustomFieldID + '"" name=""c_' + field.HDCustomFieldID + '"" value=""' + encodeAttr(field.Data) + '"" filledInLinked=""'+filledInLinked+'""';
            row += 'style=""width: 252px;"" \/>';
            break;
        case customFieldTypes.Time:
            row += '<input data-type=""9"" class=""timepicker editfield stylish ' + required + ' ' + requiredOnClosing + '"" type=""text""  id=""c_' + field.TypeCustomFieldID + '"" name=""c_' + field.HDCustomFieldID + '"" value=""' + encodeAttr(field.Data) + '"" filledInLinked=""'+filledInLinked+'""';
            row += 'style=""width: 80px;""\/>';
            break;
        case customFieldTypes.DateTime:
            row += '<input data-type=""11"" class=""datetimepicker editfield stylish ' + required + ' ' + requiredOnClosing + '"" type=""text""  id=""c_' + field.TypeCustomFieldID + '"" name=""c_' + field.HDCustomFieldID + '"" value=""' + encodeAttr(field.Data) + '"" filledInLinked=""'+filledInLinked+'""';
            row += 'style=""width: 252px;""\/>';
            break;
        case customFieldTypes.MultiSelect:
            row += '<table class=""multiselect"" data-type=""12"" data-id=""c_' + field.TypeCustomFieldID + '"" filledInLinked=""'+filledInLinked+'"">';
            var values = new Array();
            $.each(field.Values, function () {          //omzetten naar array om sortorder om te sorteren
                values.push(this);
            });
            if(values.length > 1) values.sort(SortValueByName);
            var enteredValues = field.Data.split("","");
            enteredValues = enteredValues.map(function(elem) { return elem.toLowerCase(); });
            $.each(values,function () {
                if(this.Name.toLowerCase() != 'filled in'){
                    row += '<tr><td style=""max-width:245px;overflow:hidden; text-overflow:ellipsis;"" class='+($.inArray(this.Name.toLowerCase(), enteredValues) != -1 ? 'checked' : '')+' value=""' + encodeAttr(this.Name) + '"" data-fvid=""' + this.CustomFieldValueID + '"" >' + encodeAttr(this.Name) + '<\/td><\/tr>';
                }
            });
            row += '<\/table>';
            row += ""<input data-type='12' class='editfield stylish "" + required + "" "" + requiredOnClosing + ""' type='hidden'  id='c_"" + field.TypeCustomFieldID + ""' name='c_"" + field.HDCustomFieldID + ""' value='"" + encodeAttr(field.Data) + ""'  filledInLinked='"" + filledInLinked + ""'>"";;
            break;
    }
    if(labelText != '') {
        row += ""<img align='absbottom' class='infoImageBalloon' style='cursor: help;margin-left: 5px;width: 14px;height: 14px;margin-top:2px;vertical-align:top;' src='");
            // The info icon uses the same path prefix as every other image the script loads.
            writer.Write(pathPrefix);
            // SortValueByName compares the lower-cased value, or Name when value is undefined, so
            // the order ignores case; it returns -1, 1 or 0. setDatePickers applies the user's
            // date format and window.firstDayOfWeek to every .datepicker2 element on the page,
            // including elements it has already set up.
            writer.Write(@"images/unknown16.png' width='12' height='12' rel=\""1"" + labelText  + ""\""/>"";
    }
    row += '<\/td>';
    return row;
}

function SortValueByName(a, b) {
    var aName = (a.value === undefined ? a.Name : a.value).toLowerCase();
    var bName = (b.value === undefined ? b.Name : b.value).toLowerCase();
    return ((aName < bName) ? -1 : ((aName > bName) ? 1 : 0));
}

function setDatePickers() {
    $("".datepicker2"").datepicker({
        dateFormat: '");
            // The user's date pattern for the jQuery UI datepicker.
            writer.Write(LS.User.Current().JDateFormat);
            writer.Write(@"',
        firstDay: window.firstDayOfWeek
    });
}

function setTimePickers() {
    $("".timepicker"").LSTimePicker();
}

function setDateTimePickers() {
    var hour = new moment().hour();
    var minutes = new moment().minutes();
    $("".datetimepicker"").datetimepicker({
        dateFormat: '");
            // setDateTimePickers uses the same date pattern, HTML-encoded, with a 24-hour HH:mm
            // time. Its default hour and minute are taken from the clock when it is called.
            writer.Write(HttpUtility.HtmlEncode(LS.User.Current().JDateFormat));
            // setMultiSelect removes its delegated click handler before adding it again, so
            // calling it after each new row still leaves only one handler. A click toggles the
            // cell's checked class and collects the text of every checked cell in the same table
            // (parents().eq(2) is tr, tbody, table). It writes them comma-joined into the input
            // whose id is the table's data-id and triggers change so editAction runs. Clicking A,
            // then C, gives "A,C".
            writer.Write(@"',
        timeFormat: 'HH:mm',
        firstDay: window.firstDayOfWeek,
        hour: hour,
        minute: minutes
    });
}

function setMultiSelect() {
    $(document).off(""click"", "".multiselect td"");
    $(document).on(""click"", "".multiselect td"", function (event) {
        var parent = $(this).parents().eq(2);
        var selected = new Array();
        if (!$(this).hasClass(""checked"")) {
            $(this).addClass(""checked"");
        }
        else {
            $(this).removeClass(""checked"");
        }
        $.each(parent.find(""td.checked""),function () {
            selected.push($(this).text());
        });
        var hidden = $(""#"" + parent.data(""id""));
        hidden.val(selected.join("",""));
        hidden.trigger('change');
    });
}

    /* customfield methods for newticket & ticket */

");
        }

        /// <summary>
        /// Writes the custom-field logic for the ticket form: it loads the fields of a ticket type,
        /// replays values the user entered, shows and removes linked child fields as values change,
        /// and checks that fields are filled in and well formed.
        /// </summary>
        private void WriteCustomFieldHandling(HtmlTextWriter writer, string pathPrefix)
        {
            // setCustomFields stores the type in the global tickettype, asks getcustfields for the
            // rows of that ticket and type, then drops every custom-field row, separator,
            // independent row and #editTicketScript. It adds the returned HTML to #newtickettable.
            // SetFieldValues then writes the values kept in alteredCustomfields into the new rows,
            // so switching type keeps what the user entered in fields both types share.
            // mergeIndependantFields folds independent rows into matching regular rows.
            writer.Write(@"function setCustomFields(ticketid, callback, type)   {
    tickettype = type;                      //tickettype is globaal gedefineerd om bij te houden van welk type de velden getoond moeten worden

    $.post('");
            // The query carries the ticket and type ids, e.g. ticketid=0&typeid=3 for a new ticket
            // of type 3, and the reply is read as HTML. The rows are inserted before
            // SetFieldValues runs, so the stored values have elements to land in.
            writer.Write(pathPrefix);
            // SetFieldValues looks up each key of alteredCustomfields by the name c_<id> or
            // cc_<id>. A stored true or false checks or clears a checkbox and sets its hidden
            // input to 1 or 0; any other stored value makes the box indeterminate. A combobox
            // loses the widget element that follows it, takes the value and gets LSSlimSelect
            // rebuilt. For radios, the input whose value matches is checked. A multi-select
            // re-marks the matching cells, rewrites the comma list and triggers change. Every
            // field found then goes through editAction, so the linked children of the restored
            // value appear again.
            writer.Write(@"helpdesk/HelpdeskActions.aspx?action=getcustfields&typeSwap=true&ticketid='+ticketid+'&typeid='+type, function(html){
        $("".customfield"").remove();
        $("".fieldSeparator"").remove();
        $("".independantCustomField"").remove();
        $(""#editTicketScript"").remove();
        $(""#subjecttd"").css(""width"", $('#newtickettable tbody tr:first-child td:first-child').css(""width""));
        if($("".fieldSeparator"").length != 0){
            $("".fieldSeparator"").before(html);
        }else{
            $(""#newtickettable"").append(html);
        }

        SetFieldValues();
        mergeIndependantFields();
    },'html');

}

function SetFieldValues() {
    $.each(alteredCustomfields, function (key, value) {
        var field = $("".editfield:not(div)[name='c_""+key+""'],.editfield:not(div)[name='cc_""+key+""']"");
        if(field.length != 0){
            var type = field.data(""type"");
            if(type == customFieldTypes.Checkbox) {                  //checkbox (element wordt niet gevonden omdat name begint met cc_ ipv c_)
                if(value === true || value === false){
                    field.prop(""indeterminate"",false);
                    field.prop(""checked"",value);
                    field.parent().find(""[name='c_""+key+""']"").val(value ? 1 : 0);
                }else {
                    field.prop(""indeterminate"",true);
                }
            }else if(type == customFieldTypes.Combobox || type == customFieldTypes.ColorCombobox) {
                $(field).next().remove();
                $(field).val(value);
                $(field).LSSlimSelect(false, 'width: 252px;');
            }else if(type == customFieldTypes.Radiobuttons) {
                field = field.filter(""input[value='""+value+""']"");
                field.prop(""checked"",true);
            }else if(type == customFieldTypes.MultiSelect) {
                field.parent().find("".multiselect td"").removeClass(""checked"");
                $.each(value, function() {
                    var dit = this;
                    field.parent().find("".multiselect td"").filter(function() { return $(this).text() == dit; }).addClass(""checked"");
                });
                var selected = new Array();
                $.each(field.parent().find("".multiselect td.checked""),function () {
                    selected.push($(this).html());
                });
                field.val(selected.join("",""));
                field.trigger('change');
            }else {
                field.val(value);
            }

            if(field.length != 0){          //nog eens checken voor radiobuttons
                editAction(field);
            }
        }
    });
}

function mergeIndependantFields() {
    $.each($("".independantCustomField""), function () {
        var dit = $(this);
        var visible = true;

        $("".editfield:not(div)"").each(function () {
            var parent = $(this).parents().eq(1);
            if(dit.data('cfid') == parent.data(""cfid"") && dit[0] !== parent[0]) {
                var type = $(this).data(""type"");
                if(type == customFieldTypes.Combobox || type == customFieldTypes.ColorCombobox) {
                    $(this).selectpicker('val', dit.find("".editfield:not(div)"").eq(0).val());
                }else {
                    $(this).val(dit.find("".editfield:not(div)"").eq(0).val());
                }
                visible = false;
            }
        });

        if(!visible) {
            dit.remove();
        }

    });
}

$(document).on('click', "".deleteCustomField"", function () {
    var row = $(this).parents("".independantCustomField"");
    var id = row.data(""cfid"");
    var deleted = $(""#deletedCustomFields"").val();
    if ($(""#deletedCustomFields"").val() != '') deleted += '|';
    deleted += id;
    $(""#deletedCustomFields"").val(deleted);
    row.remove();
});

var alteredCustomfields = new Object();
var closing = false;
$(document).on('change', '#newtickettable .editfield:not(div)', function () {
    editAction($(this));
});

function editAction(element) {
    if(element.length != 0){
        var fieldid = element.attr(""name"").split(""_"")[1];
        var ticketid = $('#newtickettable').attr('data-tick') == undefined ? 0 : $('#newtickettable').attr('data-tick');
        var tickettype = $(""#ttype"").val();
        var linkedValues = new Array();
        var value = """";

        //get linked values
        switch(element.data('type')) {
            case customFieldTypes.Combobox:
            case customFieldTypes.ColorCombobox:
                alteredCustomfields[fieldid] = element.val();
                value = element.val();
                if (element.find('option:selected').attr('data-fvid') != undefined) {
                    if(element.attr('filledInLinked') != undefined) linkedValues.push(element.attr('filledInLinked'));
                    linkedValues.push(element.find('option:selected').attr('data-fvid'));
                }
                break;
            case customFieldTypes.MultiSelect:
                alteredCustomfields[fieldid] = element.val().split(',');
                value = element.val();
                $.each(element.parent().find("".multiselect td.checked""), function () {
                    if ($(this).attr('data-fvid') != undefined) {
                        if(element.attr('filledInLinked') != undefined) linkedValues.push(element.attr('filledInLinked'));
                        linkedValues.push($(this).attr('data-fvid'));
                    }
                });
                break;
            case customFieldTypes.Checkbox:
                alteredCustomfields[fieldid] = element.prop(""indeterminate"") ? """" : element.is("":checked"");
                value = element.prop(""indeterminate"") ? """" : (element.is("":checked"") ? ""1"" : ""0"");
                if(!element.prop(""indeterminate"") && element.attr('filledInLinked') != undefined && element.attr('filledInLinked') != """") {
                    linkedValues.push(element.attr('filledInLinked'));
                }
                if(element.is("":checked"")) {
                    if(element.attr('onLinked') != undefined && element.attr('onLinked') != """") {
                        linkedValues.push(element.attr('onLinked'));
                    }
                }else {
                    if(element.attr('offLinked') != undefined && element.attr('offLinked') != """") {
                        linkedValues.push(element.attr('offLinked'));
                    }
                }
                break;
            case customFieldTypes.Radiobuttons:
                var selected = element.filter("":checked"");
                if(selected.length != 0){
                    alteredCustomfields[fieldid] = selected.val();
                    value = selected.val();
                    if(selected.attr('filledInLinked') != undefined && selected.attr('filledInLinked') != """") {
                        linkedValues.push(selected.attr('filledInLinked'));
                    }
                    if (selected.attr('data-fvid') != undefined && selected.attr('data-fvid') != """" ) {
                        linkedValues.push(selected.attr('data-fvid'));
                    }
                }
                break;
            default:
                alteredCustomfields[fieldid] = element.val();
                value = element.val();
                if(element.val() != """"){
                    if(element.attr('filledInLinked') != undefined && element.attr('filledInLinked') != """") {
                        linkedValues.push(element.attr('filledInLinked'));
                    }
                }
                break;
        }
        var field = searchCustomField(customFieldCollection[tickettype].CustomFields, fieldid);
        if(field != undefined){
            RemoveCustomFieldsChained(fieldid, field, value);
            $(""#subjecttd"").css(""width"", $('#newtickettable tbody tr:first-child td:first-child').css(""width""));

            $.each(linkedValues, function (){
                var linkedFields = field.Values[this] === undefined ? new Array() : field.Values[this].LinkedFields;         //customFieldCollection is gedefinieerd in helpdeskactions savefrm

                var sortedFields = new Array();
                $.each(linkedFields, function () {
                    sortedFields.push(this);
                });
                sortedFields.sort(function(a, b) {return a.OrderIndex - b.OrderIndex});

                $.each(sortedFields, function () {
                    var linkedField = this;
                    var exists = $(""tr.customfield .editfield:not(div)"").filter(function() {                       //Is het veld al aanwezig in de form: ja -> laten staan , nee -> toevoegen
                        if ($(this).attr(""name"") != undefined && $(this).attr('name') != '') {
                            if($(this).attr(""name"").split('_')[1] == linkedField.HDCustomFieldID) {
                                return true;
                            }
                        }
                        return false;
                    }).length != 0;

                    if(!exists && (this.AgentsOnly == false || this.AgentsOnly == (""");
            // mergeIndependantFields copies the value of each independent row into a regular field
            // with the same cfid, then removes that independent row. A deleteCustomField click
            // appends the row's cfid to #deletedCustomFields with "|" between ids, "" becoming
            // "5", then "5|9", before removing the row. editAction records each change under the
            // field id in alteredCustomfields and gathers the value ids whose linked fields should
            // show. It finds the field definition in customFieldCollection by ticket type, then
            // removes child rows that are no longer linked. IsAgent() is printed here, and its
            // text is compared with "True".
            writer.Write(LS.User.Current().IsAgent());
            // With a .NET bool, IsAgent() prints "True" or "False", so the condition reduces to
            // AgentsOnly == true for agents and AgentsOnly == false for everyone else: a linked
            // field marked AgentsOnly is added only for agents. A linked field is also added only
            // when no row in the form already has its name. Linked fields of one value are added
            // in OrderIndex order.
            writer.Write(@""" === ""True""))){
                            var newrow = $(makeCustomField(linkedField, element.hasClass('selectpdropup')));
                            newrow.addClass('customfield');
                            var marginforparent = element.closest('td').prev().find('> label:first-child img').length <= 0 ? 0 : parseInt(element.closest('td').prev().find('img:first-child').css('margin-left')) + 20;
                            newrow.find('td:first-child > label:first-child').prepend('<img style=""margin-left: ' + marginforparent + 'px; margin-right: 5px;vertical-align: top;"" alt="""" src=""");
            // Indentation for nesting: when the parent's label has no arrow image, the new row's
            // arrow gets margin 0; otherwise it gets the parent arrow's margin plus 20. Levels
            // therefore step by 20px: 0 for a child of a top-level field, 20 for a grandchild, 40
            // below that.
            writer.Write(pathPrefix);
            // A child row gets the class c_<parent id>. The first child goes right after the
            // parent row; later ones go after the last existing child, so siblings keep OrderIndex
            // order. Values stored in alteredCustomfields are restored as in SetFieldValues, then
            // editAction runs on the child so its own children cascade. The matching picker
            // initialiser runs for the child's type. For an existing ticket (ticketid not 0)
            // editAction runs again on the new row. When closing is set, every change also re-runs
            // the required and validity checks.
            writer.Write(@"images/ar3.gif""  width=""16"" height=""16""/>');

                            newrow.addClass(""c_""+fieldid);

                            if($(""#newtickettable tr.customfield.c_""+fieldid).length == 0){
                                $(""#newtickettable tr.customfield[data-cfid='"" + fieldid + ""']"").after(newrow);
                            }else{
                                $(""#newtickettable tr.customfield.c_""+fieldid).last().after(newrow);
                            }

                            $(""#subjecttd"").css(""width"", $('#newtickettable tbody tr:first-child td:first-child').css(""width""));

                            var field = $("".editfield:not(div)[name='c_""+linkedField.HDCustomFieldID+""'],.editfield:not(div)[name='cc_""+linkedField.HDCustomFieldID +""']"");
                            if(field.length != 0){
                                var type = field.data(""type"");
                                if(type == customFieldTypes.Checkbox) {                  //checkbox (element wordt niet gevonden omdat name begint met cc_ ipv c_)
                                    if(alteredCustomfields[linkedField.HDCustomFieldID ] === true || alteredCustomfields[linkedField.HDCustomFieldID] === false){
                                        field.prop(""indeterminate"",false);
                                        field.prop(""checked"",alteredCustomfields[linkedField.HDCustomFieldID]);
                                        field.parent().find(""[name='c_""+linkedField.HDCustomFieldID+""']"").val(alteredCustomfields[linkedField.HDCustomFieldID] ? 1 : 0);
                                    }else {
                                        field.prop(""indeterminate"",true);
                                    }
                                }else if(type == customFieldTypes.Combobox || type == customFieldTypes.ColorCombobox) {
                                    $(field).val(alteredCustomfields[linkedField.HDCustomFieldID]);
                                    $(field).next().remove();
                                    $(field).LSSlimSelect(false, 'width: 252px;');
                                }else if(type == customFieldTypes.Radiobuttons) {
                                    field = field.filter(""input[value='""+alteredCustomfields[linkedField.HDCustomFieldID]+""']"");
                                    field.prop(""checked"",true);
                                }else if(type == customFieldTypes.MultiSelect) {
                                    if(alteredCustomfields[linkedField.HDCustomFieldID] != undefined && alteredCustomfields[linkedField.HDCustomFieldID] != """") {
                                        var selectedValues = alteredCustomfields[linkedField.HDCustomFieldID];
                                        $.each(selectedValues, function () {
                                            var dit = this;
                                            field.parent().find("".multiselect td"").filter(function() { return $(this).text() == dit; }).addClass(""checked"");
                                        });
                                        field.val(alteredCustomfields[linkedField.HDCustomFieldID].join(','));
                                        field.trigger('change');
                                    }
                                }else {
                                    field.val(alteredCustomfields[linkedField.HDCustomFieldID]);
                                }

                                if(field.length != 0){          //nog eens checken voor radiobuttons
                                    editAction(field);
                                }
                            }

                            if (linkedField.Type == customFieldTypes.Date) setDatePickers();
                            else if (linkedField.Type == customFieldTypes.Time) setTimePickers();
                            else if (linkedField.Type == customFieldTypes.DateTime) setDateTimePickers();
                            else if (linkedField.Type == customFieldTypes.MultiSelect) setMultiSelect();
                            else if (linkedField.Type == customFieldTypes.Numeric || linkedField.Type == customFieldTypes.Currency) $("".numeric"").numeric();

                            if(ticketid != 0){
                                if(linkedField.Type != customFieldTypes.Radiobuttons) {
                                    editAction(newrow.find('.editfield'));
                                }else{
                                    editAction(newrow.find('.editfield:checked'));
                                }
                            }
                            newrow.find('input:checkbox.editfield').each(function() {
                                if($(this).parent().find(""[name='c_""+fieldid+""']"").val() == '' || $(this).parent().find(""[name='c_""+fieldid+""']"").val() == undefined) $(this).prop(""indeterminate"", true);
                            });
                    }
                });

                mergeIndependantFields();

                $(window).trigger('resize');
                declareCustomFields();
            });
        }

        if(closing) {
            checkRequiredFields();
            checkRequiredOnClosingFields();
            checkValidity();
        }
    }
}

function RemoveCustomFieldsChained(fieldid, field, value) {
    $.each($("".c_""+fieldid), function() {
        var child = $(this).find("".editfield"");
        var childid = child.attr(""name"").split('_')[1];
        var exists = false;

        if(field != undefined) {
            if(value != """" && value != null && value != undefined) {
                $.each(field.Values,function () {
                    if(this.Name == value || this.Name.toLowerCase() == ""filled in"") {
                        $.each(this.LinkedFields, function () {
                            if(childid == this.HDCustomFieldID) {
                                exists = true;
                            }
                        });
                    }

                });
            }
        }

        if(!exists){
            $(this).each(function () {
                RemoveCustomFieldsChained(childid);
            });
            $(this).remove();
        }
    });
}

function searchCustomField(customFields, fieldid) {
    var field;
    $.each(customFields, function () {
        if(this.HDCustomFieldID == fieldid) {
            field = this;
            return;
        }
        $.each(this.Values, function() {
            var result = searchCustomField(this.LinkedFields, fieldid);
            if(result != undefined) {
                field = result;
                return;
            }
        });
    });
    return field;
}

function checkRequiredFields() {
    var valid = true;
    $.each($("".req""), function () {
        if(!isFilledIn($(this))) valid = false;
    });
    return valid;
}

function checkRequiredOnClosingFields() {
    var valid = true;
    $.each($("".requiredOnClosing""), function () {
        if(!isFilledIn($(this))) valid = false;
    });
    return valid;
}

function isFilledIn(field){
    var valid = true;
    var errorImg = $(""<img src='");
            // RemoveCustomFieldsChained keeps a c_<fieldid> child row only when the current value,
            // or the value named "filled in", lists that child among its LinkedFields. It removes
            // any other child after first recursing with only the child's id; with no field given,
            // every descendant row of that child is removed. An empty, null or undefined value
            // removes every child. searchCustomField walks the definitions depth-first through
            // each value's LinkedFields. checkRequiredFields and checkRequiredOnClosingFields run
            // isFilledIn on every .req or .requiredOnClosing element and return false if any one
            // fails.
            writer.Write(pathPrefix);
            // isFilledIn marks a non-radio field as missing when it is an unchecked checkbox or
            // its trimmed value is empty or undefined, and it skips div elements. A missing
            // field's row turns tomato, its input (or, for a select, the widget button after it)
            // gets a red inset shadow, and an error icon with a tooltip is added; a filled field
            // is reset to the normal shadow and black text. A radio counts as filled when any
            // radio with the same name is checked. Old error icons are removed before a new one is
            // added, so repeated checks show a single icon per row.
            writer.Write(@"images/everror.png' title='Required' class='errorTooltip' style='vertical-align: top;width: 16px;height: 16px;margin-left:5px;'/>"");

    if (!field.is(""input[type='radio']"")) {
        if (((field.is("":checkbox"") && !field.is("":checked"")) || ($.trim(field.val()) == """" || field.val() == undefined)) && !field.is(""div"")) {                                //Een paar extra checks voor selectbox plugin

            field.parents(""tr"").first().css(""color"", ""tomato"");
            field.parents(""tr"").first().find("".errorTooltip"").remove();
            if (field.is(""select"")) {
                field.next().find(""button"").css(""box-shadow"",""inset 0px 0px 5px rgb(255, 99, 99)"");
            } else if(!field.is("":checkbox"")) {
                field.css(""box-shadow"",""inset 0px 0px 5px rgb(255, 99, 99)"");
            }

            field.parents(""td"").first().append(errorImg);

            $("".errorTooltip"").tooltip({
                tooltipClass: ""errTooltip"",
                position: {
                    at: ""center top+50"",
                    my: ""center bottom""
                }
            });
            valid = false;
        }  else if(!field.is(""div"")){
            if (field.is(""select"")) {
                field.next().find(""button"").css(""box-shadow"",""1px 1px 2px rgb(175, 175, 175)"");
            } else {
                field.css(""box-shadow"",""1px 1px 2px rgb(175, 175, 175)"");
            }
            field.parents(""tr"").first().find("".errorTooltip"").remove();
            field.parents(""tr"").first().css(""color"", ""black"");
        }
    }
    else {
        if ($(""input[name='""+$(field).attr(""name"")+""']:checked"").val() == """" || $(""input[name='""+$(field).attr(""name"")+""']:checked"").val() == undefined) {
            field.parents(""tr"").first().find("".errorTooltip"").remove();
            field.parents(""tr"").first().css(""color"", ""tomato"");
            field.parents(""td"").first().find(""label"").css(""color"", ""tomato"");
            field.parents(""td"").first().append(errorImg);
            $("".errorTooltip"").tooltip({
                tooltipClass: ""errTooltip"",
                position: {
                    at: ""center top+50"",
                    my: ""center bottom""
                }
            });
            valid = false;
        }else {
                field.parents(""tr"").first().find("".errorTooltip"").remove();
                field.parents(""tr"").first().css(""color"", ""black"");
                field.parents(""td"").first().find(""label"").css(""color"", ""black"");
        }
    }
    return valid;
}

function checkValidity(){
    var valid = true;
    $.each($("".editfield""), function () {
        if(!isValid($(this))) valid = false;
    });
    return valid;
}

function isValid(field){
    var valid = true;
    var value = field.val();
    if(value != """"){
        switch(field.data(""type"")){
            case customFieldTypes.Date:
                var date = new moment(value, """);
            // checkValidity runs isValid on every .editfield and returns false if any one fails.
            // isValid passes empty values. Otherwise it parses Date, DateTime and Time values with
            // moment in strict mode (third argument true) against the user's pattern, so
            // "31-02-2020" or text with extra characters is invalid. Numeric and Currency values
            // must satisfy $.isNumeric. Only text inputs get the invalid styling; other controls
            // return the result unmarked.
            writer.Write(HttpUtility.HtmlEncode(LS.User.Current().GetJMoment(LS.Enums.DateTimeFormats.Date)));
            writer.Write(@""", true);
                if(!date.isValid()) valid = false;
                break;
            case customFieldTypes.DateTime:
                var date = new moment(value, """);
            // Date-time values are checked against the user's combined date-and-time moment
            // pattern.
            writer.Write(HttpUtility.HtmlEncode(LS.User.Current().GetJMoment(LS.Enums.DateTimeFormats.DateTime)));
            writer.Write(@""", true);
                if(!date.isValid()) valid = false;
                break;
            case customFieldTypes.Time:
                var date = new moment(value, """);
            // Time values are checked against the user's time-only moment pattern.
            writer.Write(HttpUtility.HtmlEncode(LS.User.Current().GetJMoment(LS.Enums.DateTimeFormats.Time)));
            writer.Write(@""", true);
                if(!date.isValid()) valid = false;
                break;
            case customFieldTypes.Numeric:
            case customFieldTypes.Currency:
                if(!$.isNumeric(value)) valid = false;
                break;
        }

        if(field.is(""input[type='text']"")){
            if(!valid) {
                setInvalid(field)
            }else{
                resetInvalid(field)
            }
        }
    }


    return valid;
}

function setInvalid(field){
    var errorImg = $(""<img src='");
            // setInvalid marks a field the way isFilledIn marks a missing one: tomato row, red
            // inset shadow and a single error icon. The tooltip says "Invalid value" instead of
            // "Required".
            writer.Write(pathPrefix);
            // resetInvalid undoes setInvalid. declareCustomFields joins the data-cfid of every
            // tr.customfield and every tr.independantCustomField with "|" into #customfields and
            // #customfieldsIndependant, e.g. rows 4, 7 and 9 give "4|7|9", so these hidden inputs
            // always list the rows currently shown. titlealign is defined with an empty body.
            writer.Write(@"images/everror.png' title='Invalid value' class='errorTooltip' style='vertical-align: top;width: 16px;height: 16px;margin-left:5px;'/>"");
    field.parents(""tr"").first().css(""color"", ""tomato"");
    field.parents(""tr"").first().find("".errorTooltip"").remove();
    field.css(""box-shadow"",""inset 0px 0px 5px rgb(255, 99, 99)"");
    field.parents(""td"").first().append(errorImg);

    $("".errorTooltip"").tooltip({
        tooltipClass: ""errTooltip"",
        position: {
            at: ""center top+50"",
            my: ""center bottom""
        }
    });
}

function resetInvalid(field){
    field.css(""box-shadow"",""1px 1px 2px rgb(175, 175, 175)"");
    field.parents(""tr"").first().find("".errorTooltip"").remove();
    field.parents(""tr"").first().css(""color"", ""black"");
}

function declareCustomFields() {
    var custs = '';
    var custsIndependant = '';
    $('tr.customfield').each(function () {
            if (custs != '') custs += '|';
            custs += $(this).data('cfid');
    });
    $('tr.independantCustomField ').each(function () {
        if (custsIndependant != '') custsIndependant += '|';
        custsIndependant += $(this).data('cfid');
    });

    $('#customfields').val(custs);
    $('#customfieldsIndependant').val(custsIndependant);
}

function titlealign() {}

");
        }

        /// <summary>
        /// Writes hover handlers for the arrow submenus of the ticket action bar. Each menu has a
        /// mouseover flag. Entering a menu sets its flag, clears the flags of a fixed list of other
        /// menus, hides their submenus, and shows its own submenu to the right of the item. Each
        /// menu's list of other menus is different.
        /// </summary>
        private void WriteArrowMenus(HtmlTextWriter writer)
        {
            // The submenu's left offset is the item's outer width plus its left margin, e.g. 120 +
            // 5 = 125px. Leaving the item or its submenu clears the flag and starts a 500ms timer
            // that hides the submenu only if the flag is still false, so moving from item to
            // submenu within that time keeps it open. All the timers share window.slatimeout but
            // are never cleared; the flag check alone decides.
            writer.Write(@"/* start arrow menu */

$(document).on('mouseover', '#addsubscriber', function(ev) {
    ev.stopPropagation();
    addfollowupmouseover = false;
    closeticketsmouseover = false;
    changeteamsmouseover = false;
    addsubscribermouseover = true;
    adjustslasmouseover = false;
    clientactionsmenumouseover = false;
    ticketchangesmouseover = false;
    setpersonalmouseover = false;
    $('#addfollowup').find('div').hide();
    $('#closetickets').find('div').hide();
    $('#changeteams').find('div').hide();
    $('#adjustSLAs').find('div').hide();
    $('#clientactionsmenu').find('div').hide();
    $('#ticketchanges').find('div').hide();
    $('#setpersonal').find('div').hide();
    $(this).find(' > div').css('left', ($(this).outerWidth() + parseInt($(this).css(""margin-left"")) + 'px'));
    $(this).find('div').show();
    $(this).find('div ul').show();
});
$(document).on('mouseleave', '#addsubscriber', function() {
    addsubscribermouseover = false;
    window.slatimeout = setTimeout(function() {
        if(!addsubscribermouseover) $('#addsubscriber').find('div').hide();
    }, 500);
});
$(document).on('mouseover', '#addsubscriber > div', function() {
    addsubscribermouseover = true;
});
$(document).on('mouseleave', '#addsubscriber > div', function() {
    addsubscribermouseover = false;
    window.slatimeout = setTimeout(function() {
        if(!addsubscribermouseover) $('#addsubscriber').find('div').hide();
    }, 500);
});

$(document).on('mouseover', '#addfollowup', function(ev) {
    ev.stopPropagation();
    addsubscribermouseover = false;
    closeticketsmouseover = false;
    changeteamsmouseover = false;
    addfollowupmouseover = true;
    adjustslasmouseover = false;
    agentsmenuitemmouseover = false;
    clientactionsmenumouseover = false;
    ticketchangesmouseover = false;
    setpersonalmouseover = false;
    $('#addsubscriber').find('div').hide();
    $('#closetickets').find('div').hide();
    $('#changeteams').find('div').hide();
    $('#adjustSLAs').find('div').hide();
    $('#agentsmenuitem').find('div').hide();
    $('#clientactionsmenu').find('div').hide();
    $('#ticketchanges').find('div').hide();
    $('#setpersonal').find('div').hide();
    $(this).find(' > div').css('left', ($(this).outerWidth() + parseInt($(this).css(""margin-left"")) + 'px'));
    $(this).find('div').show();
    $(this).find('div ul').show();
});

$(document).on('mouseleave', '#addfollowup', function() {
    addfollowupmouseover = false;
    window.slatimeout = setTimeout(function() {
        if(!addfollowupmouseover) $('#addfollowup').find('div').hide();
    }, 500);
});
$(document).on('mouseover', '#addfollowup > div', function() {
    addfollowupmouseover = true;
});
$(document).on('mouseleave', '#addfollowup > div', function() {
    addfollowupmouseover = false;
    window.slatimeout = setTimeout(function() {
        if(!addfollowupmouseover) $('#addfollowup').find('div').hide();
    }, 500);
});

$(document).on('mouseover', '#closetickets', function(ev) {
    ev.stopPropagation();
    addsubscribermouseover = false;
    addfollowupmouseover = false;
    closeticketsmouseover = true;
    adjustslasmouseover = false;
    agentsmenuitemmouseover = false;
    clientactionsmenumouseover = false;
    setpersonalmouseover = false;
    $('#addsubscriber').find('div').hide();
    $('#addfollowup').find('div').hide();
    $('#adjustSLAs').find('div').hide();
    $('#agentsmenuitem').find('div').hide();
    $('#clientactionsmenu').find('div').hide();
    $('#setpersonal').find('div').hide();
    $(this).find(' > div').css('left', ($(this).outerWidth() + parseInt($(this).css(""margin-left"")) + 'px'));
    $(this).find('div').show();
    $(this).find('div ul').show();
});
$(document).on('mouseleave', '#closetickets', function() {
    closeticketsmouseover = false;
    window.slatimeout = setTimeout(function() {
        if(!closeticketsmouseover) $('#closetickets').find('div').hide();
    }, 500);
});
$(document).on('mouseover', '#closetickets > div', function() {
    closeticketsmouseover = true;
});
$(document).on('mouseleave', '#closetickets > div', function() {
    closeticketsmouseover = false;
    window.slatimeout = setTimeout(function() {
        if(!closeticketsmouseover) $('#closetickets').find('div').hide();
    }, 500);
});

$(document).on('mouseover', '#adjustSLAs', function(ev) {
    ev.stopPropagation();
    addsubscribermouseover = false;
    addfollowupmouseover = false;
    closeticketsmouseover = false;
    adjustslasmouseover = true;
    agentsmenuitemmouseover = false;
    clientactionsmenumouseover = false;
    setpersonalmouseover = false;
    $('#addsubscriber').find('div').hide();
    $('#addfollowup').find('div').hide();
    $('#closetickets').find('div').hide();
    $('#agentsmenuitem').find('div').hide();
    $('#clientactionsmenu').find('div').hide();
    $('#setpersonal').find('div').hide();
    $(this).find(' > div').css('left', ($(this).outerWidth() + parseInt($(this).css(""margin-left"")) + 'px'));
    $(this).find('div').show();
    $(this).find('div ul').show();
});
$(document).on('mouseleave', '#adjustSLAs', function() {
    adjustslasmouseover = false;
    window.slatimeout = setTimeout(function() {
        if(!adjustslasmouseover) $('#adjustSLAs').find('div').hide();
    }, 500);
});
$(document).on('mouseover', '#adjustSLAs > div', function() {
    adjustslasmouseover = true;
});
$(document).on('mouseleave', '#adjustSLAs > div', function() {
    adjustslasmouseover = false;
    window.slatimeout = setTimeout(function() {
        if(!adjustslasmouseover) $('#adjustSLAs').find('div').hide();
    }, 500);
});

$(document).on('mouseover', '#agentsmenuitem', function(ev) {
    ev.stopPropagation();
    addfollowupmouseover = false;
    closeticketsmouseover = false;
    adjustslasmouseover = false;
    agentsmenuitemmouseover = true;
    clientactionsmenumouseover = false;
    ticketchangesmouseover = false;
    setpersonalmouseover = false;
    $('#addfollowup').find('div').hide();
    $('#closetickets').find('div').hide();
    $('#adjustSLAs').find('div').hide();
    $('#clientactionsmenu').find('div').hide();
    $('#ticketchanges').find('div').hide();
    $('#setpersonal').find('div').hide();
    $(this).find(' > div').css('left', ($(this).outerWidth() + parseInt($(this).css(""margin-left"")) + 'px'));
    $(this).find(' > div').show();
    $(this).find('div ul').show();
});
$(document).on('mouseleave', '#agentsmenuitem', function() {
    agentsmenuitemmouseover = false;
    window.slatimeout = setTimeout(function() {
        if(!agentsmenuitemmouseover) $('#agentsmenuitem').find('div').hide();
    }, 500);
});
$(document).on('mouseover', '#agentsmenuitem > div', function() {
    agentsmenuitemmouseover = true;
});
$(document).on('mouseleave', '#agentsmenuitem > div', function() {
    agentsmenuitemmouseover = false;
    window.slatimeout = setTimeout(function() {
        if(!agentsmenuitemmouseover) $('#agentsmenuitem').find('div').hide();
    }, 500);
});

$(document).on('mouseover', '#clientactionsmenu', function(ev) {
    ev.stopPropagation();
    addfollowupmouseover = false;
    closeticketsmouseover = false;
    adjustslasmouseover = false;
    agentsmenuitemmouseover = false;
    clientactionsmenumouseover = true;
    ticketchangesmouseover = false;
    setpersonalmouseover = false;
    $('#addfollowup').find('div').hide();
    $('#closetickets').find('div').hide();
    $('#adjustSLAs').find('div').hide();
    $('#agentsmenuitem').find('div').hide();
    $('#ticketchanges').find('div').hide();
    $('#setpersonal').find('div').hide();
    $(this).find(' > div').css('left', ($(this).outerWidth() + parseInt($(this).css(""margin-left"")) + 'px'));
    $(this).find('div').show();
    $(this).find('div ul').show();
});
$(document).on('mouseleave', '#clientactionsmenu', function() {
    clientactionsmenumouseover = false;
    window.slatimeout = setTimeout(function() {
        if(!clientactionsmenumouseover) $('#clientactionsmenu').find('div').hide();
    }, 500);
});
$(document).on('mouseover', '#clientactionsmenu > div', function() {
    clientactionsmenumouseover = true;
});
$(document).on('mouseleave', '#clientactionsmenu > div', function() {
    clientactionsmenumouseover = false;
    window.slatimeout = setTimeout(function() {
        if(!clientactionsmenumouseover) $('#clientactionsmenu').find('div').hide();
    }, 500);
});

$(document).on('mouseover', '#ticketchanges', function(ev) {
    ev.stopPropagation();
    addfollowupmouseover = false;
    agentsmenuitemmouseover = false;
    clientactionsmenumouseover = false;
    ticketchangesmouseover = true;
    setpersonalmouseover = false;
    $('#clientactionsmenu').find('div').hide();
    $('#addfollowup').find('div').hide();
    $('#agentsmenuitem').find('div').hide();
    $('#setpersonal').find('div').hide();
    $(this).find(' > div').css('left', ($(this).outerWidth() + parseInt($(this).css(""margin-left"")) + 'px'));
    $(this).find(' > div').show();
    $(this).find('div ul').show();
});
$(document).on('mouseleave', '#ticketchanges', function() {
    ticketchangesmouseover = false;
    window.slatimeout = setTimeout(function() {
        if(!ticketchangesmouseover) $('#ticketchanges').find('div').hide();
    }, 500);
});
$(document).on('mouseover', '#ticketchanges > div', function() {
    ticketchangesmouseover = true;
});
$(document).on('mouseleave', '#ticketchanges > div', function() {
    ticketchangesmouseover = false;
    window.slatimeout = setTimeout(function() {
        if(!ticketchangesmouseover) $('#ticketchanges').find('div').hide();
    }, 500);
});

$(document).on('mouseover', '#setpersonal', function(ev) {
    ev.stopPropagation();
    addfollowupmouseover = false;
    closeticketsmouseover = false;
    adjustslasmouseover = false;
    agentsmenuitemmouseover = false;
    clientactionsmenumouseover = false;
    ticketchangesmouseover = false;
    setpersonalmouseover = true;
    $('#addfollowup').find('div').hide();
    $('#closetickets').find('div').hide();
    $('#adjustSLAs').find('div').hide();
    $('#agentsmenuitem').find('div').hide();
    $('#ticketchanges').find('div').hide();
    $('#clientactionsmenu').find('div').hide();
    $(this).find(' > div').css('left', ($(this).outerWidth() + parseInt($(this).css(""margin-left"")) + 'px'));
    $(this).find('div').show();
    $(this).find('div ul').show();
});
$(document).on('mouseleave', '#setpersonal', function() {
    setpersonalmouseover = false;
    window.slatimeout = setTimeout(function() {
        if(!setpersonalmouseover) $('#setpersonal').find('div').hide();
    }, 500);
});
$(document).on('mouseover', '#setpersonal > div', function() {
    setpersonalmouseover = true;
});
$(document).on('mouseleave', '#setpersonal > div', function() {
    setpersonalmouseover = false;
    window.slatimeout = setTimeout(function() {
        if(!setpersonalmouseover) $('#setpersonal').find('div').hide();
    }, 500);
});

/* end arrow menu */

");
        }

        /// <summary>
        /// Writes the tab-strip edge scrolling, sync of checkbox values into their hidden inputs,
        /// close-icon hover images and, for agents, the dashboard tab popup.
        /// </summary>
        private void WriteTabScrolling(HtmlTextWriter writer, string pathPrefix, bool agentView)
        {
            // When the pointer is within 30px of the left or right window edge and between 70 and
            // 100px from the top, with no button held, shuvtabs becomes -1 or 1 and movetab starts
            // shifting #tickettabs' left margin by 2px every 45ms, about 44px per second (1000 /
            // 45 × 2). Scrolling stops when the last tab's right edge is inside the window (right)
            // or the first tab's left edge is at or past 0 (left). Leaving the document sets
            // shuvtabs to 0, which ends the loop.
            writer.Write(@"var down = false;
$(document).mousedown(function() {
    down = true;
}).mouseup(function() {
    down = false;
});
$(document).mousemove(function(e){
    if(down) shuvtabs = 0;
    else if(e.clientX < 30 && e.clientY > 70 && e.clientY < 100) shuvtabs = -1;
    else if(($(window).width() - e.clientX) < 30 && e.clientY > 70 && e.clientY < 100) shuvtabs = 1;
    else shuvtabs = 0;
    if(shuvtabs == 1 || shuvtabs == -1) movetab();
});
$(document).mouseout(function() {
    shuvtabs = 0;
});

function movetab() {
    if($('#tickettabs li').length > 0){
        if(shuvtabs == 1 && $('#tickettabs li:last').offset().left + $('#tickettabs li:last').width() > $(window).width()) {
            $('#tickettabs').css('margin-left', parseInt($('#tickettabs').css('margin-left')) - 2 + 'px');
        }
        else if(shuvtabs == -1 && $('#tickettabs li:first-child').offset().left < 0) {
            $('#tickettabs').css('margin-left', parseInt($('#tickettabs').css('margin-left')) + 2 + 'px');
        }
    }
    if(shuvtabs == 1 || shuvtabs == -1) setTimeout(movetab, 45);
}

$(document).on('click', '.editfield:checkbox', function() {
    var id = $(this).attr(""name"").split('_')[1];
    $(this).parent().find(""[name='c_""+id+""']"").val($(this).prop('checked') ? 1 : 0);
});
$(document).on('click', '.customfield label.checkboxLbl', function() {
    var element = $(this).parent().next().find('input:checkbox');
    var id = element.attr(""name"").split('_')[1];
    element.parent().find(""[name='c_""+id+""']"").val(element.prop('checked') ? 1 : 0);
});

$(document).on('click', '#tickettabs a:first-child img', function(e) {
    e.stopPropagation();
    e.preventDefault();
});

$(document).on('mouseover', '.closefiltertab, .closetab, .closingtab', function() {
    $(this).find('img').attr('src', '");
            // Hovering a close control swaps its icon to closesmall.png. Clicking a custom-field
            // checkbox, or its checkboxLbl label, writes 1 or 0 into the hidden c_<id> input that
            // holds the submitted value.
            writer.Write(pathPrefix);
            writer.Write(@"images/closesmall.png');
});
$(document).on('mouseout', '.closefiltertab, .closetab, .closingtab', function() {
    $(this).find('img').attr('src', '");
            // Leaving a close control puts close.png back.
            writer.Write(pathPrefix);
            writer.Write(@"images/close.png');
});

");
            // Agents also get the dashboard tab popup.
            if (agentView)
            {
                // The popup opens 20px below #hddashboardtab and is hidden again at once when its
                // table has no rows. Otherwise its first child is sized to the next element plus
                // 16px each way and takes the background colour of #underactionsbar. As with the
                // arrow menus, leaving the tab or the popup hides it after 500ms unless the
                // pointer has come back.
                writer.Write(@"
    var dashboardhover = false;
    $(document).on('mouseover', '#hddashboardtab', function() {
        dashboardhover = true;
        $('#hddashboardtabdiv').css({'top': $('#hddashboardtab').offset().top + 20 + 'px'}).show();
        if($('#hddashboardtabdivtbl tbody tr').length == 0) $('#hddashboardtabdiv').hide();
        else $('#hddashboardtabdiv > div:first-child').css({'width': $('#hddashboardtabdiv > div:first-child').next().width() + 16 + 'px', 'height': $('#hddashboardtabdiv > div:first-child').next().height() + 16 + 'px', 'background-color': $('#underactionsbar').css('background-color')});
    });
    $(document).on('mouseover', '#hddashboardtabdiv', function () {
        dashboardhover = true;
    });
    $(document).on('mouseout', '#hddashboardtabdiv', function () {
        dashboardhover = false;
        setTimeout(function () {
            if(!dashboardhover) $('#hddashboardtabdiv').hide();
        }, 500);
    });
    $(document).on('mouseout', '#hddashboardtab', function() {
        dashboardhover = false;
        setTimeout(function () {
            if(!dashboardhover) $('#hddashboardtabdiv').hide();
        }, 500);
    });
");
            }
        }

        /// <summary>
        /// Writes the notification counters, the right-menu arrow positions, tab hover colours, and
        /// the handler that reloads custom fields when the ticket type changes.
        /// </summary>
        private void WriteNotifications(HtmlTextWriter writer)
        {
            // Removing a ticket, unassigned-ticket or event notification deletes its row and
            // writes the badge count minus one. When the count reaches 0 or less, the matching
            // disable function runs. disableUnassinged shrinks #unassignedtickets to 11px and
            // shows the empty-list row. disableEventReminders hides the badge and the panel only
            // when the reminders table has no rows left, then repositions the arrows.
            writer.Write(@"

function removeTicketNotification(ticketid) {
    var notification = $(""#notificationsdiv table tr[data-tid='""+ticketid+""']"");
    if(notification.length > 0) {
        notification.remove();
        var count = parseInt($("".notifications span"").html());
        $("".notifications span"").html(count - 1);
        if(count - 1 <= 0) {
            disableNotifications();
        }
    }
}

function removeUnassigned(ticketid) {
    var unassigned = $(""#unassignedtickets table tr[data-tid='""+ticketid+""']"");
    if(unassigned.length > 0) {
        unassigned.remove();
        var count = parseInt($("".unassignedtickets span"").html());
        $("".unassignedtickets span"").html(count - 1);
        if(count - 1 <= 0) {
            disableUnassinged();
        }
    }
}

function disableUnassinged() {
    $('#unassignedtickets').width(11);
    $('#unassignedtickets span').hide();
    $('#noUnassignedTicketsRow').show();
    notificationsListDisplay();
}

function removeEventNotification(eventid) {
    var notification = $(""#eventreminders table tr.eventInfo[data-id='""+eventid+""']"");
    if(notification.length > 0) {
        notification.remove();
        var count = parseInt($("".eventreminders span"").html());
        $("".eventreminders span"").html(count - 1);
        if(count - 1 <= 0) {
            disableEventReminders();
        }
    }
}

function disableEventReminders() {
   if($('#eventremindersdiv table tr').length > 0) $('#eventreminders').css('visibility', '');
    else {
        $('#eventreminders span').css('display', 'none');
        setPositionRightMenuItemArrow();
        $('#eventremindersdiv').hide();
    }
}

function setPositionRightMenuItemArrow() {
    var userwidth = $('#userdetails').prev().width();
    $('#eventremindersdiv .rightmenuitemarrow').css({'right': userwidth + 109 + 'px'});
    $('#notificationsdiv .rightmenuitemarrow').css({'right': userwidth + parseInt('");
            // The notifications arrow sits 153 - (menu height - 61) pixels left of the user area's
            // width, e.g. 153 for a menu height of 61 and 143 for 71. The event-reminders arrow
            // uses a fixed 109.
            writer.Write(153 - (LS.General.GetMenuHeight() - 61));
            writer.Write(@"') + 'px'});
    $('#unassignedticketsdiv .rightmenuitemarrow').css({'right' : userwidth +  parseInt('");
            // The unassigned-tickets arrow uses 214 - (menu height - 51), e.g. 204 for a menu
            // height of 61. Below, when window.websiteaccess is not set, tabs that are not
            // selected take the selected colours on hover. A change of #ttype calls
            // setCustomFields with window.hdticketid when it is not 0, or with 0 otherwise, and
            // clicks on #singlefollowup links are cancelled.
            writer.Write(214 - (LS.General.GetMenuHeight() - 51));
            writer.Write(@"') + 'px'});
}

if(!window.websiteaccess)
{
    $(document).on('mouseover', '.notselectedtab a', function() {
        $(this).parent().css('background-color', window.selectedtabcolor);
        $(this).css('color', window.selectedtabtext);
    });
    $(document).on('mouseout', '.notselectedtab a', function() {
        $(this).parent().css('background-color', window.tabcolor);
        $(this).css('color', window.tabtext);
    });
}

$(document).on('change', '#newticketfrm #ttype', function () {
    if(window.hdticketid != 0) {
        setCustomFields(window.hdticketid,undefined,$(this).val());
    }else {
        setCustomFields(0,undefined,$(this).val());
    }
});

$(document).on('click', '#singlefollowup a', function(e) {
    e.preventDefault();
});
");
        }
    }
}
