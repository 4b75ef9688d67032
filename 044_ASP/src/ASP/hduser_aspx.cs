/*
 * Renders the helpdesk user page by writing raw HTML and script straight to the response writer
 * instead of building server controls. Page setup registers two render delegates for the master
 * page's HeadContent and MainContent placeholders. The head part writes the title, styles and the
 * client scripts that post the edit form, upload or clear the picture and keep a floating copy of
 * the ticket table header lined up. The main part writes the options sidebar, the user's fields
 * (as plain text, or as inputs when the inherited editing flag is set), the picture and a sortable
 * ticket list. Both parts read the same inherited user object, editing flag and ticket table at
 * render time.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using LS;
using LS.Controllers;
using LS.Enums;

namespace ASP {
    
    
    /// <summary>
    ///Page that shows and edits a helpdesk user.
    ///</summary>
    public class hduser_aspx : global::hduser, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// The left navigation column is fixed at 150px, and the content cell is offset by margin
        /// and padding so the fixed column does not cover it. Header cells of the floating ticket
        /// header get a pointer cursor because clicking them sorts. The inputWidth class gives
        /// every single-line input the same 279px width.
        /// </summary>
        private const string HeadStyle =
            "    <style>\n" +
            "        #navigationLeft \n        {\n" +
            "            border-right: 1px solid #B6B6B6;\n            height: 100%;\n            left: 0;\n" +
            "            position: fixed;\n            width: 150px;\n        }\n        \n" +
            "        #usercontent {\n            border-top: medium none;\n            float: none;\n" +
            "            left: auto;\n            margin: 0 0 10px 150px;\n            min-height: 575px;\n" +
            "            padding: 0 0 10px 151px;\n            position: static;\n            top: auto;\n" +
            "            width: auto;\n        }\n        \n" +
            "        #ticketstblreplace th, #assetUserRelations thead td {\n            cursor: pointer;\n" +
            "            color: #000000;\n        } \n\n" +
            "        .inputWidth {\n            width: 279px;\n        }\n" +
            "    </style>\n";
        
        /// <summary>
        /// Runs once the document is ready. The sorttable call is wrapped in try/catch because the
        /// ticket table is only rendered when the user has tickets, and without that table the call
        /// would throw and stop the rest of the handler. The floating header is then built over
        /// whatever table exists.
        /// </summary>
        private const string TicketsTableScript =
            "        $(document).ready(function () {\n" +
            "            try { sorttable.makeSortable($(\"#ticketstable\")[0]); } catch(e){}\n" +
            "            ticketstblReplace();\n" +
            "        });\n        \n";
        
        /// <summary>
        /// ticketstblReplace first removes any earlier copy and then builds a separate header
        /// table, absolutely positioned inside ticketstablediv. Each of its seven column widths is
        /// read from the matching cell in the first body row, so the copy lines up with the real
        /// table, whose own header is hidden. It reruns on window resize because the column widths
        /// change with the window. A click on a copied header cell is forwarded to the hidden
        /// header cell with the same data-index, where sorttable does the sorting. The hidden
        /// cell's HTML, which includes the sort marker span, is then copied back. Old spans are
        /// removed first so that only the clicked column shows a marker.
        /// </summary>
        private const string TicketsHeaderScript =
            "        $(window).resize(function () {\n            ticketstblReplace();\n        });\n        \n" +
            "        function ticketstblReplace() {\n" +
            "            if($('#ticketstable').length > 0) {\n" +
            "                $('#ticketstblreplace').remove();\n" +
            "                var table = '<table id=\"ticketstblreplace\" style=\"position: absolute; left: 0px; top: 0px; z-index: 5;\" cellspacing=\"0\" cellpadding=\"2\" border=\"0\"><thead><tr><th class=\"tblcell\" width=\"' + $('#ticketstable tbody tr:first-child td:first-child').width() + '\">&nbsp;</th>';\n" +
            "                table += '<th class=\"tblcell\" width=\"' + $('#ticketstable tbody tr:first-child td:first-child').next().width() + '\">Created</th>';\n" +
            "                table += '<th class=\"tblcell\" width=\"' + $('#ticketstable tbody tr:first-child td:first-child').next().next().width() + '\">ID</th>';\n" +
            "                table += '<th class=\"tblcell\" width=\"' + $('#ticketstable tbody tr:first-child td:first-child').next().next().next().width() + '\">Subject</th>';\n" +
            "                table += '<th class=\"tblcell\" width=\"' + $('#ticketstable tbody tr:first-child td:first-child').next().next().next().next().width() + '\">Type</th>';\n" +
            "                table += '<th class=\"tblcell\" width=\"' + $('#ticketstable tbody tr:first-child td:first-child').next().next().next().next().next().width() + '\">State</th>';\n" +
            "                table += '<th class=\"tblcell\" width=\"' + $('#ticketstable tbody tr:first-child td:first-child').next().next().next().next().next().next().width() + '\">&nbsp;</th></tr></thead></table>';\n" +
            "                $('#ticketstablediv').append(table);\n" +
            "            } \n        }\n        \n" +
            "        var sortticktbl = undefined;\n" +
            "        $(document).on('click', '#ticketstblreplace th', function () {\n" +
            "            $('#ticketstblreplace th span').remove();\n" +
            "            $('#ticketstable thead tr th[data-index=\"' + $(this).index() + '\"]').trigger('click');\n" +
            "            $(this).html($('#ticketstable thead tr th[data-index=\"' + $(this).index() + '\"]').html());\n" +
            "        });\n\n";
        
        /// <summary>
        /// The real header is hidden but kept so sorttable has cells to attach to. The data-index
        /// values 0 to 6 are what the click handler matches against the copied cell's position from
        /// $(this).index(). Their order and count must therefore match the seven copied header
        /// cells and the seven cells WriteTicketRow writes for each ticket.
        /// </summary>
        private const string TicketsTableHead =
            "                        <thead style=\"display: none;\">\n                            <tr>\n" +
            "                                <th data-index=\"0\" class=\"tblcell\">&nbsp;</th>\n" +
            "                                <th data-index=\"1\" class=\"tblcell\">Created</th>\n" +
            "                                <th data-index=\"2\" class=\"tblcell\">ID</th>\n" +
            "                                <th data-index=\"3\" class=\"tblcell\">Subject</th>\n" +
            "                                <th data-index=\"4\" class=\"tblcell\">Type</th>\n" +
            "                                <th data-index=\"5\" class=\"tblcell\">State</th>\n" +
            "                                <th data-index=\"6\" class=\"tblcell\">&nbsp;</th>\n" +
            "                            </tr>\n                        </thead>\n";
        
        /// <summary>
        ///hduser_aspx Class Constructor
        ///</summary>
        public hduser_aspx() {
            // ASP.NET uses this virtual path to resolve app-relative paths such as the master page
            // file set during initialization.
            AppRelativeVirtualPath = "~/hduser.aspx";
        }
        
        /// <summary>
        /// Runs before the page lifecycle uses any of these settings, so the master page, encoding
        /// and content templates are fixed before content is built.
        /// </summary>
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            Title = "";
            MasterPageFile = "~/main.master";
            ResponseEncoding = "utf-8";
            // With view state off, nothing round-trips in hidden page state. Saving instead goes
            // through the script post to UserActions.aspx, followed by a full reload.
            EnableViewState = false;
            EnableEventValidation = false;
            InitializeCulture();
            // The names passed here must match the ContentPlaceHolder IDs in main.master, or
            // ASP.NET rejects the content at build time.
            AddContentTemplate("HeadContent", new CompiledTemplateBuilder(BuildHeadContent));
            AddContentTemplate("MainContent", new CompiledTemplateBuilder(BuildMainContent));
            // ValidateInput only marks the request collections. The check itself runs the first
            // time a collection is read, such as Request["uid"] during rendering.
            Request.ValidateInput();
        }
        
        /// <summary>
        /// The container gets no child controls. When it renders, ASP.NET calls RenderHeadContent,
        /// so every byte of head output comes from that method.
        /// </summary>
        private void BuildHeadContent(Control container) {
            container.SetRenderMethodDelegate(RenderHeadContent);
        }
        
        /// <summary>
        /// Works the same way as BuildHeadContent, but routes rendering of the main placeholder to
        /// RenderMainContent.
        /// </summary>
        private void BuildMainContent(Control container) {
            container.SetRenderMethodDelegate(RenderMainContent);
        }
        
        private void RenderHeadContent(HtmlTextWriter writer, Control container) {
            string prefix = General.PathPrefix();
            // The uid from the query string is URL-encoded once and reused in the save, reload and
            // upload URLs below. If the parameter is missing, UrlEncode returns null and the
            // concatenations insert nothing.
            string uid = HttpUtility.UrlEncode(Request["uid"]);
            // The version string is fetched once and appended as-is after size=100 in the delete
            // handler's thumbnail URL. The main content fetches it again for the picture it shows.
            string imageVersion = LS.WS.HelpdeskActions.GetUserImageVersion(HdUser.ClientID.ToString(), "", "");
            
            writer.Write("\n    <link href=\"" + prefix + "images/user.png\" rel=\"icon\" type=\"image/png\" />\n");
            writer.Write("    <title>" + HttpUtility.HtmlEncode(HdUser.Name) + "</title>\n");
            writer.Write("    <script src=\"" + prefix + "js/sorttable.js?" + General.GetWebversion(false) + "\" type=\"text/javascript\"></script>\n");
            writer.Write(HeadStyle);
            writer.Write("    <script src=\"js/JSON2.js\" type=\"text/javascript\"></script>\n");
            writer.Write("    <script type=\"text/javascript\">\n");
            
            // Saving posts the form and reloads the page on success.
            writer.Write("        $(document).on('click', '#saveUserChanges', function (e) {\n");
            // Clearing onbeforeunload before posting keeps any leave-page handler from firing when
            // the script navigates after a successful save.
            writer.Write("            e.preventDefault();\n            window.onbeforeunload = null;\n");
            // The whole server form is serialized, which includes the named hidden delimg field.
            // The unnamed pictureHidden field is not part of the form data, so its value travels
            // in the query string instead.
            writer.Write("            var form = $(\"#" + Form.ClientID + "\");\n");
            // The picture value is read from the hidden field at the moment of the click, so any
            // value a script has set there since load is sent. It defaults to 0.
            writer.Write("            $.post('" + prefix + "UserActions.aspx?action=savehduser&uid=" + uid + "&picture=' + $('#pictureHidden').val(), form.serialize(), function (data) {\n");
            // The handler's reply arrives as text and is parsed here. It is expected to carry an
            // Error flag and, when Error is set, an Emsg message.
            writer.Write("                data = JSON.parse(data);\n");
            writer.Write("                if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');\n");
            // On success the page reloads without edit=1, which brings the user back to the
            // read-only view showing the saved values.
            writer.Write("                else window.location = \"" + prefix + "hduser.aspx?&uid=" + uid + "\";\n");
            // Only a failed request, such as a network or server error, lands here. Errors the
            // handler reports inside its JSON are handled by the Error branch above.
            writer.Write("            })\n            .fail(function () {\n                CustomAlert('Database error.');\n            });\n        });\n        \n");
            writer.Write(TicketsTableScript);
            
            writer.Write("        $(document).on('click', '#newuserpic', function (e) {\n");
            writer.Write("            e.preventDefault();\n");
            // The upload dialog is configured with a URL that carries the user's uid as id. The
            // link's own href has no id, but the default navigation is prevented, so only this URL
            // is used.
            writer.Write("            initFileUpload('" + prefix + "configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=uploadhduserimage&id=" + uid + "');\n");
            writer.Write("            openFileUploadDialog();\n        });\n        \n");
            writer.Write(TicketsHeaderScript);
            
            // Deleting the image only stages the change. It sets delimg to 1, which the next save
            // posts with the form, hides the image info line and swaps the preview. Nothing on the
            // server changes until the user clicks Save.
            writer.Write("        $(document).on('click', '#imgDel', function(e) {\n");
            writer.Write("            e.preventDefault();\n");
            writer.Write("            CustomConfirmdialog('Are you sure you want to delete this image?', function (data) {\n");
            writer.Write("                if (data) {\n");
            writer.Write("                    $('#delimg').val('1');\n");
            writer.Write("                    $('#imgInfo').hide();\n");
            // The loading image is shown first so the old picture disappears straight away while
            // the new thumbnail request is pending.
            writer.Write("                    $('#picture').attr('src', '" + prefix + "images/loading.gif');\n");
            // This thumbnail URL leaves out the file parameter used by the main picture and adds
            // forcemetro=1, so the preview is asked for without the stored image file.
            writer.Write("                    $('#picture').attr('src', '" + prefix + "Thumbnail.aspx?user=" + HttpUtility.UrlEncode(HdUser.Name)
                + "&uid=" + HttpUtility.HtmlEncode(HdUser.ClientID) + "&size=100" + imageVersion + "&forcemetro=1');\n");
            writer.Write("                }\n                else return false;\n            });\n        });\n");
            writer.Write("    </script>\n");
        }
        
        /// <summary>
        /// Writes the page body in order: the options sidebar, the name header, two columns of user
        /// fields, the picture, the ticket list and two hidden inputs the head scripts depend on.
        /// Each field switches between text and input on the inherited editing flag.
        /// </summary>
        private void RenderMainContent(HtmlTextWriter writer, Control container) {
            string prefix = General.PathPrefix();
            
            writer.Write("\n    <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n    <tr>\n");
            writer.Write("        <td id=\"navigationLeft\" width=\"160\" valign=\"top\" bgcolor=\"#FFFFFF\">\n");
            writer.Write("            <table width=\"100%\"  border=\"0\" cellspacing=\"0\" cellpadding=\"1\" >\n");
            // The options block appears only for users with the EditUsers permission. Everyone
            // else gets an empty left column table.
            if (LS.User.Current().IsInRole(Permission.EditUsers)) {
                writer.Write("                        <tr>\n                            <td class=\"tabheader\">User options</td>\n                        </tr>\n");
                writer.Write("                        <tr>\n                            <td bgcolor=\"#FFFFFF\" >\n");
                writer.Write("                                <table id=\"useroptions\" width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"0\">\n");
                // In edit mode the Save link carries id saveUserChanges, which the head script
                // intercepts, so its # href is never followed. Back returns to the view without
                // edit=1.
                if (editing) {
                    WriteUserOption(writer, "save.png", "#", "saveUserChanges", "Save", "Save user");
                    WriteUserOption(writer, "return.png", prefix + "hduser.aspx?uid=" + HdUser.ClientID, null, "Back", "Go back");
                } else {
                    // The ampersand is written as &amp; because the URL sits inside an HTML
                    // attribute. The browser decodes it to &edit=1.
                    WriteUserOption(writer, "edit.png", prefix + "hduser.aspx?uid=" + HdUser.ClientID + "&amp;edit=1", null, "Edit", "Edit user");
                    if (LS.User.Current().IsAgent()) {
                        // The ticket type comes from the current user's session objects. A missing
                        // newticket key throws KeyNotFoundException, and a value that is not a
                        // boxed int throws InvalidCastException, so this runs only for agents,
                        // whose sessions are expected to carry it.
                        int newTicketType = (int)((Dictionary<string, object>)LS.User.Current().SessionObjects)["newticket"];
                        WriteUserOption(writer, "startnew16.png", prefix + "helpdesk/NewTicket.aspx?tid=" + newTicketType + "&uid=" + HdUser.ClientID, null, "Create new ticket for this user", "Create new ticket");
                    }
                    // The New asset link is written inline rather than through WriteUserOption. It
                    // appears in view mode for every user with the EditUsers permission, whether
                    // or not they are an agent.
                    writer.Write("                                        <tr>\n");
                    writer.Write("                                            <td width=\"16\" align=\"center\" valign=\"middle\"><img src=\"" + prefix + "images/addtab.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\"/></td>\n");
                    writer.Write("                                            <td align=\"left\" class=\"stippel\"><a href=\"" + prefix + "editasset.aspx?new=1\" class=\"clicklink\">New asset</a></td>\n");
                    writer.Write("                                        </tr>\n");
                }
                writer.Write("                                </table>\n                            </td>\n                        </tr>\n");
            }
            writer.Write("                </table>\n            </td>           \n");
            
            // User header with name.
            writer.Write("            <td id=\"usercontent\" valign=\"top\" bgcolor=\"#FFFFFF\">\n");
            writer.Write("              <div class=\"compback\" width=\"100%\">\n");
            writer.Write("                <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n                  <tr>\n");
            writer.Write("                    <td width=\"50\" class=\"lijntje\"><img src=\"" + prefix + "images/users_gnome.png\" alt=\"\" width=\"50\" height=\"50\" hspace=\"14\" vspace=\"2\" /></td>\n");
            writer.Write("                    <td class=\"lijntje\">\n                        <table border=\"0\" cellspacing=\"2\" cellpadding=\"0\">\n");
            writer.Write("                        <tr>\n                        <td class=\"lijntje\">\n                          <span class=\"bigt\">\n                              ");
            if (string.IsNullOrEmpty(HdUser.Name)) {
                writer.Write(HttpUtility.HtmlEncode(HdUser.Userdomain) + "\\" + HttpUtility.HtmlEncode(HdUser.Username));
            } else {
                writer.Write(HttpUtility.HtmlEncode(HdUser.Name));
            }
            writer.Write("\n                          </span>\n                          </td>\n                        </tr>\n");
            writer.Write("                    </table>\n                    </td>\n                    </tr>\n                  </table>\n                </div>\n");
            writer.Write("                <div class=\"cbar\" style=\"margin-left: 0px; margin-bottom: 0px; margin-top: -1px;\"><img src=\"" + prefix + "images/user.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" />&nbsp;Helpdesk user information</div>\n");
            
            // User information, left column.
            writer.Write("                <table class=\"wrapa\" border=\"0\" cellspacing=\"0\" cellpadding=\"2\">\n                     <tr>\n                       <td valign=\"top\">\n");
            writer.Write("                        <table class=\"wrapa\" cellspacing=\"0\" cellpadding=\"2\" border=\"0\">\n                            <tbody>\n                                <tr>\n");
            writer.Write("                                    <td valign=\"top\">\n");
            writer.Write("                                        <table width=\"100%\" cellspacing=\"0\" cellpadding=\"2\" border=\"0\">\n");
            // The Name row is left out in view mode when there is no name. In edit mode it always
            // appears so a name can be added.
            if (editing || !string.IsNullOrEmpty(HdUser.Name)) {
                writer.Write("                                             <tr>\n");
                writer.Write("                                               <td align=\"right\" valign=\"top\"><strong>Name:</strong>&nbsp;</td>\n");
                writer.Write("                                               <td align=\"left\" class=\"stippel\">\n");
                // The built-in admin's name is shown as text even in edit mode. No name field is
                // then posted for that account.
                if (editing && !General.IsBuiltInAdmin(HdUser.Userdomain, HdUser.Username)) {
                    writer.Write("<input id=\"name\" name=\"name\" value=\"" + HttpUtility.HtmlEncode(HdUser.Name) + "\" class=\"stylish inputWidth\"/>");
                } else {
                    writer.Write(HttpUtility.HtmlEncode(HdUser.Name));
                }
                writer.Write("\n                                               </td>\n                                             </tr>\n");
            }
            // The two flags are multiline and wideLabel. Description comes from a page member
            // rather than from HdUser. Company is the only field given the 90px label width.
            WriteInfoField(writer, "Description", "description", Description, true, false);
            WriteInfoField(writer, "Company", "company", HdUser.Company, false, true);
            WriteInfoField(writer, "Department", "department", HdUser.Department, true, false);
            WriteInfoField(writer, "Info", "info", HdUser.Info, true, false);
            writer.Write("                                        </table>\n                                        <br/>\n                                        <br/>\n                                    </td>\n");
            
            // User information, right column.
            writer.Write("                                    <td valign=\"top\" class=\"stipleft\">\n");
            writer.Write("                                        <table width=\"100%\" cellspacing=\"0\" cellpadding=\"2\" border=\"0\">\n");
            // The address is HTML-encoded once and reused for the input value, the mailto target
            // and the link text.
            if (editing || !string.IsNullOrEmpty(HdUser.Email)) {
                string email = HttpUtility.HtmlEncode(HdUser.Email);
                writer.Write("                                                <tr>\n");
                writer.Write("                                                    <td align=\"right\" valign=\"top\"><strong>E-mail:</strong>&nbsp;</td>\n");
                writer.Write("                                                    <td align=\"left\" class=\"stippel\">\n");
                if (editing) {
                    writer.Write("<input id=\"email\" name=\"email\" value=\"" + email + "\" class=\"stylish inputWidth\"/>");
                } else {
                    writer.Write("<a href=\"mailto:" + email + "\">" + email + "</a>");
                }
                writer.Write("\n                                                    </td>\n                                                </tr>\n");
            }
            // Address is the only right-column field that uses a textarea. Telephone, Mobile and
            // Fax are single-line inputs.
            WriteInfoField(writer, "Address", "address", HdUser.Address, true, false);
            WriteInfoField(writer, "Telephone", "telephone", HdUser.Telephone, false, false);
            WriteInfoField(writer, "Mobile", "mobile", HdUser.Mobile, false, false);
            WriteInfoField(writer, "Fax", "fax", HdUser.Fax, false, false);
            writer.Write("                                        </table>\n                                    </td>\n                                </tr>\n");
            writer.Write("                            </tbody>\n                        </table>\n                        </td>\n");
            
            // Picture.
            writer.Write("                        <td valign=\"top\" class=\"stipleft\">\n");
            writer.Write("                            <table border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\n                             <tr>\n                                <td align=\"center\">\n");
            // The name is URL-encoded, while the client id and image file are HTML-encoded because
            // they sit inside the src attribute. The version string is appended directly after
            // size=100.
            writer.Write("                                    <img class=\"avatar\" id=\"picture\" src=\"" + prefix + "Thumbnail.aspx?user=" + HttpUtility.UrlEncode(HdUser.Name)
                + "&amp;uid=" + HttpUtility.HtmlEncode(HdUser.ClientID)
                + "&amp;file=" + HttpUtility.HtmlEncode(HdUser.Image)
                + "&amp;size=100" + LS.WS.HelpdeskActions.GetUserImageVersion(HdUser.ClientID.ToString(), "", "")
                + "\" alt=\"\"  hspace=\"6\"width=\"100\" height=\"100\"/>\n");
            writer.Write("                                    <br class=\"clear\"/>\n");
            if (editing) {
                // The picture path is app-relative, built from the URL-encoded client id plus
                // .jpg, and resolved to disk by MapPath. When that file does not exist, the info
                // line is still written but hidden, so the delete handler always has the element
                // to target.
                string picturePath = "helpdesk\\pictures\\" + HttpUtility.UrlEncode(HdUser.ClientID.ToString()) + ".jpg";
                writer.Write("                                        <p id=\"imgInfo\" ");
                if (!System.IO.File.Exists(Server.MapPath(picturePath))) {
                    writer.Write("style=\"display: none;\"");
                }
                writer.Write(">\n                                            Image from Ralvorix folder <a id=\"imgDel\" href=\"#\"><img alt=\"delete\" src=\"" + prefix + "images/delete.png\"/></a>\n");
                writer.Write("                                        </p>\n");
                // The upload button's href is only a fallback. The head script prevents its
                // navigation and opens the upload dialog with a URL that includes the user's id.
                writer.Write("                                        <a id=\"newuserpic\" href=\"" + prefix + "configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=uploadhduserimage\" class=\"btn\" style=\"margin-top: 5px;\">Upload image</a>\n");
            }
            writer.Write("                                    <br />\n                                </td>\n                             </tr>\n                           </table>\n");
            writer.Write("                        </td>\n                    </tr>\n                </table>\n");
            
            // Tickets of this user.
            if (tickets.Rows.Count > 0) {
                writer.Write("                    <div class=\"cbar\" style=\"margin-left: 0px; margin-bottom: 0px;\"><img src=\"" + prefix + "images/layers-stack.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" />&nbsp;Tickets <span style=\"font-weight: normal;\">("
                    + HttpUtility.HtmlEncode(tickets.Rows.Count) + ")</span></div>    \n");
                // This empty, relatively positioned div is where the script places the floating
                // header. It sits outside the 300px scrolling div, so the header stays visible
                // while rows scroll, and the table's 22px top margin leaves room for it.
                writer.Write("                    <div id=\"ticketstablediv\" style=\"position: relative;\"></div> \n");
                writer.Write("                    <div style=\"max-height: 300px; overflow: auto;\">\n");
                writer.Write("                        <table id=\"ticketstable\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\"  style=\"margin-top: 22px;\">\n");
                writer.Write(TicketsTableHead);
                writer.Write("                        <tbody>\n");
                // Each DataRow becomes one seven-cell row. Row order is whatever order the ticket
                // table holds until the user sorts.
                foreach (DataRow ticket in tickets.Rows) {
                    WriteTicketRow(writer, ticket, prefix);
                }
                writer.Write("                        </tbody>\n                    </table>\n                    </div>\n");
            }
            writer.Write("            </td>\n        </tr>\n    </table>\n");
            // pictureHidden has no name, so form serialization skips it and the save script reads
            // it into the query string. delimg is named, so it is posted with the form.
            writer.Write("    <input type=\"hidden\" id=\"pictureHidden\" value=\"0\"/>\n");
            writer.Write("    <input type=\"hidden\" id=\"delimg\" name=\"delimg\" value=\"0\"/>\n");
        }
        
        /// <summary>
        /// Writes one sidebar row with a 16px icon and a link. The id attribute is added only when
        /// id is non-null, which lets the Save link be found by script. The href, title and text
        /// are written without encoding, so callers pass ready-made markup-safe strings.
        /// </summary>
        private static void WriteUserOption(HtmlTextWriter writer, string icon, string href, string id, string title, string text) {
            writer.Write("                                        <tr>\n");
            writer.Write("                                            <td align=\"center\" valign=\"middle\"><img src=\"" + General.PathPrefix() + "images/" + icon + "\" width=\"16\" height=\"16\" style=\"padding-top:2px; float: left; margin-left: 2px;\" hspace=\"1\" /></td>\n");
            writer.Write("                                            <td width=\"100%\" align=\"left\" class=\"stippel\"><a href=\"" + href + "\""
                + (id == null ? "" : " id=\"" + id + "\"")
                + " title=\"" + title + "\" class=\"clicklink\">" + text + "</a></td>\n");
            writer.Write("                                        </tr>\n");
        }
        
        private void WriteInfoField(HtmlTextWriter writer, string label, string fieldName, string value, bool multiline, bool wideLabel) {
            // In view mode an empty value produces no row at all. In edit mode the row is always
            // written so that empty fields can be filled in.
            if (!editing && string.IsNullOrEmpty(value)) {
                return;
            }
            // The value is encoded once and placed either as text, inside a textarea or in a value
            // attribute. fieldName serves as both id and form name, so it becomes the key under
            // which form serialization posts the value.
            string encoded = HttpUtility.HtmlEncode(value);
            writer.Write("                                             <tr>\n");
            writer.Write("                                               <td" + (wideLabel ? " width=\"90\"" : "") + " align=\"right\" valign=\"top\"><strong>" + label + ":</strong>&nbsp;</td>\n");
            writer.Write("                                               <td align=\"left\" class=\"stippel\" style=\"white-space: wrap;max-width:300px\">\n");
            if (!editing) {
                writer.Write(encoded);
            } else if (multiline) {
                writer.Write("<textarea cols=\"40\" rows=\"3\" id=\"" + fieldName + "\" name=\"" + fieldName + "\" class=\"stylish\">" + encoded + "</textarea>");
            } else {
                writer.Write("<input id=\"" + fieldName + "\" name=\"" + fieldName + "\" value=\"" + encoded + "\" class=\"stylish inputWidth\"/>");
            }
            writer.Write("\n                                               </td>\n                                             </tr>\n");
        }
        
        /// <summary>
        /// Writes one ticket row with the seven cells the hidden header and the floating header
        /// expect: icon, created date, id, subject link, type, state and a filler. The type and
        /// state ids are turned into strings and used as keys for cache lookups of the type icon
        /// and name and the state color and name.
        /// </summary>
        private static void WriteTicketRow(HtmlTextWriter writer, DataRow ticket, string prefix) {
            string typeId = ticket["tickettypeid"].ToString();
            string stateId = ticket["ticketstateid"].ToString();
            writer.Write("                                <tr>\n");
            writer.Write("                                    <td class=\"lef\"><img src=\"" + prefix + "images/startnew16.png\"/></td>\n");
            // The date column is cast straight to DateTime, so a DBNull or non-date value throws
            // here. It is formatted with the current user's date-time format.
            writer.Write("                                    <td class=\"lef\" style=\"white-space: nowrap;\">" + ((DateTime)ticket["date"]).ToString(LS.User.Current().DateTimeFormat) + "</td>\n");
            writer.Write("                                    <td class=\"lef\" style=\"white-space: nowrap;\">" + ticket["ticketid"] + "</td>\n");
            writer.Write("                                    <td class=\"lef\" style=\"white-space: nowrap;\">\n");
            // The subject links to the ticket page for this ticket id. The rel value combines a
            // fixed hdi|| prefix with the ticket id for the popup class. Only the subject is
            // HTML-encoded.
            writer.Write("                                        <a class=\"popup\" rel=\"hdi||" + ticket["ticketid"] + "\" href=\"" + prefix + "helpdesk/ticket.aspx?tid=" + ticket["ticketid"] + "\">"
                + HttpUtility.HtmlEncode(ticket["subject"]) + "</a>\n");
            writer.Write("                                    </td>\n");
            writer.Write("                                    <td class=\"lef\" style=\"white-space: nowrap; color:\">\n");
            writer.Write("                                        <img align=\"absbottom\" alt=\"\" src=\"" + prefix + "helpdesk/icons/"
                + CacheController.GetItemFromCache(CacheItem.TicketType, TranslationAttribute.Icon, typeId, null) + "\"/>\n");
            writer.Write("                                        &nbsp; " + HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.TicketType, TranslationAttribute.Name, typeId, null)) + "\n");
            writer.Write("                                    </td>\n");
            // The state's cached color becomes the background of a rounded white-text badge. The
            // state's cached name is its text, and both are HTML-encoded.
            writer.Write("                                    <td class=\"lef\" style=\"white-space: nowrap;\"><span style=\"border-radius: 6px; padding: 2px 5px; background-color: "
                + HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.TicketState, TranslationAttribute.Color, stateId, null))
                + "; font-weight: bold; color: white; box-shadow: 2px 2px 6px #bbb; margin: 0px 6px 6px 0px;\">"
                + HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.TicketState, TranslationAttribute.Name, stateId, null))
                + "</span></td>\n");
            // This last cell takes the remaining width so the other columns stay at their no-wrap
            // content width, which the floating header then copies.
            writer.Write("                                    <td class=\"lef\" style=\"width: 100%;\"></td>\n");
            writer.Write("                                </tr>    \n");
        }
    }
}

#pragma warning restore 1591
