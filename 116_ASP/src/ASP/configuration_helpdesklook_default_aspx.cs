/*
 * Renders the helpdesk look settings page. Two content templates each attach a render delegate:
 * one writes the head block of styles and client script, the other writes the form, filled from
 * the first row of look and from fontFamilies. FrameworkInitialize builds the control tree, and
 * the templates write their HTML at render time instead of creating child controls. In the
 * browser, every edit is posted at once to HelpdeskLookActions.aspx with an action and a setting
 * id, and the callback then reloads the #headerexample preview from HeaderExample.aspx. The
 * constructor resolves the file dependency list once, and all instances share it through static
 * fields.
 */
namespace ASP {
    using System;
    using System.Drawing;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.Configuration;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using Ralvorix;
    
    
    /// <summary>
    /// Adds IHttpHandler to the page's base class so the runtime can hand requests to it directly.
    /// IRequiresSessionState is a marker that makes ASP.NET load read-write session state before
    /// ProcessRequest runs.
    /// </summary>
    public class configuration_helpdesklook_default_aspx : global::configuration_HelpdeskLook_Default, System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Static, so all instances share it; it is false only until the first constructor call has
        /// filled __fileDependencies.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Wrapped dependency list from GetWrappedFileDependencies, built once in the constructor
        /// and attached to every instance in FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_helpdesklook_default_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/configuration/HelpdeskLook/Default.aspx";
            if ((global::ASP.configuration_helpdesklook_default_aspx.__initialized == false)) {
                // The five entries are the markup, both master pages in the chain, and the two
                // code-behind files; adding another file the page relies on means growing this
                // array to match.
                dependencies = new string[5];
                dependencies[0] = "~/configuration/HelpdeskLook/Default.aspx";
                dependencies[1] = "~/configuration/Config.master";
                dependencies[2] = "~/main.master";
                dependencies[3] = "~/main.master.cs";
                dependencies[4] = "~/configuration/HelpdeskLook/Default.aspx.cs";
                global::ASP.configuration_helpdesklook_default_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set last, so the flag is only true once __fileDependencies has been assigned.
                global::ASP.configuration_helpdesklook_default_aspx.__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlContent1(System.Web.UI.Control __ctrl) {
            System.Web.UI.RenderMethod rm = new System.Web.UI.RenderMethod(this.__RenderContent1);
            __ctrl.SetRenderMethodDelegate(rm);
        }
        
        /// <summary>
        /// Writes the title, color picker stylesheet and script, inline styles and all page script.
        /// LS.General.PathPrefix() goes before every site-rooted URL, while the bare
        /// 'HeaderExample.aspx' loads resolve against the page's own folder.
        /// </summary>
        private void __RenderContent1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n    <title>Helpdesk Look | Configuration</title>\n    <link rel=\"styleshee" +
                    "t\" media=\"screen\" type=\"text/css\" href=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("css/colorpicker/colorpicker.css\" />\n    <script type=\"text/javascript\" src=\"");
            __w.Write(LS.General.PathPrefix());
            // Both #singlecolor and #gradient are rendered hidden, so the ready handler shows one
            // based on the checked headertype radio ('1' means single color). Each .colorSelect
            // input gets a picker whose callback posts the input's computed background, passed
            // through rgb2hex, under the input's own id.
            __w.Write("js/colorpickerv2.js\"></script>\n    <style type=\"text/css\">\n        .colorSe" +
                    "lect \n        {\n            width: 23px;   \n            cursor: pointer;" +
                    "\n        }\n        #frfileupload iframe {\n            border: none;\n   " +
                    "         width: 100%;\n            height: 130px;\n            overflow: hidd" +
                    "en;  \n            border:0;\n            width: 100%;\n            height:" +
                    " 100%;\n        }\n    </style>\n    <script type=\"text/javascript\">\n       " +
                    " $(document).ready(function () {\n\n            $(\'#headerexample\').load(\'HeaderEx" +
                    "ample.aspx\');\n\n            $(\"#navigationLeft a#hdlook\").addClass(\"active\");\n     " +
                    "       if ($(\'input[name=headertype]:checked\').val() == \'1\') $(\'#singlecolor\').show" +
                    "();\n            else $(\'#gradient\').show();\n\n            $(\'.colorSelect\').each(" +
                    "function () {\n                var dit = $(this);\n                initiateColorpick" +
                    "er(dit, function (colpkr) {\n                    $.post(\"");
            __w.Write(LS.General.PathPrefix());
            // Setting the iframe's src to itself reloads it. The dialog's Ok button clicks #btnOK
            // inside the frame's document, which jQuery contents() can reach only while the frame
            // is same-origin. Closing the dialog reloads the frame via UploadLogo. The handler is
            // removed with off before on, so running this script again does not bind the click
            // twice.
            __w.Write("configuration/HelpdeskLook/HelpdeskLookActions.aspx?action=editlook&id=\" + dit.prop" +
                    "(\'id\'), { \"color\": rgb2hex(dit.css(\'backgroundColor\')) }, function (data) {\n        " +
                    "                    $(colpkr).fadeOut(500);\n                            $(\'#he" +
                    "aderexample\').load(\'HeaderExample.aspx\');\n                            return fa" +
                    "lse;\n                    });\n                });\n            });\n\n            " +
                    "$(\"#frfileupload iframe\").attr(\"src\", $(\"#frfileupload iframe\").attr(\"src\"));\n\n   " +
                    "         $(\"#frfileupload\").dialog({\n                autoOpen: false,\n        " +
                    "        title: \"Upload logo\",\n                width: \"440px\",\n                " +
                    "close: function (event, ui) { UploadLogo(event, ui); },\n                modal:" +
                    " true,\n                draggable: false,\n                buttons: {\n          " +
                    "          \"Ok\": function () {\n                        //access iframe trick" +
                    "\n                        $(\'#frfileupload iframe\').contents().find(\'#btnOK\')." +
                    "click();\n                        $(\'#frfileupload iframe\').contents().find(\'#" +
                    "loading\').css(\"visibility\", \"visible\");\n\n                    },\n            " +
                    "        \"Cancel\": function () {\n                        $(this).dialog(\"close" +
                    "\");\n                    }\n                }\n            });\n\n            $(do" +
                    "cument).off(\'click\', \'#uploadlogo\');\n            $(document).on(\'click\', \'#uplo" +
                    "adlogo\', function (event) {\n                event.preventDefault();\n           " +
                    "     $(\"#frfileupload iframe\").attr(\"src\", $(\"#uploadlogo\").attr(\"href\"));\n       " +
                    "         $(\'#frfileupload iframe\').contents().find(\'#btnOK\').css(\"display\", \"non" +
                    "e\");\n                $(\"#frfileupload\").dialog(\'open\');\n            });\n     " +
                    "   });\n\n        $(document).on(\'change\', \'input[name=headertype]\', function () " +
                    "{\n            var value = $(this).val();\n            $.post(\"");
            __w.Write(LS.General.PathPrefix());
            // A background type change saves id singlebg with the radio value ('1' single, '0'
            // gradient) in the color field, then swaps the visible color block and refreshes the
            // preview. On blur, a .lookinput value containing < or > is rejected in the browser
            // and never posted.
            __w.Write(@"configuration/HelpdeskLook/HelpdeskLookActions.aspx?action=editlook"", { id: 'singlebg', color: value }, function (data) {   
                if (value == '1') {
                    $('#gradient').hide();
                    $('#singlecolor').show();
                }
                else {
                    $('#singlecolor').hide();
                    $('#gradient').show();
                }
                $('#headerexample').load('HeaderExample.aspx');
            });
        });

        $(document).on('focusout', '.lookinput', function () {
            var element = $(this);
            if ($(this).val().indexOf('<') > -1 || $(this).val().indexOf('>') > -1) {
                CustomAlert('HTML tags are not allowed.', 'Error', 'error');
            }
            else $.post(""");
            __w.Write(LS.General.PathPrefix());
            // The reply is parsed as JSON with Error and Emsg fields, and the preview reloads only
            // when Error is falsy. For #name the shown value is trimmed after a successful save,
            // which does not alter what was already posted. A font change posts the selected
            // family name as color with id font.
            __w.Write("configuration/HelpdeskLook/HelpdeskLookActions.aspx?action=editlook\", { id: $(th" +
                    "is).attr(\'id\'), color: $(this).val() }, function (data) {\n                data" +
                    " = JSON.parse(data);\n                if (data.Error) CustomAlert(data.Emsg, \'E" +
                    "rror\', \'error\');\n                else {\n                    if (element.attr" +
                    "(\'id\') === \'name\') element.val(element.val().trim());\n                    " +
                    "$(\'#headerexample\').load(\'HeaderExample.aspx\');\n                }\n            }" +
                    ");\n        });\n\n        $(document).on(\'change\', \'#fontSelect\', function (e) " +
                    "{\n            $.post(\"");
            __w.Write(LS.General.PathPrefix());
            // closeIframe compares its argument against three exact error strings. Any other text
            // counts as success: the preview reloads and the dialog closes. Each error path
            // reloads the frame and hides #btnOK again, so the user must pick a file anew.
            __w.Write(@"configuration/HelpdeskLook/HelpdeskLookActions.aspx?action=editlook&id=font"", { ""color"": $('#fontSelect').val() }, function (data) { $('#headerexample').load('HeaderExample.aspx'); });
        });

        function UploadLogo(event, ui) {
            //reload iframe
            $(""#frfileupload iframe"").attr(""src"", $(""#frfileupload iframe"").attr(""src""));
        }


        function closeIframe(data) {

            if (data == ""error: no file selected"") {
                CustomAlert(""please select file"", ""Error"", ""error"");
                //reload iframe
                $(""#frfileupload iframe"").attr(""src"", $(""#frfileupload iframe"").attr(""src""));
                $('#frfileupload iframe').contents().find('#btnOK').css(""display"", ""none"");
            } else if (data == ""Error: during uploading script"") {
                CustomAlert(""error during uploading file"", ""Error"", ""error"");
                //reload iframe
                $(""#frfileupload iframe"").attr(""src"", $(""#frfileupload iframe"").attr(""src""));
                $('#frfileupload iframe').contents().find('#btnOK').css(""display"", ""none"");
            } else if (data == ""Error: filesize exeeded"") {
                CustomAlert(""Max size exceeded(standard 4MB)"", ""Error"", ""error"");
                $(""#frfileupload iframe"").attr(""src"", $(""#frfileupload iframe"").attr(""src""));
                $('#frfileupload iframe').contents().find('#btnOK').css(""display"", ""none"");
            }
            else {
                $('#headerexample').load('HeaderExample.aspx');
                $('#frfileupload').dialog('close');
            }
        }

        $(document).on('click', '#examplebar a', function (e) {
            e.preventDefault();
        });

        $(document).on('click', '#deletelogo', function (e) {
            e.preventDefault();
            CustomConfirmdialog('Are you sure you want to remove the helpdesk logo?', function (data) {
                if (data) {
                    $.post('");
            __w.Write(LS.General.PathPrefix());
            // Removing the logo asks for confirmation, then posts action deletelogo with no body;
            // a JSON reply with Error set shows a generic error. The nameshadow, showname and
            // customheader checkboxes send their id, data-description and '1' or '0' in the query
            // string. For customheader, #usecustomheader also slides open or shut before the save
            // returns.
            __w.Write("configuration/HelpdeskLook/HelpdeskLookActions.aspx?action=deletelogo\', function" +
                    " (data) {\n                        data = JSON.parse(data);\n                  " +
                    "      if(data.Error) CustomAlert(\"Error deleting logo\", \'Error\', \'error\');\n" +
                    "                        else $(\'#headerexample\').load(\'HeaderExample.aspx\');\n   " +
                    "                 });\n                }\n                else return false;\n " +
                    "           });\n        });\n\n        $(document).on(\'change\', \'#nameshadow," +
                    " #showname, #customheader\', function (e) {\n            var ele = $(this);\n    " +
                    "        if ($(this).attr(\'id\') == \'customheader\') {\n                if ($(thi" +
                    "s).prop(\'checked\')) $(\'#usecustomheader\').slideDown(\'500\');\n                else " +
                    "$(\'#usecustomheader\').slideUp(\'500\');\n            }\n            $.post(\'");
            __w.Write(LS.General.PathPrefix());
            __w.Write(@"configuration/HelpdeskLook/HelpdeskLookActions.aspx?action=editlook&id=' + ele.attr('id') + '&description=' + ele.attr('data-description') + '&color=' + (ele.prop('checked') ? '1' : '0'), function (data) { $('#headerexample').load('HeaderExample.aspx'); });
        });

        
    </script>
");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlContent2(System.Web.UI.Control __ctrl) {
            System.Web.UI.RenderMethod rm = new System.Web.UI.RenderMethod(this.__RenderContent2);
            __ctrl.SetRenderMethodDelegate(rm);
        }
        
        /// <summary>
        /// Writes the settings form. Every stored value is read from look.Rows[0], so that row must
        /// exist when the page renders. Text values are HTML-encoded before they go into
        /// attributes, and boolean settings are parsed from their string form to decide whether to
        /// emit checked.
        /// </summary>
        private void __RenderContent2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // The 100-character limit on #name only adds the verror class. It does not stop the
            // .lookinput blur handler, which still posts the value.
            __w.Write("\n    <script>\n        $(document).on(\'focusout\', \'#name\', function () {\n    " +
                    "        if ($(\'#name\').val().length > 100) {\n                $(\'#name\').addCla" +
                    "ss(\'verror\');\n            } else $(\'#name\').removeClass(\'verror\');\n        " +
                    "});\n    </script>\n    <div class=\"configbartop\">Helpdesk look</div>\n\n    <l" +
                    "abel><input type=\"checkbox\" id=\"customheader\" data-description=\"Use custom header\"" +
                    " name=\"customheader\" ");
            
            #line 280 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            // Boolean.Parse accepts only "True" or "False" (any case, surrounding whitespace
            // allowed). Any other text, including an empty string, throws FormatException and the
            // page fails to render.
            if (Boolean.Parse(look.Rows[0]["customheader"].ToString())) {
                
            #line default
            #line hidden
            __w.Write("checked=\"checked\"");
            
            #line 280 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            }
            
            #line default
            #line hidden
            __w.Write("/>Use custom header</label>\n\n    <div id=\"usecustomheader\" style=\"margin-left" +
                    ": 15px; margin-top: 15px; ");
            
            #line 282 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            // The same customheader value hides #usecustomheader when false, matching the slideUp
            // the script does when the box is unchecked.
            if (!Boolean.Parse(look.Rows[0]["customheader"].ToString())) {
                
            #line default
            #line hidden
            __w.Write("display: none;");
            
            #line 282 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            }
            
            #line default
            #line hidden
            // #headerexample is rendered empty; the ready handler fills it by loading
            // HeaderExample.aspx.
            __w.Write("\">\n        <div id=\"headerexample\" style=\"width: 100%;\"></div>\n\n        <br/>" +
                    "\n        <br/>\n\n        <a href=\"");
            __w.Write(LS.General.PathPrefix());
            // This link's href is the upload URL. The click handler prevents navigation and copies
            // the href into the dialog's iframe instead.
            __w.Write("configuration/HelpdeskLook/HelpdeskLookActions.aspx?action=hdlogo\" class=\"btn\" id" +
                    "=\"uploadlogo\"><img width=\"16\" height=\"16\" border=\"0\" style=\"margin-left: -3px;" +
                    "\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/108.png\">&nbsp;Select logo</a>\n        <a href=\"#\" class=\"btn\" id=\"delet" +
                    "elogo\"><img border=\"0\" style=\"margin-left: -3px;\" src=\"");
            __w.Write(LS.General.PathPrefix());
            // The iframe starts with no src; the Select logo handler sets it before opening the
            // dialog.
            __w.Write("images/delete16.png\" align=\"absbottom\" width=\"16\" height=\"16\">&nbsp;Remove logo</" +
                    "a>\n        <div id=\"frfileupload\">\n            <iframe marginheight=\"0\" mar" +
                    "ginwidth=\"0\" frameborder=\"0\"></iframe>\n        </div>\n\n        <br/><br/>\n\n     " +
                    "   <table>\n            <tr>\n                <td><label for=\"name\">Name help" +
                    "desk:</label></td>\n                <td><input type=\"text\" style=\"width: 250px" +
                    ";\" id=\"name\" value=\"");
            
            #line 297 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            // The stored name is HTML-encoded, so quotes and angle brackets in it cannot end the
            // value attribute early.
            __w.Write(HttpUtility.HtmlEncode(look.Rows[0]["name"]));
            
            #line default
            #line hidden
            __w.Write("\" class=\"lookinput stylish\"/></td>\n            </tr>\n            <tr>\n       " +
                    "         <td><label for=\"headertype\">Background:</label></td>\n                <" +
                    "td>\n                    <label><input type=\"radio\" name=\"headertype\" ");
            
            #line 301 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            // singlebg decides which radio is checked: true checks Single color (value 1), false
            // checks Gradient (value 0). Parse either returns one of the two or throws, so exactly
            // one radio is checked whenever the form renders.
            if (Boolean.Parse(look.Rows[0]["singlebg"].ToString())) {
                
            #line default
            #line hidden
            __w.Write("checked=\"checked\"");
            
            #line 301 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            }
            
            #line default
            #line hidden
            __w.Write(" value=\"1\" id=\"headertype1\"/>Single color</label>\n                    <label><input" +
                    " type=\"radio\" name=\"headertype\" ");
            
            #line 302 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            if (!Boolean.Parse(look.Rows[0]["singlebg"].ToString())) {
                
            #line default
            #line hidden
            __w.Write("checked=\"checked\"");
            
            #line 302 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            }
            
            #line default
            #line hidden
            // Both color blocks start hidden; the client script shows the one that matches the
            // checked radio.
            __w.Write(" value=\"0\" id=\"headertype2\"/>Gradient</label>\n                </td>\n            <" +
                    "/tr>\n            <tr>\n                <td>&nbsp;</td>\n                <td>\n   " +
                    "                 <div id=\"singlecolor\" style=\"display: none; width: 100px; heig" +
                    "ht: 55px; margin-top: 5px;\">\n                    <label>Color: <input type=\"tex" +
                    "t\" class=\"colorSelect stylish\" style=\"background-color: ");
            
            #line 306 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            // The stored color is written as both background and text color, so the input shows a
            // solid swatch with its text blended in. The picker callback reads the background back
            // when saving.
            __w.Write(HttpUtility.HtmlEncode(look.Rows[0]["colorbg"]));
            
            #line default
            #line hidden
            __w.Write("; color: ");
            
            #line 306 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            __w.Write(HttpUtility.HtmlEncode(look.Rows[0]["colorbg"]));
            
            #line default
            #line hidden
            __w.Write(";\" id=\"colorbg\"/></label>\n                </div>\n                <div id=\"grad" +
                    "ient\" style=\"display: none; width: 100px; height: 55px; margin-top: 5px;\">\n      " +
                    "              <label>Color 1: <input type=\"text\" class=\"colorSelect stylish\" st" +
                    "yle=\"background-color: ");
            
            #line 309 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            // Each color input's id (colorbg, colorgradient1, colorgradient2, colortext and the
            // tab colors below) is the setting id the picker posts.
            __w.Write(HttpUtility.HtmlEncode(look.Rows[0]["colorgradient1"]));
            
            #line default
            #line hidden
            __w.Write("; color: ");
            
            #line 309 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            __w.Write(HttpUtility.HtmlEncode(look.Rows[0]["colorgradient1"]));
            
            #line default
            #line hidden
            __w.Write(";\" id=\"colorgradient1\"/></label>\n                    <label>Color 2: <input t" +
                    "ype=\"text\" class=\"colorSelect stylish\" style=\"background-color: ");
            
            #line 310 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            __w.Write(HttpUtility.HtmlEncode(look.Rows[0]["colorgradient2"]));
            
            #line default
            #line hidden
            __w.Write("; color: ");
            
            #line 310 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            __w.Write(HttpUtility.HtmlEncode(look.Rows[0]["colorgradient2"]));
            
            #line default
            #line hidden
            __w.Write("; margin-top: 3px;\" id=\"colorgradient2\"/></label>\n                </div>\n      " +
                    "          </td>\n            </tr>\n            <tr>\n                <td><labe" +
                    "l for=\"showname\">Show title:</label></td>\n                <td><input type=\"check" +
                    "box\" data-description=\"Show title\" id=\"showname\" name=\"showname\" ");
            
            #line 315 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            // data-description is sent in the query string along with the checkbox id when the box
            // is toggled.
            if (Boolean.Parse(look.Rows[0]["showname"].ToString())) {
                
            #line default
            #line hidden
            __w.Write("checked=\"checked\"");
            
            #line 315 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            }
            
            #line default
            #line hidden
            __w.Write("/></td>\n            </tr>\n            <tr>\n                <td><label for=\"col" +
                    "ortext\">Text color:</label></td>\n                <td><input type=\"text\" class=\"" +
                    "colorSelect stylish\" style=\"background-color: ");
            
            #line 318 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            __w.Write(HttpUtility.HtmlEncode(look.Rows[0]["colortext"]));
            
            #line default
            #line hidden
            __w.Write("; color: ");
            
            #line 318 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            __w.Write(HttpUtility.HtmlEncode(look.Rows[0]["colortext"]));
            
            #line default
            #line hidden
            __w.Write(";\" id=\"colortext\"/></td>\n            </tr>\n            <tr>\n                <td v" +
                    "align=\"top\"><label for=\"fontSelect\">Text font:</label></td>\n                <td" +
                    ">\n                    <select id=\"fontSelect\" name=\"fontSelect\" style=\"height: 20p" +
                    "x;\">\n                        ");
            
            #line 323 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
             // One option per entry in fontFamilies. Value, text and inline font-family all use
             // the family name, so each option previews its own font.
             foreach (FontFamily fontfamily in fontFamilies) { 
            
            #line default
            #line hidden
            __w.Write("\n                            <option value=\"");
            
            #line 324 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            __w.Write(HttpUtility.HtmlEncode(fontfamily.Name));
            
            #line default
            #line hidden
            __w.Write("\" style=\"font-family: ");
            
            #line 324 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            __w.Write(HttpUtility.HtmlEncode(fontfamily.Name));
            
            #line default
            #line hidden
            __w.Write(";\" ");
            
            #line 324 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
             // Plain string ==, so the stored font must equal a family name exactly, including
             // case. With no match no option is marked selected, and the browser shows the first
             // one.
             if (look.Rows[0]["font"].ToString() == fontfamily.Name) { 
            
            #line default
            #line hidden
            __w.Write("selected=\"selected\"");
            
            #line 324 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
             } 
            
            #line default
            #line hidden
            __w.Write(">");
            
            #line 324 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            __w.Write(HttpUtility.HtmlEncode(fontfamily.Name));
            
            #line default
            #line hidden
            __w.Write("</option>  \n                        ");
            
            #line 325 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
             } 
            
            #line default
            #line hidden
            __w.Write("\n                    </select>\n                </td>\n            </tr>\n     " +
                    "       <tr>\n                    <td><label for=\"nameshadow\">Shadow under tit" +
                    "le:</label></td>\n                <td><input type=\"checkbox\" data-description=\"" +
                    "Shadow under title\" id=\"nameshadow\" name=\"nameshadow\" ");
            
            #line 329 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            // Same parse rule as the other checkboxes: the stored text must be True or False.
            if (Boolean.Parse(look.Rows[0]["nameshadow"].ToString())) {
                
            #line default
            #line hidden
            __w.Write("checked=\"checked\"");
            
            #line 329 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            }
            
            #line default
            #line hidden
            __w.Write("/></td>\n            </tr>\n        </table>\n\n        <br/>\n        <br/>\n" +
                    "\n        <table>\n            <tr>\n                <td><label for=\"selected" +
                    "tabcolor\">Active tab color:</label></td>\n                <td><input type=\"text" +
                    "\" class=\"colorSelect stylish\" style=\"background-color: ");
            
            #line 338 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            // Tab colors use the same swatch pattern, with background and text both set to the
            // stored value.
            __w.Write(HttpUtility.HtmlEncode(look.Rows[0]["selectedtabcolor"]));
            
            #line default
            #line hidden
            __w.Write("; color: ");
            
            #line 338 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            __w.Write(HttpUtility.HtmlEncode(look.Rows[0]["selectedtabcolor"]));
            
            #line default
            #line hidden
            __w.Write(";\" id=\"selectedtabcolor\"/></td>\n            </tr>\n            <tr>\n           " +
                    "     <td><label for=\"selectedtabtext\">Active tab text color:</label></td>\n      " +
                    "          <td><input type=\"text\" class=\"colorSelect stylish\" style=\"background" +
                    "-color: ");
            
            #line 342 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            __w.Write(HttpUtility.HtmlEncode(look.Rows[0]["selectedtabtext"]));
            
            #line default
            #line hidden
            __w.Write("; color: ");
            
            #line 342 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            __w.Write(HttpUtility.HtmlEncode(look.Rows[0]["selectedtabtext"]));
            
            #line default
            #line hidden
            __w.Write(";\" id=\"selectedtabtext\"/></td>\n            </tr>\n            <tr>\n           " +
                    "     <td><label for=\"tabcolor\">Inactive tab color:</label></td>\n                " +
                    "<td><input type=\"text\" class=\"colorSelect stylish\" style=\"background-color: ");
            
            #line 346 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            __w.Write(HttpUtility.HtmlEncode(look.Rows[0]["tabcolor"]));
            
            #line default
            #line hidden
            __w.Write("; color: ");
            
            #line 346 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            __w.Write(HttpUtility.HtmlEncode(look.Rows[0]["tabcolor"]));
            
            #line default
            #line hidden
            __w.Write(";\" id=\"tabcolor\"/></td>\n            </tr>\n            <tr>\n                <td" +
                    "><label for=\"tabtext\">Inactive tab text color:</label></td>\n                <td><" +
                    "input type=\"text\" class=\"colorSelect stylish\" style=\"background-color: ");
            
            #line 350 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            __w.Write(HttpUtility.HtmlEncode(look.Rows[0]["tabtext"]));
            
            #line default
            #line hidden
            __w.Write("; color: ");
            
            #line 350 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            __w.Write(HttpUtility.HtmlEncode(look.Rows[0]["tabtext"]));
            
            #line default
            #line hidden
            __w.Write(";\" id=\"tabtext\"/></td>\n            </tr>\n        </table>\n    \n        <p><i" +
                    "mg src=\"");
            
            #line 354 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("images/lightbulb.png\" width=\"16\" height=\"16\" align=\"absbottom\" />&nbsp;<strong>" +
                    "Only users without access to Asset Management will have this header.</strong></p>\n  " +
                    "  </div>\n\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(global::ASP.configuration_helpdesklook_default_aspx __ctrl) {
            // Sets up the page before content is attached: Config.master as master page, UTF-8
            // responses, view state and event validation off. The content templates are bound by
            // name to the master's HeadContent and MainContent placeholders, so these names must
            // match the placeholder ids there.
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __ctrl.Title = "";
            __ctrl.MasterPageFile = "~/configuration/Config.master";
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            this.AddContentTemplate("HeadContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent1)));
            this.AddContentTemplate("MainContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent2)));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
            
            #line 37 "C:\web\asp\configuration\HelpdeskLook\Default.aspx"
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n\n"));
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Builds the control tree first, which sets MasterPageFile during initialization, then
            // attaches the shared dependency list. ValidateInput turns on request validation,
            // which checks form, query string and cookie values as they are first read.
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configuration_helpdesklook_default_aspx.__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a constant that does not depend on any instance state.
            return -1873568939;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Defers to Page.ProcessRequest, which runs the full page life cycle, including
            // FrameworkInitialize and the render delegates.
            base.ProcessRequest(context);
        }
    }
}
