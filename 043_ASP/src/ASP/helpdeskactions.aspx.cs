/*
 * Builds HTML popup forms for helpdesk ticket actions on a partial page class that also serves as
 * an HTTP handler. The duplicate-ticket renderer loads the ticket named by the request's "id"
 * value, along with its description note, the active agents, the CC users and the non-footer
 * attachments. It rewrites inline "cid:" image references in the description into attachment
 * download links, then writes inputs, selects and checkbox lists preselected from the ticket's
 * values. The add-from-outside renderer lists the users already linked to the ticket and offers
 * checkboxes for other non-agent note authors. The builder methods create HtmlForm controls, store
 * them in page fields, set their attributes and attach a render method as delegate, so each form's
 * markup is written only when that form renders.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LS;

namespace ASP
{
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler
    {

        /// <summary>
        /// Writes the body of the duplicate-ticket form straight to the writer. Every ticket value
        /// comes from the first row of the ticket query, so the method needs that row to exist. The
        /// hidden inputs at the end carry the original requester id, and two empty fields are named
        /// for the chosen attachments and CC users.
        /// </summary>
        private void __Renderduplicateticketfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
        {
            __w.Write("\n");
            // Joins the ticket, its requester, its optional team and its notes of type 3, which
            // are read as the description. Later reads use only Rows[0], so if several note or
            // team rows match, the first one returned supplies every value.
            DataTable ticket = LS.DB.ExecuteDataset("SELECT htblticket.ticketid, htblticket.tickettypeid, htblticket.ticketstateid, htblticket.subject, htblnotes.note AS description, htblnotes.noteid, htblticket.fromuserid, htblusers.name,\n                                                    htblticket.agentid, htblusers.userdomain, htblticketteam.teamid, htblticket.priority FROM htblticket INNER JOIN htblusers ON htblusers.userid = htblticket.fromuserid LEFT OUTER JOIN \n                                                    htblticketteam ON htblticket.ticketid = htblticketteam.ticketid INNER JOIN htblnotes ON htblnotes.ticketid = htblticket.ticketid \n                                                    WHERE htblticket.ticketid = @p1 AND htblnotes.notetype = 3",
                                                     DB.NewDBParameter("@p1", Request["id"]));

            // A DBNull agent turns into "" through ToString. In that case the current user's agent
            // id is written into the in-memory row, so the agent select below preselects the
            // current user. The change stays in the DataTable.
            if (ticket.Rows[0]["agentid"].ToString() == "")
            {
                ticket.Rows[0]["agentid"] = LS.User.Current().AgentId;
            }

            // Active agents whose user id is above zero, sorted by name, fill the agent select.
            DataTable possibleagents = DB.ExecuteDataset("SELECT * FROM (SELECT htblagents.agentid, htblusers.name FROM htblagents\n                                                    INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE htblusers.userid > 0 AND active = 1 ) as results ORDER BY results.name");
            // The users linked to the ticket through the user relation table. When there are none,
            // the CC row is left out of the form.
            DataTable cc = DB.ExecuteDataset("SELECT htblusers.name, htblusers.userid FROM htblticketuserrelation INNER JOIN htblusers ON htblticketuserrelation.userid = htblusers.userid WHERE htblticketuserrelation.ticketid = @ticketid", new System.Data.IDbDataParameter[] {
			DB.NewDBParameter("@ticketid", Request["id"])});

            // formatedText collects the rewritten description, attachment holds the file uid for
            // the current inline image, and hrefStart marks where the unprocessed part of text
            // begins.
            string formatedText = "";
            string text = ticket.Rows[0]["description"].ToString();
            string attachment = "";
            int hrefStart = 0;

            int indexSrcCid;
            int indexEndHref;
            // Searches only the remaining text from hrefStart. IndexOf gives a position inside
            // that substring, which is why the next line adds hrefStart back.
            while ((indexSrcCid = text.Substring(hrefStart, text.Length - hrefStart).IndexOf("src=\"cid:")) > -1)
            {
                indexSrcCid += hrefStart;
                // The prefix src="cid: is 9 characters long, so the content id runs from
                // indexSrcCid + 9 up to the next double quote. Example: in <img src="cid:abc">,
                // indexSrcCid is 5 and the id starts at 14. The quote is 3 characters further, so
                // indexEndHref is 17 and the id length is 17 - 5 - 9 = 3, giving "abc".
                indexEndHref = text.Substring(indexSrcCid + 9).IndexOf('\"') + indexSrcCid + 9;
                // Looks up the stored file uid for that content id within this description note.
                // If the lookup throws, for instance because no row matches, the empty catch lets
                // attachment keep its previous value, which is "" on the first match.
                try
                {
                    attachment = LS.DB.ExecuteDataset("select uid from htblfiles inner join htblattachements on htblattachements.fileid = htblfiles.fileid where htblattachements.contentid = @p1 AND htblattachements.noteid = @p2", new System.Data.IDbDataParameter[] {
			LS.DB.NewDBParameter("@p1", text.Substring(indexSrcCid + 9, indexEndHref - indexSrcCid - 9)),
			LS.DB.NewDBParameter("@p2", ticket.Rows[0]["noteid"])}).Rows[0][0].ToString();
                }
                catch
                {
                }
                // Copies the text up to and including src=" (indexSrcCid + 5), then writes a
                // download URL with the file uid and note id, followed by a closing quote. For the
                // example, <img src="cid:abc" becomes <img
                // src="HelpdeskActions.aspx?action=getattachement&fileuid=UID&nid=NID".
                formatedText = string.Concat(new object[] { formatedText, text.Substring(hrefStart, indexSrcCid + 5 - hrefStart), "HelpdeskActions.aspx?action=getattachement&fileuid=", attachment, "&nid=", ticket.Rows[0]["noteid"], "\"" });
                // Moves past the closing quote of the original cid reference, so that reference is
                // never copied and the next search starts after it.
                hrefStart = indexEndHref + 1;
            }
            // Appends whatever follows the last cid reference. When no reference is found, this is
            // the whole description.
            formatedText += text.Substring(hrefStart, text.Length - hrefStart);

            // The rewritten text replaces the description in the row, so the textarea below shows
            // the download links instead of the cid references.
            ticket.Rows[0]["description"] = formatedText;

            // Attachments from every note of the ticket, leaving out files listed as footer
            // attachments. Grouping by fileid shows each file once, with its highest attachment id
            // and filename, and the result is ordered by that id.
            DataTable attachments = DB.ExecuteDataset("SELECT MAX(htblattachements.attachmentid) AS attachmentid, MAX(htblattachements.filename) AS filename FROM htblnotes INNER JOIN htblattachements ON htblnotes.noteid = htblattachements.noteid INNER JOIN htblfiles ON htblattachements.fileid = htblfiles.fileid WHERE (htblnotes.ticketid = @tid) AND htblfiles.fileid NOT IN (SELECT fileid FROM htblfooterattachements) GROUP BY htblattachements.fileid ORDER BY attachmentid ASC",
                                                           DB.NewDBParameter("@tid", Request["id"]));
            __w.Write("\n<table cellpadding=\"1\">\n    <tr>\n        <td valign=\"top\">\n            <label>\n                ");
            __w.Write(Tr.Do("Subject"));
            __w.Write(":</label>\n        </td>\n        <td>\n            <input type=\"text\" style=\"width: 350px; padding: 3px 10px;\" value=\"");
            // The subject is HTML-encoded because it sits inside a quoted value attribute.
            __w.Write(HttpUtility.HtmlEncode(ticket.Rows[0]["subject"]));
            __w.Write("\"\n                id=\"subject\" name=\"subject\" class=\"type stylish\" />\n        </td>\n    </tr>\n    <tr id=\"duplicatedescriptiontr\">\n        <td valign=\"top\">\n            <label>\n                ");
            __w.Write(Tr.Do("Description"));
            __w.Write(":</label>\n        </td>\n        <td>\n            <textarea id=\"duplicatedescription\" name=\"duplicatedescription\">");
            // Encoding makes the textarea show the description markup, including the rewritten
            // links, as literal text.
            __w.Write(HttpUtility.HtmlEncode(ticket.Rows[0]["description"]));
            __w.Write("</textarea>\n        </td>\n    </tr>\n    <tr>\n        <td valign=\"top\">\n            <label style=\"margin-top: 5px;\">\n                ");
            __w.Write(Tr.Do("User for ticket copy"));
            __w.Write(":</label>\n        </td>\n        <td>\n            <div id=\"clientforcopy\" style=\"float: left; margin-top: 5px; margin-bottom: 15px;\">\n                ");
            // Shows the ticket requester's name and domain. The same requester id is written to
            // the clientforcopydata hidden input at the end.
            __w.Write(HttpUtility.HtmlEncode(ticket.Rows[0]["name"]));
            __w.Write("<span style=\"font-size: 11px; margin-left: 3px;\">(");
            __w.Write(HttpUtility.HtmlEncode(ticket.Rows[0]["userdomain"]));
            __w.Write(")</span></div>\n            <a href=\"#\" id=\"changeclientforcopy\" class=\"btn\" style=\"float: left; margin-left: 5px\">\n                <img alt=\"\" src=\"");
            __w.Write(General.PathPrefix());
            __w.Write("images/edit.png\" align=\"absbottom\" />&nbsp;");
            __w.Write(Tr.Do("Change user"));
            __w.Write("</a>\n        </td>\n    </tr>\n    ");
            // The CC block is written only when the ticket has related users.
            if (cc.Rows.Count > 0)
            {
                __w.Write("\n        <tr>\n            <td valign=\"top\"><label>");
                __w.Write(Tr.Do("CC users"));
                __w.Write(":</label>\n            </td>\n            <td>\n                <a style=\"margin-left: 5px;\" href=\"#\" id=\"unselectdupccusers\">");
                __w.Write(Tr.Do("Unselect all"));
                __w.Write("</a>\n                <br />\n                <ul style=\"list-style: none; margin: 0px; padding: 0px;\" id=\"dupccuserslist\">\n                    ");
                // Each CC user starts checked. The checkbox id and data-uid both carry the user
                // id, and the label's for attribute points at that id.
                foreach (DataRow ccpart in cc.Rows)
                {
                    __w.Write("\n                    <li style=\"float: left; margin-right: 10px;\">\n                        <table>\n                            <tr>\n                                <td><input id=\"dupccuser");
                    __w.Write(HttpUtility.HtmlEncode(ccpart["userid"]));
                    __w.Write("\" type=\"checkbox\" checked=\"checked\" data-uid=\"");
                    __w.Write(HttpUtility.HtmlEncode(ccpart["userid"]));
                    __w.Write("\"/></td>\n                                <td><label for=\"dupccuser");
                    __w.Write(HttpUtility.HtmlEncode(ccpart["userid"]));
                    __w.Write("\">");
                    __w.Write(HttpUtility.HtmlEncode(ccpart["name"]));
                    __w.Write("</label></td>\n                            </tr> \n                        </table>\n                    </li>\n                    ");
                }
                __w.Write("\n                </ul>\n            </td>\n        </tr>\n    ");
            }
            __w.Write("\n    <tr>\n        <td valign=\"top\">\n            <label for=\"agentforcopy\">\n                ");
            __w.Write(Tr.Do("Agent for ticket copy"));
            // Value 0 stands for "None selected". It stays selected only if no agent id from the
            // loop matches the ticket's agent.
            __w.Write(":</label>\n        </td>\n        <td>\n            <select id=\"agentforcopy\" name=\"agentforcopy\" class=\"selectp\">\n                <option value=\"0\">");
            __w.Write(Tr.Do("None selected"));
            __w.Write("...</option>\n                ");
            foreach (DataRow row in possibleagents.Rows)
            {
                __w.Write("\n                <option value=\"");
                __w.Write(row["agentid"]);
                __w.Write("\" ");
                // Compares the string forms of both ids, so the match holds whether the ticket's
                // agent came from the query or from the current-user fallback above.
                if (ticket.Rows[0]["agentid"].ToString() == row["agentid"].ToString())
                {
                    __w.Write("selected=\"selected\"\n                    ");
                }

                __w.Write(">\n                    ");
                __w.Write(HttpUtility.HtmlEncode(row["name"]));
                __w.Write("</option>\n                ");
            }
            __w.Write("\n            </select>\n        </td>\n    </tr>\n    <tr>\n        <td valign=\"top\">\n            <label for=\"type\">\n                ");
            __w.Write(Tr.Do("Type"));
            __w.Write(":</label>\n        </td>\n        <td>\n            <select id=\"type\" name=\"type\" class=\"selectp\">\n                ");
            // Ticket types come from the cloned cached collection. The (int) unboxing of
            // tickettypeid requires that column to hold an int.
            foreach (LS.Models.Helpdesk.TicketType ticketType in LS.Controllers.Helpdesk.TicketTypeController.GetClonedCachedTicketTypes().Values)
            {
                __w.Write("\n                <option style=\"background-image: url(");
                __w.Write(General.PathPrefix());
                __w.Write("helpdesk/icons/");
                __w.Write(ticketType.Icon);
                __w.Write("); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;\"\n                    value=\"");
                __w.Write(ticketType.TicketTypeID);
                __w.Write("\" ");
                // Preselects the ticket's current type, so submitting without changes keeps the
                // type on the copy.
                if (ticketType.TicketTypeID == (int)ticket.Rows[0]["tickettypeid"])
                {
                    __w.Write("selected=\"selected\" ");
                }

                __w.Write(">\n                    ");
                __w.Write(HttpUtility.HtmlEncode(ticketType.GetNameTranslation(LS.User.Current().Lang)));
                __w.Write("</option>\n                ");
            }
            __w.Write("\n            </select>\n        </td>\n    </tr>\n    <tr>\n        <td valign=\"top\">\n            <label for=\"state\">\n                ");
            __w.Write(Tr.Do("State"));
            __w.Write(":</label>\n        </td>\n        <td>\n            <select id=\"state\" name=\"state\" class=\"selectp\">\n                ");
            // States are listed with their own color as the option text color. The ticket's
            // current state is preselected by the same int comparison.
            foreach (LS.Models.Helpdesk.State state in LS.Controllers.Helpdesk.StateController.GetClonedCachedStates().Values)
            {
                __w.Write("\n                <option style=\"color: ");
                __w.Write(HttpUtility.HtmlEncode(state.Color));
                __w.Write(";\" value=\"");
                __w.Write(state.StateID);
                __w.Write("\" ");
                if (state.StateID == (int)ticket.Rows[0]["ticketstateid"])
                {
                    __w.Write("selected=\"selected\"");
                }

                __w.Write(">\n                    ");
                __w.Write(HttpUtility.HtmlEncode(state.GetNameTranslation(LS.User.Current().Lang)));
                __w.Write("</option>\n                ");
            }
            __w.Write("\n\n            </select>\n        </td>\n    </tr>\n    <tr>\n        <td valign=\"top\">\n            <label for=\"priority\">\n                ");
            __w.Write(Tr.Do("Priority"));
            __w.Write(":</label>\n        </td>\n        <td>\n            <select id=\"priority\" name=\"priority\" class=\"selectp\">\n                ");
            // Priorities are listed with their color. The translated name gets its first letter
            // upper-cased before encoding.
            foreach (LS.Models.Helpdesk.Priority priority in LS.Controllers.Helpdesk.PriorityController.GetClonedCachedPriorities().Values)
            {
                __w.Write("\n                <option value=\"");
                __w.Write(HttpUtility.HtmlEncode(priority.PriorityID));
                __w.Write("\" style=\"color: ");
                __w.Write(HttpUtility.HtmlEncode(priority.Color));
                __w.Write(";\"\n                    ");
                if (priority.PriorityID == (int)ticket.Rows[0]["priority"])
                {
                    __w.Write("selected=\"selected\"");
                }

                __w.Write(">\n                    ");
                __w.Write(HttpUtility.HtmlEncode(Strings.UCaseFirst(priority.GetNameTranslation(LS.User.Current().Lang))));
                __w.Write("</option>\n                ");
            }
            __w.Write("\n            </select>\n        </td>\n    </tr>\n    <tr>\n        <td valign=\"top\">\n            <label for=\"team\">\n                ");
            __w.Write(Tr.Do("Team"));
            __w.Write(":</label>\n        </td>\n        <td>\n            <select id=\"team\" name=\"team\" class=\"selectp\">\n                ");
            foreach (LS.Models.Helpdesk.Team team in LS.Controllers.Helpdesk.TeamController.GetClonedCachedTeams().Values)
            {
                __w.Write("\n                <option value=\"");
                __w.Write(team.TeamID);
                __w.Write("\" style=\"color: ");
                __w.Write(HttpUtility.HtmlEncode(team.Color));
                __w.Write(";\"\n                    ");
                // teamid is DBNull when the left outer join found no team. The DBNull check runs
                // first and short-circuits, so the int cast is reached only for a real value and
                // no team is preselected otherwise.
                if (!(ticket.Rows[0]["teamid"] is DBNull) && team.TeamID == (int)ticket.Rows[0]["teamid"])
                {
                    __w.Write("selected=\"selected\"\n                    ");
                }

                __w.Write(">\n                    ");
                __w.Write(HttpUtility.HtmlEncode(team.GetNameTranslation(LS.User.Current().Lang)));
                __w.Write("</option>\n                ");
            }
            __w.Write("\n            </select>\n        </td>\n    </tr>\n    ");
            // The follow-up row appears only for users with the HDTicketChangeFollowup permission.
            // Without it, the form has no followuptype field at all.
            if (LS.User.Current().IsInRole(LS.Enums.Permission.HDTicketChangeFollowup))
            {
                __w.Write("\n        <tr>\n            <td valign=\"top\">\n                <label for=\"followup\">");
                __w.Write(Tr.Do("Follow up"));
                // The option values give the follow-up choice: -3 none, 0 today, 7, 15 or 30 days,
                // -1 no date, and -2 custom, each with its own flag icon.
                __w.Write(":</label>\n            </td>\n            <td>\n                <select id=\"followuptype\" name=\"followuptype\" class=\"selectp\" style=\"float: left;\">\n                    <option value=\"-3\" style=\"background-image: url(");
                __w.Write(General.PathPrefix());
                __w.Write("images/blank.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;\">");
                __w.Write(Tr.Do("None"));
                __w.Write("</option>\n                    <option value=\"0\" style=\"background-image: url(");
                __w.Write(General.PathPrefix());
                __w.Write("images/flag_red.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;\">");
                __w.Write(Tr.Do("Today"));
                __w.Write("</option>\n                    <option value=\"7\" style=\"background-image: url(");
                __w.Write(General.PathPrefix());
                __w.Write("images/flag_orange.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;\">7 ");
                __w.Write(Tr.Do("days"));
                __w.Write("</option>\n                    <option value=\"15\" style=\"background-image: url(");
                __w.Write(General.PathPrefix());
                __w.Write("images/flag_yellow.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;\">15 ");
                __w.Write(Tr.Do("days"));
                __w.Write("</option>\n                    <option value=\"30\" style=\"background-image: url(");
                __w.Write(General.PathPrefix());
                __w.Write("images/flag_yellow.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;\">30 ");
                __w.Write(Tr.Do("days"));
                __w.Write("</option>\n                    <option value=\"-1\" style=\"background-image: url(");
                __w.Write(General.PathPrefix());
                __w.Write("images/flag_blue.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;\">");
                __w.Write(Tr.Do("No date"));
                __w.Write("</option>\n                    <option value=\"-2\" style=\"background-image: url(");
                __w.Write(General.PathPrefix());
                __w.Write("images/flag_purple.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;\">");
                __w.Write(Tr.Do("Custom..."));
                // The custom-days table starts hidden. Its custfol field defaults to 7 and is
                // marked as a required number.
                __w.Write("</option>\n                </select>\n                <table id=\"followuptable\" style=\"display: none; float: left; margin-left: 10px;\">\n                    <tr>\n                        <td>\n                            <label>\n                                ");
                __w.Write(Tr.Do("Follow up within"));
                __w.Write("</label>\n                        </td>\n                        <td>\n                            <input type=\"text\" class=\"number stylish required\" id=\"custfol\" name=\"custfol\" style=\"width: 50px;\" value=\"7\" />\n                        </td>\n                        <td>\n                            <label>\n                                ");
                __w.Write(Tr.Do("days"));
                __w.Write("</label>\n                        </td>\n                        <td>\n                            <input type=\"hidden\" id=\"followupdate\" />\n                        </td>\n                    </tr>\n                </table>\n            </td>\n        </tr>\n    ");
            }

            __w.Write("\n    <tr>\n        <td valign=\"top\">\n            <label for=\"team\">\n                ");
            __w.Write(Tr.Do("Included attachments"));
            __w.Write(":</label>\n        </td>\n        <td>\n            <a style=\"margin-left: 5px;\" href=\"#\" id=\"unselectdupattach\">");
            __w.Write(Tr.Do("Unselect all"));
            __w.Write("</a>\n            <br />\n            <ul id=\"dupattachtbl\" style=\"list-style: none; margin: 0px; padding: 0px;\">\n                ");
            // Every attachment starts checked. The checkbox id and data-id carry the attachment
            // id, and the icon is chosen from the filename.
            foreach (DataRow attachmentRow in attachments.Rows)
            {
                __w.Write("\n                    <li style=\"float: left; margin-right: 10px;\">\n                        <table>\n                            <tr>\n                                <td><input type=\"checkbox\" data-id=\"");
                __w.Write(attachmentRow["attachmentid"]);
                __w.Write("\" id=\"dupattachid");
                __w.Write(attachmentRow["attachmentid"]);
                __w.Write("\" checked=\"checked\" />\n                                </td>\n                                <td>\n                                    <label for=\"dupattachid");
                __w.Write(attachmentRow["attachmentid"]);
                __w.Write("\">\n                                        <img align=\"absbottom\" src=\"");
                __w.Write(General.PathPrefix());
                __w.Write("images/");
                __w.Write(HttpUtility.HtmlEncode(General.GetIcon(attachmentRow["filename"].ToString())));
                __w.Write("\" alt=\"\" width=\"16\" height=\"16\" />&nbsp;");
                __w.Write(HttpUtility.HtmlEncode(attachmentRow["filename"]));
                __w.Write("\n                                    </label>\n                                </td>\n                            </tr>\n                        </table>\n                    </li>\n                ");
            }
            // The requester id goes into clientforcopydata. The dupattach and dupccusers hidden
            // inputs are written empty.
            __w.Write("\n            </ul>\n        </td>\n    </tr>\n</table>\n<input type=\"hidden\" id=\"clientforcopydata\" name=\"clientforcopydata\" value=\"");
            __w.Write(ticket.Rows[0]["fromuserid"]);
            __w.Write("\" />\n<input type=\"hidden\" id=\"dupattach\" name=\"dupattach\" />\n<input type=\"hidden\" id=\"dupccusers\" name=\"dupccusers\" />\n");
        }

        /// <summary>
        /// Creates the add-from-outside form and stores it in the addfromoutsidefrm field before
        /// configuring it. It posts as multipart form data, is capped at 500 px wide, and delegates
        /// its inner markup to the matching render method.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControladdfromoutsidefrm()
        {
            System.Web.UI.HtmlControls.HtmlForm tbl;
            tbl = new System.Web.UI.HtmlControls.HtmlForm();
            this.addfromoutsidefrm = tbl;
            tbl.ID = "addfromoutsidefrm";
            tbl.Method = "post";
            ((IAttributeAccessor)(tbl)).SetAttribute("class", "frmConfigPopup");
            tbl.Enctype = "multipart/form-data";
            ((IAttributeAccessor)(tbl)).SetAttribute("style", "max-width: 500px;");
            // Because of the render delegate, the form's content is produced by the render method
            // at render time rather than by child controls.
            tbl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderaddfromoutsidefrm));
            return tbl;
        }

        /// <summary>
        /// Writes two lists for the ticket in the request's "id". The first holds users already on
        /// it. The second is a checkbox table of other note authors who could be added.
        /// </summary>
        private void __Renderaddfromoutsidefrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
        {
            __w.Write("\n");
            // Distinct note authors on the ticket who are either the ticket's requester or already
            // linked through the user relation table.
            DataTable recognized = LS.DB.ExecuteDataset("SELECT DISTINCT htblnotes.userid, htblusers.name, htblusers.email FROM htblnotes INNER JOIN \n                                                        htblusers ON htblusers.userid = htblnotes.userid INNER JOIN htblticket ON htblticket.ticketid = htblnotes.ticketid \n                                                        WHERE htblnotes.ticketid = @p1 AND (htblticket.fromuserid = htblnotes.userid OR htblusers.userid IN (SELECT userid FROM htblticketuserrelation WHERE ticketid = @p1))",
                                                        DB.NewDBParameter("@p1", Request["id"]));

            // The complement among note authors: users who are not the requester, not linked to
            // the ticket and not agents. Agents who wrote notes appear in neither list.
            DataTable unknown = DB.ExecuteDataset("SELECT DISTINCT htblnotes.userid, htblusers.name, htblusers.email\n                                                        FROM htblnotes INNER JOIN htblticket ON htblticket.ticketid = htblnotes.ticketid INNER JOIN \n                                                        htblusers ON htblusers.userid = htblnotes.userid \n                                                        WHERE htblticket.ticketid = @p1 AND htblticket.fromuserid <> htblnotes.userid AND htblnotes.userid NOT IN \n                                                        (SELECT userid FROM htblticketuserrelation WHERE ticketid = @p1)\n                                                        AND htblnotes.userid NOT IN (SELECT userid FROM htblagents)",
                                                    DB.NewDBParameter("@p1", Request["id"]));

            __w.Write("\n<p>\n    <b>\n        ");
            __w.Write(Tr.Do("Current users"));
            __w.Write(":</b></p>\n<ul style=\"margin: 0px;\">\n    ");
            // Each recognized user is shown with name and email. The rel value "hdu||" plus the
            // user id marks the item with the popup class.
            foreach (DataRow recognizedUser in recognized.Rows)
            {
                __w.Write("\n        <li style=\"padding-top: 3px;\" class=\"popup\" rel=\"hdu||");
                __w.Write(recognizedUser["userid"]);
                __w.Write("\">\n            <span>");
                __w.Write(HttpUtility.HtmlEncode(recognizedUser["name"]));
                __w.Write("</span>\n            <br />\n            <span style=\"color: #888;\">");
                __w.Write(HttpUtility.HtmlEncode(recognizedUser["email"]));
                __w.Write("</span>\n        </li>\n    ");
            }
            __w.Write("\n</ul>\n<br />\n<p>\n    <b>\n        ");
            // Uses the plural heading only for more than one row. With zero or one row, the
            // singular text is shown, and with zero rows the table below stays empty.
            __w.Write(unknown.Rows.Count > 1 ? Tr.Do("Add these unrecognized users to the ticket") : Tr.Do("Add this unrecognized user to the ticket"));
            __w.Write("?</b></p>\n<table style=\"margin-left: 20px; width: 480px;\">\n    <tbody>\n        ");
            // Each unrecognized user starts checked. The id outsideuser plus user id ties the
            // label to the checkbox, and data-uid carries the user id.
            foreach (DataRow unknownUser in unknown.Rows)
            {
                __w.Write("\n        <tr class=\"popup\" rel=\"hdu||");
                __w.Write(unknownUser["userid"]);
                __w.Write("\">\n            <td valign=\"top\">\n                <input checked=\"checked\" type=\"checkbox\" id=\"outsideuser");
                __w.Write(unknownUser["userid"]);
                __w.Write("\" data-uid=\"");
                __w.Write(unknownUser["userid"]);
                __w.Write("\" />\n            </td>\n            <td valign=\"top\">\n                <label for=\"outsideuser");
                __w.Write(unknownUser["userid"]);
                __w.Write("\">\n                    <span>");
                __w.Write(HttpUtility.HtmlEncode(unknownUser["name"]));
                __w.Write("</span>\n                    <br />\n                    <span style=\"color: #888;\">");
                __w.Write(HttpUtility.HtmlEncode(unknownUser["email"]));
                __w.Write("</span>\n                </label>\n            </td>\n        </tr>\n        ");
            }
            // The cctoadd hidden input is written empty.
            __w.Write("\n    </tbody>\n</table>\n<input type=\"hidden\" id=\"cctoadd\" name=\"cctoadd\" />\n");
        }

        /// <summary>
        /// Creates the add-asset-new-ticket form, stores it in the addassetnewticketfrm field, and
        /// sets its class and size. Unlike the add-from-outside form, it sets no Method or Enctype,
        /// so HtmlForm's defaults apply, and its markup comes from its render delegate.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControladdassetnewticketfrm()
        {
            System.Web.UI.HtmlControls.HtmlForm tbl;
            tbl = new System.Web.UI.HtmlControls.HtmlForm();
            this.addassetnewticketfrm = tbl;
            tbl.ID = "addassetnewticketfrm";
            ((IAttributeAccessor)(tbl)).SetAttribute("class", "frmConfigPopup");
            ((IAttributeAccessor)(tbl)).SetAttribute("style", "min-height: 350px; width: 440px;");
            tbl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderaddassetnewticketfrm));
            return tbl;
        }
    }
}
