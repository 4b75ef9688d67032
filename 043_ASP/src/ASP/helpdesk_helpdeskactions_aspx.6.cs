/*
 * Renders the bodies of several popup forms for the helpdesk actions page, writing HTML straight
 * to an HtmlTextWriter. The note-history renderer loads earlier versions of a note or of a ticket
 * description. It turns inline cid: image references into attachment download links and prints
 * each change as an Original and Changed pair. The two SLA renderers show a ticket's remaining SLA
 * time when the request carries one=1, then write day, hour and minute dropdowns for a new or
 * custom SLA. A fourth renderer lists the custom fields not yet attached to a ticket. Each form
 * builder creates a multipart HtmlForm that posts, stores it in a page field, and attaches a
 * render method that produces the form's contents.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler {
        /// <summary>
        /// Writes the change history of a single note when the action request value is
        /// editnotehistory, and of a ticket description otherwise; the editdescriptionhistory
        /// checks further down add subjects for the second case. The id request value is a note id
        /// in the first case and a ticket id in the second. History is printed only when the
        /// current user has access to the ticket that owns the current note.
        /// </summary>
        private void __Rendereditnotehistoryfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n   ");
            
        #line 2452 "New Project Folder/helpdesk/helpdeskactions.aspx"

    
    // For a note, the rows come from htblnotehistory for that note id. Otherwise they come from
    // htbloldticketdata for the ticket, with description aliased to note and changed aliased to
    // date, so both result shapes expose the column names read below. The ascending date order
    // puts the oldest saved version first, which the Original/Changed pairing relies on.
    var history = Request["action"] == "editnotehistory"
                      ? LS.DB.ExecuteDataset(
    @"SELECT htblusers.userid, htblusers.name, htblusers.username, htblusers.userdomain, htblnotehistory.note, htblnotehistory.date, htblnotehistory.noteid
                                            FROM htblnotehistory INNER JOIN htblusers ON htblnotehistory.userid = htblusers.userid
                                            WHERE htblnotehistory.noteid = @p1 ORDER BY htblnotehistory.date ASC", LS.DB.NewDBParameter("@p1", Request["id"]))
                      : LS.DB.ExecuteDataset(
    @"SELECT htblusers.userid, htblusers.name, htblusers.username, htblusers.userdomain, htbloldticketdata.subject, htbloldticketdata.description AS note, htbloldticketdata.changed AS date
                                            FROM htbloldticketdata INNER JOIN htblusers ON htbloldticketdata.userid = htblusers.userid
                                            WHERE htbloldticketdata.ticketid = @p1 ORDER BY htbloldticketdata.changed ASC", LS.DB.NewDBParameter("@p1", Request["id"]));

    // Holds the current text: the note itself, or the ticket's note of notetype 3 joined with the
    // ticket's current subject. Only the first row is ever read, and an empty result makes the
    // Rows[0] accesses below throw.
    var noteOrig = Request["action"] == "editnotehistory"
                      ? LS.DB.ExecuteDataset(
    @"SELECT htblnotes.note, htblusers.name, htblusers.username, htblusers.userdomain, htblnotes.ticketid, htblnotes.noteid FROM htblnotes INNER JOIN
                                                    htblusers ON htblusers.userid = htblnotes.userid WHERE htblnotes.noteid = @p1", LS.DB.NewDBParameter("@p1", Request["id"]))
                      : LS.DB.ExecuteDataset(
    @"SELECT htblnotes.note, htblusers.name, htblusers.username, htblusers.userdomain, htblnotes.ticketid, htblnotes.noteid, htblticket.subject
                                                    FROM htblnotes INNER JOIN htblusers ON htblusers.userid = htblnotes.userid INNER JOIN htblticket ON htblnotes.ticketid = htblticket.ticketid 
                                                    WHERE htblnotes.ticketid = @p1 AND htblnotes.notetype = 3", LS.DB.NewDBParameter("@p1", Request["id"]));


    // The note id that scopes every attachment lookup in this method: the request id for note
    // history, or the noteid of the description note found above. int.Parse throws if the value is
    // not numeric.
    var notenid = int.Parse(Request["action"] == "editnotehistory" ? Request["id"].ToString() : noteOrig.Rows[0]["noteid"].ToString());

    // Access is checked against the ticket that owns the current note. Without access nothing is
    // written except the leading whitespace.
    if (LS.Controllers.Helpdesk.TicketController.HasTicketAccess((int)noteOrig.Rows[0]["ticketid"]))
    {
        // Builds the current text with each src="cid:..." reference replaced by a getattachement
        // link. Its output is used only as the Changed pane of the last change.
        var origin = "";
        var initial = noteOrig.Rows[0]["note"].ToString();
        int lastIndex = 0, index;
        string uid;
        // The search runs on the remainder after lastIndex, so the found position is relative and
        // is shifted back on the next line. Example: in <img src="cid:abc"> the match is at 5, the
        // id starts at 14 and the closing quote is at 17, so the content id is abc. The loop ends
        // when no further src="cid: occurs in the remainder.
        while ((index = initial.Substring(lastIndex, initial.Length - lastIndex).IndexOf("src=\"cid:")) > -1)
        {
            index = index + lastIndex;
            // Finds the first double quote after the 9-character src="cid: prefix and converts it
            // back to a position in the whole string.
            var closeIndex = initial.Substring(index + 9).IndexOf('\"') + index + 9;
            uid = "";
            // Looks up the content id among the attachments of this note to get the stored file
            // uid. If no row matches, Rows[0] throws, the empty catch absorbs it, and uid stays
            // empty because it is reset on each pass. The link is then written with an empty
            // fileuid.
            try
            {
                uid = LS.DB.ExecuteDataset(
@"select uid from htblfiles inner join htblattachements on htblattachements.fileid = htblfiles.fileid where htblattachements.contentid = @p1 AND htblattachements.noteid = @p2",
                LS.DB.NewDBParameter("@p1", initial.Substring(index + 9, closeIndex - index - 9)), LS.DB.NewDBParameter("@p2", notenid)).Rows[0][0].ToString();
            }
            catch
            {

            }
            // Keeps everything up to and including src=" (index + 5), then appends the link and a
            // closing quote, which drops the old cid value and its quote. In the example, <img
            // src=" is kept and the cid:abc" text is replaced.
            origin += initial.Substring(lastIndex, index + 5 - lastIndex) + "HelpdeskActions.aspx?action=getattachement&fileuid=" + uid + "&nid=" + notenid + "\"";
            // Moves past the closing quote; in the example lastIndex becomes 18, leaving > for the
            // tail.
            lastIndex = closeIndex + 1;
        }
        // Appends the text after the last match; with no matches this is the whole note unchanged.
        origin += initial.Substring(lastIndex, initial.Length - lastIndex);


        // No history rows means the text was never edited. A message is written and the method
        // returns, so the loop below always has at least one row to work with.
        if (history.Rows.Count == 0)
        {

            #line default
            #line hidden
            __w.Write("<p style=\"float: left;\">\n    ");
            
            #line 2495 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("This note has not been altered")));
            
            #line default
            #line hidden
            __w.Write(".</p>\n");
            
            #line 2497 "New Project Folder/helpdesk/helpdeskactions.aspx"

            return;
        }
        // Each pass renders one change. Original comes from history row i; Changed comes from row
        // i+1, or from the current text for the last row. Example: with two history rows, change
        // 1/2 shows row 0 to row 1 and change 2/2 shows row 1 to the current text.
        for (var i = 0; i < history.Rows.Count; i++)
        {

            #line default
            #line hidden
            // Opens the block for one change with the edit icon; the image path is made relative
            // to the site through PathPrefix.
            __w.Write("\n<div class=\"stippel\" style=\"float: left; padding-bottom: 10px;\">\n    <p style=\"float: left; font-weight: bold; margin-bottom: 10px;\">\n        <img alt=\"\" src=\"");
            
            #line 2504 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("images/user_edit.gif\" align=\"absbottom\" width=\"16\"\n            height=\"16\" />&nbsp;");
            
            #line 2505 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(LS.Tr.Do("Change"));
            
            #line default
            #line hidden
            __w.Write("\n        ");
            
            #line 2506 "New Project Folder/helpdesk/helpdeskactions.aspx"
            // The counter shows i + 1 over the row count, so labels run from 1/N to N/N.
            __w.Write(System.Web.HttpUtility.HtmlEncode(( i + 1 )));
            
            #line default
            #line hidden
            __w.Write("/");
            
            #line 2506 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(( history.Rows.Count )));
            
            #line default
            #line hidden
            __w.Write("\n        ");
            
            #line 2507 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(LS.Tr.Do("by"));
            
            #line default
            #line hidden
            __w.Write("\n        ");
            
            #line 2508 "New Project Folder/helpdesk/helpdeskactions.aspx"
    // The editor's name becomes a link to the user page only when the current user has
    // ADMIN_USERS. Because of the ||, only a row whose domain is .. and whose username is
    // Unauthenticated falls through to the plain span for admins. Non-admins always get the span.
    if (LS.User.Current().IsInRole(LS.Enums.Permission.ADMIN_USERS) &&
        (!(history.Rows[i]["userdomain"].ToString() == "..") ||
            !(history.Rows[i]["username"].ToString() == "Unauthenticated")))
    {
        
            #line default
            #line hidden
            // The rel attribute carries u||domain||username, each part HTML-encoded, and the popup
            // class presumably reads it on the client side.
            __w.Write("\n        <a style=\"color: #0084B4;\" class=\"popup\" rel=\"u||");
            
            #line 2511 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(history.Rows[i]["userdomain"]));
            
            #line default
            #line hidden
            __w.Write("||");
            
            #line 2511 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(history.Rows[i]["username"]));
            
            #line default
            #line hidden
            __w.Write("\"\n            href=\"");
            
            #line 2512 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("user.aspx?username=");
            
            #line 2512 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(history.Rows[i]["username"]));
            
            #line default
            #line hidden
            __w.Write("&userdomain=");
            
            #line 2512 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(history.Rows[i]["userdomain"]));
            
            #line default
            #line hidden
            __w.Write("\">\n            ");
            
            #line 2513 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(history.Rows[i]["name"]));
            
            #line default
            #line hidden
            __w.Write("</a>\n        ");
            
            #line 2514 "New Project Folder/helpdesk/helpdeskactions.aspx"
        }
        else
        {

            #line default
            #line hidden
            // The span variant puts hdu|| plus the editor's userid in rel, and its href is a bare
            // #.
            __w.Write("\n        <span style=\"color: #0084B4;\" class=\"popup\" rel=\"hdu||");
            
            #line 2518 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(history.Rows[i]["userid"]);
            
            #line default
            #line hidden
            __w.Write("\"\n            href=\"#\">\n            ");
            
            #line 2520 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(history.Rows[i]["name"]));
            
            #line default
            #line hidden
            __w.Write("</span>\n        ");
            
            #line 2521 "New Project Folder/helpdesk/helpdeskactions.aspx"
        }
            
            #line 2522 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(LS.Tr.Do("on"));
            
            #line default
            #line hidden
            __w.Write("\n        ");
            
            #line 2523 "New Project Folder/helpdesk/helpdeskactions.aspx"
            // Casts the date column to DateTime, so a null date would throw. The text is formatted
            // with the current user's own format string under the invariant culture.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((System.DateTime)history.Rows[i]["date"]).ToString(LS.User.Current().DateTimeFormat, System.Globalization.CultureInfo.InvariantCulture)));
            
            #line default
            #line hidden
            __w.Write("\n    </p>\n    <br class=\"clear\" />\n    <div>\n    <span style=\"font-style: italic;color: gray;\">");
            
            #line 2527 "New Project Folder/helpdesk/helpdeskactions.aspx"
            // Opens the Original pane, which shows the version stored in history row i.
            __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Original")));
            
            #line default
            #line hidden
            __w.Write("</span>\n        <div style=\"padding: 3px;margin: 15px;overflow-x: auto;max-width: 900px\">\n            ");
            
            #line 2529 "New Project Folder/helpdesk/helpdeskactions.aspx"
            // Only the description-history query returns a subject column. The action check keeps
            // note history from reading a column it does not have.
            if(Request["action"] == "editdescriptionhistory"){
            
            #line default
            #line hidden
            __w.Write("\n                <h3>");
            
            #line 2530 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(history.Rows[i]["subject"]));
            
            #line default
            #line hidden
            __w.Write("</h3>\n                <br class=\"clear\"/>\n            ");
            
            #line 2531 "New Project Folder/helpdesk/helpdeskactions.aspx"
}
            
            #line 2532 "New Project Folder/helpdesk/helpdeskactions.aspx"
            // Builds the Original pane from history row i. This text is sanitized first and then
            // the cid references are rewritten, using the same index arithmetic as the loop for
            // the current note. Attachment lookups use notenid, the current note's id, not an id
            // taken from the history row.
            var origsanytizer = "";
            var hsanitizerorig = LS.Extensions.HtmlSanitizer.HtmlSanitizer.SanitizeHtml(history.Rows[i]["note"].ToString());

            var uidOrig = "";
            int indexOrig;
            int lastIndexOrig = 0;
            // Each match is replaced by a getattachement link; see the worked example on the
            // current-note loop.
            while ((indexOrig = hsanitizerorig.Substring(lastIndexOrig, hsanitizerorig.Length - lastIndexOrig).IndexOf("src=\"cid:")) > -1)
            {
                indexOrig = indexOrig + lastIndexOrig;
                var closeOrig = hsanitizerorig.Substring(indexOrig + 9).IndexOf('\"') + indexOrig + 9;
                // The content id extraction and the lookup share one try, so a missing closing
                // quote or an unmatched id is absorbed and the link is still written.
                try
                {
                    var contentidOrig = hsanitizerorig.Substring(indexOrig + 9, closeOrig - indexOrig - 9);
                    uidOrig = LS.DB.ExecuteDataset(
                    @"select uid from htblfiles inner join htblattachements on htblattachements.fileid = htblfiles.fileid where htblattachements.contentid = @p1 AND htblattachements.noteid = @p3",
                    LS.DB.NewDBParameter("@p1", contentidOrig), LS.DB.NewDBParameter("@p3", notenid)).Rows[0][0].ToString();
                }
                catch
                {
                 
                }
                // Splices the text before src=" onto the rebuilt link, the same way as for the
                // current note.
                origsanytizer += hsanitizerorig.Substring(lastIndexOrig, indexOrig + 5 - lastIndexOrig) + "HelpdeskActions.aspx?action=getattachement&fileuid=" + uidOrig + "&nid=" + notenid + "\"";
                lastIndexOrig = closeOrig + 1;
            }
            origsanytizer += hsanitizerorig.Substring(lastIndexOrig, hsanitizerorig.Length - lastIndexOrig);


            #line default
            #line hidden
            // Written without HtmlEncode because the value is markup: sanitizer output plus the
            // inserted links.
            __w.Write(origsanytizer);
            
            #line 2552 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write("\n        </div>\n        <br />\n        <span style=\"font-style: italic;color: gray;\">");
            
            #line 2555 "New Project Folder/helpdesk/helpdeskactions.aspx"
            // Opens the Changed pane, which shows the version that followed row i.
            __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Changed")));
            
            #line default
            #line hidden
            __w.Write("</span>\n        <div style=\"padding: 3px; margin: 15px;overflow-x: auto;max-width: 900px\">\n            \n            ");
            
            #line 2557 "New Project Folder/helpdesk/helpdeskactions.aspx"
            // For the last history row, the following version is the current text, so the Changed
            // pane uses noteOrig.
            if (i == history.Rows.Count - 1)
{
    if(Request["action"] == "editdescriptionhistory"){
            
            #line default
            #line hidden
            __w.Write("\n                    <h3>");
            
            #line 2559 "New Project Folder/helpdesk/helpdeskactions.aspx"
            // The heading uses the ticket's current subject from the noteOrig query.
            __w.Write(System.Web.HttpUtility.HtmlEncode(noteOrig.Rows[0]["subject"]));
            
            #line default
            #line hidden
            __w.Write("</h3>\n                    <br class=\"clear\"/>\n                ");
            
            #line 2560 "New Project Folder/helpdesk/helpdeskactions.aspx"
}
            
            #line 2561 "New Project Folder/helpdesk/helpdeskactions.aspx"
            // Here the cid rewrite happens first and sanitization runs on the result, which is
            // also stored back into origin. This branch runs at most once, on the last pass, so
            // origin is sanitized only once.
            __w.Write(origin = LS.Extensions.HtmlSanitizer.HtmlSanitizer.SanitizeHtml(origin));
            
            #line default
            #line hidden
            __w.Write("\n            ");
}
            else
            {
                // For an earlier row, the following version is row i+1, which exists because i is
                // below Count - 1 here.
                if(Request["action"] == "editdescriptionhistory"){
                
                
            #line default
            #line hidden
            __w.Write("\n                    <h3>");
            
            #line 2565 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(history.Rows[i+1]["subject"]));
            
            #line default
            #line hidden
            __w.Write("</h3>\n                    <br class=\"clear\"/>\n               ");
            
            #line 2566 "New Project Folder/helpdesk/helpdeskactions.aspx"
}
            
            #line 2567 "New Project Folder/helpdesk/helpdeskactions.aspx"
                var origsanytizer2 = "";
                // The next version's text is sanitized first and then its cid references are
                // rewritten, matching the Original pane.
                var hsanitizerorig2 = LS.Extensions.HtmlSanitizer.HtmlSanitizer.SanitizeHtml(history.Rows[i+1]["note"].ToString());

                var uidOrig2 = "";
                int indexOrig2;
                int lastIndexOrig2 = 0;
                while ((indexOrig2 = hsanitizerorig2.Substring(lastIndexOrig2, hsanitizerorig2.Length - lastIndexOrig2).IndexOf("src=\"cid:")) > -1)
                {
                    indexOrig2 = indexOrig2 + lastIndexOrig2;
                    var closeOrig2 = hsanitizerorig2.Substring(indexOrig2 + 9).IndexOf('\"') + indexOrig2 + 9;
                    try
                    {
                        var contentidOrig = hsanitizerorig2.Substring(indexOrig2 + 9, closeOrig2 - indexOrig2 - 9);
                        // A lookup that finds no row, or a content id that cannot be extracted, is
                        // absorbed by the empty catch and the link is still written.
                        uidOrig2 = LS.DB.ExecuteDataset(
                        @"select uid from htblfiles inner join htblattachements on htblattachements.fileid = htblfiles.fileid where htblattachements.contentid = @p1 AND htblattachements.noteid = @p2",
                        LS.DB.NewDBParameter("@p1", contentidOrig), LS.DB.NewDBParameter("@p2", notenid)).Rows[0][0].ToString();
                    }
                    catch
                    {
                          

                    }
                    // Same splice: text up to src=", then the getattachement link scoped to
                    // notenid, then a closing quote.
                    origsanytizer2 += hsanitizerorig2.Substring(lastIndexOrig2, indexOrig2 + 5 - lastIndexOrig2) + "HelpdeskActions.aspx?action=getattachement&fileuid=" + uidOrig2 + "&nid=" + notenid + "\"";
                    lastIndexOrig2 = closeOrig2 + 1;
                }
         // Appends the remainder after the last rewritten reference.
         origsanytizer2 += hsanitizerorig2.Substring(lastIndexOrig2, hsanitizerorig2.Length - lastIndexOrig2);

            #line default
            #line hidden
            // Written as raw markup, like the Original pane.
            __w.Write(origsanytizer2);
            
            #line 2596 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write("\n            ");
            
            #line 2597 "New Project Folder/helpdesk/helpdeskactions.aspx"
}

            #line default
            #line hidden
            // Closes the Changed pane and the change block; the two breaks separate it from the
            // next change.
            __w.Write("\n        </div>\n    </div>\n</div>\n<br />\n<br class=\"clear\" />\n");
            
            #line 2603 "New Project Folder/helpdesk/helpdeskactions.aspx"
}
    }

            
            #line default
            #line hidden
            
        #line 2606 "New Project Folder/helpdesk/helpdeskactions.aspx"
}

        /// <summary>
        /// Creates the changeslafrm form, assigns it to the page field, and sets it up as a
        /// multipart form that posts with the frmConfigPopup class. The render delegate means the
        /// form's inner HTML comes from __Renderchangeslafrm rather than from child controls.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlchangeslafrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
        #line 2614 "New Project Folder/helpdesk/helpdeskactions.aspx"
            // The field is assigned as soon as the form exists, before its properties are set.
            this.changeslafrm = @__ctrl;
            
        #line default
            #line hidden
            @__ctrl.ID = "changeslafrm";
            @__ctrl.Method = "post";
            
        #line 2612 "New Project Folder/helpdesk/helpdeskactions.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            
        #line default
            #line hidden
            @__ctrl.Enctype = "multipart/form-data";
            // Attaching the delegate hands rendering of the form body to __Renderchangeslafrm.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderchangeslafrm));
            return @__ctrl;
        }

        /// <summary>
        /// Renders the popup body for choosing a new SLA time. When one=1, the ticket named by the
        /// id request value is read and its current SLA is shown above the dropdowns. A ticket
        /// without an SLA gets a message and no dropdowns.
        /// </summary>
        private void __Renderchangeslafrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n");
            
        #line 2616 "New Project Folder/helpdesk/helpdeskactions.aspx"

    
    // Starts as an empty table and is filled only when one equals 1. Every later read of its rows
    // sits behind the same check, so the empty table is never indexed.
    var qTickets = new System.Data.DataTable();
    if (Request["one"] != null && Request["one"] == "1")
    {
        // slatime is slainitial minus GETDATE() when resolvecalc is 0, and slaresolved minus
        // GETDATE() otherwise. In SQL Server, subtracting datetimes yields a datetime offset from
        // its zero date, which is converted to a TimeSpan further down. slatype returns
        // resolvecalc itself, and an unknown ticket id leaves the table empty, so Rows[0] throws.
        qTickets = LS.DB.ExecuteDataset(
    @"SELECT  htblticket.ticketid, htblticket.ticketstateid, htblticket.sourceid, htblticket.priority, htblticket.fromuserid, htblticket.tickettypeid, htblticket.date, 
                                                        htblticket.agentid, htblusers.department, htblusers.company, GETDATE() AS datenow, CASE WHEN htblticket.resolvecalc = 0 THEN htblticket.slainitial - GETDATE() 
                                                        ELSE htblticket.slaresolved - GETDATE() END AS slatime, htblticket.resolvecalc AS slatype, htblticket.slaname
                                                        FROM htblticket LEFT OUTER JOIN htblusers ON htblusers.userid = htblticket.fromuserid
                                                        WHERE (htblticket.ticketid = @p1)", LS.DB.NewDBParameter("@p1", Request["id"]));
    }
    // A null SLA deadline makes slatime a DBNull, whose text is empty. In that case only the
    // missing-SLA message is written and the method returns before the table.
    if (Request["one"] != null && Request["one"] == "1" && qTickets.Rows[0]["slatime"].ToString() == "")
    {

            #line default
            #line hidden
            __w.Write("\n<span style=\"color: red;\" id=\"missingsla\">This ticket does not have an SLA.</span>\n");
            
            #line 2636 "New Project Folder/helpdesk/helpdeskactions.aspx"

        return;
    }

            
            #line default
            #line hidden
            __w.Write("\n<table cellpadding=\"2\" style=\"font-family: Arial, Helvetica, sans-serif; font-size: 12px\">\n    ");
            
            #line 2639 "New Project Folder/helpdesk/helpdeskactions.aspx"
    // The current-SLA row appears only for a single ticket; otherwise only the New time row is
    // rendered.
    if (Request["one"] != null && Request["one"] == "1")
    {

            #line default
            #line hidden
            __w.Write("\n    <tr>\n        <td valign=\"top\">\n            <label>\n                ");
            
            #line 2643 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(LS.Tr.Do("Current SLA"));
            
            #line default
            #line hidden
            __w.Write(":</label>\n        </td>\n        <td>\n            ");
            
            #line 2646 "New Project Folder/helpdesk/helpdeskactions.aspx"
            // Subtracting SQL Server's zero datetime turns the offset into a signed TimeSpan.
            // Example: 2 hours 15 minutes remaining gives Days 0, Hours 2, Minutes 15.
            var data = ((System.DateTime) qTickets.Rows[0]["slatime"]) - System.DateTime.Parse("1900-01-01 00:00:00.000");
            // TimeSpan components share the sign of the whole span, so multiplying each one by neg
            // gives positive values for display and for the colour test.
            var neg = data.Ticks < 0 ? -1 : 1;
            // && binds tighter than ||, so the text is red when the SLA is overdue, or when 0 days
            // and 0 hours remain with fewer than 31 minutes. Example: 0d 0h 30m is red and 0d 1h
            // 0m is black.
            var color = ((data.Days * neg == 0 && data.Hours * neg == 0 && data.Minutes * neg < 31 || neg == -1) ? "#ff0000" : "#000000");
            
            #line default
            #line hidden
            __w.Write("\n            <span title=\" ");
            
            #line 2648 "New Project Folder/helpdesk/helpdeskactions.aspx"
            // bool.Parse accepts only True or False text, ignoring case. False, from resolvecalc
            // 0, labels the time as initial response; True labels it as resolve time.
            __w.Write(!(bool.Parse(qTickets.Rows[0]["slatype"].ToString()))
                            ? LS.Tr.Do("Initial response time")
                            : LS.Tr.Do("Resolve time"));
            
            #line default
            #line hidden
            __w.Write("\"\n                style=\"color: ");
            
            #line 2650 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(color);
            
            #line default
            #line hidden
            __w.Write(";\">\n                ");
            
            #line 2651 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(qTickets.Rows[0]["slaname"]));
            
            #line default
            #line hidden
            __w.Write(":&nbsp;<img style=\"margin-right: 5px;\" align=\"absbottom\"\n                    alt=\"\" src=\"");
            
            #line 2652 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("images/");
            
            #line 2652 "New Project Folder/helpdesk/helpdeskactions.aspx"
            // The icon follows the same flag: a green clock for initial response and the alarm
            // clock for resolve time.
            __w.Write(!(bool.Parse(qTickets.Rows[0]["slatype"].ToString())) ? "clock_green" : "alarm-clock-select-remain");
            
            #line default
            #line hidden
            __w.Write(".png\"\n                    width=\"16\" height=\"16\" /><b style=\"margin-right: 2px;\">");
            
            #line 2653 "New Project Folder/helpdesk/helpdeskactions.aspx"
            // Example: overdue by 1h 30m gives Hours -1 and Minutes -30, printed as - 0d 1h 30m;
            // 2h 15m remaining prints 0d 2h 15m.
            __w.Write(( neg < 0 ? "- " : "") + data.Days * neg + "d " + data.Hours * neg + "h " + data.Minutes * neg + "m");
            
            #line default
            #line hidden
            __w.Write("</b></span>\n        </td>\n    </tr>\n    ");
            
            #line 2656 "New Project Folder/helpdesk/helpdeskactions.aspx"
    }

            #line default
            #line hidden
            __w.Write("\n    <tr>\n        <td valign=\"top\">\n            <label>\n                ");
            
            #line 2660 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(LS.Tr.Do("New time"));
            
            #line default
            #line hidden
            __w.Write(":</label>\n        </td>\n        <td>\n            <div class=\"slashuve\">\n                <select name=\"sladay\" id=\"sladay\" class=\"selectp\" data-width=\"65px\">\n                    ");
            
            #line 2665 "New Project Folder/helpdesk/helpdeskactions.aspx"
    // The days dropdown covers 0 to 30 with 1 preselected. The hour (0 to 23) and minute (0 to 59)
    // dropdowns default to 0, so an untouched form posts one day.
    for (var i = 0; i < 31; i++)
    {

            #line default
            #line hidden
            __w.Write("\n                    <option value=\"");
            
            #line 2667 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(i);
            
            #line default
            #line hidden
            __w.Write("\" ");
            
            #line 2667 "New Project Folder/helpdesk/helpdeskactions.aspx"
            if (i == 1){
            
            #line default
            #line hidden
            __w.Write("selected=\"selected\" ");
            
            #line 2667 "New Project Folder/helpdesk/helpdeskactions.aspx"
}
            
            #line default
            #line hidden
            __w.Write(">\n                        ");
            
            #line 2668 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(i);
            
            #line default
            #line hidden
            __w.Write("</option>\n                    ");
            
            #line 2669 "New Project Folder/helpdesk/helpdeskactions.aspx"
    }

            #line default
            #line hidden
            __w.Write("\n                </select>\n                <span style=\"padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\n                    ");
            
            #line 2672 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(LS.Tr.Do("days"));
            
            #line default
            #line hidden
            __w.Write("\n                </span>\n                <select name=\"slahour\" id=\"slahour\" class=\"selectp\" data-width=\"65px\">\n                    ");
            
            #line 2675 "New Project Folder/helpdesk/helpdeskactions.aspx"
    for (var i = 0; i < 24; i++)
    {

            #line default
            #line hidden
            __w.Write("\n                    <option value=\"");
            
            #line 2677 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(i);
            
            #line default
            #line hidden
            __w.Write("\">\n                        ");
            
            #line 2678 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(i);
            
            #line default
            #line hidden
            __w.Write("</option>\n                    ");
            
            #line 2679 "New Project Folder/helpdesk/helpdeskactions.aspx"
    }

            #line default
            #line hidden
            __w.Write("\n                </select>\n                <span style=\"padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\n                    ");
            
            #line 2682 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(LS.Tr.Do("hours"));
            
            #line default
            #line hidden
            __w.Write("\n                </span>\n                <select name=\"slaminute\" id=\"slaminute\" class=\"selectp\" data-width=\"65px\">\n                    ");
            
            #line 2685 "New Project Folder/helpdesk/helpdeskactions.aspx"
    for (var i = 0; i < 60; i++)
    {

            #line default
            #line hidden
            __w.Write("\n                    <option value=\"");
            
            #line 2687 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(i);
            
            #line default
            #line hidden
            __w.Write("\">\n                        ");
            
            #line 2688 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(i);
            
            #line default
            #line hidden
            __w.Write("</option>\n                    ");
            
            #line 2689 "New Project Folder/helpdesk/helpdeskactions.aspx"
    }

            #line default
            #line hidden
            __w.Write("\n                </select>\n                <span style=\"padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\n                    ");
            
            #line 2692 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(LS.Tr.Do("minutes"));
            
            #line default
            #line hidden
            __w.Write("</span>\n            </div>\n        </td>\n    </tr>\n</table>\n");
            
            #line 2696 "New Project Folder/helpdesk/helpdeskactions.aspx"
}

        /// <summary>
        /// Creates the customslafrm form, assigns it to its page field, sets it up as a multipart
        /// form that posts with the frmConfigPopup class, and leaves its body to
        /// __Rendercustomslafrm.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlcustomslafrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
        #line 2707 "New Project Folder/helpdesk/helpdeskactions.aspx"
            this.customslafrm = @__ctrl;
            
        #line default
            #line hidden
            @__ctrl.ID = "customslafrm";
            @__ctrl.Method = "post";
            
        #line 2705 "New Project Folder/helpdesk/helpdeskactions.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            
        #line default
            #line hidden
            @__ctrl.Enctype = "multipart/form-data";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Rendercustomslafrm));
            return @__ctrl;
        }

        /// <summary>
        /// Renders the popup body for a custom SLA. The current-SLA row appears only when one=1,
        /// and it shows None instead of stopping when the ticket has no SLA deadline. The rest of
        /// the form always renders: a name, an hours basis, separate initial-response and resolve
        /// durations, and a start-date checkbox.
        /// </summary>
        private void __Rendercustomslafrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n");
            
        #line 2709 "New Project Folder/helpdesk/helpdeskactions.aspx"

    // Filled only when one equals 1. The reads of its rows below are guarded by the same check,
    // and an unknown ticket id makes Rows[0] throw.
    var qTickets = new System.Data.DataTable();
    if (Request["one"] != null && Request["one"] == "1")
    {
        qTickets = LS.DB.ExecuteDataset(
    @"SELECT  htblticket.ticketid, htblticket.ticketstateid, htblticket.sourceid, htblticket.priority, htblticket.fromuserid, htblticket.tickettypeid, htblticket.date, 
                                                        htblticket.agentid, htblusers.department, htblusers.company, GETDATE() AS datenow, CASE WHEN htblticket.resolvecalc = 0 THEN htblticket.slainitial - GETDATE() 
                                                        ELSE htblticket.slaresolved - GETDATE() END AS slatime, htblticket.resolvecalc AS slatype, htblticket.slaname
                                                        FROM htblticket LEFT OUTER JOIN htblusers ON htblusers.userid = htblticket.fromuserid
                                                        WHERE (htblticket.ticketid = @p1)", LS.DB.NewDBParameter("@p1", Request["id"]));
    }

            
            #line default
            #line hidden
            __w.Write("\n<table cellpadding=\"2\" style=\"font-family: Arial, Helvetica, sans-serif; font-size: 12px\">\n    ");
            
            #line 2731 "New Project Folder/helpdesk/helpdeskactions.aspx"
    if (Request["one"] != null && Request["one"] == "1")
    {

            #line default
            #line hidden
            __w.Write("\n    <tr>\n        <td valign=\"top\">\n            <label>\n                ");
            
            #line 2735 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(LS.Tr.Do("Current SLA"));
            
            #line default
            #line hidden
            __w.Write(":</label>\n        </td>\n        <td>\n            ");
            
            #line 2738 "New Project Folder/helpdesk/helpdeskactions.aspx"
    // An empty slatime means the SLA deadline is null. That case falls through to None, where the
    // change form would stop instead.
    if (qTickets.Rows[0]["slatime"].ToString() != "")
    {
        // Same conversion, sign handling and red threshold as in the change form: red when overdue
        // or when fewer than 31 minutes remain.
        var data = ((System.DateTime)qTickets.Rows[0]["slatime"]) - System.DateTime.Parse("1900-01-01 00:00:00.000");
        var neg = data.Ticks < 0 ? -1 : 1;
        var color = ((data.Days * neg == 0 && data.Hours * neg == 0 && data.Minutes * neg < 31 || neg == -1) ? "#ff0000" : "#000000");

            
            #line default
            #line hidden
            __w.Write("\n            <span title=\" ");
            
            #line 2742 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(!(bool.Parse(qTickets.Rows[0]["slatype"].ToString()))
                            ? LS.Tr.Do("Initial response time")
                            : LS.Tr.Do("Resolve time"));
            
            #line default
            #line hidden
            __w.Write("\"\n                style=\"color: ");
            
            #line 2744 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(color);
            
            #line default
            #line hidden
            __w.Write(";\">\n                ");
            
            #line 2745 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(qTickets.Rows[0]["slaname"]));
            
            #line default
            #line hidden
            __w.Write(":&nbsp;<img style=\"margin-right: 5px;\" align=\"absbottom\"\n                    alt=\"\" src=\"");
            
            #line 2746 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("images/");
            
            #line 2746 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(!(bool.Parse(qTickets.Rows[0]["slatype"].ToString())) ? "clock_green" : "alarm-clock-select-remain");
            
            #line default
            #line hidden
            __w.Write(".png\" /><b\n                        style=\"margin-right: 2px;\">");
            
            #line 2747 "New Project Folder/helpdesk/helpdeskactions.aspx"
            // Prints the magnitudes with a leading minus when overdue, for example - 0d 1h 30m.
            __w.Write(( neg < 0 ? "- " : "") + data.Days * neg + "d " + data.Hours * neg + "h " + data.Minutes * neg + "m");
            
            #line default
            #line hidden
            __w.Write("</b></span>\n            ");
            
            #line 2748 "New Project Folder/helpdesk/helpdeskactions.aspx"
    }
    else
    {
            
            #line 2752 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(LS.Tr.Do("None"));
            
            #line default
            #line hidden
            __w.Write("\n            ");
            
            #line 2753 "New Project Folder/helpdesk/helpdeskactions.aspx"
    }

            #line default
            #line hidden
            __w.Write("\n        </td>\n    </tr>\n    ");
            
            #line 2756 "New Project Folder/helpdesk/helpdeskactions.aspx"
    }

            #line default
            #line hidden
            __w.Write("\n    <tr>\n        <td valign=\"top\">\n            <label>\n                ");
            
            #line 2760 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(LS.Tr.Do("Custom SLA"));
            
            #line default
            #line hidden
            __w.Write(":</label>\n        </td>\n        <td>\n            <table>\n                <tr>\n                    <td>\n                        ");
            
            #line 2765 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(LS.Tr.Do("Name"));
            
            #line default
            #line hidden
            __w.Write(":\n                    </td>\n                    <td>\n                        <input type=\"text\" id=\"slaname\" name=\"slaname\" value=\"");
            
            #line 2768 "New Project Folder/helpdesk/helpdeskactions.aspx"
            // The name field is prefilled with the translated Custom SLA text.
            __w.Write(LS.Tr.Do("Custom SLA"));
            
            #line default
            #line hidden
            __w.Write("\"\n                            class=\"stylish\" style=\"width: 198px;\" />\n                    </td>\n                </tr>\n                <tr>\n                    <td>\n                        ");
            
            #line 2773 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Hours")));
            
            #line default
            #line hidden
            // The hours select posts 0 for calendar hours and 1 for business hours. Its option
            // labels are written as fixed text, without LS.Tr.Do.
            __w.Write(":\n                    </td>\n                    <td>\n                        <select name=\"hours\" id=\"hours\" class=\"selectp\">\n                            <option value=\"0\">Calendar hours</option>\n                            <option value=\"1\">Business hours</option>\n                        </select>\n                    </td>\n                </tr>\n                <tr>\n                    <td>\n                        ");
            
            #line 2782 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(LS.Tr.Do("Initial response time"));
            
            #line default
            #line hidden
            __w.Write(":\n                    </td>\n                    <td>\n                        <div class=\"slashuve\">\n                            <select id=\"sladay1\" name=\"sladay1\" class=\"selectp\" data-width=\"65px\">\n                                ");
            
            #line 2787 "New Project Folder/helpdesk/helpdeskactions.aspx"
    // The initial-response dropdowns use the suffix 1 (sladay1, slahour1, slaminute1). Days run
    // from 0 to 30 with 1 preselected.
    for (var i = 0; i < 31; i++)
    {

            #line default
            #line hidden
            __w.Write("\n                                <option value=\"");
            
            #line 2789 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(i);
            
            #line default
            #line hidden
            __w.Write("\" ");
            
            #line 2789 "New Project Folder/helpdesk/helpdeskactions.aspx"
            if (i == 1){
            
            #line default
            #line hidden
            __w.Write("selected=\"selected\" ");
            
            #line 2789 "New Project Folder/helpdesk/helpdeskactions.aspx"
}
            
            #line default
            #line hidden
            __w.Write(">\n                                    ");
            
            #line 2790 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(i);
            
            #line default
            #line hidden
            __w.Write("</option>\n                                ");
            
            #line 2791 "New Project Folder/helpdesk/helpdeskactions.aspx"
    }

            #line default
            #line hidden
            __w.Write("\n                            </select>\n                            <span style=\"padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\n                                ");
            
            #line 2794 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(LS.Tr.Do("days"));
            
            #line default
            #line hidden
            __w.Write("\n                            </span>\n                            <select id=\"slahour1\" name=\"slahour1\" class=\"selectp\" data-width=\"65px\">\n                                ");
            
            #line 2797 "New Project Folder/helpdesk/helpdeskactions.aspx"
    for (var i = 0; i < 24; i++)
    {

            #line default
            #line hidden
            __w.Write("\n                                <option value=\"");
            
            #line 2799 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(i);
            
            #line default
            #line hidden
            __w.Write("\">\n                                    ");
            
            #line 2800 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(i);
            
            #line default
            #line hidden
            __w.Write("</option>\n                                ");
            
            #line 2801 "New Project Folder/helpdesk/helpdeskactions.aspx"
    }

            #line default
            #line hidden
            __w.Write("\n                            </select>\n                            <span style=\"padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\n                                ");
            
            #line 2804 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(LS.Tr.Do("hours"));
            
            #line default
            #line hidden
            __w.Write("\n                            </span>\n                            <select id=\"slaminute1\" name=\"slaminute1\" class=\"selectp\" data-width=\"65px\">\n                                ");
            
            #line 2807 "New Project Folder/helpdesk/helpdeskactions.aspx"
    for (var i = 0; i < 60; i++)
    {

            #line default
            #line hidden
            __w.Write("\n                                <option value=\"");
            
            #line 2809 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(i);
            
            #line default
            #line hidden
            __w.Write("\">\n                                    ");
            
            #line 2810 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(i);
            
            #line default
            #line hidden
            __w.Write("</option>\n                                ");
            
            #line 2811 "New Project Folder/helpdesk/helpdeskactions.aspx"
    }

            #line default
            #line hidden
            __w.Write("\n                            </select>\n                            <span style=\"padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\n                                ");
            
            #line 2814 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(LS.Tr.Do("minutes"));
            
            #line default
            #line hidden
            __w.Write("</span>\n                        </div>\n                    </td>\n                </tr>\n                <tr>\n                    <td>\n                        ");
            
            #line 2819 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(LS.Tr.Do("Resolve time"));
            
            #line default
            #line hidden
            __w.Write(":\n                    </td>\n                    <td>\n                        <div class=\"slashuve\">\n                            <select id=\"sladay2\" name=\"sladay2\" class=\"selectp\" data-width=\"65px\">\n                                ");
            
            #line 2824 "New Project Folder/helpdesk/helpdeskactions.aspx"
    // The resolve-time dropdowns use the suffix 2 and have the same ranges and defaults, so both
    // durations start at one day.
    for (var i = 0; i < 31; i++)
    {

            #line default
            #line hidden
            __w.Write("\n                                <option value=\"");
            
            #line 2826 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(i);
            
            #line default
            #line hidden
            __w.Write("\" ");
            
            #line 2826 "New Project Folder/helpdesk/helpdeskactions.aspx"
            if (i == 1){
            
            #line default
            #line hidden
            __w.Write("selected=\"selected\" ");
            
            #line 2826 "New Project Folder/helpdesk/helpdeskactions.aspx"
}
            
            #line default
            #line hidden
            __w.Write(">\n                                    ");
            
            #line 2827 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(i);
            
            #line default
            #line hidden
            __w.Write("</option>\n                                ");
            
            #line 2828 "New Project Folder/helpdesk/helpdeskactions.aspx"
    }

            #line default
            #line hidden
            __w.Write("\n                            </select>\n                            <span style=\"padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\n                                ");
            
            #line 2831 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(LS.Tr.Do("days"));
            
            #line default
            #line hidden
            __w.Write("\n                            </span>\n                            <select id=\"slahour2\" name=\"slahour2\" class=\"selectp\" data-width=\"65px\">\n                                ");
            
            #line 2834 "New Project Folder/helpdesk/helpdeskactions.aspx"
    for (var i = 0; i < 24; i++)
    {

            #line default
            #line hidden
            __w.Write("\n                                <option value=\"");
            
            #line 2836 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(i);
            
            #line default
            #line hidden
            __w.Write("\">\n                                    ");
            
            #line 2837 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(i);
            
            #line default
            #line hidden
            __w.Write("</option>\n                                ");
            
            #line 2838 "New Project Folder/helpdesk/helpdeskactions.aspx"
    }

            #line default
            #line hidden
            __w.Write("\n                            </select>\n                            <span style=\"padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\n                                ");
            
            #line 2841 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(LS.Tr.Do("hours"));
            
            #line default
            #line hidden
            __w.Write("\n                            </span>\n                            <select id=\"slaminute2\" name=\"slaminute2\" class=\"selectp\" data-width=\"65px\">\n                                ");
            
            #line 2844 "New Project Folder/helpdesk/helpdeskactions.aspx"
    for (var i = 0; i < 60; i++)
    {

            #line default
            #line hidden
            __w.Write("\n                                <option value=\"");
            
            #line 2846 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(i);
            
            #line default
            #line hidden
            __w.Write("\">\n                                    ");
            
            #line 2847 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(i);
            
            #line default
            #line hidden
            __w.Write("</option>\n                                ");
            
            #line 2848 "New Project Folder/helpdesk/helpdeskactions.aspx"
    }

            #line default
            #line hidden
            __w.Write("\n                            </select>\n                            <span style=\"padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\n                                ");
            
            #line 2851 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(LS.Tr.Do("minutes"));
            
            #line default
            #line hidden
            __w.Write("</span>\n                        </div>\n                    </td>\n                </tr>\n                <tr>\n                    <td>\n                        <label style=\"font-weight: normal;\" for=\"nowdate\">\n                            ");
            
            #line 2857 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(LS.Tr.Do("Use now as start date"));
            
            #line default
            #line hidden
            // The nowdate checkbox starts checked. Browsers post a checkbox only while it is
            // checked, so clearing it omits nowdate from the form data.
            __w.Write("</label>\n                    </td>\n                    <td>\n                        <input type=\"checkbox\" checked=\"checked\" id=\"nowdate\" name=\"nowdate\" />\n                    </td>\n                </tr>\n            </table>\n        </td>\n    </tr>\n</table>\n");
            
            #line 2865 "New Project Folder/helpdesk/helpdeskactions.aspx"
}

        /// <summary>
        /// Creates the customfieldselect form, assigns it to its page field, sets it up as a
        /// multipart form that posts with the frmConfigPopup class, and leaves its body to
        /// __Rendercustomfieldselect.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlcustomfieldselect() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
        #line 2876 "New Project Folder/helpdesk/helpdeskactions.aspx"
            this.customfieldselect = @__ctrl;
            
        #line default
            #line hidden
            @__ctrl.ID = "customfieldselect";
            @__ctrl.Method = "post";
            
        #line 2874 "New Project Folder/helpdesk/helpdeskactions.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            
        #line default
            #line hidden
            @__ctrl.Enctype = "multipart/form-data";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Rendercustomfieldselect));
            return @__ctrl;
        }

        /// <summary>
        /// Lists the custom fields that the ticket given by the tid request value does not have
        /// yet. The list can be empty, and the markup holds no link between a field and the hidden
        /// input.
        /// </summary>
        private void __Rendercustomfieldselect(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // The hidden fieldid input is written with no value.
            __w.Write("\n<input type=\"hidden\" id=\"fieldid\" name=\"fieldid\" />\n");
            
        #line 2878 "New Project Folder/helpdesk/helpdeskactions.aspx"
 // Excludes every field already present in htblticketcustomfield for this ticket. int.Parse throws
 // when tid is missing or not numeric.
 var qCustomFields = LS.DB.ExecuteDataset("SELECT fieldid,name,type,labeltext FROM htblcustomfields WHERE fieldid NOT IN (SELECT fieldid FROM htblticketcustomfield WHERE ticketid=@tid)",LS.DB.NewDBParameter("@tid",int.Parse( Request["tid"])));
            
            #line default
            #line hidden
            __w.Write("\n<dl>\n    ");
            
            #line 2885 "New Project Folder/helpdesk/helpdeskactions.aspx"
    // Each field becomes a dd whose data-aid holds its fieldid, showing its name and, in
    // parentheses, its label text. No fields gives an empty dl.
    foreach (System.Data.DataRow row in qCustomFields.Rows){
            
            #line default
            #line hidden
            __w.Write("\n    <dd data-aid=\"");
            
            #line 2886 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["fieldid"]));
            
            #line default
            #line hidden
            __w.Write("\">\n        ");
            
            #line 2887 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["name"]));
            
            #line default
            #line hidden
            __w.Write("\n        (");
            
            #line 2888 "New Project Folder/helpdesk/helpdeskactions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["labeltext"]));
            
            #line default
            #line hidden
            __w.Write(")</dd>\n    ");
            
            #line 2889 "New Project Folder/helpdesk/helpdeskactions.aspx"
    }
            
            #line default
            #line hidden
            __w.Write("\n</dl>\n");
            
            #line 2891 "New Project Folder/helpdesk/helpdeskactions.aspx"
}

        /// <summary>
        /// Creates the duplicateticketfrm form, assigns it to its page field, sets it up as a
        /// multipart form that posts with the frmConfigPopup class, and hands its body to
        /// __Renderduplicateticketfrm through the render delegate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlduplicateticketfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
        #line 2903 "New Project Folder/helpdesk/helpdeskactions.aspx"
            this.duplicateticketfrm = @__ctrl;
            
        #line default
            #line hidden
            @__ctrl.ID = "duplicateticketfrm";
            @__ctrl.Method = "post";
            
        #line 2901 "New Project Folder/helpdesk/helpdeskactions.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            
        #line default
            #line hidden
            @__ctrl.Enctype = "multipart/form-data";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderduplicateticketfrm));
            return @__ctrl;
        }
    }
}

#pragma warning restore 1591
