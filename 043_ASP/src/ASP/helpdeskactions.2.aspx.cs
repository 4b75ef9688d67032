/*
 * Renders an editing form for one helpdesk template and builds the page's control tree. The
 * template row is looked up by the request's "id" value and written into a name field, a text area
 * and a category dropdown. Files in the attachments folder whose names begin with that id and an
 * underscore are listed under their names with the prefix removed. The tree builder sets page
 * options, then adds each form from its builder method in a fixed order and hands rendering to a
 * delegate.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LS;
using System.IO;
using LS.Collectors;
using LS.FeatureToggles;
using LS.Models.Helpdesk;
using LS.CF.Helpdesk;
namespace ASP
{
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Writes the form's markup straight to __w in document order, reading from the request,
        /// two queries and the attachments folder as it goes. Parts of the markup come from the
        /// template row fetched first, so the queries must run before any field is written.
        /// </summary>
        private void __Renderfrmchangetemplatetext(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write(" \n        ");
 
            // The id from the request is bound as @p1 rather than joined into the SQL text. Later
            // lines read only Rows[0], so one matching row is expected; with no match, that index
            // access throws before the name is written.
            DataTable templatedetails = DB.ExecuteDataset("SELECT name, text, categoryid FROM htbltemplates WHERE templateid=@p1", DB.NewDBParameter("@p1", Request["id"]));
            // All categories are loaded, unfiltered, so the dropdown can offer every category and
            // mark the current one.
            DataTable dataTable = DB.ExecuteDataset("SELECT * FROM htbltemplatecategories");

            __w.Write("\n        <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px\">\n            <tbody>\n                <tr>\n                    <td>Name:</td>\n                    <td><input type=\"text\" id=\"name\" name=\"name\" value=\"");
            // The name goes inside a quoted value attribute, so HtmlEncode keeps quotes or angle
            // brackets in it from ending the attribute.
            __w.Write(HttpUtility.HtmlEncode( templatedetails.Rows[0]["name"]));
            __w.Write("\" style=\"width: 300px;\" class=\"required\"/></td>\n                </tr>\n                <tr>\n                    <td valign=\"top\">Text:</td>\n                    <td><textarea rows=\"10\" cols=\"170\" style=\"resize: none;\" class=\"\" id=\"templatetext\" name=\"templatetext\">");
            // The stored text first passes through ParseImagesInText with the numeric template id.
            // The result is then encoded so the text area shows it as literal text and not as
            // markup. int.Parse throws here if id is not an integer.
            __w.Write(HttpUtility.HtmlEncode(TicketTemplateActions.ParseImagesInText(templatedetails.Rows[0]["text"].ToString(), int.Parse(Request["id"]))));
            __w.Write("</textarea></td>\n                </tr>\n                <tr><td></td><td id=\"pasteBtn\" style=\"text-align: center\"></td></tr>\n                <tr><td></td><td><img src=\"");
            __w.Write(LS.General.PathPrefix());
            // The placeholders in this hint are fixed text. This method does not replace them.
            __w.Write("images/lightbulb.png\"/><span style=\"color: blue\"> &nbsp;Hint: You can add following variables to automatically insert user and/or agent information : <br/><br/>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;%USERNAME% , %USERCOMPANY% , %USEREMAIL% , %AGENTNAME% , %AGENTEMAIL%</span></td></tr>\n                <tr>\n                    <td><label for=\"templatecategory\">");
            // Tr.Do is given XHTML encoding because its output is placed directly into markup.
            __w.Write(Tr.Do("Category", Tr.TranslationEncoding.XHTML));
            __w.Write(":</label></td>\n                    <td>\n                        <select id=\"templatecategory\" name=\"templatecategory\">\n                            ");
 foreach (DataRow dr in dataTable.Rows) 
                            { 
                                
            __w.Write("\n                                    <option value=\"");
            __w.Write(dr["categoryid"]);
            __w.Write("\" ");
 // Both ids are compared as strings, so a difference in the database column types cannot cause a
 // mismatch. If no category matches, no option gets the selected attribute.
 if (dr["categoryid"].ToString() == templatedetails.Rows[0]["categoryid"].ToString()) { 
            __w.Write("selected=\"selected\"");
 } 
            __w.Write(">");
             
            // Category names are encoded because they are written as option text.
            __w.Write(HttpUtility.HtmlEncode(dr["name"]));
            __w.Write("</option> \n                                ");
 
                             } 
                            
            __w.Write("\n                        </select>\n                    </td>\n                </tr>\n                <tr>\n                    <td valign=\"top\"><label for=\"templatefiles\">");
            __w.Write(Tr.Do("Files", Tr.TranslationEncoding.XHTML));
            __w.Write(":</label></td>\n                    <td>\n                        <div style=\"position: relative;\">\n                            <a id=\"ButtonBrowseOverlap\" title=\"");
            // The translated tooltip is encoded for XHTML because it sits inside a title
            // attribute.
            __w.Write(Tr.Do("Drag & drop documents on the text area above to add multiple attachments at once", Tr.TranslationEncoding.XHTML));
            __w.Write(".\" class=\"btn infoIcon\" style=\"min-width: 105px;margin-left:0px;margin-bottom: 5px;\"><img alt=\"\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/icon-paperclip.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");
            __w.Write(Tr.Do("Add attachment", Tr.TranslationEncoding.XHTML));
            // The real file input has zero size and opacity. Only the "Add attachment" anchor
            // above it is visible, positioned inside the same relative container.
            __w.Write("</a>\n                            <input type=\"file\" class=\"multi\" name=\"templatefiles\" id=\"templatefiles\" style=\"opacity:0;width:0px;height:0px;\"/>\n                        </div>\n                    </td>\n                    <td>&nbsp;</td>\n                </tr>\n            </tbody>\n        </table>\n        ");

            // If the attachments folder does not exist, the whole existing-files list is left out,
            // not written as an empty list.
            if (Directory.Exists(LS.Enums.FolderMethods.GetPath(LS.Enums.LSFolder.Attachments)))
            {
                DirectoryInfo di = new DirectoryInfo(LS.Enums.FolderMethods.GetPath(LS.Enums.LSFolder.Attachments));
                // Stored attachments are named with the template id, an underscore and the
                // original name. The pattern "42_*" picks out the files for template 42.
                FileInfo[] lstFiles = di.GetFiles(int.Parse(Request["id"]) + "_*");
                // The offset skips the id and the underscore. For id "42" the offset is 3, so
                // "42_report.pdf" is shown as "report.pdf".
                int offSet = Request["id"].Length + 1;
            
                
            // The list is written with display: none. Each entry keeps the full stored name in
            // data-name, while its visible title and label use the name with the prefix stripped.
            __w.Write("\n            <ul id=\"currentfiles\" style=\"display: none;\">\n                ");
 foreach (FileInfo fi in lstFiles) 
                { 
                    
            __w.Write("\n                    <li><div class=\"MultiFile-label ExistingFile\" data-name=\"");
            __w.Write(HttpUtility.HtmlEncode(fi.Name));
            __w.Write("\">\n                        <a href=\"#\">x</a>\n                        <span class=\"MultiFile-title\" title=\"File selected: ");
            // The title attribute, the icon lookup and the bold label each get the same stripped
            // substring, computed separately each time.
            __w.Write(HttpUtility.HtmlEncode(fi.Name.Substring(offSet, fi.Name.Length - offSet)));
            __w.Write("\">&nbsp;<img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            // GetIcon receives the stripped name, so the icon depends on the original file name
            // and not on the id prefix.
            __w.Write(General.GetIcon(fi.Name.Substring(offSet, fi.Name.Length - offSet)));
            __w.Write("\" alt=\"\"/><b>");
            __w.Write(HttpUtility.HtmlEncode(fi.Name.Substring(offSet, fi.Name.Length - offSet)));
            __w.Write("</b></span>\n                    </div></li>  \n                ");
 
                }
            __w.Write("\n            </ul>\n        ");
 
            }
            
            // The CSRF markup is written inside this form, so it is sent back with the form's
            // other fields.
            __w.Write(LS.General.GetCsrfHtml());
            // The two hidden fields start as "0" and an empty string. This method never changes
            // them afterwards.
            __w.Write("\n        <input type=\"hidden\" id=\"inlineattachmentste\" name=\"inlineattachmentste\" value=\"0\"/>\n        <input type=\"hidden\" id=\"filestodelete\" name=\"filestodelete\" value=\"\"/>\n    ");

        }

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method. It sets page-wide options,
        /// builds every form and adds each one as a child.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(helpdesk_helpdeskactions_aspx __ctrl) {
            // Setting the response encoding to UTF-8 makes translated text and encoded names go
            // out in one known encoding.
            __ctrl.ResponseEncoding = "utf-8";
            // View state is turned off for the whole page, so none of these forms get state
            // carried across postbacks by that mechanism.
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            // Culture is set up before any child form is built.
            this.InitializeCulture();
            // Each form comes from its own builder method and is added through IParserAccessor.
            // The order of the AddParsedSubObject calls sets the order of the children, and each
            // form has to be built before it is added.
            System.Web.UI.HtmlControls.HtmlForm @__control2 = this.__BuildControlfrmAssignTicket();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(@__control2);
            System.Web.UI.HtmlControls.HtmlForm @__control3 = this.__BuildControlfrmchangetypes();
            @__parser.AddParsedSubObject(@__control3);
            System.Web.UI.HtmlControls.HtmlForm @__control4 = this.__BuildControlfrmchangepriorities();
            @__parser.AddParsedSubObject(@__control4);
            System.Web.UI.HtmlControls.HtmlForm @__control5 = this.__BuildControlfrmrenamefilter();
            @__parser.AddParsedSubObject(@__control5);
            System.Web.UI.HtmlControls.HtmlForm @__control6 = this.__BuildControladdassetfrm();
            @__parser.AddParsedSubObject(@__control6);
            System.Web.UI.HtmlControls.HtmlForm @__control7 = this.__BuildControledittickfrm();
            @__parser.AddParsedSubObject(@__control7);
            System.Web.UI.HtmlControls.HtmlForm @__control8 = this.__BuildControlselectknowledgefrm();
            @__parser.AddParsedSubObject(@__control8);
            System.Web.UI.HtmlControls.HtmlForm @__control9 = this.__BuildControleditnotefrm();
            @__parser.AddParsedSubObject(@__control9);
            System.Web.UI.HtmlControls.HtmlForm @__control10 = this.__BuildControlfrmedittickclient();
            @__parser.AddParsedSubObject(@__control10);
            System.Web.UI.HtmlControls.HtmlForm @__control11 = this.__BuildControleditnotehistoryfrm();
            @__parser.AddParsedSubObject(@__control11);
            System.Web.UI.HtmlControls.HtmlForm @__control12 = this.__BuildControlchangeslafrm();
            @__parser.AddParsedSubObject(@__control12);
            System.Web.UI.HtmlControls.HtmlForm @__control13 = this.__BuildControlcustomslafrm();
            @__parser.AddParsedSubObject(@__control13);
            System.Web.UI.HtmlControls.HtmlForm @__control14 = this.__BuildControlcustomfieldselect();
            @__parser.AddParsedSubObject(@__control14);
            System.Web.UI.HtmlControls.HtmlForm @__control15 = this.__BuildControlduplicateticketfrm();
            @__parser.AddParsedSubObject(@__control15);
            System.Web.UI.HtmlControls.HtmlForm @__control16 = this.__BuildControladdfromoutsidefrm();
            @__parser.AddParsedSubObject(@__control16);
            System.Web.UI.HtmlControls.HtmlForm @__control17 = this.__BuildControladdassetnewticketfrm();
            @__parser.AddParsedSubObject(@__control17);
            System.Web.UI.HtmlControls.HtmlForm @__control18 = this.__BuildControlselectclientfrm();
            @__parser.AddParsedSubObject(@__control18);
            System.Web.UI.HtmlControls.HtmlForm @__control19 = this.__BuildControlremoveccclientfrm();
            @__parser.AddParsedSubObject(@__control19);
            System.Web.UI.HtmlControls.HtmlForm @__control20 = this.__BuildControlfrmSelectSubscriber();
            @__parser.AddParsedSubObject(@__control20);
            System.Web.UI.HtmlControls.HtmlForm @__control21 = this.__BuildControlsubmitemailfrm();
            @__parser.AddParsedSubObject(@__control21);
            // __BuildControl__control2 is added between submitemailfrm and selecttemplatefrm, like
            // the other forms.
            System.Web.UI.HtmlControls.HtmlForm @__control22 = this.__BuildControl__control2();
            @__parser.AddParsedSubObject(@__control22);
            System.Web.UI.HtmlControls.HtmlForm @__control23 = this.__BuildControlselecttemplatefrm();
            @__parser.AddParsedSubObject(@__control23);
            System.Web.UI.HtmlControls.HtmlForm @__control24 = this.__BuildControlchangefooterfrm();
            @__parser.AddParsedSubObject(@__control24);
            System.Web.UI.HtmlControls.HtmlForm @__control25 = this.__BuildControlfrmAddSubscription();
            @__parser.AddParsedSubObject(@__control25);
            System.Web.UI.HtmlControls.HtmlForm @__control26 = this.__BuildControlfrmAddCustomFollowup();
            @__parser.AddParsedSubObject(@__control26);
            System.Web.UI.HtmlControls.HtmlForm @__control27 = this.__BuildControladdtemplatefrm();
            @__parser.AddParsedSubObject(@__control27);
            System.Web.UI.HtmlControls.HtmlForm @__control28 = this.__BuildControladdclientfrm();
            @__parser.AddParsedSubObject(@__control28);
            System.Web.UI.HtmlControls.HtmlForm @__control29 = this.__BuildControlfrmChangeteams();
            @__parser.AddParsedSubObject(@__control29);
            System.Web.UI.HtmlControls.HtmlForm @__control30 = this.__BuildControlfrmEditDescription();
            @__parser.AddParsedSubObject(@__control30);
            System.Web.UI.HtmlControls.HtmlForm @__control31 = this.__BuildControleditsubjecthistoryfrm();
            @__parser.AddParsedSubObject(@__control31);
            System.Web.UI.HtmlControls.HtmlForm @__control32 = this.__BuildControlsettimeworkedfrm();
            @__parser.AddParsedSubObject(@__control32);
            System.Web.UI.HtmlControls.HtmlForm @__control33 = this.__BuildControlselectcustomfieldsfrm();
            @__parser.AddParsedSubObject(@__control33);
            // frmchangetemplatetext is the last child added, so it comes after all the other forms
            // in the page's child order.
            System.Web.UI.HtmlControls.HtmlForm @__control34 = this.__BuildControlfrmchangetemplatetext();
            @__parser.AddParsedSubObject(@__control34);
            // The page is rendered through __Render__control1 instead of by walking its children
            // by default. The delegate therefore decides where each added form is written.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
    }
}
