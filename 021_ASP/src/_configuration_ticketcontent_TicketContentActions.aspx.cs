/*
 * Writes the body of a popup form for deleting a ticket state, and builds a separate popup form
 * object for priorities. The state form lists every cached state except the one named by the
 * request's "id" as a possible replacement. When ReturnList has entries, it also shows a warning
 * panel listing each configuration that uses the state and the items inside it. It ends with an
 * empty hidden "newid" field that is posted with the form. The form builder creates a post form,
 * stores it in the delpriorityfrm field and hands its rendering to __Renderdelpriorityfrm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;

namespace ASP
{
    public partial class configuration_ticketcontent_ticketcontentactions_aspx : global::configuration_TicketContent_TicketContentActions, System.Web.IHttpHandler
    {
        /// <summary>
        /// Writes the markup straight to the writer, with parameterContainer unused. Each dynamic
        /// value is HTML- or attribute-encoded as it is written.
        /// </summary>
        private void __Renderdelticketstatefrm(HtmlTextWriter __w, Control parameterContainer)
        {
            __w.Write("\n        <table>\n            <tr>\n                <td valign=\"top\">\n                    <p style=\"width: 400px;\">All tickets with this state will change to the following state:</p>\n        \n                    ");
            // Removes the state being deleted from the replacement list. With cached keys 1, 2 and
            // 3 and id=2, only states 1 and 3 remain. The request value is parsed inside the
            // lambda, once for each element, so a missing or non-numeric id makes int.Parse throw
            // before any rows are written.
            Dictionary<int, LS.Models.Helpdesk.State> dictionary1 = LS.Controllers.Helpdesk.StateController.GetClonedCachedStates().Where<KeyValuePair<int, LS.Models.Helpdesk.State>>((Func<KeyValuePair<int, LS.Models.Helpdesk.State>, bool>)(x => x.Key != int.Parse(this.Request["id"]))).ToDictionary<KeyValuePair<int, LS.Models.Helpdesk.State>, int, LS.Models.Helpdesk.State>((Func<KeyValuePair<int, LS.Models.Helpdesk.State>, int>)(x => x.Key), (Func<KeyValuePair<int, LS.Models.Helpdesk.State>, LS.Models.Helpdesk.State>)(x => x.Value));
            __w.Write("\n        \n                    <div style=\"max-height: 350px; overflow-y: auto;\">\n                        <table id=\"replacementStatesTbl\" cellpadding=\"5\" cellspacing=\"5\">\n                            ");
            foreach (LS.Models.Helpdesk.State state in dictionary1.Values)
            {
                __w.Write("\n                                <tr data-id=\"");
                // The row carries StateID in data-id, and the state's Color is written both as the
                // text colour and as data-color.
                __w.Write(HttpUtility.HtmlEncode((object)state.StateID));
                __w.Write("\" style=\"color: ");
                __w.Write(HttpUtility.HtmlAttributeEncode(state.Color));
                __w.Write(";\" data-color=\"");
                __w.Write(HttpUtility.HtmlAttributeEncode(state.Color));
                __w.Write("\">\n                                    <td>");
                __w.Write(HttpUtility.HtmlEncode(state.Name));
                __w.Write("</td>\n                                </tr>\n                            ");
            }
            __w.Write("\n                        </table>\n                    </div>\n                </td>\n                <td valign=\"top\">\n                    ");
            // The warning panel appears only when ReturnList holds at least one entry, so an empty
            // list leaves the right-hand cell blank.
            if (this.ReturnList.Count > 0)
            {
                __w.Write("\n                        <table style=\"background: #ffffd5; padding: 3px; color: #262626; line-height: 20px; border-radius: 3px; margin: 0px 0px 5px 0px; width: 420px;\">\n                            <tr>\n                                <td valign=\"top\"><img alt=\"\" src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/p2.gif\" align=\"absbottom\" width=\"20\" height=\"20\"/></td>\n                                <td valign=\"top\">\n                                    <p style=\"margin-top: 0px;\">\n                                        <b>Warning: </b>this ticket state is used in the following configurations. The ticket state will be replaced with the one selected.\n                                    </p>\n                                    <div style=\"max-height: 320px; overflow-y: auto;\">\n                                        <ul style=\"list-style-type: none; margin: 0px 0px 20px 15px; padding: 0px;\">\n                                            ");
                // Each item is dynamic, so Image, Title, Link and Data are looked up at runtime.
                // An item that lacks one of them throws while the page is rendering.
                foreach (dynamic returnListItem in this.ReturnList)
                {
                    __w.Write("\n                                                    <li>\n                                                        <table>\n                                                            <tr>\n                                                                <td><img alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/");
                    __w.Write(HttpUtility.HtmlEncode(returnListItem.Image));
                    __w.Write("\" width=\"16\" height=\"16\" align=\"absbottom\"/></td>\n                                                                <td style=\"width: 100%;\"><b>");
                    __w.Write(HttpUtility.HtmlEncode(returnListItem.Title));
                    __w.Write(":</b></td>\n                                                                <td align=\"right\">\n                                                                    <a href=\"");
                    // Link is appended to the path prefix, so it is treated as relative to the
                    // site root.
                    __w.Write(LS.General.PathPrefix());
                    __w.Write(HttpUtility.HtmlAttributeEncode(returnListItem.Link));
                    __w.Write("\" target=\"_blank\" style=\"float: right; font-size: 12px;\">Edit</a>\n                                                                </td>\n                                                            </tr>\n                                                        </table>\n                                                        <ul style=\"margin: 0px 0px 10px 40px; padding: 0px;\" id=\"");
                    // The list id comes from a case-insensitive test of the title. A title of
                    // "Automatic Closing Rules" gives "autoCloseConflicts", and any other title
                    // gives "templateConflicts". Two items that are not closing rules therefore
                    // share the same id.
                    __w.Write(returnListItem.Title.ToLower() == "automatic closing rules" ? "autoClose" : "template");
                    __w.Write("Conflicts\">\n                                                            ");
                    // Data is enumerated as int-to-string pairs. Each pair becomes a list entry
                    // whose data-id is the key and whose label is the encoded value.
                    foreach (KeyValuePair<int, string> returnListItemDatum in returnListItem.Data)
                    {
                        __w.Write("\n                                                                <li data-id=\"");
                        __w.Write(HttpUtility.HtmlEncode((object)returnListItemDatum.Key));
                        __w.Write("\">\n                                                                    <label>");
                        __w.Write(HttpUtility.HtmlEncode(returnListItemDatum.Value));
                        __w.Write("</label>\n                                                                </li>\n                                                            ");
                    }
                    __w.Write("\n                                                        </ul>\n                                                    </li>\n                                            ");
                }
                __w.Write("\n                                        </ul>\n                                    </div>\n                                </td>\n                            </tr>\n                        </table>\n                    ");
            }
            // The hidden newid input is rendered empty and closes the form body.
            __w.Write("\n                </td>\n            </tr>\n        </table>\n        <input type=\"hidden\" id=\"newid\" name=\"newid\"/>\n    ");
        }

        /// <summary>
        /// Builds the priority-deletion popup form without adding any child controls. What the form
        /// shows is written by the delegate set below.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControldelpriorityfrm()
        {
            System.Web.UI.HtmlControls.HtmlForm delpriorityfrm1 = new System.Web.UI.HtmlControls.HtmlForm();
            // The field is assigned before the form is configured, so the page's delpriorityfrm
            // reference and the returned object are the same instance.
            this.delpriorityfrm = delpriorityfrm1;
            delpriorityfrm1.ID = "delpriorityfrm";
            delpriorityfrm1.Method = "post";
            // A multipart encoding is set, so the form posts as multipart/form-data rather than
            // URL-encoded fields.
            delpriorityfrm1.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)delpriorityfrm1).SetAttribute("class", "frmConfigPopup");
            // Rendering is routed through a delegate instead of child controls, so
            // __Renderdelpriorityfrm writes the form's inner markup whenever the form renders.
            delpriorityfrm1.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderdelpriorityfrm));
            return delpriorityfrm1;
        }
    }
}
