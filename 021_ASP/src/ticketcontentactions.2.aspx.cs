/*
 * Renders the popup forms used to configure ticket templates and custom field values, writing
 * their HTML straight to the writer. Each builder method creates an HtmlForm, stores it in the
 * matching page field, sets it to post as multipart data and registers a render delegate that
 * writes the form's inner markup when the form renders. The change-template renderer loads the
 * template and all template categories for the id in the request, fills in the inputs, and lists
 * the temporary upload files saved under that id. The add-value renderer writes five empty value
 * rows and the field's type, which it looks up by the same request id.
 */
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using LS;
using LS.CF.Helpdesk;
using Enums = LS.Enums;

namespace ASP
{
    public partial class configuration_ticketcontent_ticketcontentactions_aspx : global::configuration_TicketContent_TicketContentActions, IHttpHandler
    {
        /// <summary>
        /// Fills the edit form for the template named by the "id" request value: name, text,
        /// category choice and attachments. It reads template.Rows[0] without checking the row
        /// count, so an id with no matching template throws before the form is complete.
        /// </summary>
        private void __Renderfrmchangetemplatetext(HtmlTextWriter writer, Control parameterContainer)
        {
            writer.Write(" \n        ");
            // The id goes in as a database parameter and is not joined into the SQL text.
            DataTable template = DB.ExecuteDataset("SELECT name, text, categoryid FROM htbltemplates WHERE templateid=@p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", Request["id"]) });
            DataTable categories = DB.ExecuteDataset("SELECT * FROM htbltemplatecategories", new IDbDataParameter[0]);
            writer.Write("\n        <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px\">\n            <tbody>\n                <tr>\n                    <td>Name:</td>\n                    <td><input type=\"text\" id=\"name\" name=\"name\" value=\"");
            DataRow templateRow = template.Rows[0];
            writer.Write(HttpUtility.HtmlEncode(templateRow["name"]));
            writer.Write("\" style=\"width: 300px;\" class=\"required\"/></td>\n                </tr>\n                <tr>\n                    <td valign=\"top\">Text:</td>\n                    <td><textarea rows=\"10\" cols=\"170\" style=\"resize: none;\" class=\"\" id=\"templatetext\" name=\"templatetext\">");
            // The text is passed through ParseImagesInText together with the numeric template id
            // before it is encoded, so image references are turned into their editable form.
            // int.Parse throws when the id is not a whole number.
            writer.Write(HttpUtility.HtmlEncode(TicketTemplateActions.ParseImagesInText(templateRow["text"].ToString(), int.Parse(Request["id"]))));
            writer.Write("</textarea></td>\n                </tr>\n                <tr><td></td><td id=\"pasteBtn\" style=\"text-align: center\"></td></tr>\n                <tr><td></td><td><img src=\"");
            writer.Write(General.PathPrefix());
            writer.Write("images/lightbulb.png\"/><span style=\"color: blue\"> &nbsp;Hint: You can add following variables to automatically insert user and/or agent information : <br/><br/>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;%USERNAME% , %USERCOMPANY% , %USEREMAIL% , %AGENTNAME% , %AGENTEMAIL%</span></td></tr>\n                <tr>\n                    <td><label for=\"templatecategory\">");
            // Tr.Do translates the label and HTML-encodes it, so the result can be written into
            // the markup without further encoding.
            writer.Write(Tr.Do("Category", Tr.TranslationEncoding.Html, new object[0]));
            writer.Write(":</label></td>\n                    <td>\n                        <select id=\"templatecategory\" name=\"templatecategory\">\n                            ");
            // Writes one option for every category. The template's current category is marked as
            // selected.
            foreach (DataRow category in categories.Rows)
            {
                writer.Write("\n                                    <option value=\"");
                writer.Write(category["categoryid"]);
                writer.Write("\" ");
                // Both ids are compared as strings, so the match does not depend on the column
                // types the two queries return. For example, 4 and "4" are equal here.
                if (category["categoryid"].ToString() == templateRow["categoryid"].ToString())
                    writer.Write("selected=\"selected\"");
                writer.Write(">");
                writer.Write(HttpUtility.HtmlEncode(category["name"]));
                writer.Write("</option> \n                                ");
            }
            writer.Write("\n                        </select>\n                    </td>\n                </tr>\n                <tr>\n                    <td valign=\"top\"><label for=\"templatefiles\">");
            writer.Write(Tr.Do("Files", Tr.TranslationEncoding.Html, new object[0]));
            // The visible link sits over a file input that has zero size and zero opacity. The
            // link takes the clicks, and the "multi" class marks the input as a multi-file picker
            // for the client script.
            writer.Write(":</label></td>\n                    <td>\n                        <div style=\"position: relative;\">\n                            <a id=\"ButtonBrowseOverlap\" title=\"");
            writer.Write(Tr.Do("Drag & drop documents on the text area above to add multiple attachments at once", Tr.TranslationEncoding.Html, new object[0]));
            writer.Write(".\" class=\"btn infoIcon\" style=\"min-width: 105px;margin-left:0px;margin-bottom: 5px;\"><img alt=\"\" src=\"");
            writer.Write(General.PathPrefix());
            writer.Write("images/icon-paperclip.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");
            writer.Write(Tr.Do("Add attachment", Tr.TranslationEncoding.Html, new object[0]));
            writer.Write("</a>\n                            <input type=\"file\" class=\"multi\" name=\"templatefiles\" id=\"templatefiles\" style=\"opacity:0;width:0px;height:0px;\"/>\n                        </div>\n                    </td>\n                    <td>&nbsp;</td>\n                </tr>\n            </tbody>\n        </table>\n        ");
            // Writes the CSRF token markup inside the form so that it is posted with the other
            // fields.
            writer.Write(General.GetCsrfHtml());
            writer.Write("\n        ");

