/*
 * Produces the markup for the ticket-content configuration popup forms. The delete-ticket-type
 * form is written straight to the output: it queries the database for the other enabled ticket
 * types to offer as replacements, and it uses the page's ReturnList to warn about configurations
 * that still use the type being deleted. The add-template-category, add-source and delete-source
 * forms are built as post forms with multipart encoding. Each is stored in its page field, and its
 * body comes either from a fixed literal or from a render method that runs at render time. The
 * rendering reads Request["id"], ReturnList and icons, so these must be set before the page
 * renders.
 */
using LS;
using LS.Models.Helpdesk;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace ASP
{
public partial class configuration_ticketcontent_ticketcontentactions_aspx : global::configuration_TicketContent_TicketContentActions, System.Web.IHttpHandler
{
    /// <summary>
    /// Writes the delete-ticket-type form body as two columns: the replacement types on the left,
    /// and a warning about configurations that use this type on the right. The hidden newid field
    /// at the end carries the chosen replacement id on post, and nothing in this method fills it
    /// in.
    /// </summary>
    private void __Renderdeltickettypefrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
    {
        __w.Write("\n        <table>\n            <tr>\n                <td valign=\"top\">\n                    <p style=\"width: 400px;\">All tickets with this type will change to the following type:</p>\n        \n                    ");
        // The query excludes the type being deleted and any disabled types, and sorts by name. The
        // request id is passed as a parameter rather than spliced into the SQL text.
        DataTable dtTypes = DB.ExecuteDataset("SELECT tickettypeid, typename, icon FROM htbltickettypes WHERE tickettypeid <> @p1 AND enabled = 1 ORDER BY typename", new IDbDataParameter[] {
            DB.NewDBParameter("@p1", (Request["id"]))});
        __w.Write("\n        \n                    <div style=\"max-height: 350px; overflow-y: auto;\">\n                        <table id=\"replacementTypesTbl\" cellpadding=\"5\" cellspacing=\"5\">\n                            ");
        // Each type becomes one row whose data-id holds its id. If there are no other enabled
        // types, the table is left empty.
        foreach (DataRow dr in dtTypes.Rows)
        {
            __w.Write("\n                                <tr data-id=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(dr["tickettypeid"]));
            __w.Write("\">\n                                    <td><img alt=\"\" src=\"");
            __w.Write(General.PathPrefix());
            __w.Write("helpdesk/icons/");
            // The icon file name sits inside a URL path, so it is URL-encoded here, while the type
            // name below is HTML-encoded as element text.
            __w.Write(System.Web.HttpUtility.UrlEncode(dr["icon"].ToString()));
            __w.Write("\" valign=\"absbottom\" width=\"16\" height=\"16\"/></td>\n                                    <td>");
            __w.Write(System.Web.HttpUtility.HtmlEncode(dr["typename"]));
            __w.Write("</td>\n                                </tr>\n                            ");
        }
        __w.Write("\n                        </table>\n                    </div>\n                </td>\n                <td valign=\"top\">\n                    ");
        {
            // The warning box appears only when ReturnList has entries. ReturnList must be
            // non-null at this point, because its Count is read.
            if (ReturnList.Count > 0)
            {
                __w.Write("\n                        <table style=\"background: #ffffd5; padding: 3px; color: #262626; line-height: 20px; border-radius: 3px; margin: 0px 0px 5px 0px; width: 420px;\">\n                            <tr>\n                                <td valign=\"top\"><img alt=\"\" src=\"");
                __w.Write(General.PathPrefix());
                __w.Write("images/p2.gif\" align=\"absbottom\" width=\"20\" height=\"20\"/></td>\n                                <td valign=\"top\">\n                                    <p style=\"margin-top: 0px;\">\n                                        <b>Warning: </b>this ticket type is used in the following configurations. The ticket type will be replaced with the one selected.\n                                    </p>\n                                    <div style=\"max-height: 320px; overflow-y: auto;\">\n                                        <ul style=\"list-style-type: none; margin: 0px 0px 20px 15px; padding: 0px;\">\n                                            ");
                // The items are dynamic, so Image, Title, Link and Data are resolved at run time.
                // An item without one of these members throws during rendering rather than at
                // compile time.
                foreach (dynamic item in ReturnList)
                {
                    __w.Write("\n                                                    <li>\n                                                        <table>\n                                                            <tr>\n                                                                <td><img alt=\"\" src=\"");
                    __w.Write(General.PathPrefix());
                    __w.Write("images/");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(item.Image));
                    __w.Write("\" width=\"16\" height=\"16\" align=\"absbottom\"/></td>\n                                                                <td style=\"width: 100%;\"><b>");
                    __w.Write(item.Title);
                    __w.Write(":</b></td>\n                                                                <td align=\"right\">\n                                                                    <a href=\"");
                    __w.Write(General.PathPrefix());
                    __w.Write(item.Link);
                    __w.Write("\" target=\"_blank\" style=\"float: right; font-size: 12px;\">Edit</a>\n                                                                </td>\n                                                            </tr>\n                                                        </table>\n                                                        <ul style=\"margin: 0px 0px 10px 40px; padding: 0px;\" id=\"");
                    // Picks the id of the inner list by comparing the lower-cased title. For
                    // example, "Automatic Closing Rules" gives autoCloseConflicts, while any other
                    // title, such as "Email Templates", gives templateConflicts.
                    __w.Write(item.Title.ToLower() == "automatic closing rules" ? "autoClose" : "template");
                    __w.Write("Conflicts\">\n                                                            ");
                    // Data must enumerate int-keyed string pairs. Each pair becomes a list entry,
                    // with the key as data-id and the value as the label, and both are
                    // HTML-encoded.
                    foreach (KeyValuePair<int, string> kvp in item.Data)
                    {
                        __w.Write("\n                                                                <li data-id=\"");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(kvp.Key));
                        __w.Write("\">\n                                                                    <label>");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(kvp.Value));
                        __w.Write("</label>\n                                                                </li>\n                                                            ");
                    }
                    __w.Write("\n                                                        </ul>\n                                                    </li>\n                                            ");
                }
                __w.Write("\n                                        </ul>\n                                    </div>\n                                </td>\n                            </tr>\n                        </table>\n                    ");
            }
        }
        // Closes both columns and adds the hidden newid input that carries the chosen replacement
        // type.
        __w.Write("\n                </td>\n            </tr>\n        </table>\n        <input type=\"hidden\" id=\"newid\" name=\"newid\"/>\n    ");
    }

    
    /// <summary>
    /// Creates the add-template-category form and stores it in the addtemplatecategoryfrm field so
    /// that page code can reach it. The form has only a name field and no data-driven parts, so its
    /// body is a single fixed literal child rather than a render method.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.HtmlControls.HtmlForm __BuildControladdtemplatecategoryfrm() {
        global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
        @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
        this.addtemplatecategoryfrm = @__ctrl;
        @__ctrl.ID = "addtemplatecategoryfrm";
        @__ctrl.Method = "post";
        @__ctrl.Enctype = "multipart/form-data";
        ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
        global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
        @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\n        <table>\n            <tr>\n                <td><label for=\"name\">Name:</label></td>\n                <td><input type=\"text\" id=\"name\" name=\"name\" style=\"width: 250px;\" class=\"required\"/></td>\n            </tr>\n        </table>\n    "));
        return @__ctrl;
    }
    
    /// <summary>
    /// Creates the add-source form and stores it in addsourcefrm. Its body depends on the icons
    /// list, so it is rendered through a delegate instead of fixed child controls.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.HtmlControls.HtmlForm __BuildControladdsourcefrm() {
        global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
        @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
        this.addsourcefrm = @__ctrl;
        @__ctrl.ID = "addsourcefrm";
        @__ctrl.Method = "post";
        @__ctrl.Enctype = "multipart/form-data";
        ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
        // The delegate takes over rendering of the form's body, so the icon list is read when the
        // page renders, not when the form is built.
        @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.__Renderaddsourcefrm));
        return @__ctrl;
    }
    
    /// <summary>
    /// Writes a name field, an icon drop-down and a description box. The name field carries the
    /// required class used by the form's markup.
    /// </summary>
    private void __Renderaddsourcefrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
        __w.Write(" \n    <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px\">\n        <tr>\n            <td valign=\"top\">Name:</td>\n            <td valign=\"top\"><input type=\"text\" id=\"name\" name=\"name\" class=\"required\" style=\"width: 220px;\"/></td>\n        </tr>\n        <tr>\n            <td>Icon:</td>\n            <td>\n                <select name=\"icon\" title=\"icon\" id=\"icon\">\n                    ");
        // Adds one option per entry in icons, showing each icon as a background image next to its
        // name. If the list is empty, the drop-down has no options, and the list must be non-null
        // when the form renders.
        foreach (string icon in this.icons)
        {
            __w.Write("\n                        <option style=\"background-image: url(");
            __w.Write(LS.General.PathPrefix());
            __w.Write("helpdesk/icons/");
            __w.Write(icon);
            __w.Write("); background-repeat: no-repeat; background-position-y: center; padding-left: 20px;\" value=\"");
            // The option's value and its visible text are both the HTML-encoded icon name, so the
            // name posted back as icon is the same file name shown to the user.
            __w.Write(System.Web.HttpUtility.HtmlEncode(icon));
            __w.Write("\">");
            __w.Write(System.Web.HttpUtility.HtmlEncode(icon));
            __w.Write("</option>\n                    ");
        }
        __w.Write("\n                </select>\n            </td>\n        </tr>\n        <tr>\n            <td valign=\"top\">Description:</td>\n            <td valign=\"top\"><textarea id=\"description\" name=\"description\" rows=\"2\" style=\"width: 220px;\"></textarea></td>\n        </tr>\n    </table>\n");
    }
    
    /// <summary>
    /// Creates the delete-source form and stores it in delsourcefrm, following the same pattern as
    /// the add-source form. Its body is written by __Renderdelsourcefrm at render time.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.HtmlControls.HtmlForm __BuildControldelsourcefrm() {
        global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
        @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
        this.delsourcefrm = @__ctrl;
        @__ctrl.ID = "delsourcefrm";
        @__ctrl.Method = "post";
        @__ctrl.Enctype = "multipart/form-data";
        ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
        @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.__Renderdelsourcefrm));
        return @__ctrl;
    }
}
}
