/*
 * Renders the bodies of several helpdesk popup forms: picking a ticket team and subscriber type,
 * editing a ticket's subject and description, listing a ticket's subject changes, editing a note's
 * time worked, and choosing which ticket and custom fields are shown. Each __BuildControl method
 * here creates an HtmlForm, stores it in a page field, and gives it an ID, the post method,
 * multipart encoding and the frmConfigPopup class. It then attaches a render delegate whose
 * __Render method writes that form's HTML directly to the HtmlTextWriter. The render methods read
 * identifiers from Request, query the database through DB with parameters, and HTML-encode most
 * database and request values before writing them. User-facing labels pass through LS.Tr.Do, and
 * hidden inputs carry the chosen values back when the form posts.
 */
namespace ASP
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using LS;
    using LS.Controllers.Helpdesk;
    using LS.Enums;
    using LS.Extensions;
    using LS.Models.Helpdesk;
    
    
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Writes the team picker as a list with one item per cached team and highlights the
        /// ticket's current team. It adds the subscriber-type choices only for users who pass the
        /// permission check, and ends with the hidden teamid and subscr inputs that are posted with
        /// the form.
        /// </summary>
        private void __RenderfrmChangeteams(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n<p style=\"margin-top: -10px; font-weight: bold; margin-bottom: 5px;\">");
            __w.Write(LS.Tr.Do("Select new ticket team", LS.Tr.TranslationEncoding.HTML_InnerText_Attribute));
            __w.Write("</p>\n");
 
    // currentteam stays 0 when no tid is given. It also stays 0 when the lookup throws, because a
    // null scalar cannot be turned into a string and a non-numeric one fails int.Parse. The empty
    // catch swallows these cases, so the list still renders, just with no item marked as selected.
    int currentteam = 0;
    if (Request["tid"] != null)
    {
        try
        {
            currentteam = int.Parse(DB.ExecuteScalar("SELECT teamid FROM htblticketteam WHERE ticketid = @p1", DB.NewDBParameter("@p1", Request["tid"])).ToString());
        }
        catch
        {
        }
    }

    // Sorts teams by the name in the current user's language and falls back to Name when that
    // language has no entry in NameTranslations. For example, a team with NameTranslations["nl"] =
    // "Beheer" sorts under B for a user whose Lang is "nl", and under its plain Name for everyone
    // else.
    Dictionary<int, Team> teams = TeamController.GetClonedCachedTeams().OrderBy(kvp => kvp.Value.NameTranslations.ContainsKey(LS.User.Current().Lang) ? kvp.Value.NameTranslations[LS.User.Current().Lang] : kvp.Value.Name).ToDictionary(x => x.Key, x => x.Value);

            __w.Write("\n<ul id=\"selectteam\">\n    ");
 foreach (Team team in teams.Values)
    { 
            __w.Write("\n        <li data-tid=\"");
                    // data-tid carries the numeric team ID that identifies which item was clicked;
                    // the visible text is only the translated name.
                    __w.Write(team.TeamID);
            __w.Write("\" style=\"color: ");
                                       __w.Write(team.Color);
            __w.Write("\" ");
                                                     // Only the team whose TeamID equals the ticket's
                                                     // current team gets the selectedteam class. When
                                                     // currentteam is 0 because of a missing or failed
                                                     // lookup, no item is marked unless a team has ID 0.
                                                     if (currentteam == team.TeamID) { 
            __w.Write("class=\"selectedteam\"");
                                                                                          } 
            __w.Write(">\n            <span>");
              // The displayed name uses GetNameTranslation for the user's language, has its first
              // letter uppercased, and is HTML-encoded.
              __w.Write(System.Web.HttpUtility.HtmlEncode(Strings.UCaseFirst(team.GetNameTranslation(LS.User.Current().Lang))));
            __w.Write("</span>\n        </li>\n    ");
 } 
            __w.Write("\n</ul>\n<br class=\"clear\"/>\n");
 // The subscriber-type block is rendered only when IsInRole accepts the combined
 // HelpdeskTicketDetails | EditAccess flag value. Without it, just the team list and the hidden
 // inputs are written.
 if (LS.User.Current().IsInRole(LS.Enums.Permission.HelpdeskTicketDetails | LS.Enums.Permission.EditAccess))
{
            __w.Write("\n<div style=\" margin-top: 7px; margin-bottom: 3px;\">\n    <p style=\"margin-bottom: 5px; margin-top: 0px; font-weight: bold; padding-right: 5px;\">\n       ");
                  __w.Write(LS.Tr.Do("Set self as subscriber type", LS.Tr.TranslationEncoding.HTML_InnerText_Attribute));
            // The four cells carry data-type values: 1 for secondary agent, 2 for limited to
            // internal notes, 3 for view only and 0 for don't subscribe. The hidden subscr input
            // starts at 1, which matches the first, highlighted option.
            __w.Write("</p>\n    <table style=\"white-space: nowrap; margin-left: 10px;\">\n        <tr>\n            <td title=\"");
                  __w.Write(LS.Tr.Do("Secondary agent", LS.Tr.TranslationEncoding.HTML_InnerText_Attribute));
            __w.Write("\" data-type=\"1\"  class=\"subscriptionitempop\" style=\"color: #fff; background-color: #39F;\">\n                <img align=\"absbottom\" alt=\"\" src=\"");
                                                 __w.Write(LS.General.PathPrefix());
            __w.Write("images/agent.png\" width=\"16\" height=\"16\" />&nbsp;");
                                                                            __w.Write(LS.Tr.Do("Secondary agent", LS.Tr.TranslationEncoding.HTML_InnerText_Attribute));
            __w.Write("\n            </td>\n        </tr>\n        <tr>\n            <td title=\"");
                  __w.Write(LS.Tr.Do("Limited to internal notes", LS.Tr.TranslationEncoding.HTML_InnerText_Attribute));
            __w.Write("\" style=\"color: #000000;\" data-type=\"2\" class=\"subscriptionitempop\">\n                <img align=\"absbottom\" alt=\"\" src=\"");
                                                 __w.Write(LS.General.PathPrefix());
            __w.Write("images/note.gif\" width=\"16\" height=\"16\" />&nbsp;");
                                                                          __w.Write(LS.Tr.Do("Limited to internal notes", LS.Tr.TranslationEncoding.HTML_InnerText_Attribute));
            __w.Write("\n            </td>\n        </tr>\n        <tr>\n            <td title=\"");
                  __w.Write(LS.Tr.Do("Can only view ticket", LS.Tr.TranslationEncoding.HTML_InnerText_Attribute));
            __w.Write("\" style=\"color: #000000;\" data-type=\"3\" class=\"subscriptionitempop\">\n                <img align=\"absbottom\" alt=\"\" src=\"");
                                                 __w.Write(LS.General.PathPrefix());
            __w.Write("images/eye.png\" width=\"16\" height=\"16\" />&nbsp;");
                                                                     __w.Write(LS.Tr.Do("Can only view ticket", LS.Tr.TranslationEncoding.HTML_InnerText_Attribute));
            __w.Write("\n            </td>\n        </tr>\n        <tr>\n            <td title=\"");
                  __w.Write(LS.Tr.Do("Don't subscribe", LS.Tr.TranslationEncoding.HTML_InnerText_Attribute));
            __w.Write("\" style=\"color: #000000;\" data-type=\"0\" class=\"subscriptionitempop\">\n                <img align=\"absbottom\" alt=\"\" src=\"");
                                                 __w.Write(LS.General.PathPrefix());
            __w.Write("images/delete16.png\" width=\"16\" height=\"16\" />&nbsp;");
                                                                            __w.Write(LS.Tr.Do("Don't subscribe", LS.Tr.TranslationEncoding.HTML_InnerText_Attribute));
            __w.Write("\n            </td>\n        </tr>\n    </table>\n</div>\n\n");
}

            // teamid starts empty and subscr starts at 1. These two inputs are the values this
            // form posts for the chosen team and subscription type.
            __w.Write("\n<input type=\"hidden\" id=\"teamid\" name=\"teamid\" />\n<input type=\"hidden\" id=\"subscr\" name=\"subscr\" value=\"1\" />\n");
        }
        
        /// <summary>
        /// Builds the form for editing a ticket's subject and description. It posts as
        /// multipart/form-data and renders through __RenderfrmEditDescription.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmEditDescription() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.frmEditDescription = @__ctrl;
            @__ctrl.ID = "frmEditDescription";
            @__ctrl.Method = "post";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.Enctype = "multipart/form-data";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderfrmEditDescription));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes a subject input prefilled with the ticket's current subject and, in most cases, a
        /// description editor holding strdata. Both lookups key on Request["id"], which is also
        /// echoed back in a hidden input.
        /// </summary>
        private void __RenderfrmEditDescription(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n");
 // If no ticket matches the id, ExecuteScalar returns no value and the ToString call throws before
 // any of the form is written.
 string subject = DB.ExecuteScalar("SELECT subject FROM htblticket WHERE ticketid = @p1", DB.NewDBParameter("@p1", Request["id"])).ToString();
    // Because the WHERE clause filters on an htblticket column, the LEFT JOIN only yields rows for
    // the requested ticket. The result is that ticket type's initialdescription, turned into a
    // string for the comparison below.
    string ticketType = DB.ExecuteScalar("SELECT htbltickettypes.initialdescription FROM htbltickettypes LEFT JOIN htblticket ON htbltickettypes.tickettypeid = htblticket.tickettypeid WHERE htblticket.ticketid = @p1", DB.NewDBParameter("@p1", Request["id"])).ToString();

            __w.Write("\n<table>\n    <tr>\n        <td><label>");
             __w.Write(LS.Tr.Do("Subject", LS.Tr.TranslationEncoding.HTML_InnerText_Attribute));
            __w.Write(":</label></td>\n        <td>\n            <input type=\"text\" value=\"");
                              __w.Write(System.Web.HttpUtility.HtmlEncode(subject));
            __w.Write("\" id=\"subject\" name=\"subject\" class=\"required\" style=\"width: 894px;\"/>\n        </td>\n    </tr>\n    ");
     // The description row is hidden only when initialdescription is "3" and strdata has neither
     // visible text nor an image. The regex strips tags and entities. For example, "<p>&nbsp;</p>"
     // reduces to an empty string, so the row is hidden, while "<p><img src=a.png></p>" still
     // contains "<img", so the row is shown.
     if (ticketType != "3" || !string.IsNullOrEmpty(System.Text.RegularExpressions.Regex.Replace(strdata, "<.*?>|&.*?;", string.Empty).Trim()) || strdata.ToLowerInvariant().Contains("<img"))
    {
            // The inline script turns the textarea into a rich-text editor 890 pixels wide. Its
            // height is the window height minus 210, worked out once when the document is ready.
            __w.Write("\n    <script type=\"text/javascript\">\n    $(document).ready(function () {\n        createCLeditor('text', '', '', 890, parseInt($(window).height()) - 210);\n        });\n    </script>\n    <tr>\n        <td valign=\"top\">\n            <label for=\"text\">");
                         __w.Write(LS.Tr.Do("Description", LS.Tr.TranslationEncoding.HTML_InnerText_Attribute));
            __w.Write(":</label>\n        </td>\n        <td>\n            <textarea id=\"text\" data-testid=\"input-text\" name=\"text\" cols=\"110\" rows=\"10\">");
                                                                                             // strdata is HTML-encoded inside the textarea so its
                                                                                             // markup arrives as the textarea's text, for the
                                                                                             // editor to load, rather than as live elements.
                                                                                             __w.Write(System.Web.HttpUtility.HtmlEncode(strdata));
            __w.Write("</textarea>\n        </td>\n    </tr>\n    ");
    }
    
            __w.Write("\n    \n</table>\n<input type=\"hidden\" id=\"id\" name=\"id\" value=\"");
                                                             // The ticket id from the request is posted back
                                                             // unchanged in this hidden input, HTML-encoded for
                                                             // the attribute.
                                                             __w.Write(System.Web.HttpUtility.HtmlEncode(Request["id"]));
            __w.Write("\" />\n");
        }
        
        /// <summary>
        /// Builds the subject-history popup with the same post and multipart settings as the other
        /// forms. It adds an inline width style and renders through __Rendereditsubjecthistoryfrm.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControleditsubjecthistoryfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.editsubjecthistoryfrm = @__ctrl;
            @__ctrl.ID = "editsubjecthistoryfrm";
            @__ctrl.Method = "post";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "max-width:1165px; min-width:102%;");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Rendereditsubjecthistoryfrm));
            return @__ctrl;
        }
        
        /// <summary>
        /// Lists every recorded subject change of the ticket in Request["id"], oldest first,
        /// showing who made each change, when, and the subject before and after it. Nothing at all
        /// is written when the current user fails the ticket access check.
        /// </summary>
        private void __Rendereditsubjecthistoryfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n\n    \n   ");
 
    // Each htbloldticketsubjects row holds the subject as it was before a change, plus the user
    // who made that change and the time. Ordering by changed ascending is what lets the loop below
    // pair each row with the next one.
    System.Data.DataTable dt = DB.ExecuteDataset(@"SELECT htblusers.userid, htblusers.name, htblusers.username, htblusers.userdomain, htbloldticketsubjects.subject, htbloldticketsubjects.changed
                                            FROM htbloldticketsubjects INNER JOIN htblusers ON htbloldticketsubjects.userid = htblusers.userid
                                            WHERE htbloldticketsubjects.ticketid = @p1 ORDER BY htbloldticketsubjects.changed ASC", DB.NewDBParameter("@p1", Request["id"]));
    // latest holds the ticket's current subject and its ticketid. The join to htblusers is on
    // fromuserid, so a ticket without a matching user gives no row.
    System.Data.DataTable latest = DB.ExecuteDataset(@"SELECT htblticket.subject, htblusers.name, htblusers.username, htblusers.userdomain,htblticket.ticketid FROM htblticket INNER JOIN
                                                    htblusers ON htblusers.userid = htblticket.fromuserid WHERE htblticket.ticketid = @p1", DB.NewDBParameter("@p1", Request["id"]));
    // The access check uses ticketid from latest. If latest has no rows, Rows[0] throws; if access
    // is denied, the method writes nothing and returns.
    if (TicketController.HasTicketAccess((int)latest.Rows[0]["ticketid"]))
    {
        // With no recorded changes, a single message is written and the method returns early, so
        // the loop never runs on an empty table.
        if (dt.Rows.Count == 0)
        {
            __w.Write("<p style=\"float: left;\">\n    ");
     __w.Write(LS.Tr.Do("This subject has not been altered", LS.Tr.TranslationEncoding.HTML_InnerText_Attribute));
            __w.Write(".</p>\n");
            return; 
        }
        // Each pass writes one block headed "Change i+1/N by user on date". For example, with two
        // rows holding subjects A then B and a current subject of C, change 1/2 shows A changed to
        // B and change 2/2 shows B changed to C.
        for (var i = 0; i < dt.Rows.Count; i++)
        {
            __w.Write("\n        <div class=\"stippel\" style=\"float: left; padding-bottom: 10px;\">\n            <p style=\"float: left; font-weight: bold; margin-bottom: 10px;\">\n                <img alt=\"\" src=\"");
                            __w.Write(LS.General.PathPrefix());
            __w.Write("images/user_edit.gif\" align=\"absbottom\" width=\"16\"\n                    height=\"16\" />&nbsp;");
                                   __w.Write(LS.Tr.Do("Change", LS.Tr.TranslationEncoding.HTML_InnerText_Attribute));
            __w.Write("\n                ");
                 __w.Write(System.Web.HttpUtility.HtmlEncode(i + 1));
            __w.Write("/");
                                    __w.Write(System.Web.HttpUtility.HtmlEncode(dt.Rows.Count));
            __w.Write("\n                ");
                 __w.Write(LS.Tr.Do("by", LS.Tr.TranslationEncoding.HTML_InnerText_Attribute));
            __w.Write("\n                ");
                 // Helpdesk users get a link to the changer's user page plus a popup rel of
                 // u||domain||username. The exception is the ".." domain "Unauthenticated" user,
                 // who, like every row for users without Helpdesk permission, gets a plain span
                 // whose rel is hdu|| followed by the numeric userid.
                 if (LS.User.Current().IsInRole(LS.Enums.Permission.Helpdesk) && !(dt.Rows[i]["userdomain"].ToString() == ".." && dt.Rows[i]["username"].ToString() == "Unauthenticated"))
                {
            __w.Write("\n                <a style=\"color: #0084B4;\" class=\"popup\" rel=\"u||");
                                                     __w.Write(System.Web.HttpUtility.HtmlEncode(dt.Rows[i]["userdomain"]));
            __w.Write("||");
                                                                      __w.Write(System.Web.HttpUtility.HtmlEncode(dt.Rows[i]["username"]));
            __w.Write("\"\n                    href=\"");
                     __w.Write(LS.General.PathPrefix());
            __w.Write("user.aspx?username=");
                                                                     // The username and domain are URL-encoded for the
                                                                     // query string and then HTML-encoded because the URL
                                                                     // sits inside an href attribute.
                                                                     __w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlEncode(dt.Rows[i]["username"].ToString())));
            __w.Write("&userdomain=");
                                                                                                     __w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlEncode(dt.Rows[i]["userdomain"].ToString())));
            __w.Write("\">\n                    ");
                 __w.Write(System.Web.HttpUtility.HtmlEncode(dt.Rows[i]["name"]));
            __w.Write("</a>\n                ");
                }
                else
                {
            __w.Write("\n                <span style=\"color: #0084B4;\" class=\"popup\" rel=\"hdu||");
                                                   __w.Write(System.Web.HttpUtility.HtmlEncode(dt.Rows[i]["userid"]));
            __w.Write("\"\n                    href=\"#\">\n                    ");
                 __w.Write(System.Web.HttpUtility.HtmlEncode(dt.Rows[i]["name"]));
            __w.Write("</span>\n                ");
                }
                 __w.Write(LS.Tr.Do("on", LS.Tr.TranslationEncoding.HTML_InnerText_Attribute));
            __w.Write("\n                ");
                 // The changed column is cast to DateTime, which throws if it holds no date. It is
                 // formatted with the user's own DateTimeFormat under the invariant culture, so
                 // month and day names are not localized.
                 __w.Write(System.Web.HttpUtility.HtmlEncode(((DateTime)dt.Rows[i]["changed"]).ToString(LS.User.Current().DateTimeFormat, CultureInfo.InvariantCulture)));
            __w.Write("\n            </p>\n            <br class=\"clear\" />\n            <div>\n            <span style=\"font-style: italic;color: gray;\">Original</span>\n                <div style=\"padding: 3px;margin: 15px;overflow-x: auto;max-width: 900px\">\n                    ");
               __w.Write(System.Web.HttpUtility.HtmlEncode(dt.Rows[i]["subject"]));
            __w.Write("\n                </div>\n                <br />\n                <span style=\"font-style: italic;color: gray;\">Changed</span>\n                <div style=\"padding: 3px; margin: 15px;overflow-x: auto;max-width: 900px\">\n            \n                    ");
                     // The last change has no later history row, so its "Changed" side is the
                     // ticket's current subject from latest. Every earlier change uses the subject
                     // stored in the next row.
                     if (i == dt.Rows.Count - 1)
                    {
                   __w.Write(System.Web.HttpUtility.HtmlEncode(latest.Rows[0]["subject"]));
            __w.Write("\n                    ");
                    }
                    else
                    {
                   __w.Write(System.Web.HttpUtility.HtmlEncode(dt.Rows[i + 1]["subject"]));
            __w.Write("\n                    ");
                    }
            __w.Write("\n                </div>\n            </div>\n        </div>\n        <br />\n        <br class=\"clear\" />\n    ");

        }
    }

        }
        
        /// <summary>
        /// Builds the popup for editing a note's time worked. It renders through
        /// __Rendersettimeworkedfrm and uses position: relative.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlsettimeworkedfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.settimeworkedfrm = @__ctrl;
            @__ctrl.ID = "settimeworkedfrm";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "position: relative;");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Rendersettimeworkedfrm));
            return @__ctrl;
        }
        
        /// <summary>
        /// Loads the time worked of note Request["nid"] and prefills separate days, hours and
        /// minutes inputs. When some time is already recorded, it also offers a choice between
        /// removing the time and setting a new value.
        /// </summary>
        private void __Rendersettimeworkedfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n        ");
 // Rows[0] throws if no note matches nid. The stored value is read as a string so it can be parsed
 // as a number of minutes below.
 string tw = DB.ExecuteDataset("SELECT timeworked FROM htblnotes WHERE noteid = @p1", DB.NewDBParameter("@p1", Request["nid"])).Rows[0][0].ToString();
    double min = 0;
            __w.Write("\n        <table style=\"white-space: nowrap; table-layout: fixed;\">\n            ");
             // TryParse sets min to 0 when parsing fails, so an empty or unparsable value is
             // handled like no time worked. Only a positive value shows the remove and new-time
             // radio pair, with "New time worked" checked by default.
             if (double.TryParse(tw, out min) && min > 0)
            {
            __w.Write("\n                <tr>\n                    <td><input type=\"radio\" name=\"remove\" id=\"remove1\" value=\"remove1\" style=\"margin-top: 0px;\"/></td>\n                    <td><label for=\"remove1\">");
                                 __w.Write(LS.Tr.Do("Remove time worked", LS.Tr.TranslationEncoding.HTML_InnerText_Attribute));
            __w.Write("</label></td>\n                    <td>&nbsp;</td>\n                </tr>\n                <tr style=\"height: 35px;\">\n                    <td><input type=\"radio\" name=\"remove\" id=\"remove2\" value=\"remove2\" style=\"margin-top: 0px;\" checked=\"checked\"/></td>\n                    <td><label for=\"remove2\">");
                                 __w.Write(LS.Tr.Do("New time worked", LS.Tr.TranslationEncoding.HTML_InnerText_Attribute));
            __w.Write(":</label></td>\n            ");

            }
            else
            {
            __w.Write("\n                <tr>\n                    <td><label>");
                         __w.Write(LS.Tr.Do("Time worked", LS.Tr.TranslationEncoding.HTML_InnerText_Attribute));
            __w.Write(":</label></td> \n            ");
            
            }

            // Splits the total minutes into whole days, the leftover hours and the leftover
            // minutes. For example, 1565 minutes gives days = floor(1565/1440) = 1, hours =
            // floor(26.08) - 24 = 2, and minutes = 1565 - 120 - 1440 = 5. A fractional value such
            // as 90.5 is truncated to 1 hour 30 minutes.
            int days = (int)Math.Floor(min / 60 / 24);
            int hours = (int)(Math.Floor(min / 60) - (days * 24));
            int minutes = (int)(min - (hours * 60) - (days * 24 * 60));

            __w.Write("\n                        <td>\n                        <table id=\"edittimeworked\">\n                            <tr>\n                                <td><input type=\"text\" class=\"number required\" id=\"days\" name=\"days\" style=\"width: 50px; height: 24px;\" value=\"");
                                                                                                                      __w.Write(days);
            __w.Write("\"/></td>\n                                <td>");
                     __w.Write(LS.Tr.Do("days", LS.Tr.TranslationEncoding.HTML_InnerText_Attribute));
            __w.Write("</td>\n                                <td><input type=\"text\" class=\"number required\" id=\"hours\" name=\"hours\" style=\"width: 50px; height: 24px;\" value=\"");
                                                                                                                 // With no recorded time, the hours box is prefilled
                                                                                                                 // with 1 instead of 0, so a new entry starts at 0
                                                                                                                 // days, 1 hour and 0 minutes.
                                                                                                                 __w.Write(min == 0 ? 1 : hours);
            __w.Write("\"/></td>\n                                <td>");
                     __w.Write(LS.Tr.Do("hours", LS.Tr.TranslationEncoding.HTML_InnerText_Attribute));
            __w.Write("</td>\n                                <td><input type=\"text\" class=\"number required\" id=\"minutes\" name=\"minutes\" style=\"width: 50px; height: 24px;\" value=\"");
                                                                                                                   __w.Write(minutes);
            __w.Write("\"/></td>\n                                <td>");
                     __w.Write(LS.Tr.Do("minutes", LS.Tr.TranslationEncoding.HTML_InnerText_Attribute));
            __w.Write("</td>\n                            </tr>\n                        </table>\n                    </td>\n                </tr>\n                \n        </table>\n    ");
        }
        
        /// <summary>
        /// Builds the field-selection popup. It posts as multipart/form-data and renders through
        /// __Renderselectcustomfieldsfrm.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlselectcustomfieldsfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.selectcustomfieldsfrm = @__ctrl;
            @__ctrl.ID = "selectcustomfieldsfrm";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "position: relative;");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderselectcustomfieldsfrm));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes two lists of available fields, one for ticket fields and one for custom fields,
        /// next to a list of currently shown fields, with move and reorder buttons. The state
        /// travels as the pipe-separated string in Request["current"], which is written back into
        /// the hidden selectedcustomfields input.
        /// </summary>
        private void __Renderselectcustomfieldsfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n        ");
 // Each token in current is a one-digit kind followed by an ID: 1 for a FilterType value and 2 for
 // a custom field ID. Empty tokens are dropped, so "|17|25|" yields ticket field 7 and custom
 // field 5. A missing current parameter makes Split throw.
 List<string> current = Request["current"].Split('|').Where(x => !string.IsNullOrEmpty(x)).ToList(); 
 Dictionary<int, HDCustomField> CFields = HDCustomFieldController.GetClonedCachedCustomFields();
            __w.Write("\n        <table border=\"0\" cellspacing=\"0\" cellpadding=\"10\" style=\"border-right: 1px dotted #E1E1E1;\">\n            <tr>\n                <td valign=\"top\">\n                    <table>\n                        <tr>\n                            <td>\n                                <strong><img src=\"");
                                           __w.Write(LS.General.PathPrefix());
            __w.Write("images/layout.png\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" /> ");
                                                                                                                                                           __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Available ticket fields", LS.Tr.TranslationEncoding.HTML_InnerText_Attribute)));
            __w.Write("</strong>\n                            </td>\n                        </tr>\n                        <tr>\n                            <td>\n                                <select name=\"ticketfieldslist\" id=\"ticketfieldslist\" size=\"11\" multiple=\"multiple\">\n                                    ");
                                     
                                        // Takes every FilterType value and sorts it by its
                                        // translated description, so the available ticket fields
                                        // appear alphabetically in the user's language.
                                        List<FilterType> filters = ((FilterType[])Enum.GetValues(typeof(FilterType))).Cast<FilterType>().OrderBy(x => Tr.Do(x.GetDescription(), Tr.TranslationEncoding.HTML_InnerText_Attribute)).ToList();
                                        foreach (FilterType ft in filters)
                                        {
                                            // Owner, relationnumber can't be used in the tickets view. If incorrect options are added to the list the code can crash when using the ticket filter.
                                            if (ft == FilterType.Owner || ft == FilterType.RelationNumber)
                                            {
                                                continue;
                                            }
                                          if (!current.Contains("1" + ((int)ft).ToString())) { // Only list fields that are not yet in the left-side list
            __w.Write("\n                                        <option rel=\"1\" value=\"");
                                                            __w.Write((int)ft);
            __w.Write("\">");
                                                                         __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do(ft.GetDescription(), LS.Tr.TranslationEncoding.HTML_InnerText_Attribute)));
            __w.Write("</option>\n                                    ");
                                          }
                                        }
                                    
            __w.Write("\n                                </select>\n                            </td>\n                        </tr>\n                        <tr>\n                            <td>\n                                <strong style=\"margin-top: 5px;\"><img src=\"");
                                                       __w.Write(LS.General.PathPrefix());
            __w.Write("images/customfields.png\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" /> ");
                                                                                                                                                            __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Available custom fields", LS.Tr.TranslationEncoding.HTML_InnerText_Attribute)));
            __w.Write("</strong>\n                            </td>\n                        </tr>\n                        <tr>\n                            <td>\n                                <select name=\"customfieldslist\" id=\"customfieldslist\" size=\"11\" multiple=\"multiple\">\n                                    ");
                                     foreach (KeyValuePair<int, HDCustomField> cField in CFields)
                                    {
                                        // Skips any custom field whose "2"-prefixed ID already
                                        // appears in current. Each field therefore shows up either
                                        // as available or as shown, never in both lists.
                                        if (!current.Contains("2" + cField.Value.HDCustomFieldID.ToString())) { // Only list fields that are not yet in the left-side list
                                    
            __w.Write("\n                                        <option rel=\"2\" value=\"");
                                                            __w.Write(System.Web.HttpUtility.HtmlEncode(cField.Value.HDCustomFieldID));
            __w.Write("\" title=\"");
                                                                                                        __w.Write(System.Web.HttpUtility.HtmlEncode(cField.Value.GetNameTranslation(LS.User.Current().Lang)));
            __w.Write("\">");
                                                                                                                                                              __w.Write(System.Web.HttpUtility.HtmlEncode(cField.Value.GetNameTranslation(LS.User.Current().Lang)));
            __w.Write("</option>\n                                    ");
                                        }
                                    }
                                    
            __w.Write("\n                                </select>\n                            </td>\n                        </tr>\n                        <tr>\n                            <td>\n                                \n                            </td>\n                        </tr>\n                    </table>\n                </td>\n                <td>\n                    <a href=\"#\" class=\"btn\" id=\"addcf\">&#9658;</a><br />\n                    <br />\n                    <a href=\"#\" class=\"btn\" id=\"remcf\">&#9668;</a>\n                </td>\n                <td valign=\"top\">\n                    <table>\n                        <tr>\n                            <td>\n                                <strong><img src=\"");
                                           __w.Write(LS.General.PathPrefix());
            __w.Write("images/layout.png\" width=\"8\" height=\"16\" hspace=\"1\" align=\"absbottom\" /><img src=\"");
                                                                                                                                                                                   __w.Write(LS.General.PathPrefix());
            __w.Write("images/customfields.png\" width=\"8\" height=\"16\" hspace=\"1\" align=\"absbottom\" /> ");
                                                                                                                                                                                                                                  __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Shown fields", LS.Tr.TranslationEncoding.HTML_InnerText_Attribute)));
            __w.Write("</strong>\n                            </td>\n                        </tr>\n                        <tr>\n                            <td>\n                                <select name=\"customfieldsshown\" id=\"customfieldsshown\" size=\"24\" multiple=\"multiple\">\n                                    ");
                                     // The shown list keeps the order of the tokens in current. A
                                     // "2" token is listed only if that custom field still exists
                                     // in the cached set; a "1" token is cast straight to
                                     // FilterType; a token with any other first character is
                                     // skipped.
                                     foreach (string s in current)
                                    {
                                        // s[0] cannot fail here because empty tokens were filtered
                                        // out. A non-numeric remainder after the first character
                                        // makes int.Parse throw.
                                        if (s[0] == '2' && CFields.ContainsKey(int.Parse(s.Substring(1))))
                                        {
                                    
            __w.Write("\n                                            <option rel=\"2\" value=\"");
                                                                __w.Write(System.Web.HttpUtility.HtmlEncode(CFields[int.Parse(s.Substring(1))].HDCustomFieldID));
            __w.Write("\" title=\"");
                                                                                                                                __w.Write(System.Web.HttpUtility.HtmlEncode(CFields[int.Parse(s.Substring(1))].GetNameTranslation(LS.User.Current().Lang)));
            __w.Write("\">");
                                                                                                                                                                                              // The option's title uses the user's language, while
                                                                                                                                                                                              // its text comes from GetNameTranslation(null).
                                                                                                                                                                                              __w.Write(System.Web.HttpUtility.HtmlEncode(CFields[int.Parse(s.Substring(1))].GetNameTranslation(null)));
            __w.Write("</option>\n                                        ");
                                        }
                                        else if (s[0] == '1')
                                        {
                                    
            __w.Write("\n                                            <option rel=\"1\" value=\"");
                                                                __w.Write(System.Web.HttpUtility.HtmlEncode(int.Parse(s.Substring(1))));
            __w.Write("\">");
                                                                                                                __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do(((FilterType)int.Parse(s.Substring(1))).GetDescription(), LS.Tr.TranslationEncoding.HTML_InnerText_Attribute)));
            __w.Write("</option>\n                                        ");
                                        }
                                    }
                                    
            __w.Write("\n                                </select>\n                            </td>\n                        </tr>\n                    </table>\n                </td>\n            </tr>\n            <tr>\n                <td>&nbsp;</td>\n                <td>&nbsp;</td>\n                <td align=\"center\">\n                    <a href=\"\" id=\"btn-up\" class=\"btn\">&#9650;</a>\n                    &nbsp;\n                    <a href=\"\" id=\"btn-down\" class=\"btn\">&#9660;</a>\n                </td>\n            </tr>\n        </table>\n        <input type=\"hidden\" id=\"selectedcustomfields\" name=\"selectedcustomfields\" value=\"");
                                                                                 // The hidden selectedcustomfields input starts with
                                                                                 // the incoming current string, so posting without
                                                                                 // changes sends back the same selection.
                                                                                 __w.Write(System.Web.HttpUtility.HtmlEncode(Request["current"]));
            __w.Write("\"/>\n    ");
        }
        
        /// <summary>
        /// Builds the popup for changing template text with the usual post, multipart and
        /// frmConfigPopup settings, and attaches __Renderfrmchangetemplatetext as its render
        /// delegate.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmchangetemplatetext() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.frmchangetemplatetext = @__ctrl;
            @__ctrl.ID = "frmchangetemplatetext";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderfrmchangetemplatetext));
            return @__ctrl;
        }
    }
}