            // The list of existing files is written only when the temporary upload folder exists.
            // Without the folder no list element is written at all.
            if (Directory.Exists(Enums.FolderMethods.GetPath(Enums.LSFolder.UploadTemp)))
            {
                var uploadDir = new DirectoryInfo(Enums.FolderMethods.GetPath(Enums.LSFolder.UploadTemp));
                // Finds the stored attachments by name pattern: files named with the numeric id,
                // an underscore and then the original file name.
                FileInfo[] existingFiles = uploadDir.GetFiles(string.Concat(int.Parse(Request["id"]), "_*"));
                // The prefix is the raw id text plus one character for the underscore. For id "12"
                // it is 3, so "12_report.pdf" is shown as "report.pdf".
                int prefixLength = Request["id"].Length + 1;
                writer.Write("\n            <ul id=\"currentfiles\" style=\"display: none;\">\n                ");
                // The list is hidden and its items copy the label markup of the multi-file picker.
                // data-name holds the full stored name, while the title, icon and bold text use
                // the name without the prefix.
                foreach (FileInfo file in existingFiles)
                {
                    writer.Write("\n                    <li><div class=\"MultiFile-label ExistingFile\" data-name=\"");
                    writer.Write(HttpUtility.HtmlEncode(file.Name));
                    writer.Write("\">\n                        <a href=\"#\">x</a>\n                        <span class=\"MultiFile-title\" title=\"File selected: ");
                    writer.Write(HttpUtility.HtmlEncode(file.Name.Substring(prefixLength, file.Name.Length - prefixLength)));
                    writer.Write("\">&nbsp;<img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
                    writer.Write(General.PathPrefix());
                    writer.Write("images/");
                    // The icon is chosen from the name without the prefix and is looked up under
                    // the images folder.
                    writer.Write(HttpUtility.HtmlEncode(General.GetIcon(file.Name.Substring(prefixLength, file.Name.Length - prefixLength))));
                    writer.Write("\" alt=\"\"/><b>");
                    writer.Write(HttpUtility.HtmlEncode(file.Name.Substring(prefixLength, file.Name.Length - prefixLength)));
                    writer.Write("</b></span>\n                    </div></li>  \n                ");
                }
                writer.Write("\n            </ul>\n        ");
            }
            // Two hidden inputs that start at "0" and empty. The client side fills them with the
            // inline attachment count and the names of files to remove before the form posts.
            writer.Write("\n        <input type=\"hidden\" id=\"inlineattachments\" name=\"inlineattachments\" value=\"0\"/>\n        <input type=\"hidden\" id=\"filestodelete\" name=\"filestodelete\" value=\"\"/>\n    ");
        }

