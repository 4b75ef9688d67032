/*
 * Renders the website-security configuration page as two content blocks for the Config master
 * page. FrameworkInitialize registers a head builder and a main builder, and each one points its
 * container at a render delegate that writes markup straight to the HtmlTextWriter. The head block
 * emits the stylesheets, scripts and the inline jQuery that sends every edit to
 * WebUserActions.aspx with an action name. The main block reads the inherited config, customlayout
 * and sessions members to show server details, toggles, website access groups, the banner picker
 * and the logged-on users. The custom login layout editor is added only for unauthenticated
 * requests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using LS.Models;

namespace ASP
{
    /// <summary>
    /// Page class that derives from the configuration_WebUsers_Default code-behind, so config,
    /// customlayout, sessions, Protocol and HasCloudConfiguration come from that base. It
    /// implements IRequiresSessionState, so the request has read-write session state while the page
    /// renders. It implements IHttpHandler, so the class is itself the handler that serves the
    /// request.
    /// </summary>
    public class configuration_webusers_default_aspx : global::configuration_WebUsers_Default, System.Web.SessionState.IRequiresSessionState, IHttpHandler
    {
        /// <summary>
        /// Sets up the page before any content is built. The master page, encoding and state flags
        /// have to be assigned here, before the content templates are added and before the
        /// framework loads the master page. Otherwise they would be read too late to change the
        /// rendered output.
        /// </summary>
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            // Left blank because the head content writes its own <title> element into the
            // HeadContent placeholder.
            Title = "";
            MasterPageFile = "~/configuration/Config.master";
            ResponseEncoding = "utf-8";
            // The page creates no server controls and no postback form fields, and every change is
            // sent by script posts to WebUserActions.aspx. View state and event validation would
            // therefore have nothing to track.
            EnableViewState = false;
            EnableEventValidation = false;
            // Applies the request culture before any content is built, so text formatted later
            // uses that culture.
            InitializeCulture();
            // The names HeadContent and MainContent have to match the ContentPlaceHolder ids in
            // Config.master. A name that matches no placeholder in the master leads to an error
            // when the master page is applied.
            AddContentTemplate("HeadContent", new CompiledTemplateBuilder(BuildHeadContent));
            AddContentTemplate("MainContent", new CompiledTemplateBuilder(BuildMainContent));
            // Turns on ASP.NET request validation for the form, query string and cookie
            // collections. The checks run lazily, when one of those collections is first read
            // later in the request.
            Request.ValidateInput();
        }

        /// <summary>
        /// Called by the framework when it instantiates the HeadContent template. Instead of adding
        /// child controls, it gives the container a render delegate, so all output comes from
        /// RenderHeadContent at render time.
        /// </summary>
        private void BuildHeadContent(Control container)
        {
            container.SetRenderMethodDelegate(RenderHeadContent);
        }

        /// <summary>
        /// Same pattern as the head builder: the MainContent container renders only through
        /// RenderMainContent.
        /// </summary>
        private void BuildMainContent(Control container)
        {
            container.SetRenderMethodDelegate(RenderMainContent);
        }

        /// <summary>
        /// Writes the head markup: the color picker assets, the website access group assets and a
        /// large inline script. The script wires the page's controls to WebUserActions.aspx through
        /// query-string actions such as loginlayout, customlogin, setbanner, toggleHttps,
        /// changeHttpsPort, clearwebsiteaccess, changewebsiteaccess and addcustomgroup. Every
        /// server URL inside the script is built by writing the prefix between string fragments, so
        /// the script text is valid only once all the Write calls have been joined in order.
        /// </summary>
        private void RenderHeadContent(HtmlTextWriter writer, Control container)
        {
            // Written in front of every app-relative path (css/, js/, images/, customdata/,
            // configuration/), so whatever it returns must end exactly where those relative paths
            // begin.
            string prefix = LS.General.PathPrefix();
            // Added as the query string of the two WebsiteAccessGroups resources, so their URLs
            // change whenever this value changes. It is HTML-encoded because it is placed inside
            // an attribute value.
            string version = HttpUtility.HtmlEncode(LS.General.GetWebversion(false));

            writer.Write("\n    <link rel=\"stylesheet\" media=\"screen\" type=\"text/css\" href=\"");
            writer.Write(prefix);
            writer.Write("css/colorpicker/colorpicker.css\" />\n    <script type=\"text/javascript\" src=\"");
            writer.Write(prefix);
            writer.Write("js/colorpickerv2.js\"></script>\n    <link type=\"text/css\" rel=\"stylesheet\" href=\"");
            writer.Write(prefix);
            writer.Write("css/WebsiteAccessGroups.css.aspx?");
            writer.Write(version);
            writer.Write("\"/>\n    <script type=\"text/javascript\" src=\"");
            writer.Write(prefix);
            writer.Write("js/WebsiteAccessGroups.js.aspx?");
            writer.Write(version);
            // Opens the inline script. On document ready it marks the webaccess menu link active
            // and makes every cell of #tsysWebroles editable, except cells marked lock or dummy.
            // Before submit, the input takes the row's CSS classes plus nospecialsigns and is
            // validated. For a .netbios input, a leading character is dropped when it has the
            // windowslogin class; if a dot remains (for example "corp.local"), the user must
            // confirm. The intercept hook shows obj.AddedRows[0][0] in the cell on success and on
            // error alike, with an alert added on error.
            writer.Write("\"></script>\n    <title>Website Access | Configuration</title>\n    <style type=\"text/css\">\n        #customlayouttbl td {\n            border: 1px solid #B6B6B6;\n            font-size: 12px;\n            padding: 4px 7px;\n            text-align: left;\n        }\n\n            #customlayouttbl td td {\n                border: none !important;\n                padding: 0px;\n            }\n\n        #customlayouttbl td {\n            font-weight: bold;\n        }\n\n        .colorSelect {\n            cursor: pointer;\n            width: 23px\n        }\n\n        #headerbgexample, #footerbgexampl, #loginmessagediv {\n            min-width: 100px;\n        }\n\n        table#serverinfotbl {\n            width: 1365px;\n        }\n        table#serverinfotbl > tbody > tr > td:first-child {\n            width: 10%;\n        }\n    </style>\n    <script type=\"text/javascript\">\n        window.tables = new Array();\n        $(document).ready(function () {\n\n            //set menu act\n            $(\"#navigationLeft a#webaccess\").addClass(\"active\");\n            //Config tables\n\n            //   window.tables = MakeConfigtablesArray(\"#tsysWebroles\", \"WebUserActions.aspx\");\n            $(\"#tsysWebroles tr td:not(.lock, .dummy)\").editable(\"WebUserActions.aspx\",\n                {\n\n                    height: \"16px\",\n                    \"submitdata\": function (value, settings) {\n\n\n\n\n                        //get action\n                        var act = $(this).closest(\"table\").attr(\"id\");\n\n\n\n                        return GetSubmitJSONrowUn(this, act); //get and return jsonRow data\n                    },\n                    onerror: function (settings, original, xhr) { CustomAlert(xhr.responseText, \"Error\", \"error\"); },\n                    \"select\": true,\n                    \"tooltip\": \"Click to edit\",\n                    \"onsubmit\": function (settings, original) {\n\n                        //var input = $(this).children().first();\n                        $(this).children().first().attr(\"class\", $(this).parent().attr(\"class\"));\n                        $(this).children().first().addClass(\"nospecialsigns\"); //auto add specialsign checking\n\n                        //Validate !!!\n                        $(this).validate();\n                        var isValid = $(this).valid();\n                        if (!isValid) return false;\n\n                        var val = $(\".netbios\", this).attr(\"value\") || \"\";\n                        var t = val[0] != \".\";\n                        if ($(\".netbios\", this).hasClass(\"windowslogin\")) val = val.substr(1, val.length);\n                        if (val.indexOf(\".\") != -1) {\n\n                            settings.onblur = \"ignore\"; //LOST FOCUS FIX\n                            var v = confirm(\"A netbiosname normally doesn't contains a '.',\\n\\r are you sure this is correct?\");\n                            // var v = Confirmdialog(\"A netbiosname normally doesn't contains a '.',\\n\\r are you sure this is correct?\"); \n                            if (!v) isValid = false;\n                        }\n                        return (isValid);\n                    },\n                    \"callback\": function (data) {\n                        HighlightObject(this); //animate\n                    },\n                    data: function (data) {\n                        return data;\n                    },\n                    intercept: function (jsondata) {\n                        var obj = jQuery.parseJSON(jsondata);\n\n\n                        // do something with obj.status and obj.other\n\n                        if (!obj.Error) {\n                            var v = obj.AddedRows[0][0];\n                            return (v);\n\n                        } else {\n\n\n                            CustomAlert(obj.Emsg, \"Error\", \"error\");\n                            return (obj.AddedRows[0][0]);\n                        }\n                    }\n\n                });\n\n            $('.colorSelect').each(function () {\n                var dit = $(this);\n                initiateColorpicker(dit, function (colpkr) {\n                    $.post('");
            writer.Write(prefix);
            // Picking a color posts the element id and its hex color as a loginlayout change and
            // redraws the preview from the first row returned. GetSubmitJSONrowUn builds a JSON
            // object from the edited cell's row. It takes each sibling td that has a non-empty
            // axis attribute and contains no form, and uses the axis as the key and the cell HTML
            // as the value. Backslashes are doubled and quotes escaped first, so a value a"b
            // becomes "a\"b" and still parses. It then adds originalvalue (the pre-edit text),
            // row_id, any checkbox (1/0) or select value, and action, which is the table id.
            writer.Write("configuration/WebUsers/WebUserActions.aspx?action=loginlayout', { name: dit.attr('id'), value: rgb2hex(dit.css('backgroundColor')) }, function (data) {\n                        data = JSON.parse(data);\n                        if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');\n                        else showCustomLayout(data.AddedRows[0]);\n                    });\n                });\n            });\n\n            $('#loginmessage').cleditor({\n                width: '420px',\n                height: '200px',\n                controls:\n                    \"bold italic underline strikethrough subscript superscript font removeformat | undo redo | \" +\n                    \"link unlink | cut copy paste pastetext | source\"\n            });\n            $(\"#loginmessage\").cleditor().change(function () { changeLoginLayout($(\"#loginmessage\")); });\n\n            $('#loginmessageposition').LSSlimSelect(false);\n        });\n\n\n\n\n        /* This function find closest table row and returns JSON data (td.title:value) */\n        function GetSubmitJSONrowUn(from, action) {\n\n\n            //from = this\n            //get table Json\n            var row = \"\";\n            $(from).closest(\"tr\").map(function () {\n                return $(this).find('td').map(function () {\n                    var title = $(this).attr(\"axis\");\n\n\n                    var v = $(this).html().replace(/\\\\/g, \"\\\\\\\\\"); // replace escape char !!!\n                    v = v.replace(/\"/g, '\\\\\"'); // replace \" char !!!\n                    //alert(title +\"--\"+$(this).has('form').length);\n                    //alert($(from).html());\n\n                    if ((title != undefined && title != \"\") && $(this).has('form').length == 0 && $(this).index() != $(from).index()) { //IE7 title BUG \"\"\n\n                        row += '\"' + $.trim(title) + '\":\"' + $.trim(v) + '\",'; //FIX \",,\"\n                        return '\"' + $.trim(title) + '\":\"' + $.trim(v) + '\",';\n                    }\n                }).get();\n            }).get();\n            //Add original value=>PK issues\n            var orv = $.trim(from.revert).replace(/\\\\/g, \"\\\\\\\\\");\n            orv = orv.replace(/\"/g, '\\\\\"'); // replace \" char !!!\n            row += '\"originalvalue\":\"' + orv + '\",';\n\n            //addrowid\n            var rowid = $(from).closest(\"tr\").attr(\"id\");\n            if (rowid != undefined) row += '\"row_id\":\"' + rowid + '\",';\n\n\n            //if is checkbox or select ADD value\n            if ($(from).is(\"input:checkbox\")) {\n                var value = $(from).prop(\"checked\") ? 1 : 0;\n                row += '\"' + $(from).prop(\"title\") + '\":\"' + value + '\",';\n            } else if ($(from).is(\"select\")) {\n                var value = $(from).val();\n                row += '\"' + $(from).prop(\"title\") + '\":\"' + value + '\",';\n            }\n\n            row += '\"action\":\"' + $.trim(action) + '\"}'; //Add action\n            var ret = \"{\" + row;\n\n\n\n            ret = $.parseJSON(ret);\n\n            return ret;\n        }\n\n        $(document).on('change', '#enableHttps', function (e) {\n            var value = $(this).is(\":checked\");\n\n            $(\"#httpsPort\").prop(\"disabled\", !value);\n            $.post(\"");
            writer.Write(prefix);
            // Turning the built-in admin checkbox off posts adm=0 (and adm=1 when it is checked).
            // Error code ex1 (signed in as the built-in admin) and ex3 (no other user has
            // configuration permission) show an explanation and put the checkbox back to checked.
            // ex2 only shows a warning and leaves the change in place. Any other error text is
            // shown as it is.
            writer.Write("configuration/WebUsers/WebUserActions.aspx?action=toggleHttps&value=\" + value);\n        });\n\n        $(document).on('change', '#adminlogin', function () {\n            var element = $(this);\n            $.post('");
            writer.Write(prefix);
            // bannerChange always sends both the showbanner flag and the selected file, so a
            // change to either control saves the pair together.
            writer.Write("configuration/WebUsers/WebUserActions.aspx?action=customlogin', { adm: (element.attr('id') == 'customlogin' && element.prop('checked') ? '1' : ($('#adminlogin').prop('checked') ? '1' : '0')) }, function (data) {\n                data = JSON.parse(data);\n                if (data.Error) {\n                    CustomAlert(data.Emsg === 'ex1' ? 'You can\\'t turn this off while being logged in as Built-in admin.' : (data.Emsg === 'ex3' ? 'No other users seem to have website configuration permissions.' : data.Emsg), 'Error', 'error');\n                    element.prop('checked', true);\n                }\n                if (data.Emsg === 'ex2') CustomAlert('No other users seem to have website configuration permissions. Make sure you either add this role to a user <br/> or have got Windows groups or users configured for a role with this permission.', 'Info', 'info');\n            });\n        });\n\n        $(document).on('change', '#showbanner', function () { bannerChange($(this)); });\n        $(document).on('change', '#banner', function () { bannerChange($(this)); });\n        function bannerChange(element) {\n            $.post('");
            writer.Write(prefix);
            // The preview loads customdata/<selected file> through GET and shows the response in a
            // dialog. An empty selection alerts the user instead of making a request, and a failed
            // request reports the file as not found.
            writer.Write("configuration/WebUsers/WebUserActions.aspx?action=setbanner', { showbanner: ($('#showbanner').prop('checked') ? '1' : '0'), banner: $('#banner').val() }, function (data) {\n                data = JSON.parse(data);\n                if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');\n            });\n        }\n        $(document).on('click', '#showbannerexample', function (e) {\n            e.preventDefault();\n            if ($('#banner').val() != '') $.get('");
            writer.Write(prefix);
            // When a layout field loses focus, the two height boxes are reduced to their integer
            // part: "40px" becomes 40, and "abc" becomes NaN, which is replaced by 35. Leaving the
            // message editor first clicks the editor's rich-text toggle and then saves.
            // changeLoginLayout ignores .colorSelect inputs, because color changes are saved by
            // the picker callback. For everything else it shows a warning when either height is
            // above 75 or below 16, then posts the field id and its trimmed value (or 1/0 for
            // checkboxes).
            writer.Write("customdata/' + $('#banner').val(), function (data) {\n                CustomConfirmdialog(data, function (conf) {\n                }, '2');\n            }).fail(function () {\n                CustomAlert('File not found.', 'Error', 'error');\n            });\n            else CustomAlert('No filename filled in.', 'Error', 'error');\n        });\n        $(document).on('focusout', '#customlayouttbl input[type=\"text\"], #customlayouttbl textarea, #customlayouttbl iframe', function (e) {\n            if ($(this).attr('id') === 'loginheaderheight' || $(this).attr('id') === 'loginfooterheight') {\n                $(this).val(parseInt($(this).val()));\n                if ($(this).val() === 'NaN') $(this).val('35');\n            }\n            else if ($(this).attr('id') === 'loginmessage') {\n                $('#customlayouttbl .cleditorButton[title=\"Show Rich Text\"]').trigger('click');\n            }\n            changeLoginLayout($(this));\n        });\n        $(document).on('change', '#customlayouttbl select', function (e) {\n            changeLoginLayout($(this));\n        });\n        $(document).on('change', '#customlayouttbl input[type=\"checkbox\"]', function (e) {\n            changeLoginLayout($(this), $(this).prop('checked') ? 1 : 0);\n        });\n        function changeLoginLayout(element, val) {\n            if (!element.hasClass('colorSelect')) {\n                if (parseInt($('#loginheaderheight').val()) > 75 || parseInt($('#loginheaderheight').val()) < 16) $('#loginheaderheightwarning').show();\n                else $('#loginheaderheightwarning').hide();\n                if (parseInt($('#loginfooterheight').val()) > 75 || parseInt($('#loginfooterheight').val()) < 16) $('#loginfooterheightwarning').show();\n                else $('#loginfooterheightwarning').hide();\n                $.post('");
            writer.Write(prefix);
            // On success the input's own value is trimmed to match what was saved. The preview is
            // then rebuilt from the returned row, whose positions are used here as: 0 logo, 1
            // header height, 2 header image, 3 header color, 4 footer text, 5 footer text color, 6
            // footer height, 7 footer image, 8 footer color, 9 message, 10 message color, 11 to 13
            // the show flags for message, header and footer. When an image name is present it is
            // used as the background in place of the color.
            writer.Write("configuration/WebUsers/WebUserActions.aspx?action=loginlayout', { name: element.attr('id'), value: (val === undefined ? element.val().trim() : val.toString().trim()) }, function (data) {\n                    data = JSON.parse(data);\n                    if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');\n                    else {\n                        element.val(element.val().trim());\n                        showCustomLayout(data.AddedRows[0]);\n                    }\n                });\n            }\n        }\n        $(document).on('keyup', '#customlayouttbl input', function (e) {\n            if (e.which === 13) $(this).blur();\n        });\n        function showCustomLayout(row) {\n            $('#headerbgexample').parent().html('<div id=\"headerbgexample\" style=\"width: 350px; height: ' + row[1] + 'px; margin-top: 5px; background: ' + (row[2] != '' ? ('url(");
            writer.Write(prefix);
            writer.Write("customdata/' + row[2] + ') repeat') : row[3]) + ';\"><img id=\"loginlogoexample\" height=\"' + row[1] + '\" alt=\"\" src=\"");
            writer.Write(prefix);
            writer.Write("customdata/' + row[0] + '\"/></div>');\n            $('#footerbgexample').parent().html('<div id=\"footerbgexample\" style=\"padding: 0px 5px; font-weight: normal; line-height: ' + row[6] + 'px; height: ' + row[6] + 'px; margin-top: 5px; background: ' + (row[7] != '' ? ('url(");
            writer.Write(prefix);
            // The show flags are compared with the string '0', so any other value shows the part.
            // The message box moves to the bottom only when the position select is '2'; otherwise
            // it sits at the top, the same rule the server uses for the first render. This change
            // handler on #enableHttps also shows the notice that a restart is needed.
            writer.Write("customdata/' + row[7] + ') repeat') : row[8]) + '; color: ' + row[5] + ';\">' + row[4] + '</div>');\n            $('#loginmessagediv').css({ 'color': row[10], 'max-height': '135px', 'max-width': '250px', 'overflow': 'auto' }).html(row[9]);\n            if (row[12] === '0') $('#headerbgexample').hide();\n            else $('#headerbgexample').show();\n            if (row[13] === '0') $('#footerbgexample').hide();\n            else $('#footerbgexample').show();\n            if (row[11] === '0') $('#loginmessagediv').hide();\n            else $('#loginmessagediv').show();\n            if ($('#loginmessageposition').val() === '2') $('#loginmessagediv').css({ 'bottom': '15px', 'top': 'auto' });\n            else $('#loginmessagediv').css({ 'bottom': 'auto', 'top': '15px' });\n        }\n\n        $(document).on('change', '#enableHttps', function (e) {\n            var value = $(this).is(\":checked\");\n\n            $(\"#httpsPort\").prop(\"disabled\", !value);\n            $.post(\"");
            writer.Write(prefix);
            // A port change posts the raw field value in the query string, with no checks on the
            // client side.
            writer.Write("configuration/WebUsers/WebUserActions.aspx?action=toggleHttps&value=\" + value);\n            $('#enableHttpsChange').show();\n        });\n\n        $(document).on('change', '#httpsPort', function (e) {\n            var value = $(this).val();\n            $.post(\"");
            writer.Write(prefix);
            // Clear all posts clearwebsiteaccess with no groups parameter, only after the user
            // confirms. On success it resets the group table to page 0 and clears the name, found
            // and UAC filters (-1 for the two selects) before reloading, so the user does not land
            // on a page or filter that no longer has rows.
            writer.Write("configuration/WebUsers/WebUserActions.aspx?action=changeHttpsPort&value=\" + value);\n        });\n\n        $(document).on('click', '#clearwebsiteaccess', function (e) {\n            e.preventDefault();\n            CustomConfirmdialog('Are you sure you want to give everyone access to the Ralvorix website?', function (data) {\n                if (data) {\n                    $.post('");
            writer.Write(prefix);
            // Clear selected first counts the checked group checkboxes, and with none checked it
            // only shows an info alert. Otherwise it sends the value of the .selectedAccesGroups
            // field inside the wrapper as groups. This uses the same action as clear all; only the
            // groups parameter differs.
            writer.Write("configuration/WebUsers/WebUserActions.aspx?action=clearwebsiteaccess', function (data) {\n                        data = JSON.parse(data);\n                        if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');\n                        else {\n                            $('.fakeWebsiteAccessGroupsHeader').attr('data-page', '0');\n                            $('.websiteAccessGroupsNameFilter').val('');\n                            $('.websiteAccessGroupsFoundFilter').val('-1');\n                            $('.websiteAccessGroupsUacFilter').val('-1');\n                            ReloadWebsiteAccessGroups($('#websiteAccessGroupsWrap'));\n                        }\n                    });\n                }\n                else return false;\n            });\n        });\n\n        $(document).on('click', '#clearwebsiteaccessselected', function (e) {\n            e.preventDefault();\n            if ($('.websiteAccessGroupsCheckbox:checked').length === 0) {\n                CustomAlert('No groups selected.', 'Info', 'info')\n            }\n            else {\n                CustomConfirmdialog('Are you sure you want to remove website access for these groups?', function (data) {\n                    if (data) {\n                        $.post('");
            writer.Write(prefix);
            // The row delete button stops propagation so the click does not also reach handlers on
            // the row. It reads the group id from the row's data-groupid and sends it as the only
            // entry in groups.
            writer.Write("configuration/WebUsers/WebUserActions.aspx?action=clearwebsiteaccess', { groups: $('#websiteAccessGroupsWrap .selectedAccesGroups').val() }, function (data) {\n                            data = JSON.parse(data);\n                            if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');\n                            else {\n                                $('.fakeWebsiteAccessGroupsHeader').attr('data-page', '0');\n                                $('.websiteAccessGroupsNameFilter').val('');\n                                $('.websiteAccessGroupsFoundFilter').val('-1');\n                                $('.websiteAccessGroupsUacFilter').val('-1');\n                                ReloadWebsiteAccessGroups($('#websiteAccessGroupsWrap'));\n                            }\n                        });\n                    }\n                    else return false;\n                });\n            }\n        });\n\n        $(document).on('click', '.deleteWebsiteAccessGroup', function (e) {\n            e.preventDefault();\n            e.stopPropagation();\n            var groupId = $(this).closest('tr').attr('data-groupid');\n            CustomConfirmdialog('Are you sure you want to remove website access for this group?', function (data) {\n                if (data) {\n                    $.post('");
            writer.Write(prefix);
            // After a single delete only the table is reloaded; the paging and filters are kept,
            // unlike the bulk clears. The Add groups dialog loads the changewebsiteaccess form
            // with includewebsiteaccess=0.
            writer.Write("configuration/WebUsers/WebUserActions.aspx?action=clearwebsiteaccess', { groups: groupId }, function (data) {\n                            data = JSON.parse(data);\n                            if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');\n                            else ReloadWebsiteAccessGroups($('#websiteAccessGroupsWrap'));\n                        });\n                }\n                else return false;\n            });\n        });\n\n        $(document).on('click', '#editwebsiteaccess', function (e) {\n            e.preventDefault();\n            StandardDialog('");
            writer.Write(prefix);
            // In both add dialogs an error replaces any earlier error message in the dialog button
            // pane, and the callback returns false. Success reloads the group table and returns
            // true. The custom user or group dialog uses the addcustomgroup action.
            writer.Write("configuration/WebUsers/WebUserActions.aspx?action=changewebsiteaccess&includewebsiteaccess=0', 'Add Groups to Website Access', function (data) {\n                data = JSON.parse(data);\n                if (data.Error) {\n                    $(\".ui-dialog-buttonpane .verror\").remove();\n                    $(\".ui-dialog-buttonpane\").prepend(\"<div style='float: left;' class='verror' data-cy='errormessage'>  <span class='rred'>\" + data.Emsg + \"</span><br></div>\");\n                    return false;\n                }\n                else {\n                    ReloadWebsiteAccessGroups($('#websiteAccessGroupsWrap'));\n                    return true;\n                }\n            });\n        });\n\n        $(document).on('click', '#addcustomgroup', function (e) {\n            e.preventDefault();\n            StandardDialog('");
            writer.Write(prefix);
            writer.Write("configuration/WebUsers/WebUserActions.aspx?action=addcustomgroup', 'Add Custom User or Group to Website Access', function (data) {\n                data = JSON.parse(data);\n                if (data.Error) {\n                    $(\".ui-dialog-buttonpane .verror\").remove();\n                    $(\".ui-dialog-buttonpane\").prepend(\"<div style='float: left;' class='verror' data-cy='errormessage'>  <span class='rred'>\" + data.Emsg + \"</span><br></div>\");\n                    return false;\n                }\n                else {\n                    ReloadWebsiteAccessGroups($('#websiteAccessGroupsWrap'));\n                    return true;\n                }\n            });\n        });\n    </script>\n");
        }

        /// <summary>
        /// Writes the main body, top to bottom: a server information table (web server,
        /// authentication, built-in admin, protocol, optional HTTPS, reset help, website access
        /// groups), the custom login layout editor when the request is not authenticated, the login
        /// popup banner picker, and a table of logged-on users.
        /// </summary>
        private void RenderMainContent(HtmlTextWriter writer, Control container)
        {
            string prefix = LS.General.PathPrefix();

            writer.Write("\n    <div class=\"configbartop\">WebServer Security</div>\n    ");
            // Detects IIS Express by searching the lower-cased process command line for
            // "iisexpress.config". InStr is compared with -1 as its not-found result, so a command
            // line naming that file gives true. The flag selects the server label, both help links
            // and the HTTPS row.
            bool isIisExpress = LS.Strings.InStr(Environment.CommandLine.ToLowerInvariant(), "iisexpress.config") != -1;
            writer.Write("\n    <table border=\"0\" cellspacing=\"4\" cellpadding=\"4\" id=\"serverinfotbl\">\n    <tbody>\n        <tr>\n            <td valign=\"top\"><strong>Web server:</strong></td>\n            <td class=\"stippel\" valign=\"top\">");
            // Other hosts show the SERVER_SOFTWARE server variable, HTML-encoded because it comes
            // from the request environment.
            if (isIisExpress)
                writer.Write("IIS Express");
            else
                writer.Write(HttpUtility.HtmlEncode(Request.ServerVariables["SERVER_SOFTWARE"]));

            writer.Write("\n            </td>\n        </tr>\n        <tr>\n            <td valign=\"top\"><strong>Authentication:</strong></td>\n            <td class=\"stippel\" valign=\"top\">\n                <table border=\"0\" cellspacing=\"0\" cellpadding=\"2\">\n                    ");
            // The authentication wording depends only on whether the current request carries an
            // authenticated identity.
            if (Request.IsAuthenticated)
                writer.Write("\n                        <tr>\n                            <td valign=\"top\">Integrated  windows authentication</td>\n                        </tr>\n                    ");
            else
                writer.Write("\n                        <tr>\n                            <td valign=\"top\">Ask  for Windows username and password</td>\n                        </tr>\n                    ");

            writer.Write("\n                    <tr>\n                        <td style=\"color: blue;\">\n                            <img src=\"");
            writer.Write(prefix);
            writer.Write("images/lightbulb.png\" width=\"16\" height=\"16\" align=\"absbottom\" style=\"margin-top: 5px;\" />\n                            ");

            // The help link is chosen in order: IIS Express first, then any SERVER_SOFTWARE
            // containing "microsoft-iis" after lower-casing, and the third link for every other
            // server.
            string authHelpUrl;
            if (isIisExpress)
                authHelpUrl = "https://community.vendor.example/t5/customizing-the-web-console/enabling-authentication-in-iis-express/ta-p/64278";
            else if (LS.Strings.InStr(Request.ServerVariables["SERVER_SOFTWARE"].ToLowerInvariant(), "microsoft-iis") != -1)
                authHelpUrl = "https://community.vendor.example/t5/customizing-the-web-console/enabling-authentication-in-iis/ta-p/64279";
            else
                authHelpUrl = "https://community.vendor.example/t5/customizing-the-web-console/enabling-authentication-in-ultidev/ta-p/64280";

            writer.Write("\n                            The web console can be configured to ask for a Windows username and password or to log you in with integrated Windows authentication. <a href=\"");
            writer.Write(authHelpUrl);
            writer.Write("\" target=\"_blank\">Learn more</a>\n                        </td>\n                    </tr>\n                    ");
            // When there is no cloud configuration, Server.Execute runs InfoBlock.aspx with the
            // multi-factor authentication block id and places that page's output at this point in
            // the response.
            if (!HasCloudConfiguration)
            {
                writer.Write("\n                        <tr>\n                            <td>\n                                ");
                Server.Execute(prefix + "InfoBlock.aspx?display=1&type=0&static=" + LS.Models.InfoBlocks.StaticInfoBlock.MultiFactorAuthentication.InfoBlockId);
                writer.Write("\n                            </td>\n                        </tr>\n                    ");
            }
            writer.Write("\n                </table>\n            </td>\n        </tr>\n        ");

            // The built-in admin row is offered only when the request is not
            // Windows-authenticated, which is the only case in which that account can be used.
            if (!Request.IsAuthenticated)
            {
                writer.Write("<tr>\n                <td valign=\"top\"><strong>Built-in admin:</strong></td>\n                <td class=\"stippel\"  valign=\"top\">\n                    <table cellpadding=\"2\" cellspacing=\"0\">\n                        <tr>\n                            <td valign=\"top\">\n                                <input type=\"checkbox\" data-description=\"Allow built-in admin\" id=\"adminlogin\" name=\"adminlogin\" ");
                // bool.Parse accepts only "True" or "False" (case and surrounding spaces ignored).
                // Any other stored value, including an empty one, throws FormatException, and the
                // page fails to render.
                if (bool.Parse(config.Rows[0]["adminlogin"].ToString()))
                    writer.Write("checked=\"checked\"\n                                    ");
                writer.Write(" />\n                                <label for=\"adminlogin\">Allow built-in admin</label>\n                            </td>\n                        </tr>\n                        <tr>\n                            <td style=\"color: blue;\">\n                                <img src=\"../../images/lightbulb.png\" width=\"16\" height=\"16\" align=\"absbottom\" style=\"margin-top: 5px;\" />\n                                The built-in admin is an account used to set up your initial Ralvorix configuration. For security reasons, it is recommended to disable this admin\n                                as soon as possible and to log in with Windows accounts instead. <a href=\"https://www.vendor.example/knowledgebase/built-in-admin-security\" target=\"_blank\">Learn more</a>\n                            </td>\n                        </tr>\n                    </table>\n                </td>\n            </tr>\n        ");
            }

            // Picks one of two SSL help links using the same IIS Express test as the
            // authentication text.
            string sslHelpUrl = isIisExpress
                ? "https://www.vendor.example/knowledgebase/how-to-configure-ssl-in-iis-express/"
                : "https://www.vendor.example/knowledgebase/how-to-configure-ssl-in-iis/";

            writer.Write("\n        <tr>\n            <td valign=\"top\"><strong>Website protocol:\n            </strong></td>\n            <td class=\"stippel\"  valign=\"top\">\n                <table border=\"0\" cellspacing=\"0\" cellpadding=\"2\">\n                    <tr>\n                        <td valign=\"top\">");
            // Protocol comes from the base class and is written as it is.
            writer.Write(Protocol);
            writer.Write("</td>\n                    </tr>\n                    <tr>\n                        <td style=\"color: blue;\">\n                            <img src=\"../../images/lightbulb.png\" width=\"16\" height=\"16\" align=\"absbottom\" style=\"margin-top: 5px;\" />\n                            The web console can be accessed over HTTP or HTTPS. For security reasons, it is recommended to use HTTPS. <a href=\"");
            writer.Write(sslHelpUrl);
            writer.Write("\" target=\"_blank\">Learn more</a>\n                        </td>\n                    </tr>\n                </table>\n            </td>\n        </tr>\n        ");

            // The Force HTTPS toggle is rendered only on IIS Express. Its script handlers post
            // toggleHttps and show the restart notice label that is declared hidden in this
            // markup.
            if (isIisExpress)
            {
                writer.Write("\n            <tr>\n                <td valign=\"top\"><strong>HTTPS:</strong></td>\n                <td class=\"stippel\"  valign=\"top\">\n                    <table border=\"0\" cellspacing=\"0\" cellpadding=\"2\">\n                        <tr>\n                            <td valign=\"top\">\n                                <input type=\"checkbox\" id=\"enableHttps\" name=\"enableHttps\" ");
                // The HTML attribute checked is written only when the stored flag parses as true;
                // bool.Parse throws on any other text, as in the admin flag above.
                if (bool.Parse(config.Rows[0]["ForceHttps"].ToString()))
                    writer.Write("checked");
                writer.Write(" />\n                                <label for=\"enableHttps\">Force https when configured</label>\n                                <label id=\"enableHttpsChange\" style=\"display: none; color: red;\">Changes to this setting require a restart of the IIS Express Service to take effect.</label>\n                            </td>\n                        </tr>\n                        <tr>\n                            <td style=\"color: blue;\">\n                                <img src=\"../../images/lightbulb.png\" width=\"16\" height=\"16\" align=\"absbottom\" style=\"margin-top: 5px;\" />\n                                If HTTPS is correctly set up, the web console can be configured to redirect all HTTP traffic to the more secure HTTPS. <a href=\"");
                writer.Write(sslHelpUrl);
                writer.Write("\" target=\"_blank\">Learn more</a>\n                            </td>\n                        </tr>\n                    </table>\n                </td>\n            </tr>\n        ");
            }

            writer.Write("\n        <tr>\n            <td valign=\"top\"><strong>Reset settings:</strong></td>\n            <td class=\"stippel\" style=\"color: blue;\" valign=\"top\">\n                <table border=\"0\" cellspacing=\"0\" cellpadding=\"2\">\n                    <tr>\n                        <td valign=\"top\">\n                            <img src=\"");
            writer.Write(prefix);
            writer.Write("images/lightbulb.png\" width=\"16\" height=\"16\" align=\"absbottom\"/>\n                            Should you lock yourself out of the web console, run the ResetWebUserRoles tool in the Ralvorix\\Tools folder on your Ralvorix server to reset console access. \n                            <a href=\"https://www.vendor.example/knowledgebase/locked-out-of-the-web-console/\" target=\"_blank\">Learn more</a>\n                        </td>\n                    </tr>\n                </table>\n            </td>\n        </tr>\n        <tr>\n            <td valign=\"top\"><strong>Website access:</strong></td>\n            <td valign=\"top\">\n                <table border=\"0\" cellspacing=\"2\" cellpadding=\"2\">\n                    <tr>\n                        <td style=\"color: blue;\">\n                            <img src=\"");
            writer.Write(prefix);
            writer.Write("images/lightbulb.png\" width=\"16\" height=\"16\" align=\"absbottom\" style=\"margin-top: 5px;\" />\n                            By default, all Windows accounts can access the web console with minimal permissions, i.e. as a helpdesk user.\n                            Submit Windows user groups here to limit web console access. <a href=\"https://www.vendor.example/knowledgebase/restricting-access-to-the-web-console/\" target=\"_blank\">Learn more</a>\n                        </td>\n                    </tr>\n                    <tr>\n                        <td>\n                            <br />\n                            <a href=\"\" class=\"btn\" id=\"editwebsiteaccess\" style=\"margin-left: 5px;\">\n                                <img alt=\"\" width=\"10\" height=\"10\" src=\"");
            writer.Write(prefix);
            writer.Write("images/plus.png\" align=\"absbottom\" style=\"padding-top: 2px;\"/>&nbsp;Add group(s)\n                            </a>\n                            &nbsp;\n                            <a href=\"\" class=\"btn\" id=\"addcustomgroup\">\n                                <img alt=\"\" width=\"10\" height=\"10\" src=\"");
            writer.Write(prefix);
            writer.Write("images/plus.png\" align=\"absbottom\" style=\"padding-top: 2px;\"/>&nbsp;Add custom user or group\n                            </a>\n                            &nbsp;\n                            <a href=\"\" class=\"btn\" id=\"clearwebsiteaccessselected\" style=\"display: none;\">\n                                <img width=\"10\" height=\"10\" src=\"");
            writer.Write(prefix);
            writer.Write("images/delete.png\" align=\"absbottom\" style=\"padding-top: 2px;\"/>&nbsp;Clear selected groups\n                            </a>\n                            &nbsp;\n                            <a href=\"\" class=\"btn\" id=\"clearwebsiteaccess\" style=\"display: none;\">\n                                <img width=\"10\" height=\"10\" src=\"");
            writer.Write(prefix);
            writer.Write("images/red_cross.png\" align=\"absbottom\" style=\"padding-top: 2px;\"/>&nbsp;Clear all groups\n                            </a>\n                            <br />\n                            <div id=\"websiteAccessGroupsWrap\" class=\"dynamicTableWrapper\">\n                                ");
            // The website access group table is produced by executing WebsiteAccessGroups.aspx
            // with includewebsiteaccess=1 inside #websiteAccessGroupsWrap. The head script reloads
            // that same wrapper after each add or clear, so the wrapper id must stay the same in
            // both places.
            Server.Execute(prefix + "configuration/WebsiteAccessGroups.aspx?includewebsiteaccess=1");
            writer.Write("\n                            </div>\n                        </td>\n                    </tr>\n                </table>\n            </td>\n        </tr>\n    </tbody>\n    </table>\n\n    ");

            // The custom login layout editor is written only for unauthenticated users, which
            // matches the built-in admin section's condition through HttpContext.Current rather
            // than Request.
            if (!HttpContext.Current.User.Identity.IsAuthenticated)
                RenderCustomLayout(writer, prefix);

            writer.Write("\n\n    <br class=\"clear\" />\n    <div class=\"configbar\">Login popup message</div>\n    <img src=\"");
            writer.Write(prefix);
            writer.Write("images/lightbulb.png\" width=\"16\" height=\"16\" align=\"absbottom\" />\n    <span style=\"color: #3300FF\">The login popup message should be put in <b>Program Files (x86)\\Ralvorix\\Website\\customdata</b>.</span><br />\n    <br />\n    <table>\n        <tr>\n            <td>\n                <input type=\"checkbox\" data-description=\"Show this page when a user enters the website\" id=\"showbanner\" name=\"showbanner\" ");
            // The showbanner checkbox state comes from the first config row, and bool.Parse throws
            // on any text other than true or false.
            if (bool.Parse(config.Rows[0]["showbanner"].ToString()))
                writer.Write("checked=\"checked\"\n                    ");
            writer.Write(" /></td>\n            <td>\n                <label for=\"showbanner\">Show this page when a user enters the website:</label></td>\n            <td>\n                ");

            // Lists the files directly in the application's customdata folder and keeps names
            // ending in ".aspx" or ".html". EndsWith here is case-sensitive, so "Welcome.HTML" or
            // "page.htm" is left out. Directory.GetFiles throws if the folder does not exist. The
            // Where filter runs lazily while the options are written below.
            IEnumerable<string> bannerFiles = Directory
                .GetFiles(HttpContext.Current.Server.MapPath("~/") + "customdata", "*.*")
                .Where(file => file.EndsWith(".aspx") || file.EndsWith(".html"));

            writer.Write("\n                <select id=\"banner\" name=\"banner\">\n                    <option value=\"\">None selected...</option>\n                    ");
            // Read once so every option can be compared with the stored banner file name.
            string selectedBanner = config.Rows[0]["banner"].ToString();
            foreach (string file in bannerFiles)
            {
                // Skips empty paths so no option is written with an empty value, which would
                // duplicate "None selected...".
                if (file == "")
                    continue;

                // Keeps the text after the last backslash as the option value. For example
                // "C:\site\customdata\welcome.html" gives "welcome.html", the same form the
                // preview script appends to customdata/ and the setbanner post sends back.
                string[] pathParts = file.Split('\\');
                string fileName = pathParts[pathParts.Length - 1];
                writer.Write("\n                    <option value=\"");
                writer.Write(fileName);
                writer.Write("\" ");
                // Matching is exact and case-sensitive, so a stored name that differs only in case
                // leaves "None selected..." active.
                if (fileName == selectedBanner)
                    writer.Write("selected=\"selected\"\n                        ");
                writer.Write(">");
                writer.Write(fileName);
                writer.Write("</option>\n                    ");
            }

            writer.Write("\n                </select>\n            </td>\n        </tr>\n    </table>\n    <br class=\"clear\" />\n    <a href=\"#\" id=\"showbannerexample\" class=\"btn\">Preview message</a>\n    <br class=\"clear\" />\n    <br />\n    <div class=\"configbar\">Current Logged on Users</div>\n\n    <table id=\"loggedonusers\" cellspacing=\"0\" cellpadding=\"0\" class=\"configtable\">\n        <thead>\n            <tr>\n                <th class=\"dummy\"></th>\n                <th>&nbsp;</th>\n                <th>Displayname</th>\n                <th>IP Address</th>\n                <th>User role permissions</th>\n            </tr>\n        </thead>\n        <tbody>\n            ");

            // Writes one row per entry in sessions and reads only the WebUser value; the key is
            // not used.
            foreach (KeyValuePair<string, WebUser> session in sessions)
            {
                WebUser user = session.Value;

                // Builds the tooltip text listing the user's Windows groups, one per line. For
                // groups A and B it becomes "Windows groups: \n\tA\n\tB\n". It is HTML-encoded
                // where it is used as a title attribute.
                string groupsTitle = "Windows groups: \n";
                foreach (string group in user.WindowsGroups)
                    groupsTitle = groupsTitle + "\t" + group + "\n";

                writer.Write("\n            <tr>\n                <td class=\"dummy\"></td>\n                <td class=\"lock\">\n                    <img src=\"");
                writer.Write(prefix);
                writer.Write("images/user-white.png\" width=\"16\" height=\"16\" title=\"");
                writer.Write(HttpUtility.HtmlEncode(groupsTitle));
                writer.Write("\" /></td>\n                <td class=\"lock\">\n                    ");

                // The built-in admin session is recognised by the domain ".." together with the
                // user name "Unauthenticated". It is shown as plain text instead of a profile
                // link.
                bool isBuiltInAdmin = user.UserDomain == ".." && user.UserName == "Unauthenticated";
                if (!isBuiltInAdmin)
                {
                    // The profile link and its rel value "u||domain||name" both carry URL-encoded
                    // domain and name, so a backslash or ampersand in either does not break the
                    // query string or the || separators.
                    writer.Write("\n                    <a href=\"");
                    writer.Write(prefix);
                    writer.Write("User.aspx?username=");
                    writer.Write(HttpUtility.UrlEncode(user.UserName));
                    writer.Write("&userdomain=");
                    writer.Write(HttpUtility.UrlEncode(user.UserDomain));
                    writer.Write("\" class=\"popup\" rel=\"u||");
                    writer.Write(HttpUtility.UrlEncode(user.UserDomain));
                    writer.Write("||");
                    writer.Write(HttpUtility.UrlEncode(user.UserName));
                    writer.Write("\" style=\"color: #0084B4;\" title=\"");
                    writer.Write(HttpUtility.HtmlEncode(groupsTitle));
                    writer.Write("\">");
                    // The display name is HTML-encoded because it is placed as link text.
                    writer.Write(HttpUtility.HtmlEncode(user.Displayname));
                    writer.Write("</a>\n                    ");
                }
                else
                {
                    writer.Write("\n                    <span>Built-in Admin</span>\n                    ");
                }

                writer.Write("\n                </td>\n                <td class=\"lock\">");
                writer.Write(HttpUtility.HtmlEncode(user.IP));
                writer.Write("</td>\n                ");

                // Joins the description of each permission with ", " and then trims trailing
                // spaces and commas. For example [A, B] gives "A, B, ", which becomes "A, B". With
                // no roles the result is an empty string.
                StringBuilder permissions = new StringBuilder();
                foreach (LS.Enums.Permission permission in user.WebRoles)
                    permissions.Append(WebUser.GetPermissionDescription(permission) + ", ");
                string permissionList = permissions.ToString().TrimEnd(' ', ',');

                writer.Write("\n\n                <td class=\"lock\" style=\"max-width: 1000px; overflow: hidden; text-overflow: ellipsis\" title=\"");
                // The permission list fills both the cell text and its title, so the full list
                // stays readable on hover when the cell's ellipsis style cuts it short.
                writer.Write(permissionList);
                writer.Write("\">\n                    ");
                writer.Write(HttpUtility.HtmlEncode(permissionList));
                writer.Write("\n                </td>\n\n            </tr>\n            ");
            }

            writer.Write("\n        </tbody>\n    </table>\n");
        }

        /// <summary>
        /// Writes the login layout editor and a preview of it. Its element ids and inline styles
        /// mirror the markup that showCustomLayout writes in the head script, so the first render
        /// and later script updates look the same. It expects customlayout to hold every key it
        /// reads, with the three show flags stored as bool and the other values as text-convertible
        /// objects.
        /// </summary>
        private void RenderCustomLayout(HtmlTextWriter writer, string prefix)
        {
            writer.Write("\n    <div class=\"configbar\">Custom login page layout</div>\n    <img alt=\"\" src=\"");
            writer.Write(prefix);
            writer.Write("images/lightbulb.png\" width=\"16\" height=\"16\" align=\"absbottom\" />\n    <span style=\"color: #3300FF\">Images are located, and can be put in <b>Program Files (x86)\\Ralvorix\\Website\\customdata</b>.</span><br />\n    <br />\n    <table id=\"customlayouttbl\" style=\"border: 1px solid #B6B6B6; box-shadow: #888888 0 1px 2px; border-collapse: collapse;\">\n        <tr>\n            <td valign=\"top\" style=\"border-bottom: none;\">\n                <label>Header</label></td>\n            <td valign=\"top\" style=\"border-bottom-color: rgb(255, 255, 255); border-right-color: rgb(255, 255, 255);\">&nbsp;</td>\n            <td valign=\"top\" style=\"border-bottom-color: rgb(255, 255, 255);\">\n                <table>\n                    <tr>\n                        <td>\n                            <input type=\"checkbox\" data-description=\"Show header\" id=\"showloginheader\" name=\"showloginheader\" ");

            // This unboxing cast throws InvalidCastException unless the stored value really is a
            // bool. A string such as "True" is not accepted here.
            bool showHeader = (bool)customlayout["showloginheader"];
            if (showHeader)
                writer.Write("checked=\"checked\"\n                                ");
            writer.Write(" style=\"margin-left: 0px;\" /></td>\n                        <td>\n                            <label for=\"showloginheader\">Show header</label></td>\n                    </tr>\n                </table>\n            </td>\n            <td valign=\"top\" rowspan=\"6\" style=\"min-width: 350px;\">\n                <div id=\"headerbgexample\" style=\"");
            // The header preview is hidden rather than left out, so the script can show it again
            // later without a reload.
            if (!showHeader)
                writer.Write("display: none; ");
            writer.Write("width: 350px; height: ");
            writer.Write(HttpUtility.HtmlEncode(customlayout["loginheaderheight"]));
            writer.Write("px; margin-top: 5px; background: ");
            // A non-empty header image name takes precedence and is tiled as the background. Only
            // an empty name falls back to the header color, the same order the script uses with
            // row[2] and row[3].
            if (customlayout["loginheaderimg"].ToString() != "")
            {
                writer.Write(" url(");
                writer.Write(prefix);
                writer.Write("customdata/");
                // The image name is URL-encoded inside the CSS url(), so spaces and other reserved
                // characters in a file name stay within the url value.
                writer.Write(HttpUtility.UrlEncode(customlayout["loginheaderimg"].ToString()));
                writer.Write(") repeat");
            }
            else
            {
                writer.Write(HttpUtility.HtmlEncode(customlayout["loginheadercolor"]));
            }
            writer.Write(";\">\n                    <img id=\"loginlogoexample\" height=\"");
            writer.Write(HttpUtility.HtmlEncode(customlayout["loginheaderheight"]));
            writer.Write("\" alt=\"\" src=\"");
            writer.Write(prefix);
            writer.Write("customdata/");
            // The logo file is placed under customdata/ as the preview image source, with its
            // height taken from the header height.
            writer.Write(HttpUtility.HtmlEncode(customlayout["loginlogo"]));
            writer.Write("\" />\n                </div>\n            </td>\n        </tr>\n        <tr>\n            <td style=\"border-bottom: none; border-top: none;\"></td>\n            <td valign=\"top\" style=\"border-bottom: none; border-right: none;\">\n                <label>Logo</label></td>\n            <td valign=\"top\" style=\"border-bottom: none; border-left: none;\">\n                <input style=\"width: 424px;\" class=\"stylish\" type=\"text\" id=\"loginlogo\" name=\"loginlogo\" value=\"");
            writer.Write(HttpUtility.HtmlEncode(customlayout["loginlogo"]));
            writer.Write("\" /></td>\n        </tr>\n        <tr>\n            <td style=\"border-bottom: none; border-top: none;\"></td>\n            <td style=\"border-bottom: none; border-top: none; border-right: none;\">\n                <label for=\"loginheaderheight\">Height (px)</label></td>\n            <td style=\"border-bottom: none; border-top: none; border-left: none;\">\n                <input style=\"width: 120px; float: left;\" class=\"stylish\" type=\"text\" id=\"loginheaderheight\" name=\"loginheaderheight\" value=\"");
            writer.Write(HttpUtility.HtmlEncode(customlayout["loginheaderheight"]));
            writer.Write("\" />\n                <span style=\"margin-left: 5px; display: none; float: left; margin-top: 5px;\" id=\"loginheaderheightwarning\" class=\"error\">Value has to be between 16 and 75.</span>\n            </td>\n        </tr>\n        <tr>\n            <td style=\"border-bottom: none; border-top: none;\"></td>\n            <td style=\"border-bottom: none; border-top: none; border-right: none;\">\n                <label for=\"loginheaderimg\">Image</label></td>\n            <td style=\"border-bottom: none; border-top: none; border-left: none;\">\n                <input style=\"width: 424px;\" class=\"stylish\" type=\"text\" id=\"loginheaderimg\" name=\"loginheaderimg\" value=\"");
            writer.Write(HttpUtility.HtmlEncode(customlayout["loginheaderimg"]));
            writer.Write("\" /></td>\n        </tr>\n        <tr>\n            <td style=\"border-bottom: none; border-top: none;\"></td>\n            <td style=\"border-bottom: none; border-top: none; border-right: none;\">\n                <label style=\"font-style: italic\">or</label></td>\n            <td style=\"border-bottom: none; border-top: none; border-left: none;\"></td>\n        </tr>\n        <tr>\n            <td style=\"border-bottom: none; border-top: none;\"></td>\n            <td style=\"border-bottom: none; border-top: none; border-right: none;\">\n                <label for=\"loginheadercolor\">Color</label></td>\n            <td style=\"border-top: none; border-left: none;\">\n                <input style=\"background-color: ");
            writer.Write(HttpUtility.HtmlEncode(customlayout["loginheadercolor"]));
            writer.Write("\" class=\" stylish colorSelect\" type=\"text\" id=\"loginheadercolor\" name=\"loginheadercolor\" /></td>\n        </tr>\n        <tr>\n            <td valign=\"top\" style=\"border-bottom: none;\">\n                <label>Footer</label></td>\n            <td valign=\"top\" style=\"border-bottom-color: rgb(255, 255, 255); border-right-color: rgb(255, 255, 255);\">&nbsp;</td>\n            <td valign=\"top\" style=\"border-bottom-color: rgb(255, 255, 255);\">\n                <table>\n                    <tr>\n                        <td>\n                            <input type=\"checkbox\" data-description=\"Show footer\" id=\"showloginfooter\" name=\"showloginfooter\" ");

            // Same bool unboxing rule as the header flag; the footer preview is also hidden when
            // the flag is false.
            bool showFooter = (bool)customlayout["showloginfooter"];
            if (showFooter)
                writer.Write("checked=\"checked\"\n                                ");
            writer.Write(" style=\"margin-left: 0px;\" /></td>\n                        <td>\n                            <label for=\"showloginfooter\">Show footer</label></td>\n                    </tr>\n                </table>\n            </td>\n            <td valign=\"top\" rowspan=\"7\">\n                <div id=\"footerbgexample\" style=\"");
            if (!showFooter)
                writer.Write("display: none; ");
            writer.Write("padding: 0px 5px; font-weight: normal; line-height: ");
            writer.Write(HttpUtility.HtmlEncode(customlayout["loginfooterheight"]));
            writer.Write("px; height: ");
            writer.Write(HttpUtility.HtmlEncode(customlayout["loginfooterheight"]));
            writer.Write("px; margin-top: 5px; background: ");
            // The footer background follows the header rule: an image when one is named, otherwise
            // the footer color.
            if (customlayout["loginfooterimg"].ToString() != "")
            {
                writer.Write("url(");
                writer.Write(prefix);
                writer.Write("customdata/");
                writer.Write(HttpUtility.UrlEncode(customlayout["loginfooterimg"].ToString()));
                writer.Write(") repeat");
            }
            else
            {
                writer.Write(HttpUtility.HtmlEncode(customlayout["loginfootercolor"]));
            }
            writer.Write("; color: ");
            writer.Write(HttpUtility.HtmlEncode(customlayout["loginfootertextcolor"]));
            writer.Write(";\">");
            // The footer text appears twice: once encoded as preview content and once below as the
            // input value.
            writer.Write(HttpUtility.HtmlEncode(customlayout["loginfootertext"]));
            writer.Write("</div>\n            </td>\n        </tr>\n        <tr>\n            <td style=\"border-bottom: none; border-top: none;\"></td>\n            <td style=\"border-bottom: none; border-right: none;\">\n                <label for=\"loginfootertext\">Text</label></td>\n            <td style=\"border-bottom: none; border-left: none;\">\n                <input style=\"width: 424px;\" class=\"stylish nospecialsigns\" type=\"text\" id=\"loginfootertext\" name=\"loginfootertext\" value=\"");
            writer.Write(HttpUtility.HtmlEncode(customlayout["loginfootertext"]));
            writer.Write("\" /></td>\n        </tr>\n        <tr>\n            <td style=\"border-bottom: none; border-top: none;\"></td>\n            <td style=\"border-bottom: none; border-top: none; border-right: none;\">\n                <label for=\"loginfootertextcolor\">Text color</label></td>\n            <td style=\"border-bottom: none; border-top: none; border-left: none;\">\n                <input style=\"background-color: ");
            writer.Write(HttpUtility.HtmlEncode(customlayout["loginfootertextcolor"]));
            writer.Write(";\" class=\"stylish colorSelect\" type=\"text\" id=\"loginfootertextcolor\" name=\"loginfootertextcolor\" /></td>\n        </tr>\n        <tr>\n            <td style=\"border-bottom: none; border-top: none;\"></td>\n            <td style=\"border-bottom: none; border-top: none; border-right: none;\">\n                <label for=\"loginfooterheight\">Height (px)</label></td>\n            <td style=\"border-bottom: none; border-top: none; border-left: none;\">\n                <input style=\"width: 120px; float: left;\" class=\"stylish\" type=\"text\" id=\"loginfooterheight\" name=\"loginfooterheight\" value=\"");
            writer.Write(HttpUtility.HtmlEncode(customlayout["loginfooterheight"]));
            writer.Write("\" />\n                <span style=\"margin-left: 5px; display: none; float: left; margin-top: 5px;\" id=\"loginfooterheightwarning\" class=\"error\">Value has to be between 16 and 75.</span>\n            </td>\n        </tr>\n        <tr>\n            <td style=\"border-bottom: none; border-top: none;\"></td>\n            <td style=\"border-bottom: none; border-top: none; border-right: none;\">\n                <label for=\"loginfooterimg\">Image</label></td>\n            <td style=\"border-bottom: none; border-top: none; border-left: none;\">\n                <input style=\"width: 424px;\" class=\"stylish\" type=\"text\" id=\"loginfooterimg\" name=\"loginfooterimg\" value=\"");
            writer.Write(HttpUtility.HtmlEncode(customlayout["loginfooterimg"]));
            writer.Write("\" /></td>\n        </tr>\n        <tr>\n            <td style=\"border-bottom: none; border-top: none;\"></td>\n            <td style=\"border-bottom: none; border-top: none; border-right: none;\">\n                <label style=\"font-style: italic\">or</label></td>\n            <td style=\"border-bottom: none; border-top: none; border-left: none;\"></td>\n        </tr>\n        <tr>\n            <td style=\"border-top: none;\"></td>\n            <td style=\"border-top: none; border-right: none;\">\n                <label for=\"loginfootercolor\">Color</label></td>\n            <td style=\"border-top: none; border-left: none;\">\n                <input style=\"background-color: ");
            writer.Write(HttpUtility.HtmlEncode(customlayout["loginfootercolor"]));
            writer.Write("\" class=\"colorSelect stylish\" type=\"text\" id=\"loginfootercolor\" name=\"loginfootercolor\" /></td>\n        </tr>\n        <tr>\n            <td style=\"border-bottom: none;\" valign=\"top\">\n                <label>Message</label></td>\n            <td valign=\"top\" style=\"border-bottom-color: rgb(255, 255, 255); border-right-color: rgb(255, 255, 255);\">&nbsp;</td>\n            <td valign=\"top\" style=\"border-bottom-color: rgb(255, 255, 255);\">\n                <table>\n                    <tr>\n                        <td>\n                            <input type=\"checkbox\" data-description=\"Show message\" id=\"showloginmessage\" name=\"showloginmessage\" ");

            // Same bool unboxing rule for the message flag, which hides or shows the message
            // preview.
            bool showMessage = (bool)customlayout["showloginmessage"];
            if (showMessage)
                writer.Write("checked=\"checked\"\n                                ");
            writer.Write(" style=\"margin-left: 0px;\" /></td>\n                        <td>\n                            <label for=\"showloginmessage\">Show message</label></td>\n                    </tr>\n                </table>\n            </td>\n            <td rowspan=\"4\" valign=\"top\" style=\"background-color: #6D6D6D; position: relative;\">\n                <div id=\"loginmessagediv\" style=\"");
            if (!showMessage)
                writer.Write("display: none; ");
            writer.Write("font-weight: normal; padding: 15px; max-width: 500px; color: ");
            writer.Write(HttpUtility.HtmlEncode(customlayout["loginmessagecolor"]));
            writer.Write("; background-color: #fff; border: 1px solid #555; box-shadow: #333333 0px 2px 7px; border-radius: 3px; text-align: center; position: absolute; right: 45px; ");

            // Position "2" anchors the message preview 15px from the bottom. Every other value,
            // including an empty or unknown one, anchors it 15px from the top.
            string messagePosition = customlayout["loginmessageposition"].ToString();
            writer.Write(messagePosition == "2" ? "bottom: 15px;" : "top: 15px;");
            writer.Write("\">\n                    ");
            // The stored message is written without encoding so that the HTML produced by the
            // rich-text editor shows as formatted text in the preview. The textarea below receives
            // the encoded form, which the editor loads as its source.
            writer.Write(customlayout["loginmessage"]);
            writer.Write("\n                </div>\n            </td>\n        </tr>\n        <tr>\n            <td style=\"border-bottom: none; border-top: none;\"></td>\n            <td style=\"border-bottom: none; border-right: none;\" valign=\"top\">\n                <label for=\"loginmessage\">Text</label></td>\n            <td style=\"border-bottom: none; border-left: none;\">\n                <textarea style=\"width: 279px;\" class=\"stylish\" id=\"loginmessage\" name=\"loginmessage\" rows=\"5\" cols=\"46\">");
            writer.Write(HttpUtility.HtmlEncode(customlayout["loginmessage"]));
            writer.Write("</textarea></td>\n        </tr>\n        <tr>\n            <td style=\"border-bottom: none; border-top: none;\"></td>\n            <td style=\"border-bottom: none; border-top: none; border-right: none;\">\n                <label for=\"loginmessagecolor\">Text color</label></td>\n            <td style=\"border-bottom: none; border-top: none; border-left: none;\">\n                <input style=\"background-color: ");
            writer.Write(HttpUtility.HtmlEncode(customlayout["loginmessagecolor"]));
            writer.Write("\" class=\"stylish colorSelect\" type=\"text\" id=\"loginmessagecolor\" name=\"loginmessagecolor\" /></td>\n        </tr>\n        <tr>\n            <td style=\"border-top: none;\"></td>\n            <td style=\"border-top: none; border-right: none;\">\n                <label for=\"loginmessageposition\">Position</label></td>\n            <td style=\"border-top: none; border-left: none;\">\n                <select id=\"loginmessageposition\" name=\"loginmessageposition\" style=\"width: 424px;\" class=\"stylish\">\n                    <option value=\"1\" ");
            // Only the values "1" and "2" mark an option as selected. Any other stored value
            // leaves both options unmarked, so the browser shows Top, which matches the preview's
            // top placement.
            if (messagePosition == "1")
                writer.Write("selected=\"selected\"\n                        ");
            writer.Write(" style=\"background-image: url(");
            writer.Write(prefix);
            writer.Write("images/document-hf-select.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;\">Top</option>\n                    <option value=\"2\" ");
            if (messagePosition == "2")
                writer.Write("selected=\"selected\"\n                        ");
            writer.Write(" style=\"background-image: url(");
            writer.Write(prefix);
            writer.Write("images/document-hf-select-footer.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;\">Bottom</option>\n                </select>\n            </td>\n        </tr>\n    </table>\n    ");
        }
    }
}
