/*
 * Emits the fixed HTML of an add-role form. The form has a required role-name text box, then a
 * two-column grid of permission checkboxes keyed by LS.Enums.Permission values: a General column
 * on the left and helpdesk sections on the right. A single method streams literal fragments to the
 * HtmlTextWriter it is given. Between them it splices each permission's integer, icon file name
 * and description, so a checkbox's id, its name and its label's for attribute always carry the
 * same number. Two feature-toggle checks decide whether two rows exist at all. Nothing is stored
 * between calls; the output depends only on the enum helpers, the path prefix and the toggles.
 */
namespace ASP
{
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Microsoft.VisualBasic;
    using LS;
    
    
    public partial class configuration_helpdeskusers_helpdeskusersactions_aspx : global::configuration_HelpdeskUsers_HelpdeskUsersActions, System.Web.IHttpHandler {
        
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole form in one pass, strictly in statement order, so the on-screen order
        /// of rows is the order of the Write calls below and moving a block moves its row. Every
        /// checkbox follows one pattern: a literal that ends inside an open attribute, an encoded
        /// number that completes it, then a literal that closes it. Opening tags are split across
        /// several literals, so any edit to one string must keep the matching tag in a later string
        /// intact. The parameters fit the RenderMethod delegate shape of a writer plus a container
        /// control, and all output goes straight to the writer.
        /// </summary>
        private void __Renderfrmaddpermission(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Opens two tables. The first holds the role-name text box, whose id and name are both
            // "name", so it posts under the key "name"; class="required" is the only constraint
            // placed on it in this markup. The second table is the two-column outer grid, and its
            // first cell opens the General section with a heading and a 3px spacer row. The
            // literal stops inside id="permission_, so the number written next completes the
            // attribute; for this first row that produces id="permission_1".
            __w.Write("\n        <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px\">\n            <tr style=\"color: rgb(79, 79, 79)\">\n                <td><label for=\"name\">Role name:</label></td>\n                <td><input type=\"text\" id=\"name\" name=\"name\" class=\"required\" style=\"width: 200px;\"/></td>\n            </tr>\n        </table>\n        <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px\">\n            <tr>\n                <td style=\"vertical-align: top;\">\n                    <table>\n                       <tr><td colspan=\"2\"><strong style=\"color: rgb(107, 107, 107)\">General</strong></td></tr>\n                       <tr><td colspan=\"2\"><div style=\"height: 3px;\">&nbsp;</div></td></tr>\n                       <tr>\n                            <td valign=\"top\"><input type=\"checkbox\" id=\"permission_");
            // Casting 1 to LS.Enums.Permission and straight back to int leaves 1, and HtmlEncode
            // of an int yields its decimal digits, so this write adds exactly the text 1. Every
            // numbered write below takes the same route: (LS.Enums.Permission)19, for instance,
            // ends up as the characters 19 inside the attribute.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)1))));
            // The name attribute repeats the id number. The input has no value attribute, so under
            // HTML form rules a checked, enabled box is submitted as permission_1=on and an
            // unchecked box sends nothing at all. Whatever reads the post can therefore tell which
            // rights were ticked only by which permission_ keys are present.
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)1))));
            // This head box is written without a disabled attribute, which makes it the only
            // control in the General column that a user can tick as the page is first drawn. The
            // literal then opens the label whose for attribute has to equal the id written above,
            // so it again needs the number 1.
            __w.Write("\"/></td>\n                            <td>\n                                <label for=\"permission_");
            // Each row writes its number three times: in the id, the name and the label's for
            // attribute. If the for value ever differs from the id, clicking the label text
            // toggles some other box or none, so all three writes in a row must use the same enum
            // value.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)1))));
            // Starts a 16 by 16 icon. Its src is assembled from three pieces joined with nothing
            // in between: the PathPrefix result, the literal images/, and then the icon file name
            // that GetIcon returns for this permission.
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            // PathPrefix is called afresh for every icon rather than once for the whole form.
            // Together with one GetIcon call and one GetDescription call per row, that comes to 53
            // calls of each per render, or 55 when both optional rows further down are shown.
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            // The icon name is HTML-encoded before it lands inside the double-quoted src, so a
            // quote or an ampersand in it is written as an entity instead of ending the attribute
            // early. The empty alt makes screen readers skip the image and read the label text
            // instead.
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)1)));
            // Only this top-level row wraps its description in a strong element. The child rows
            // written later put plain text after the non-breaking space, and that difference is
            // what makes the head entry stand out from its children.
            __w.Write("\" alt=\"\"/><strong style=\"color: rgb(107, 107, 107)\">&nbsp;");
            // The text from GetDescription is encoded as well, so characters such as & or < in a
            // description show up literally instead of being parsed as markup.
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)1)));
            // Closes the head label and opens a nested table inside the same cell. Every row from
            // here to the end of the General section is drawn as a child of permission 1, so a new
            // General-level right added anywhere in that span appears indented beneath it.
            __w.Write("</strong></label>\n                                <br class=\"clear\"/>\n                                <table>\n                                    <tr>\n                                        <td><input type=\"checkbox\" id=\"permission_");
            
            // First child row, for permission 2. Its input carries a bare disabled attribute, and
            // under HTML form rules a disabled control can neither be focused nor submitted. As
            // rendered, permission_2 therefore never appears in the post; it can be sent only if
            // the attribute is removed in the browser before the form is submitted.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)2))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)2))));
            // The attribute is written here as the bare word disabled, but as disabled="disabled"
            // in many later rows. HTML treats both forms the same, since only the presence of the
            // boolean attribute counts.
            __w.Write("\" disabled/></td>\n                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)2))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)2)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)2)));
            __w.Write("</label></td>\n                                    </tr>\n                                    <tr>\n                                        <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 3, the next disabled child. There is no loop: each value has its own
            // block of writes, so adding or removing a right means copying or deleting a whole
            // block and keeping its three numbers in step.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)3))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)3))));
            __w.Write("\" disabled/></td>\n                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)3))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)3)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)3)));
            __w.Write("</label></td>\n                                    </tr>\n                                    <tr>\n                                        <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 4. After it the sequence jumps to 7. Values 5 and 6 are still present,
            // written further down, 5 as its own row and 6 nested under it, so the on-screen order
            // is set by this method and not by the enum's numeric order.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)4))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)4))));
            __w.Write("\" disabled/></td>\n                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)4))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)4)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)4)));
            __w.Write("</label></td>\n                                    </tr>\n                                    <tr>\n                                        <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 7 begins an unbroken run from 7 to 13. Each of these is a direct child of
            // the General head with no further nesting, and each starts disabled like permission
            // 2.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)7))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)7))));
            __w.Write("\" disabled=\"disabled\"/></td>\n                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)7))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)7)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)7)));
            __w.Write("</label></td>\n                                    </tr>\n                                    <tr>\n                                        <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 8, drawn with the same icon and description helpers as its neighbours. If
            // either helper throws for a value, the exception leaves this method at that point and
            // no later rows are written.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)8))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)8))));
            __w.Write("\" disabled=\"disabled\"/></td>\n                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)8))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)8)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)8)));
            __w.Write("</label></td>\n                                    </tr>\n                                    <tr>\n                                        <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 9. The number is passed through HtmlEncode even though it is an int; for
            // these values the digits pass through unchanged, so every dynamic write in the method
            // goes through the same encoding call.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)9))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)9))));
            __w.Write("\" disabled=\"disabled\"/></td>\n                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)9))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)9)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)9)));
            __w.Write("</label></td>\n                                    </tr>\n                                    <tr>\n                                        <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 10 yields id permission_10, name permission_10 and label for
            // permission_10. Ids are compared as whole strings, so permission_10 stays distinct
            // from permission_1 even though it starts with the same characters.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)10))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)10))));
            __w.Write("\" disabled=\"disabled\"/></td>\n                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)10))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)10)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)10)));
            __w.Write("</label></td>\n                                    </tr>\n                                    <tr>\n                                        <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 11. Each value in this method is written for exactly one row, which keeps
            // every id on the page unique. A label's for attribute binds to the first element with
            // a matching id, so reusing a value in a new row would leave that second row's label
            // toggling the first row's box.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)11))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)11))));
            __w.Write("\" disabled=\"disabled\"/></td>\n                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)11))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)11)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)11)));
            __w.Write("</label></td>\n                                    </tr>\n                                    <tr>\n                                        <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 12, another flat child of the General head. Like its siblings, its row
            // ends with label, cell and row closing tags in the next literal, which keeps the
            // nested table well-formed between blocks.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)12))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)12))));
            __w.Write("\" disabled=\"disabled\"/></td>\n                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)12))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)12)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)12)));
            __w.Write("</label></td>\n                                    </tr>\n                                    <tr>\n                                        <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 13 ends the flat run. The literal after it opens a row whose first cell
            // is top-aligned, because the next entry carries a sub-table and its cell grows taller
            // than a single checkbox.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)13))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)13))));
            __w.Write("\" disabled=\"disabled\"/></td>\n                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)13))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)13)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)13)));
            __w.Write("</label></td>\n                                    </tr>\n                                    <tr>\n                                        <td valign=\"top\"><input type=\"checkbox\" id=\"permission_");
            
            // Permission 44 is itself a parent. After its label the cell stays open and holds
            // another table, so its child row is drawn one level further in. This row's closing
            // cell and row tags arrive only after the child has been written.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)44))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)44))));
            __w.Write("\" disabled=\"disabled\"/></td>\n                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)44))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)44)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)44)));
            // The literal ends the label but not the cell. The td that holds this row's label is
            // closed, together with the inner table, only in the literal that follows permission
            // 54.
            __w.Write("</label>\n                                        <br class=\"clear\"/>\n                                            <table>\n                                                <tr>\n                                                    <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 54 is the only child of 44 and sits two levels below the General head.
            // The nesting is purely visual table markup: nothing in the output links 54 to 44, so
            // their relation exists only in the layout.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)54))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)54))));
            __w.Write("\" disabled=\"disabled\"/></td>\n                                                    <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)54))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)54)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)54)));
            // Closes 54's row, the inner table, and the cell and row of 44, then opens the next
            // top-aligned row for the following parent entry.
            __w.Write("</label></td>\n                                                </tr>\n                                            </table>\n                                        </td>\n                                    </tr>\n                                    <tr>\n                                        <td valign=\"top\"><input type=\"checkbox\" id=\"permission_");
            
            // Permission 53 is the second parent row. It follows the same pattern as 44, with a
            // single nested child, and its number is out of step with its neighbours, since order
            // here comes from the blocks themselves.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)53))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)53))));
            __w.Write("\" disabled=\"disabled\"/></td>\n                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)53))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)53)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)53)));
            __w.Write("</label>\n                                        <br class=\"clear\"/>\n                                            <table>\n                                                <tr>\n                                                    <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 14 is the nested child of 53, so the low value 14 appears on screen after
            // both 44 and 53.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)14))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)14))));
            __w.Write("\" disabled=\"disabled\"/></td>\n                                                    <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)14))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)14)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)14)));
            __w.Write("</label></td>\n                                                </tr>\n                                            </table>\n                                        </td>\n                                    </tr>\n                                    <tr>\n                                        <td valign=\"top\"><input type=\"checkbox\" id=\"permission_");
            
            // Permission 15 goes back to the first nesting level under the General head. Its cell
            // is still marked top-aligned, like the parent rows above.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)15))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)15))));
            __w.Write("\" disabled/></td>\n                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)15))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)15)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)15)));
            __w.Write("</label></td>\n                                    </tr>\n                                    <tr>\n                                        <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 43 is slotted between 15 and 16. A right inserted here lands visually
            // inside that run, whatever its enum value.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)43))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)43))));
            __w.Write("\" disabled/></td>\n                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)43))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)43)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)43)));
            __w.Write("</label></td>\n                                    </tr>\n                                    <tr>\n                                        <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 16, written with the bare disabled form, the same as its neighbours 15,
            // 43 and 17.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)16))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)16))));
            __w.Write("\" disabled/></td>\n                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)16))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)16)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)16)));
            __w.Write("</label></td>\n                                    </tr>\n                                    <tr>\n                                        <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 17. The literal after it opens a top-aligned row for permission 5, the
            // third parent entry that has a nested child.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)17))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)17))));
            __w.Write("\" disabled/></td>\n                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)17))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)17)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)17)));
            __w.Write("</label></td>\n                                    </tr>\n                                    <tr>\n                                        <td valign=\"top\"><input type=\"checkbox\" id=\"permission_");
            
            // Permission 5 starts the third parent row. Unlike 44 and 53, its cell opens before a
            // line break and the label, but the structure is the same: label, clearing break, then
            // a one-row table that holds 6.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)5))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)5))));
            __w.Write("\" disabled/></td>\n                                        <td>\n                                            <label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)5))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)5)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)5)));
            __w.Write("</label>\n                                            <br class=\"clear\"/>\n                                            <table>\n                                                <tr>\n                                                    <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 6 is the only child of 5. Both parent and child start disabled, so
            // neither can be ticked as the page is first drawn.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)6))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)6))));
            __w.Write("\" disabled/></td>\n                                                    <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)6))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)6)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)6)));
            __w.Write("</label></td>\n                                                </tr>\n                                            </table>\n                                        </td>\n                                    </tr>\n                                    <tr>\n                                        <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 55 is back at the first nesting level. It begins a run of four flat rows,
            // in the order 55, 57, 47, 56, that come before the rows controlled by feature
            // toggles.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)55))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)55))));
            __w.Write("\" disabled=\"disabled\"/></td>\n                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)55))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)55)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)55)));
            __w.Write("</label></td>\n                                    </tr>\n                                    <tr>\n                                        <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 57 comes before 47 in this run. Changing that order means moving the
            // whole block, because nothing sorts the rows.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)57))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)57))));
            __w.Write("\" disabled=\"disabled\"/></td>\n                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)57))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)57)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)57)));
            __w.Write("</label></td>\n                                    </tr>\n                                    <tr>\n                                        <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 47 is drawn in the General column, while its numeric neighbours 45, 46
            // and 48 appear among the helpdesk children in the right column. Adjacent enum values
            // can therefore end up in different columns.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)47))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)47))));
            __w.Write("\" disabled=\"disabled\"/></td>\n                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)47))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)47)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)47)));
            __w.Write("</label></td>\n                                    </tr>\n                                    <tr>\n                                        <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 56. The literal after it ends the row but leaves the nested table open,
            // so the optional rows from the two toggle checks below are added inside the same
            // table as their siblings.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)56))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)56))));
            __w.Write("\" disabled=\"disabled\"/></td>\n                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)56))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)56)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)56)));
            __w.Write("</label></td>\n                                    </tr>\n                                    ");
            
            // The permission 58 row is written only when IsLapsEnabled and IsViewLapsEnabled are
            // both true; with &&, the second property is read only if the first is true. When
            // either is false the row is left out entirely, so no permission_58 input exists in
            // the page and nothing under that key can be posted. That differs from a disabled box,
            // which is still shown.
            if (Ralvorix.FeatureToggles.FeatureTogglesProvider.IsLapsEnabled && Ralvorix.FeatureToggles.FeatureTogglesProvider.IsViewLapsEnabled)
            {
                __w.Write("\n                                        <tr>\n                                            <td><input type=\"checkbox\" id=\"permission_");
                __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)58))));
                __w.Write("\" name=\"permission_");
                __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)58))));
                __w.Write("\" disabled=\"disabled\"/></td>\n                                            <td><label for=\"permission_");
                __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)58))));
                // This label alone carries a title attribute, so hovering over its text shows a
                // fixed tooltip. The rest of the row follows the usual icon and description
                // pattern.
                __w.Write("\" title=\"Local Administrator Password Solution\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/");
                __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)58)));
                __w.Write("\" alt=\"\">&nbsp;");
                __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)58)));
                __w.Write("</label></td>\n                                        </tr>\n                                    ");
            }
            
            // The permission 59 row depends on a single toggle, IsRiskInsightsDashboardEnabled,
            // which is checked separately from the previous pair, so either optional row, both or
            // neither may appear. When both appear, 58 is always above 59 because of statement
            // order.
            if (Ralvorix.FeatureToggles.FeatureTogglesProvider.IsRiskInsightsDashboardEnabled)
            {
                // Same structure as the other flat rows. The box is disabled like its siblings, so
                // showing the row does not by itself let a user tick this right in the browser.
                __w.Write("\n                                        <tr>\n                                            <td><input type=\"checkbox\" id=\"permission_");
                __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)59))));
                __w.Write("\" name=\"permission_");
                __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)59))));
                __w.Write("\" disabled=\"disabled\"/></td>\n                                            <td><label for=\"permission_");
                __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)59))));
                __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/");
                __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)59)));
                __w.Write("\" alt=\"\">&nbsp;");
                __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)59)));
                __w.Write("</label></td>\n                                        </tr>\n                                    ");
            }
            
            // Closes the nested table under permission 1, then the General cell and its inner
            // table, and opens the right-hand column, separated by a 1px left border. The heading
            // marks the rights that follow as applying to agents only, and the literal ends inside
            // the first helpdesk checkbox's id.
            __w.Write("\n                                </table>\n                            </td>\n                        </tr>\n\n                       <tr><td colspan=\"2\"></td></tr>\n                    </table>\n                </td>\n                <td style=\"vertical-align: top; border-left: solid 1px #ddd;\">\n                    <table>\n                        <tr><td colspan=\"2\"><strong style=\"color: rgb(107, 107, 107)\">Helpdesk permissions <span style=\"color: tomato\">(Agents Only)</span></strong></td></tr>\n                        <tr><td colspan=\"2\"></td></tr>\n                       <tr>\n                            <td colspan=\"2\">\n                                <table>\n                                    <tr>\n                                        <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 19 is the first helpdesk right. Unlike the General children, the flat
            // helpdesk boxes are written without disabled, so a user can tick them at once, and
            // each posts under its own key, for example permission_19=on.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)19))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)19))));
            __w.Write("\" /></td>\n                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)19))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)19)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)19)));
            __w.Write("</label></td>\n                                    </tr>\n                                    <tr>\n                                        <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 21. The flat helpdesk list runs 19, 21, 22, 23, 24 at this point, while
            // 20 is written much later as a child of 29.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)21))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)21))));
            __w.Write("\" /></td>\n                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)21))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)21)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)21)));
            __w.Write("</label></td>\n                                    </tr>\n                                    <tr>\n                                        <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 22. Nothing in the markup ties the enabled helpdesk boxes together:
            // ticking one neither ticks nor disables another.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)22))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)22))));
            __w.Write("\" /></td>\n                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)22))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)22)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)22)));
            __w.Write("</label></td>\n                                    </tr>\n                                    <tr>\n                                        <td><input type=\"checkbox\" id=\"permission_");
            
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)23))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)23))));
            __w.Write("\" /></td>\n                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)23))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)23)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)23)));
            __w.Write("</label></td>\n                                    </tr>\n                                    <tr>\n                                        <td><input type=\"checkbox\" id=\"permission_");
            
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)24))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)24))));
            __w.Write("\" /></td>\n                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)24))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)24)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)24)));
            __w.Write("</label></td>\n                                    </tr>\n                                    <tr>\n                                        <td><input type=\"checkbox\" id=\"permission_");
            
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)26))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)26))));
            __w.Write("\" /></td>\n                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)26))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)26)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)26)));
            __w.Write("</label></td>\n                                    </tr>\n                                    <tr>\n                                        <td><input type=\"checkbox\" id=\"permission_");
            
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)27))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)27))));
            __w.Write("\" /></td>\n                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)27))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)27)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)27)));
            __w.Write("</label></td>\n                                    </tr>\n                                    <tr>\n                                        <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 28 ends the numeric run 26, 27, 28. Then 49 is placed before 29, which
            // puts it among the enabled flat rows rather than among 29's children.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)28))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)28))));
            __w.Write("\" /></td>\n                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)28))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)28)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)28)));
            __w.Write("</label></td>\n                                    </tr>\n                                    <tr>\n                                        <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 49 is the last enabled flat helpdesk row. The literal after it opens a
            // row with valign="top" on the tr itself rather than on a cell, so both cells of the
            // permission 29 row align to the top beside its long child list.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)49))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)49))));
            __w.Write("\" /></td>\n                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)49))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)49)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)49)));
            __w.Write("</label></td>\n                                    </tr>\n                                    <tr valign=\"top\">\n                                        <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 29 is the helpdesk parent. It is enabled like its flat siblings, while
            // every child written after it starts disabled. Its child table holds seventeen
            // entries, from 30 to 48, with 20 among them, all inside this row's second cell.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)29))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)29))));
            __w.Write("\" /></td>\n                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)29))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)29)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)29)));
            // The label closes but the cell stays open to hold the child table. That table is
            // closed, together with the helpdesk list, only in the literal after permission 48.
            __w.Write("</label>\n                                                <br class=\"clear\"/>\n                                                <table>\n                                                    <tr>\n                                                        <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 30, the first child of 29, is written with the bare disabled form.
            // Children 31 to 39 then use disabled="disabled", and 40 onward return to the bare
            // form; all of them mean the same.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)30))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)30))));
            __w.Write("\" disabled/></td>\n                                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)30))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)30)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)30)));
            __w.Write("</label>\n                                                    </tr>\n                                                    <tr>\n                                                        <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 31 begins the consecutive children 31 to 37, all disabled and each one a
            // single row in 29's table.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)31))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)31))));
            __w.Write("\" disabled=\"disabled\" /></td>\n                                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)31))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)31)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)31)));
            __w.Write("</label></td>\n                                                    </tr>\n                                                    <tr>\n                                                        <td><input type=\"checkbox\" id=\"permission_");
            
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)32))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)32))));
            __w.Write("\" disabled=\"disabled\" /></td>\n                                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)32))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)32)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)32)));
            __w.Write("</label></td>\n                                                    </tr>\n                                                    <tr>\n                                                        <td><input type=\"checkbox\" id=\"permission_");
            
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)33))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)33))));
            __w.Write("\" disabled=\"disabled\" /></td>\n                                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)33))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)33)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)33)));
            __w.Write("</label></td>\n                                                    </tr>\n                                                    <tr>\n                                                        <td><input type=\"checkbox\" id=\"permission_");
            
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)34))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)34))));
            __w.Write("\" disabled=\"disabled\" /></td>\n                                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)34))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)34)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)34)));
            __w.Write("</label></td>\n                                                    </tr>\n                                                    <tr>\n                                                        <td><input type=\"checkbox\" id=\"permission_");
            
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)35))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)35))));
            __w.Write("\" disabled=\"disabled\" /></td>\n                                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)35))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)35)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)35)));
            __w.Write("</label></td>\n                                                    </tr>\n                                                    <tr>\n                                                        <td><input type=\"checkbox\" id=\"permission_");
            
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)36))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)36))));
            __w.Write("\" disabled=\"disabled\" /></td>\n                                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)36))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)36)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)36)));
            __w.Write("</label></td>\n                                                    </tr>\n                                                    <tr>\n                                                        <td><input type=\"checkbox\" id=\"permission_");
            
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)37))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)37))));
            __w.Write("\" disabled=\"disabled\" /></td>\n                                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)37))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)37)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)37)));
            __w.Write("</label></td>\n                                                    </tr>\n                                                    <tr>\n                                                        <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 20 sits between 37 and 38 in the child list of 29, so its low value does
            // not put it near 19 or 21 on screen.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)20))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)20))));
            __w.Write("\" disabled=\"disabled\" /></td>\n                                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)20))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)20)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)20)));
            __w.Write("</label></td>\n                                                    </tr>\n                                                    <tr>\n                                                        <td><input type=\"checkbox\" id=\"permission_");
            
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)38))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)38))));
            __w.Write("\" disabled=\"disabled\" /></td>\n                                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)38))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)38)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)38)));
            __w.Write("</label></td>\n                                                    </tr>\n                                                    <tr>\n                                                        <td><input type=\"checkbox\" id=\"permission_");
            
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)39))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)39))));
            __w.Write("\" disabled=\"disabled\" /></td>\n                                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)39))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)39)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)39)));
            __w.Write("</label></td>\n                                                    </tr>\n                                                    <tr>\n                                                        <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 40 marks the return to the bare disabled form. The rows 40, 41, 42, 45,
            // 46 and 48 close out the child list in that order.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)40))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)40))));
            __w.Write("\" disabled /></td>\n                                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)40))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)40)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)40)));
            __w.Write("</label></td>\n                                                    </tr>\n                                                    <tr>\n                                                        <td><input type=\"checkbox\" id=\"permission_");
            
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)41))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)41))));
            __w.Write("\" disabled /></td>\n                                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)41))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)41)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)41)));
            __w.Write("</label></td>\n                                                    </tr>\n                                                    <tr>\n                                                        <td><input type=\"checkbox\" id=\"permission_");
            
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)42))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)42))));
            __w.Write("\" disabled /></td>\n                                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)42))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)42)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)42)));
            __w.Write("</label></td>\n                                                    </tr>\n                                                    <tr>\n                                                        <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 45 follows 42 directly in this list, while 43 and 44 appear in the
            // General column. Which column a right shows in depends only on which block it is
            // written in.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)45))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)45))));
            __w.Write("\" disabled /></td>\n                                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)45))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)45)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)45)));
            __w.Write("</label></td>\n                                                    </tr>\n                                                    <tr>\n                                                        <td><input type=\"checkbox\" id=\"permission_");
            
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)46))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)46))));
            __w.Write("\" disabled /></td>\n                                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)46))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)46)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)46)));
            __w.Write("</label></td>\n                                                    </tr>\n                                                    <tr>\n                                                        <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 48 is the last child of 29, and its closing literal also ends the whole
            // helpdesk rights list.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)48))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)48))));
            __w.Write("\" disabled /></td>\n                                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)48))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)48)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)48)));
            // Closes 48's row, the child table of 29 and its row, then the helpdesk list table and
            // its wrapping cell. It then adds an empty spacer row and opens the Helpdesk Agent
            // Access section: a heading, another spacer, and a one-row table whose first checkbox
            // id is completed by the next write.
            __w.Write("</label></td>\n                                                    </tr>\n                                                </table>\n                                            </td>\n                                        </tr>\n                                </table>\n                            </td>\n                        </tr>\n\n                        <tr><td colspan=\"2\"></td></tr>\n                        <tr><td colspan=\"2\"><strong style=\"color: rgb(107, 107, 107)\">Helpdesk Agent Access</strong></td></tr>\n                        <tr><td colspan=\"2\"></td></tr>\n                        <tr>\n                            <td colspan=\"2\">\n                                <table>\n                                    <tr>\n                                        <td><input type=\"checkbox\" id=\"permission_");
            
            // Permission 18 is the only entry under Helpdesk Agent Access. It is enabled, so when
            // ticked it posts as permission_18=on. Its place after all the helpdesk rights, rather
            // than next to 19, is set by this final block.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)18))));
            __w.Write("\" name=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)18))));
            __w.Write("\" /></td>\n                                        <td><label for=\"permission_");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((LS.Enums.Permission)18))));
            __w.Write("\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.PermissionMethods.GetIcon((LS.Enums.Permission)18)));
            __w.Write("\" alt=\"\">&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription((LS.Enums.Permission)18)));
            // Closes the agent-access table, the right-hand cell, the outer row and the two-column
            // table. Earlier literals left tags open for later ones, so this final string must
            // stay matched to them. Removing or reordering blocks above without adjusting the
            // closing tags would leave the form's tables unbalanced.
            __w.Write("</label></td>\n                                    </tr>\n                                </table>\n                            </td>\n                        </tr>\n                    </table>\n                </td>\n            </tr>\n        </table>\n    ");
        }
        #pragma warning restore 1998
    }
}