        /// <summary>
        /// Creates the add-template form and stores it in the addtemplatefrm field. Multipart
        /// encoding is needed because the form posts files.
        /// </summary>
        private HtmlForm __BuildControladdtemplatefrm()
        {
            var form = new HtmlForm();
            addtemplatefrm = form;
            form.ID = "addtemplatefrm";
            form.Method = "post";
            form.Enctype = "multipart/form-data";
            form.Attributes["class"] = "frmConfigPopup";
            form.Attributes["style"] = "max-width: 1000px;";
            // The delegate replaces the form's child rendering, so the form's body comes only from
            // __Renderaddtemplatefrm.
            form.SetRenderMethodDelegate(__Renderaddtemplatefrm);
            return form;
        }

        /// <summary>
        /// Writes a blank version of the template form. It queries nothing, and unlike the edit
        /// form it has no category selector and no list of existing files.
        /// </summary>
        private void __Renderaddtemplatefrm(HtmlTextWriter writer, Control parameterContainer)
        {
            // Here the text area has the "required" class, unlike the edit form, so the
            // client-side check asks for text when a template is added.
            writer.Write(" \n        <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px\">\n            <tbody>\n                <tr>\n                    <td>Name:</td>\n                    <td><input type=\"text\" id=\"name\" name=\"name\" style=\"width: 300px;\" class=\"required\"/></td>\n                </tr>\n                <tr>\n                    <td valign=\"top\">Text:</td>\n                    <td><textarea rows=\"10\" cols=\"170\" style=\"resize: none;\" id=\"templatetext\" name=\"templatetext\" class=\"text required\"></textarea></td>\n                </tr>\n                <tr><td></td><td id=\"pasteBtn\" style=\"text-align: center\"></td></tr>\n                <tr><td></td><td><img src=\"");
            writer.Write(General.PathPrefix());
            writer.Write("images/lightbulb.png\"/><span style=\"color: blue\"> &nbsp;Hint: You can add following variables to automatically insert user and/or agent information : <br/><br/>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;%USERNAME% , %USERCOMPANY% , %USEREMAIL% , %AGENTNAME% , %AGENTEMAIL%</span></td></tr>\n                <tr>\n                    <td valign=\"top\"><label for=\"templatefiles\" style=\"width: 55px;\">");
            writer.Write(Tr.Do("Files", Tr.TranslationEncoding.Html, new object[0]));
            writer.Write(":</label></td>\n                    <td>\n                        <div style=\"position: relative;\">\n                            <a id=\"ButtonBrowseOverlap\" title=\"");
            writer.Write(Tr.Do("Drag & drop documents on the text area above to add multiple attachments at once", Tr.TranslationEncoding.Html, new object[0]));
            writer.Write(".\" class=\"btn infoIcon\" style=\"min-width: 105px;margin-bottom: 5px\"><img alt=\"\" src=\"");
            writer.Write(General.PathPrefix());
            writer.Write("images/icon-paperclip.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");
            writer.Write(Tr.Do("Add attachment", Tr.TranslationEncoding.Html, new object[0]));
            writer.Write("</a>\n                            <input type=\"file\" class=\"multi\" name=\"templatefiles\" id=\"templatefiles\" style=\"opacity:0;width:0px;height:0px;\"/>\n                        </div>\n                    </td>\n                </tr>\n            </tbody>\n        </table>\n        ");
            // Writes the same CSRF markup and hidden attachment inputs as the edit form, so the
            // posted fields match.
            writer.Write(General.GetCsrfHtml());
            writer.Write("\n        <input type=\"hidden\" id=\"inlineattachments\" name=\"inlineattachments\" value=\"0\"/>\n        <input type=\"hidden\" id=\"filestodelete\" name=\"filestodelete\" value=\"\"/>\n    ");
        }

        /// <summary>
        /// Creates the add-value form, stores it in addvaluefrm and renders its body through
        /// __Renderaddvaluefrm.
        /// </summary>
        private HtmlForm __BuildControladdvaluefrm()
        {
            var form = new HtmlForm();
            addvaluefrm = form;
            form.ID = "addvaluefrm";
            form.Method = "post";
            form.Enctype = "multipart/form-data";
            form.Attributes["class"] = "frmConfigPopup";
            form.SetRenderMethodDelegate(__Renderaddvaluefrm);
            return form;
        }

