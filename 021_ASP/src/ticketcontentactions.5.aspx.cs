/*
 * Emits the markup for two configuration popup forms: the body of the delete-priority dialog and
 * the server-side form object for the delete-team dialog. The priority body lists every cached
 * priority except the one named by the request's "id" value as replacement candidates. Next to
 * them, it shows a warning listing each configuration entry in ReturnList. A hidden "newid" field
 * closes the markup. The team form builder creates the HtmlForm, stores it in the page's
 * delteamfrm field and hands its rendering to __Renderdelteamfrm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using LS;
using LS.Controllers.Helpdesk;
using LS.Models.Helpdesk;

namespace ASP
{
    public partial class configuration_ticketcontent_ticketcontentactions_aspx : global::configuration_TicketContent_TicketContentActions, System.Web.IHttpHandler
    {
        /// <summary>
        /// Writes the dialog body straight to the writer in document order, so each literal
        /// fragment must stay in sequence for the tags to nest correctly.
        /// </summary>
        private void __Renderdelpriorityfrm(HtmlTextWriter __w, Control parameterContainer)
        {
            __w.Write(@"
    <table>
        <tr>
            <td valign=""top"">
                <p style=""width: 400px;"">All tickets with this state will change to the following state:</p>
        
                ");
            // int.Parse throws if the "id" request value is missing or not numeric. Filtering by
            // key drops the priority being deleted, so it cannot be picked as its own replacement;
            // for example, with id=3 and cached keys 1, 2 and 3, only 1 and 2 are listed.
            Dictionary<int, Priority> priorities = (from x in PriorityController.GetClonedCachedPriorities() where x.Key != int.Parse(Request["id"]) select x).ToDictionary(x => x.Key, x => x.Value);
            __w.Write(@"
        
                <div style=""max-height: 350px; overflow-y: auto;"">
                    <table id=""replacementPrioritiesTbl"" cellpadding=""5"" cellspacing=""5"">
                        ");
            foreach (Priority priority in priorities.Values)
            {
                // Each row carries the priority's id and colour as data attributes and is tinted
                // with that colour; every value is HTML-encoded before it is written.
                __w.Write(@"
                            <tr data-id=""" + HttpUtility.HtmlEncode(priority.PriorityID) + @""" style=""color: " + HttpUtility.HtmlEncode(priority.Color) + @";"" data-color=""" + HttpUtility.HtmlEncode(priority.Color) + @""">
                                <td>" + HttpUtility.HtmlEncode(priority.Name) + @"</td>
                            </tr>
                        ");
            }
            __w.Write(@"
                    </table>
                </div>
            </td>
            <td valign=""top"">
                ");
            // The warning table is written only when ReturnList has at least one entry; with an
            // empty list the right-hand cell stays blank.
            if (ReturnList.Count > 0)
            {
                __w.Write(@"
                    <table style=""background: #ffffd5; padding: 3px; color: #262626; line-height: 20px; border-radius: 3px; margin: 0px 0px 5px 0px; width: 420px;"">
                        <tr>
                            <td valign=""top""><img alt="""" src=""" + General.PathPrefix() + @"images/p2.gif"" align=""absbottom"" width=""20"" height=""20""/></td>
                            <td valign=""top"">
                                <p style=""margin-top: 0px;"">
                                    <b>Warning: </b>this ticket state is used in the following configurations. The ticket state will be replaced with the one selected.
                                </p>
                                <div style=""max-height: 320px; overflow-y: auto;"">
                                    <ul style=""list-style-type: none; margin: 0px 0px 20px 15px; padding: 0px;"">
                                        ");
                // Items are dynamic, so Image, Title, Link and Data are resolved at run time, and
                // a missing member fails only when this loop reaches it.
                foreach (dynamic item in ReturnList)
                {
                    __w.Write(@"
                                                <li>
                                                    <table>
                                                        <tr>
                                                            <td><img alt="""" src=""" + General.PathPrefix() + @"images/");
                    __w.Write(HttpUtility.HtmlEncode(item.Image));
                    __w.Write(@""" width=""16"" height=""16"" align=""absbottom""/></td>
                                                            <td style=""width: 100%;""><b>");
                    __w.Write(HttpUtility.HtmlEncode(item.Title));
                    __w.Write(@":</b></td>
                                                            <td align=""right"">
                                                                <a href=""" + General.PathPrefix());
                    // The encoded Link is appended after General.PathPrefix(), so it is treated as
                    // a path relative to that prefix.
                    __w.Write(HttpUtility.HtmlEncode(item.Link));
                    __w.Write(@""" target=""_blank"" style=""float: right; font-size: 12px;"">Edit</a>
                                                            </td>
                                                        </tr>
                                                    </table>
                                                    <ul style=""margin: 0px 0px 10px 40px; padding: 0px;"" id=""");
                    // Titles matching "automatic closing rules" in any letter case give the list
                    // the id "autoCloseConflicts"; every other title gives "templateConflicts".
                    __w.Write(item.Title.ToLower() == "automatic closing rules" ? "autoClose" : "template");
                    __w.Write(@"Conflicts"">
                                                        ");
                    // Data must enumerate int/string pairs; each key becomes an item's data-id and
                    // each value its label.
                    foreach (KeyValuePair<int, string> entry in item.Data)
                    {
                        __w.Write(@"
                                                            <li data-id=""" + HttpUtility.HtmlEncode(entry.Key) + @""">
                                                                <label>" + HttpUtility.HtmlEncode(entry.Value) + @"</label>
                                                            </li>
                                                        ");
                    }
                    __w.Write(@"
                                                    </ul>
                                                </li>
                                        ");
                }
                __w.Write(@"
                                    </ul>
                                </div>
                            </td>
                        </tr>
                    </table>
                ");
            }
            // The hidden "newid" input is written with no value and posts with the form under that
            // name.
            __w.Write(@"
            </td>
        </tr>
    </table>
    <input type=""hidden"" id=""newid"" name=""newid""/>
");
        }

        /// <summary>
        /// The new form is assigned to delteamfrm before its properties are set, so the field and
        /// the returned control are the same object. It posts as multipart/form-data with the class
        /// frmConfigPopup.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private HtmlForm __BuildControldelteamfrm()
        {
            HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            delteamfrm = @__ctrl;
            @__ctrl.ID = "delteamfrm";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            // Hands the form's rendering to __Renderdelteamfrm, which writes the form's contents.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderdelteamfrm));
            return @__ctrl;
        }
    }
}