        /// <summary>
        /// Writes the form for entering new values for the custom field named by the "id" request
        /// value.
        /// </summary>
        private void __Renderaddvaluefrm(HtmlTextWriter writer, Control parameterContainer)
        {
            writer.Write(" \n        \n        <p>Values:</p>\n        <div id=\"manualfieldinput\">\n            <table id=\"valuestable\" style=\"width: 100%; margin: 0px; padding: 0px;\">\n                ");
            // valueNr runs from 1 to 5, so exactly five rows are written. This matches the
            // starting value of 5 in the hidden nroffields input.
            for (int valueNr = 1; valueNr < 6; valueNr++)
            {
                // Each row has two hidden color inputs named from the row number. Row 1 gets
                // "color1" and "color21", and row 5 gets "color5" and "color25". With only five
                // rows these names never collide.
                writer.Write("\n                    <tr class=\"addcustomvalues\">\n                        <td><div class=\"customfieldcolorselects\" style=\"margin-top: -6px; display:none;float:right;\">\n                            <input type=\"hidden\" class=\"colors\" id=\"color");
                writer.Write(HttpUtility.HtmlEncode(valueNr));
                writer.Write("\" name=\"color");
                writer.Write(HttpUtility.HtmlEncode(valueNr));
                writer.Write("\"/><input type=\"hidden\" class=\"colors2\" id=\"color2");
                writer.Write(HttpUtility.HtmlEncode(valueNr));
                writer.Write("\" name=\"color2");
                writer.Write(HttpUtility.HtmlEncode(valueNr));
                writer.Write("\"/>\n                            <img alt=\"\" src=\"");
                writer.Write(General.PathPrefix());
                // The value text box is named "val" plus the row number, "val1" to "val5", and
                // these names are posted.
                writer.Write("images/dynamic/FFFFFF.png\" width=\"16\" height=\"16\"/>\n                            </div>\n                        </td>\n                        <td>\n                            <input style=\"width: 160px;\" class=\"nospecialsigns\" type=\"text\" id=\"Text1\" name=\"val");
                writer.Write(HttpUtility.HtmlEncode(valueNr));
                writer.Write("\"/>\n                        </td>\n                    </tr> \n                ");
            }
            // The plus link and the hidden delimitedfieldinput text area give a second way to
            // enter values. The client script shows it or adds rows, and keeps nroffields up to
            // date.
            writer.Write("\n            </table>\n            <a style=\"margin-left: 3px;\" href=\"#\" id=\"addvaluefield\" class=\"btn\" title=\"add value field\"><img src=\"");
            writer.Write(General.PathPrefix());
            writer.Write("images/plus.png\" alt=\"add value field\" width=\"10\" height=\"10\"/></a>\n        </div>\n        <textarea id=\"delimitedfieldinput\" name=\"delimitedfieldinput\" style=\"display: none;\"></textarea>\n        \n        <input type=\"hidden\" id=\"nroffields\" name=\"nroffields\" value=\"5\"/>\n        <input type=\"hidden\" id=\"type\" name=\"type\" value=\"");
            // Looks up the custom field's type by the request id and writes it into the hidden
            // "type" input, so the client script can tell what kind of field is being edited.
            object fieldType = DB.ExecuteScalar("SELECT type FROM htblcustomfields WHERE fieldid = @p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", Request["id"]) });
            writer.Write(HttpUtility.HtmlEncode(fieldType.ToString()));
            writer.Write("\"/>\n    ");
        }

        /// <summary>
        /// Creates the form for deleting a ticket type, stores it in deltickettypefrm, sets it to
        /// post as multipart data and registers __Renderdeltickettypefrm to draw its body.
        /// </summary>
        private HtmlForm __BuildControldeltickettypefrm()
        {
            var form = new HtmlForm();
            deltickettypefrm = form;
            form.ID = "deltickettypefrm";
            form.Method = "post";
            form.Enctype = "multipart/form-data";
            form.Attributes["class"] = "frmConfigPopup";
            form.SetRenderMethodDelegate(__Renderdeltickettypefrm);
            return form;
        }
    }
}
