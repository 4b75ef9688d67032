/*
 * Renders a ticket's notes as HTML for a page that inherits helpdesk_TicketNotes and is also its
 * own IHttpHandler. The constructor records the page's file dependencies once in static fields.
 * FrameworkInitialize then sets the page up and registers a render delegate, so all markup comes
 * from one method writing straight to the HtmlTextWriter. That method walks the inherited Notes
 * table row by row and either skips a row, draws it as an internal note (notetype 2), or draws it
 * as a public note (notetype 1). Every part of a block is gated by that note row, the first
 * Ticketdata row, the inherited flags and the current user's roles.
 */
#pragma warning disable 1591

namespace ASP {
    using System;
    
    
    /// <summary>
    ///helpdesk_ticketnotes_aspx 的类。
    ///</summary>
    /// <remarks>
    /// 已自动生成。
    /// </remarks>
    public class helpdesk_ticketnotes_aspx : global::helpdesk_TicketNotes, System.Web.IHttpHandler {
        
        /// <summary>
        ///BuildControlTree 方法生成
        ///用于处理对象构造的辅助函数。这些构造基于
        ///ASP.NET 控件的 .aspx 文件中的
        ///声明性标记。
        ///</summary>
        /// <remarks>
        ///不要修改此方法的内容。请改为修改
        ///关联的源文件。
        ///</remarks>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETTemplateCodeDomTreeGenerator", "4.0.0.0")]
        private void @__BuildControlTree(helpdesk_ticketnotes_aspx @__ctrl) {
            // The response is declared and encoded as UTF-8. This governs how the translated
            // labels from LS.Tr.Do and the stored note text written later by the render method
            // reach the browser.
            @__ctrl.ResponseEncoding = "utf-8";
            // View state is off. The render method rebuilds every note block from the inherited
            // tables on each request, and the tree built here holds no server controls whose state
            // would need to round-trip.
            @__ctrl.EnableViewState = false;
            // Event validation is turned off along with view state. The only thing this method
            // adds to the page is a render delegate, not postback controls.
            @__ctrl.EnableEventValidation = false;
            
            #line 1 "/var/www/App/Helpdesk/ticketnotes.aspx"
            // InitializeCulture runs while the tree is built, ahead of the render stage. Any
            // culture it sets is therefore already in place when the render method formats dates
            // and asks LS.Tr.Do for labels.
            @__ctrl.InitializeCulture();
            
            #line default
            
            #line hidden
            // Registers __Render__control1 as the page's render method. When the page renders, it
            // calls this delegate with the response writer instead of rendering child controls, so
            // every byte of note markup comes from that one method.
            this.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the block for each visible note in the order of Notes.Rows. It depends on the
        /// inherited Notes, Ticketdata, ShowInternal, IsAgent and Subtype already holding their
        /// values, which must happen in earlier page events because rendering runs last. Ticketdata
        /// needs at least one row whose ispersonal and timeworked columns hold bools. Each note row
        /// needs a DataTable in files. If either fails, a cast or index throws partway through,
        /// leaving the output cut off after the blocks already written.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 1 "/var/www/App/Helpdesk/ticketnotes.aspx"
 
            // rcount goes up at the top of the loop, before the visibility test. It therefore
            // counts hidden internal notes and rows of any other notetype as well as the notes
            // that are drawn.
            int rcount = 0;
            
            

#line default
#line hidden
            
            #line 4 "/var/www/App/Helpdesk/ticketnotes.aspx"
             // Notes are drawn in the order the Notes table holds them, with no sorting here. An
             // empty table writes nothing at all, and in that case Ticketdata is never read.
             foreach(System.Data.DataRow dr in Notes.Rows){
            rcount++;
                // The cast unboxes notetype directly, so the column must hold Int32 values; DBNull
                // or a long, for example, throws InvalidCastException. Type 2 takes this internal
                // branch and type 1 the public branch further down. Any other value writes nothing
                // for the row.
                if ( ((int)dr["notetype"]) == 2){ //internal note
                    // An internal note is hidden from a viewer without ShowInternal unless that
                    // viewer wrote it. The row's userid and the current user's UserId are both
                    // turned into strings before comparing, so an int 42 and a string "42" match.
                    if (!ShowInternal){
                        if ( dr["userid"].ToString() != LS.User.Current().UserId.ToString()){
                            // Skips only this row. The loop goes on to the next note without
                            // writing any part of this block, not even the opening div.
                            continue;
                        }    
                    }
                
            
            
            #line default
            
            #line hidden
            // Opens the block. The noteid goes into the element id after the prefix notenr (noteid
            // 15 gives notenr15) and again into data-nid. The same id is repeated in the data
            // attributes of the edit, history, time-worked, resend and attachment elements below,
            // which ties each of them back to this block.
            __w.Write("\n            <div id=\"notenr");
            
            #line 16 "/var/www/App/Helpdesk/ticketnotes.aspx"
__w.Write(dr["noteid"]);
            
            #line default
            
            #line hidden
            __w.Write("\" class=\'noteblock\' data-nid=\"");
            
            #line 16 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                             __w.Write(dr["noteid"]);
            
            #line default
            
            #line hidden
            __w.Write("\">\n                <table>\n                    <tbody>\n                        <tr>\n                            <td width=\"45\" valign=\"top\" style=\"position: relative;\">\n                                ");
            
            #line 21 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                  // Chooses the form of the avatar URL. A row whose username and
                                  // userdomain are both non-empty asks thumbnail.aspx by user and
                                  // domain. Any other row, including one with only one of the two
                                  // set, asks by name and uid. DBNull.ToString returns an empty
                                  // string, so a missing value takes the second form.
                                  if(dr["username"].ToString() != "" && dr["userdomain"].ToString() != ""){
  
            
            
            #line default
            
            #line hidden
            __w.Write("\n                                    <img class=\"avatar\" src=\"");
            
            #line 22 "/var/www/App/Helpdesk/ticketnotes.aspx"
// PathPrefix is written in front of every local link and image in the block. All these URLs are
// built from whatever prefix it returns, not from this page's own path.
__w.Write(LS.General.PathPrefix());
            
            #line default
            
            #line hidden
            __w.Write("thumbnail.aspx?user=");
            
            #line 22 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                     // Each part of the user-and-domain query string is
                                                                                                     // URL-encoded. A username such as a b&c is sent as
                                                                                                     // a+b%26c and cannot break into extra parameters.
                                                                                                     __w.Write(System.Web.HttpUtility.UrlEncode(dr["username"].ToString()));
            
            #line default
            
            #line hidden
            __w.Write("&domain=");
            
            #line 22 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                 __w.Write(System.Web.HttpUtility.UrlEncode(dr["userdomain"].ToString()));
            
            #line default
            
            #line hidden
            // The thumbnail is requested at size 32, matching the 32 by 32 width and height that
            // the img tag declares just after the src.
            __w.Write("&size=32&name=");
            
            #line 22 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                                                                                                               __w.Write(System.Web.HttpUtility.UrlEncode(dr["name"].ToString()));
            
            #line default
            
            #line hidden
            
            #line 22 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                                                                                                                                                          // GetUserImageVersion gets userid, userdomain and
                                                                                                                                                                                                                                                                                                                                          // username. Its result is written right after the
                                                                                                                                                                                                                                                                                                                                          // encoded name, with no separator or encoding added
                                                                                                                                                                                                                                                                                                                                          // here, so whatever it returns becomes the tail of
                                                                                                                                                                                                                                                                                                                                          // the src URL.
                                                                                                                                                                                                                                                                                                                                          __w.Write(LS.WS.HelpdeskActions.GetUserImageVersion(dr["userid"].ToString(), dr["userdomain"].ToString(), dr["username"].ToString()));
            
            #line default
            
            #line hidden
            __w.Write("\" alt=\"\" width=\"32\" height=\"32\" style=\"float: left;\"/>\n                                ");
            
            #line 23 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                   } else {
            
            #line default
            
            #line hidden
            __w.Write("\n                                    <img class=\"avatar\" src=\"");
            
            #line 24 "/var/www/App/Helpdesk/ticketnotes.aspx"
__w.Write(LS.General.PathPrefix());
            
            #line default
            
            #line hidden
            __w.Write("thumbnail.aspx?user=");
            
            #line 24 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                              // In this form the display name is sent as the user
                                                                                              // parameter. The row's userid goes in uid, and the
                                                                                              // same name is sent again as name.
                                                                                              __w.Write(System.Web.HttpUtility.UrlEncode(dr["name"].ToString()));
            
            #line default
            
            #line hidden
            __w.Write("&size=32&uid=");
            
            #line 24 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                              __w.Write(System.Web.HttpUtility.HtmlEncode(dr["userid"]));
            
            #line default
            
            #line hidden
            __w.Write("&name=");
            
            #line 24 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                               __w.Write(System.Web.HttpUtility.UrlEncode(dr["name"].ToString()));
            
            #line default
            
            #line hidden
            
            #line 24 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                                            // The image version is still looked up with all
                                                                                                                                                                                                                            // three identifiers, even though this form of the
                                                                                                                                                                                                                            // URL carries neither username nor domain.
                                                                                                                                                                                                                            __w.Write(LS.WS.HelpdeskActions.GetUserImageVersion(dr["userid"].ToString(), dr["userdomain"].ToString(), dr["username"].ToString()));
            
            #line default
            
            #line hidden
            __w.Write("\" alt=\"\" width=\"32\" height=\"32\" style=\"float: left;\"/>\n                                ");
            
            #line 25 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                   } 
            
            #line default
            
            #line hidden
            __w.Write("\n                                <div class=\"notearrow ");
            
            #line 26 "/var/www/App/Helpdesk/ticketnotes.aspx"
// A userid whose string form is exactly "-1" selects the system variant of both arrow classes, and
// further down the systemnote cell class. Every other author, including an empty userid, gets the
// internal variants.
__w.Write(dr["userid"].ToString() == "-1" ? " notearrowsystem" : " notearrowinternal");
            
            #line default
            
            #line hidden
            __w.Write("\"></div>\n                                <div class=\"notearrow2 ");
            
            #line 27 "/var/www/App/Helpdesk/ticketnotes.aspx"
__w.Write(dr["userid"].ToString() == "-1" ? " notearrow2system" : " notearrow2internal");
            
            #line default
            
            #line hidden
            __w.Write("\"></div>\n                                ");
            
            #line 28 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                  // The paperclip marker depends on the row's nested files table.
                                  // The value is cast straight to DataTable, so a row whose files
                                  // value is DBNull throws here rather than just showing no clip.
                                  if (((System.Data.DataTable)dr["files"]).Rows.Count > 0){
                                     
            
            #line default
            
            #line hidden
            __w.Write("<img class=\"paperclip\" alt=\"\" src=\"");
            
            #line 29 "/var/www/App/Helpdesk/ticketnotes.aspx"
__w.Write(LS.General.PathPrefix());
            
            #line default
            
            #line hidden
            __w.Write("images/paper_clip_attachment.png\" width=\"25\" height=\"25\"/>");
            
            #line 29 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                         }
            
            #line default
            
            #line hidden
            // The personal-ticket icon is written in every internal block. Only its visibility
            // depends on the ticket, as the next check shows.
            __w.Write("\n                                <img class=\"ticketispersonal\" alt=\"\" src=\"");
            
            #line 30 "/var/www/App/Helpdesk/ticketnotes.aspx"
__w.Write(LS.General.PathPrefix());
            
            #line default
            
            #line hidden
            __w.Write("images/imessage-32.png\" width=\"32\" height=\"32\" ");
            
            #line 30 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                    // The ispersonal flag comes from the first
                                                                                    // Ticketdata row, not from the note, so every block
                                                                                    // on the page shows or hides the icon alike. The
                                                                                    // unboxing cast needs a bool in that column; DBNull
                                                                                    // throws InvalidCastException.
                                                                                    if (!(bool) Ticketdata.Rows [0] ["ispersonal"]) {
            
            #line default
            
            #line hidden
            __w.Write("style=\"display: none;\"");
            
            #line 30 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                              }
            
            #line default
            
            #line hidden
            __w.Write(" title=\"");
            
            #line 30 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                  // The tooltip text is the result of LS.Tr.Do for the
                                                                                                                                                                                                  // English phrase. Every visible label and title in
                                                                                                                                                                                                  // the block is produced the same way.
                                                                                                                                                                                                  __w.Write(LS.Tr.Do ("Ticket is personal"));
            
            #line default
            
            #line hidden
            __w.Write("\"/>\n                            </td>\n                            <td valign=\"top\" class=\"note");
            
            #line 32 "/var/www/App/Helpdesk/ticketnotes.aspx"
// The note cell takes systemnote or internalnote from the same "-1" userid test that styled the
// arrows. The leading space keeps it apart from the fixed class note, giving for example
// class="note systemnote".
__w.Write(dr["userid"].ToString() == "-1" ? " systemnote" : " internalnote");
            
            #line default
            
            #line hidden
            __w.Write("\">\n                                <div class=\"noteheader\">\n                                    <span style=\"float: left; padding-left: 5px; word-break: break-all; word-wrap: normal; overflow: hidden; white-space: nowrap;\">\n                                        ");
            
            #line 35 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                   // The author name takes one of three forms. With
                                                   // ViewUsers and both username and userdomain set, it
                                                   // is a bold link to user.aspx. With ViewUsers but
                                                   // either part empty, it is a link to hduser.aspx
                                                   // keyed by userid. Without ViewUsers, it is a span
                                                   // that keeps the popup class and rel but has no
                                                   // target page.
                                                   if (LS.User.Current().IsInRole(LS.Enums.Permission.ViewUsers)){
                                                       if(dr["username"].ToString() != "" && dr["userdomain"].ToString() != ""){
                                                     
            
            #line default
            
            #line hidden
            __w.Write("\n                                                <a style=\"font-weight: bold;\" href=\"");
            
            #line 36 "/var/www/App/Helpdesk/ticketnotes.aspx"
__w.Write(LS.General.PathPrefix());
            
            #line default
            
            #line hidden
            __w.Write("user.aspx?username=");
            
            #line 36 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                             __w.Write(System.Web.HttpUtility.HtmlEncode(dr["username"].ToString()));
            
            #line default
            
            #line hidden
            __w.Write("&userdomain=");
            
            #line 36 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                           __w.Write(System.Web.HttpUtility.HtmlEncode(dr["userdomain"].ToString()));
            
            #line default
            
            #line hidden
            // The rel value joins a tag and the identifiers with ||. A row with domain dom1 and
            // user user1 gives u||dom1||user1. The hduser link and the plain span use hdu||
            // followed by the userid.
            __w.Write("\" class=\"popup\" rel=\"u||");
            
            #line 36 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                                                                                     __w.Write(System.Web.HttpUtility.HtmlEncode(dr["userdomain"].ToString()));
            
            #line default
            
            #line hidden
            __w.Write("||");
            
            #line 36 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                                                                                                                                                                         __w.Write(System.Web.HttpUtility.HtmlEncode(dr["username"].ToString()));
            
            #line default
            
            #line hidden
            __w.Write("\">");
            
            #line 36 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                                                                                                                                                                                                                                   // The display name in the link text passes through
                                                                                                                                                                                                                                                                                                                                                                                                                   // HtmlEncode, which takes the object overload here,
                                                                                                                                                                                                                                                                                                                                                                                                                   // so a DBNull name writes an empty string.
                                                                                                                                                                                                                                                                                                                                                                                                                   __w.Write(System.Web.HttpUtility.HtmlEncode(dr["name"]));
            
            #line default
            
            #line hidden
            __w.Write("</a>\n                                            ");
            
            #line 37 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                         } else {
                                                             
            
            #line default
            
            #line hidden
            __w.Write("\n                                                <a href=\"");
            
            #line 38 "/var/www/App/Helpdesk/ticketnotes.aspx"
__w.Write(LS.General.PathPrefix());
            
            #line default
            
            #line hidden
            __w.Write("hduser.aspx?uid=");
            
            #line 38 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                  __w.Write(System.Web.HttpUtility.HtmlEncode(dr["userid"]));
            
            #line default
            
            #line hidden
            // In the fallback form, the same userid appears twice: as the uid query value of the
            // link and after hdu|| in rel.
            __w.Write("\" class=\"popup clientname\" href=\"#\" rel=\"hdu||");
            
            #line 38 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                __w.Write(System.Web.HttpUtility.HtmlEncode(dr["userid"]));
            
            #line default
            
            #line hidden
            __w.Write("\"  style=\"font-weight: bold;\">");
            
            #line 38 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                                                            __w.Write(System.Web.HttpUtility.HtmlEncode(dr["name"]));
            
            #line default
            
            #line hidden
            __w.Write("</a>\n                                            ");
            
            #line 39 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                         }
                                                   } else {
            
            #line default
            
            #line hidden
            __w.Write("\n                                            <span class=\"popup\" href=\"#\" rel=\"hdu||");
            
            #line 40 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                     // Viewers without ViewUsers get a span rather than a
                                                                                     // link. It still carries the popup class and the
                                                                                     // hdu|| rel with the userid, plus a pointer cursor.
                                                                                     __w.Write(System.Web.HttpUtility.HtmlEncode(dr["userid"]));
            
            #line default
            
            #line hidden
            __w.Write("\" style=\"font-weight: bold; cursor: pointer; white-space: nowrap;\">");
            
            #line 40 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                 __w.Write(System.Web.HttpUtility.HtmlEncode(dr["name"]));
            
            #line default
            
            #line hidden
            __w.Write("</span>\n                                        ");
            
            #line 41 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                   }
            
            #line default
            
            #line hidden
            __w.Write("\n                                    </span>\n                                    ");
            
            #line 42 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                   // The set-time-worked hammer appears only for agents and only
                                   // while Subtype is below 3, that is 0, 1 or 2. The agent test
                                   // here calls LS.User.Current().IsAgent(), while the edit checks
                                   // below use the inherited IsAgent member.
                                   if(LS.User.Current().IsAgent() && Subtype < 3){
            
            #line default
            
            #line hidden
            __w.Write("\n                                        <a href=\"#\" class=\"settimeworked\" data-nid=\"");
            
            #line 43 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                        // data-nid ties the hammer link to this note's id,
                                                                                                                        // the same id carried by the notetimeworked div
                                                                                                                        // further down.
                                                                                                                        __w.Write(dr["noteid"]);
            
            #line default
            
            #line hidden
            __w.Write("\" style=\"");
            
            #line 43 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                  // The ticket's timeworked flag is read from the
                                                                                                                                                  // first Ticketdata row for each note. When it is
                                                                                                                                                  // false, the hammer link is still written but hidden
                                                                                                                                                  // by an inline display: none.
                                                                                                                                                  if (!(bool)Ticketdata.Rows[0]["timeworked"]){
                                                                                                                                                      
            
            #line default
            
            #line hidden
            __w.Write("display: none;");
            
            #line 43 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                 }
            
            #line default
            
            #line hidden
            __w.Write("\" title=\"");
            
            #line 43 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                                                        __w.Write(LS.Tr.Do("Set time worked on"));
            
            #line default
            
            #line hidden
            __w.Write("\"><img alt=\"\" src=\"");
            
            #line 43 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                                                                                                                      __w.Write(LS.General.PathPrefix());
            
            #line default
            
            #line hidden
            __w.Write("images/hammer.png\"/></a>\n                                    ");
            
            #line 43 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                                                                                                                                                                  }  
            
            #line default
            
            #line hidden
            
            #line 44 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                  // The edit-history icon is considered for agents, judged by the
                                  // inherited IsAgent, or for the author whose UserId matches the
                                  // note's userid as a string. A viewer who is neither never
                                  // reaches the edited test.
                                  if(IsAgent || dr["userid"].ToString() == LS.User.Current().UserId.ToString()){
                                  // bool.Parse accepts True or False in any letter case. An edited
                                  // value of DBNull becomes an empty string and throws
                                  // FormatException, which ends the render. The icon then also
                                  // needs Subtype below 3.
                                  if(bool.Parse(dr["edited"].ToString()) == true && Subtype < 3){
                                    
            
            #line default
            
            #line hidden
            // The history link carries the noteid in data-id, the same attribute name the edit
            // link below uses.
            __w.Write("<span  style=\"float: right; margin-right: 5px; margin-top: 5px;\"><a href=\"#\" class=\"editnotehistory\" data-id=\"");
            
            #line 45 "/var/www/App/Helpdesk/ticketnotes.aspx"
__w.Write(dr["noteid"]);
            
            #line default
            
            #line hidden
            __w.Write("\" title=\"");
            
            #line 45 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                           __w.Write(LS.Tr.Do("Note editing history"));
            
            #line default
            
            #line hidden
            __w.Write("\"><img alt=\"\" src=\"");
            
            #line 45 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                              __w.Write(LS.General.PathPrefix());
            
            #line default
            
            #line hidden
            __w.Write("images/user_edit_info.gif\" width=\"16\" height=\"16\"/></a></span>");
            
            #line 45 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                 }
                                  } 
            
            #line default
            
            #line hidden
            
            #line 47 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                  // Edit rights come from three alternatives. An agent with
                                  // EditAnyInternalNote qualifies when the note has no agentid. An
                                  // agent with EditAnyInternalNoteButSelf qualifies when it has
                                  // one. The third alternative, which alone requires Subtype below
                                  // 3, covers the agent whose AgentId matches agentid or the user
                                  // whose UserId matches userid. Example: with Subtype 3, an agent
                                  // holding EditAnyInternalNote still gets the icon on a note
                                  // whose agentid is empty, but the note's own author does not.
                                  if( (IsAgent && dr["agentid"].ToString() == "" && LS.User.Current().IsInRole(LS.Enums.Permission.EditAnyInternalNote)) || 
                                      (IsAgent && dr["agentid"].ToString() != "" && LS.User.Current().IsInRole(LS.Enums.Permission.EditAnyInternalNoteButSelf)) || 
                                      (((IsAgent && dr["agentid"].ToString() == LS.User.Current().AgentId.ToString()) || dr["userid"].ToString() == LS.User.Current().UserId.ToString()) && Subtype < 3)){
                                    
            
            #line default
            
            #line hidden
            // The edit link is floated right next to the history icon and carries the noteid in
            // data-id. Its title is the translated Edit note label.
            __w.Write("\n                                        <span style=\"float: right; margin-right: 5px;  margin-top: 5px; margin-left: 5px;\"><a href=\"#\" class=\"editnote\" title=\"");
            
            #line 51 "/var/www/App/Helpdesk/ticketnotes.aspx"
__w.Write(LS.Tr.Do("Edit note"));
            
            #line default
            
            #line hidden
            __w.Write("\" data-id=\"");
            
            #line 51 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                      __w.Write(dr["noteid"]);
            
            #line default
            
            #line hidden
            __w.Write("\"><img alt=\"\" src=\"");
            
            #line 51 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                               __w.Write(LS.General.PathPrefix());
            
            #line default
            
            #line hidden
            __w.Write("images/user_edit.gif\" width=\"16\" height=\"16\"/></a></span>\n                                    ");
            
            #line 52 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                  }
            
            #line default
            
            #line hidden
            __w.Write("\n                                    <span  style=\"float: right; margin-right: 5px; margin-left: 5px;\">");
            
            #line 53 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                // The note date is formatted with the user's
                                                                // DateFormat followed by " HH:mm", so the time is
                                                                // always 24-hour with minutes. Any exception is
                                                                // caught and leaves the span empty, for example an
                                                                // InvalidCastException when date is DBNull, and the
                                                                // rest of the block still renders.
                                                                try {
                                                                    __w.Write(System.Web.HttpUtility.HtmlEncode(((DateTime)dr["date"]).ToString(LS.User.Current().DateFormat + " HH:mm")));
                                                                } catch {
                                                                }
            
            #line default
            
            #line hidden
            __w.Write("</span>\n                                </div>\n                                ");
            
            #line 55 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                  // The resend button appears for agents only when the note's
                                  // status, compared as a string, is exactly "2". Any other value,
                                  // including DBNull, shows nothing.
                                  if(LS.User.Current().IsAgent() && dr["status"].ToString() == "2") {
                                    
            
            #line default
            
            #line hidden
            __w.Write("\n                                    <a style=\"float: right; margin-right: 15px;\" href=\"#\" class=\"tryresendingnote btn\" data-nid=\"");
            
            #line 57 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                           // The resend button carries the noteid in data-nid
                                                                                                                                                           // and is floated right, below the note header.
                                                                                                                                                           __w.Write(dr["noteid"]);
            
            #line default
            
            #line hidden
            __w.Write("\">");
            
            #line 57 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                __w.Write(LS.Tr.Do("Try resending note"));
            
            #line default
            
            #line hidden
            __w.Write("</a>   \n                                ");
            
            #line 58 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                  }
            
            #line default
            
            #line hidden
            
            #line 59 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                  // The time-worked box is written for every agent, whatever the
                                  // Subtype. Whether it is visible and what it contains are
                                  // decided separately by the next two checks.
                                  if(LS.User.Current().IsAgent()) {
                                  
            
            #line default
            
            #line hidden
            __w.Write("\n                                    <div class=\"notetimeworked\" data-nid=\"");
            
            #line 61 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                    // The div carries data-nid with the noteid, matching
                                                                    // the hammer link above.
                                                                    __w.Write(dr["noteid"]);
            
            #line default
            
            #line hidden
            __w.Write("\" style=\"float: right; margin-right: 10px; margin-top: 10px; ");
            
            #line 61 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                               // The box is hidden when the ticket-level timeworked
                                                                                                                                                                                                               // flag is false or when this note has no timeworked
                                                                                                                                                                                                               // value. It is visible only when both are present.
                                                                                                                                                                                                               if (!(bool)Ticketdata.Rows[0]["timeworked"] || dr["timeworked"].ToString() == ""){
                                                                                                                                                                                                                   
            
            #line default
            
            #line hidden
            __w.Write("display: none;");
            
            #line 61 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                                                                       }
            
            #line default
            
            #line hidden
            __w.Write("\">\n                                        ");
            
            #line 62 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                        // An empty timeworked leaves the div with no text at all.
                                        // The parsing and the Worked on line below run only for a
                                        // non-empty value.
                                        if (dr["timeworked"].ToString() != ""){
                                            // timeworked is parsed as a whole number of minutes,
                                            // as the later divisions by 60 and by 24*60 and the
                                            // minutes label show. A non-integer string throws
                                            // FormatException, and nothing here catches it. The
                                            // result is held in a double, so the divisions below
                                            // are real divisions before Math.Floor.
                                            double timeWorked = int.Parse(dr["timeworked"].ToString());
                                            // Splits the total into days, hours and leftover
                                            // minutes. For 1590: days = floor(1590 / 1440) = 1,
                                            // hours = floor(1590 / 60) - 24 = 26 - 24 = 2, minutes
                                            // = 1590 - 120 - 1440 = 30. It renders as 1 days 2
                                            // hours 30 minutes.
                                            int days= (int)Math.Floor(timeWorked / 24 / 60);
                                            int hours = (int)(Math.Floor(timeWorked / 60) - days * 24);
                                            // timeWorked is reused for the leftover minutes, so
                                            // from here on it no longer holds the total. The int
                                            // cast keeps it a whole number, so it prints without a
                                            // fraction.
                                            timeWorked = (int)(timeWorked - hours * 60 - days * 24 * 60);
                                            
            
            #line default
            
            #line hidden
            __w.Write("\n                                            <b>&nbsp;");
            
            #line 67 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                  __w.Write(LS.Tr.Do("Worked on"));
            
            #line default
            
            #line hidden
            __w.Write(":&nbsp;</b>\n                                            <span>\n                                                ");
            
            #line 69 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                               // Each unit is printed only when it is non-zero. 90
                                               // shows as 1 hours 30 minutes, and 1440 as 1 days. A
                                               // value of 0 passes the non-empty test but prints no
                                               // units, leaving only the Worked on label, the name
                                               // and the date.
                                               if (days != 0){
                                                    
            
            #line default
            
            #line hidden
            
            #line 70 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                               // Days are written as a plain integer, followed by a
                                               // non-breaking space and the translated days label.
                                               // The label is the same whether the count is one or
                                               // more.
                                               __w.Write(days);
            
            #line default
            
            #line hidden
            __w.Write("&nbsp;");
            
            #line 70 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                      __w.Write(LS.Tr.Do("days"));
            
            #line default
            
            #line hidden
            __w.Write("&nbsp;");
            
            #line 70 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                 }
            
            #line default
            
            #line hidden
            
            #line 71 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                           if (hours != 0){
                                                    
            
            #line default
            
            #line hidden
            
            #line 72 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                               // Hours come out as what is left after whole days
                                               // are removed, so they always fall between 0 and 23
                                               // for non-negative totals.
                                               __w.Write(hours);
            
            #line default
            
            #line hidden
            __w.Write("&nbsp;");
            
            #line 72 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                       __w.Write(LS.Tr.Do("hours"));
            
            #line default
            
            #line hidden
            __w.Write("&nbsp;");
            
            #line 72 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                  }
            
            #line default
            
            #line hidden
            
            #line 73 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                           if (timeWorked != 0){
                                                    
            
            #line default
            
            #line hidden
            
            #line 74 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                               // The leftover minutes are written from the double,
                                               // which holds a whole value after the cast above, so
                                               // 30 prints as 30.
                                               __w.Write(timeWorked);
            
            #line default
            
            #line hidden
            __w.Write("&nbsp;");
            
            #line 74 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                          __w.Write(LS.Tr.Do("minutes"));
            
            #line default
            
            #line hidden
            __w.Write("&nbsp;");
            
            #line 74 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                     }
            
            #line default
            
            #line hidden
            __w.Write("\n                                            </span>\n                                            <span style=\"color: #888;\">(");
            
            #line 76 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                             // The name of whoever recorded the time is
                                                             // HTML-encoded. It is followed by a non-breaking
                                                             // dash and the date of the entry.
                                                             __w.Write(System.Web.HttpUtility.HtmlEncode(dr["timeworkedname"]));
            
            #line default
            
            #line hidden
            __w.Write("&nbsp;-&nbsp;");
            
            #line 76 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                   // timeworkeddate uses the user's full DateTimeFormat
                                                                                                   // and, unlike the note date, is not inside a try. A
                                                                                                   // row with timeworked set therefore needs a DateTime
                                                                                                   // in timeworkeddate, or the render throws.
                                                                                                   __w.Write(((DateTime)dr["timeworkeddate"]).ToString(LS.User.Current().DateTimeFormat));
            
            #line default
            
            #line hidden
            __w.Write(")</span>\n                                        ");
            
            #line 77 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                         }
            
            #line default
            
            #line hidden
            __w.Write("\n                                    </div>\n                                ");
            
            #line 79 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                  }
            
            #line default
            
            #line hidden
            __w.Write("\n                                <div class=\"notetext\" data-noteid=\"");
            
            #line 80 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                              // The notetext div carries the noteid in
                                                              // data-noteid, a different attribute name from the
                                                              // data-nid used on the block and the time-worked
                                                              // box.
                                                              __w.Write(dr["noteid"]);
            
            #line default
            
            #line hidden
            __w.Write("\">");
            
            #line 80 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                            // The body is three row values written back to back:
                                                                            // calendar, then note, then appendage. A DBNull in
                                                                            // any of them writes an empty string and adds
                                                                            // nothing.
                                                                            __w.Write(dr["calendar"]);
            
            #line default
            
            #line hidden
            
            #line 80 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                 __w.Write(dr["note"].ToString());
            
            #line default
            
            #line hidden
            
            #line 80 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                             __w.Write(dr["appendage"].ToString());
            
            #line default
            
            #line hidden
            __w.Write("</div>\n                                ");
            
            #line 81 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                  // A divider separates the body from the attachments only when
                                  // the note has files. The notefiles container below is written
                                  // either way and stays empty for a note without attachments.
                                  if (((System.Data.DataTable)dr["files"]).Rows.Count > 0) {
            
            #line default
            
            #line hidden
            __w.Write("<hr class=\"notedatasplitter\"/>");
            
            #line 81 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                }
            
            #line default
            
            #line hidden
            __w.Write("\n                                <div class=\"notefiles\">\n                                    ");
            
            #line 83 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                      // Each row of the nested files table becomes one attach div,
                                      // in the table's own order. An empty table writes no attach
                                      // divs.
                                      foreach(System.Data.DataRow f in ((System.Data.DataTable)dr["files"]).Rows){
            
            #line default
            
            #line hidden
            __w.Write("\n                                        <div class=\"attach\">\n                                            <a data-fid=\"");
            
            #line 85 "/var/www/App/Helpdesk/ticketnotes.aspx"
// data-fid carries the file's fileid, while the download URL below is built from its uid and the
// parent noteid instead.
__w.Write(f["fileid"]);
            
            #line default
            
            #line hidden
            __w.Write("\" href=\"");
            
            #line 85 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                            __w.Write(LS.General.PathPrefix());
            
            #line default
            
            #line hidden
            __w.Write("helpdesk/HelpdeskActions.aspx?action=getattachement&fileuid=");
            
            #line 85 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                // The download link points to HelpdeskActions.aspx
                                                                                                                                                                                                // with action=getattachement, the file's uid as
                                                                                                                                                                                                // fileuid, and the parent note's id as nid.
                                                                                                                                                                                                __w.Write(System.Web.HttpUtility.HtmlEncode(f["uid"]));
            
            #line default
            
            #line hidden
            __w.Write("&nid=");
            
            #line 85 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                                                                                   __w.Write(dr["noteid"]);
            
            #line default
            
            #line hidden
            __w.Write("\" ");
            
            #line 85 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                                                                                                                    // GetIcon returns the icon name for the filename.
                                                                                                                                                                                                                                                                                                    // When it returns picture.png, the link also gets
                                                                                                                                                                                                                                                                                                    // rel="lightbox", so image attachments are marked
                                                                                                                                                                                                                                                                                                    // only by the icon chosen for their filename.
                                                                                                                                                                                                                                                                                                    if(LS.General.GetIcon(f["filename"].ToString())  == "picture.png"){
            
            #line default
            
            #line hidden
            __w.Write("rel=\"lightbox\"");
            
            #line 85 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                                                                                                                                                                }
            
            #line default
            
            #line hidden
            __w.Write(">\n                                            <img align=\"absbottom\" src=\"");
            
            #line 86 "/var/www/App/Helpdesk/ticketnotes.aspx"
__w.Write(LS.General.PathPrefix());
            
            #line default
            
            #line hidden
            __w.Write("images/");
            
            #line 86 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                              // The same GetIcon result picks the 16 by 16 icon
                                                                              // under images/. GetIcon is called a second time for
                                                                              // each file rather than reusing the earlier result.
                                                                              __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetIcon(f["filename"].ToString())));
            
            #line default
            
            #line hidden
            __w.Write("\" alt=\"\" width=\"16\" height=\"16\" />\n                                            ");
            
            #line 87 "/var/www/App/Helpdesk/ticketnotes.aspx"
// The link text is the filename passed through LS.Strings.Shorten with 50 and 4 and then
// HTML-encoded. The full filename does not appear elsewhere in the markup.
__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.Shorten(f["filename"].ToString(), 50, 4)));
            
            #line default
            
            #line hidden
            __w.Write("</a>\n                                            ");
            
            #line 88 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                       // The delete control for each attachment appears only with
                                       // HelpdeskDeleteNotes, and this is checked again for every
                                       // file row. It carries both the attachmentid and the
                                       // fileid.
                                       if (LS.User.Current().IsInRole(LS.Enums.Permission.HelpdeskDeleteNotes)){
                                           
            
            #line default
            
            #line hidden
            __w.Write("\n                                                <a class=\"delAttachment\" href=\"#\" data-id=\"");
            
            #line 90 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                          __w.Write(System.Web.HttpUtility.HtmlEncode(f["attachmentid"]));
            
            #line default
            
            #line hidden
            __w.Write("\"  data-fileid=\"");
            
            #line 90 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                      __w.Write(System.Web.HttpUtility.HtmlEncode(f["fileid"]));
            
            #line default
            
            #line hidden
            __w.Write("\">\n                                                    <img align=\"absbottom\" src=\"");
            
            #line 91 "/var/www/App/Helpdesk/ticketnotes.aspx"
__w.Write(LS.General.PathPrefix());
            
            #line default
            
            #line hidden
            __w.Write("images/delete16.png\" alt=\"\" width=\"14\" height=\"14\" />\n                                                </a>\n                                            ");
            
            #line 93 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                       }
            
            #line default
            
            #line hidden
            __w.Write("\n                                        </div>\n                                    ");
            
            #line 95 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                  }
            
            #line default
            
            #line hidden
            // Closes the notefiles div, the note cell, the table and the noteblock div opened at
            // the top of this internal branch.
            __w.Write("\n                                </div>\n                            </td>\n                        </tr>\n                    </tbody>\n                </table>\n            </div>\n        ");
            
            #line 101 "/var/www/App/Helpdesk/ticketnotes.aspx"
 
                }else if ( ((int)dr["notetype"]) == 1){
            
            #line default
            
            #line hidden
            // Public notes (notetype 1) are never filtered. Unlike internal notes there is no
            // ShowInternal or ownership check, so every type-1 row in Notes is drawn.
            __w.Write("\n            \n        <div id=\"notenr");
            
            #line 103 "/var/www/App/Helpdesk/ticketnotes.aspx"
__w.Write(dr["noteid"]);
            
            #line default
            
            #line hidden
            __w.Write("\" class=\'noteblock\' data-nid=\"");
            
            #line 103 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                             __w.Write(dr["noteid"]);
            
            #line default
            
            #line hidden
            __w.Write("\">\n            <table>\n                <tbody>\n                    <tr>\n                        <td width=\"45\" valign=\"top\" style=\"position: relative;\">\n                            ");
            
            #line 109 "/var/www/App/Helpdesk/ticketnotes.aspx"
                              // The avatar uses the same two URL forms as internal notes: by
                              // username and domain when both are non-empty, otherwise by name and
                              // uid.
                              if(dr["username"].ToString() != "" && dr["userdomain"].ToString() != ""){
  
            
            
            #line default
            
            #line hidden
            __w.Write("\n                                <img class=\"avatar\" src=\"");
            
            #line 110 "/var/www/App/Helpdesk/ticketnotes.aspx"
__w.Write(LS.General.PathPrefix());
            
            #line default
            
            #line hidden
            __w.Write("thumbnail.aspx?user=");
            
            #line 110 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                 __w.Write(System.Web.HttpUtility.UrlEncode(dr["username"].ToString()));
            
            #line default
            
            #line hidden
            __w.Write("&domain=");
            
            #line 110 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                         __w.Write(System.Web.HttpUtility.UrlEncode(dr["userdomain"].ToString()));
            
            #line default
            
            #line hidden
            __w.Write("&size=32&name=");
            
            #line 110 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                                                                                                       __w.Write(System.Web.HttpUtility.UrlEncode(dr["name"].ToString()));
            
            #line default
            
            #line hidden
            
            #line 110 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                                                                                                                                                  // As in the internal branch, the image version
                                                                                                                                                                                                                                                                                                                                  // string is written directly after the encoded name
                                                                                                                                                                                                                                                                                                                                  // and ends the src URL.
                                                                                                                                                                                                                                                                                                                                  __w.Write(LS.WS.HelpdeskActions.GetUserImageVersion(dr["userid"].ToString(), dr["userdomain"].ToString(), dr["username"].ToString()));
            
            #line default
            
            #line hidden
            __w.Write("\" alt=\"\" width=\"32\" height=\"32\" style=\"float: left;\"/>\n                            ");
            
            #line 111 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                   } else {
            
            #line default
            
            #line hidden
            __w.Write("\n                                <img class=\"avatar\" src=\"");
            
            #line 112 "/var/www/App/Helpdesk/ticketnotes.aspx"
__w.Write(LS.General.PathPrefix());
            
            #line default
            
            #line hidden
            __w.Write("thumbnail.aspx?user=");
            
            #line 112 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                              __w.Write(System.Web.HttpUtility.UrlEncode(dr["name"].ToString()));
            
            #line default
            
            #line hidden
            __w.Write("&size=32&uid=");
            
            #line 112 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                              __w.Write(System.Web.HttpUtility.HtmlEncode(dr["userid"]));
            
            #line default
            
            #line hidden
            __w.Write("&name=");
            
            #line 112 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                               __w.Write(System.Web.HttpUtility.UrlEncode(dr["name"].ToString()));
            
            #line default
            
            #line hidden
            
            #line 112 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                                            __w.Write(LS.WS.HelpdeskActions.GetUserImageVersion(dr["userid"].ToString(), dr["userdomain"].ToString(), dr["username"].ToString()));
            
            #line default
            
            #line hidden
            __w.Write("\" alt=\"\" width=\"32\" height=\"32\" style=\"float: left;\"/>\n                            ");
            
            #line 113 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                   } 
            
            #line default
            
            #line hidden
            __w.Write("\n                            <div class=\"notearrow");
            
            #line 114 "/var/www/App/Helpdesk/ticketnotes.aspx"
// The arrow styling here depends on dtype, not userid. A dtype whose string form is "-2" adds the
// outside variants; any other value adds no modifier class. There is no leading space here because
// the class string already ends without one.
__w.Write(dr["dtype"].ToString() == "-2" ? " notearrowoutside" : "");
            
            #line default
            
            #line hidden
            __w.Write("\"></div>\n                            <div class=\"notearrow2");
            
            #line 115 "/var/www/App/Helpdesk/ticketnotes.aspx"
__w.Write(dr["dtype"].ToString() == "-2" ? " notearrow2outside" : "");
            
            #line default
            
            #line hidden
            __w.Write("\"></div>\n                            ");
            
            #line 116 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                  // The paperclip again depends on the nested files table being a
                                  // DataTable. DBNull in files throws here too.
                                  if (((System.Data.DataTable)dr["files"]).Rows.Count > 0){
                                     
            
            #line default
            
            #line hidden
            __w.Write("<img class=\"paperclip\" alt=\"\" src=\"");
            
            #line 117 "/var/www/App/Helpdesk/ticketnotes.aspx"
__w.Write(LS.General.PathPrefix());
            
            #line default
            
            #line hidden
            __w.Write("images/paper_clip_attachment.png\" width=\"25\" height=\"25\"/>");
            
            #line 117 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                         }
            
            #line default
            
            #line hidden
            __w.Write("\n                            <img class=\"ticketispersonal\" alt=\"\" src=\"");
            
            #line 118 "/var/www/App/Helpdesk/ticketnotes.aspx"
__w.Write(LS.General.PathPrefix());
            
            #line default
            
            #line hidden
            __w.Write("images/imessage-32.png\" width=\"32\" height=\"32\" ");
            
            #line 118 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                    // The personal icon follows the same first-row
                                                                                    // ispersonal flag as in internal notes, so both
                                                                                    // kinds of block agree on its visibility.
                                                                                    if (!(bool) Ticketdata.Rows [0] ["ispersonal"]) {
            
            #line default
            
            #line hidden
            __w.Write("style=\"display: none;\"");
            
            #line 118 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                              }
            
            #line default
            
            #line hidden
            __w.Write(" title=\"");
            
            #line 118 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                  __w.Write(LS.Tr.Do ("Ticket is personal"));
            
            #line default
            
            #line hidden
            __w.Write("\"/>\n                        </td>\n                        <td valign=\"top\" class=\"");
            
            #line 120 "/var/www/App/Helpdesk/ticketnotes.aspx"
// The cell class follows the same dtype test: outsidenote for "-2", publicnote otherwise. No
// system styling exists for public notes, even when userid is "-1".
__w.Write(dr["dtype"].ToString() == "-2" ? "outsidenote" : "publicnote");
            
            #line default
            
            #line hidden
            __w.Write("\">\n                            <div class=\"noteheader\">\n                                ");
            
            #line 122 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                               // The author name uses the same three forms as in
                                               // internal notes, chosen by ViewUsers and by whether
                                               // both username and userdomain are set.
                                               if (LS.User.Current().IsInRole(LS.Enums.Permission.ViewUsers)){
                                                   if(dr["username"].ToString() != "" && dr["userdomain"].ToString() != ""){
                                                 
            
            #line default
            
            #line hidden
            __w.Write("\n                                                <a style=\"font-weight: bold\" href=\"");
            
            #line 124 "/var/www/App/Helpdesk/ticketnotes.aspx"
__w.Write(LS.General.PathPrefix());
            
            #line default
            
            #line hidden
            __w.Write("user.aspx?username=");
            
            #line 124 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                             __w.Write(System.Web.HttpUtility.HtmlEncode(dr["username"].ToString()));
            
            #line default
            
            #line hidden
            __w.Write("&userdomain=");
            
            #line 124 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                           __w.Write(System.Web.HttpUtility.HtmlEncode(dr["userdomain"].ToString()));
            
            #line default
            
            #line hidden
            __w.Write("\" class=\"popup\" rel=\"u||");
            
            #line 124 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                                                                                     // The rel value packs u, the domain and the username
                                                                                                                                                                                                                                                                     // with ||, in the same order as in the internal
                                                                                                                                                                                                                                                                     // branch.
                                                                                                                                                                                                                                                                     __w.Write(System.Web.HttpUtility.HtmlEncode(dr["userdomain"].ToString()));
            
            #line default
            
            #line hidden
            __w.Write("||");
            
            #line 124 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                                                                                                                                                                         __w.Write(System.Web.HttpUtility.HtmlEncode(dr["username"].ToString()));
            
            #line default
            
            #line hidden
            __w.Write("\">");
            
            #line 124 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                                                                                                                                                                                                                                   __w.Write(System.Web.HttpUtility.HtmlEncode(dr["name"]));
            
            #line default
            
            #line hidden
            __w.Write("</a>\n                                            ");
            
            #line 125 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                         } else {
                                                             
            
            #line default
            
            #line hidden
            __w.Write("\n                                                <a href=\"");
            
            #line 126 "/var/www/App/Helpdesk/ticketnotes.aspx"
__w.Write(LS.General.PathPrefix());
            
            #line default
            
            #line hidden
            __w.Write("hduser.aspx?uid=");
            
            #line 126 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                  __w.Write(System.Web.HttpUtility.HtmlEncode(dr["userid"]));
            
            #line default
            
            #line hidden
            __w.Write("\" class=\"popup clientname\" href=\"#\" rel=\"hdu||");
            
            #line 126 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                __w.Write(System.Web.HttpUtility.HtmlEncode(dr["userid"]));
            
            #line default
            
            #line hidden
            __w.Write("\" style=\"font-weight: bold;\">");
            
            #line 126 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                                                  __w.Write(System.Web.HttpUtility.HtmlEncode(dr["name"]));
            
            #line default
            
            #line hidden
            __w.Write("</a>\n                                            ");
            
            #line 127 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                         }
                                               } else {
            
            #line default
            
            #line hidden
            __w.Write("\n                                            <span class=\"popup\" href=\"#\" rel=\"hdu||");
            
            #line 127 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                     // Without ViewUsers the name is again a span with
                                                                                     // the popup class and an hdu|| rel holding the
                                                                                     // userid.
                                                                                     __w.Write(System.Web.HttpUtility.HtmlEncode(dr["userid"]));
            
            #line default
            
            #line hidden
            __w.Write("\" style=\"font-weight: bold; cursor: pointer; white-space: nowrap;\">");
            
            #line 127 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                 __w.Write(System.Web.HttpUtility.HtmlEncode(dr["name"]));
            
            #line default
            
            #line hidden
            __w.Write("</span>\n                                        ");
            
            #line 127 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                               }
            
            #line default
            
            #line hidden
            
            #line 128 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                         // The hammer condition matches the internal branch:
                                                         // an agent, by LS.User.Current().IsAgent(), with
                                                         // Subtype below 3.
                                                         if(LS.User.Current().IsAgent() && Subtype < 3){
            
            #line default
            
            #line hidden
            __w.Write("\n                                    <a href=\"#\" class=\"settimeworked\" data-nid=\"");
            
            #line 129 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                        __w.Write(dr["noteid"]);
            
            #line default
            
            #line hidden
            __w.Write("\" style=\"");
            
            #line 129 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                  // Hidden, not omitted, when the first Ticketdata
                                                                                                                                                  // row's timeworked flag is false.
                                                                                                                                                  if (!(bool)Ticketdata.Rows[0]["timeworked"]){
                                                                                                                                                      
            
            #line default
            
            #line hidden
            __w.Write("display: none;");
            
            #line 129 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                 }
            
            #line default
            
            #line hidden
            __w.Write("\" title=\"");
            
            #line 129 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                                                        __w.Write(LS.Tr.Do("Set time worked on"));
            
            #line default
            
            #line hidden
            __w.Write("\"><img alt=\"\" src=\"");
            
            #line 129 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                                                                                                                      __w.Write(LS.General.PathPrefix());
            
            #line default
            
            #line hidden
            __w.Write("images/hammer.png\"/></a>\n                                ");
            
            #line 129 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                                                                                                                                                                  }  
            
            #line default
            
            #line hidden
            
            #line 130 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                  // The edit-history icon is considered for agents, by the
                                  // inherited IsAgent, or for the note's own author by string
                                  // comparison of userid and UserId.
                                  if(IsAgent || dr["userid"].ToString() == LS.User.Current().UserId.ToString()){
                                      
            
            #line default
            
            #line hidden
            
            #line 131 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                       // Here the history icon needs Subtype below 2, one step
                                       // stricter than the internal branch's limit of 3. With
                                       // Subtype 2 it appears on edited internal notes but not on
                                       // edited public ones. An empty edited value still throws in
                                       // bool.Parse.
                                       if(bool.Parse(dr["edited"].ToString()) == true && Subtype < 2){
            
            #line default
            
            #line hidden
            __w.Write("<span  style=\"float: right; margin-right: 5px; margin-top: 5px; margin-left: 5px;\"><a href=\"#\" class=\"editnotehistory\" data-id=\"");
            
            #line 131 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                 __w.Write(dr["noteid"]);
            
            #line default
            
            #line hidden
            __w.Write("\" title=\"");
            
            #line 131 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                                    __w.Write(LS.Tr.Do("Note editing history"));
            
            #line default
            
            #line hidden
            __w.Write("\"><img alt=\"\" src=\"");
            
            #line 131 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                      __w.Write(LS.General.PathPrefix());
            
            #line default
            
            #line hidden
            __w.Write("images/user_edit_info.gif\" width=\"16\" height=\"16\"/></a></span>");
            
            #line 131 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                                          }
                                  } 
            
            #line default
            
            #line hidden
            
            #line 133 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                  // The permission test repeats the three alternatives of the
                                  // internal branch but with no Subtype check inside it. The
                                  // Subtype test in the next step applies to all three. Example:
                                  // with Subtype 2, an agent holding EditAnyInternalNote gets no
                                  // edit icon on a public note, although the same agent would on
                                  // an internal note.
                                  if( (IsAgent && dr["agentid"].ToString() == "" && LS.User.Current().IsInRole(LS.Enums.Permission.EditAnyInternalNote)) || 
                                      (IsAgent && dr["agentid"].ToString() != "" && LS.User.Current().IsInRole(LS.Enums.Permission.EditAnyInternalNoteButSelf)) || 
                                      (((IsAgent && dr["agentid"].ToString() == LS.User.Current().AgentId.ToString()) || dr["userid"].ToString() == LS.User.Current().UserId.ToString()))){
                                      
            
            #line default
            
            #line hidden
            
            #line 136 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                       // Only Subtype 0 or 1 lets the edit icon through, whichever
                                       // alternative granted the right.
                                       if(Subtype < 2){
            
            #line default
            
            #line hidden
            __w.Write("\n                                    <span  style=\"float: right; margin-right: 5px; margin-top: 5px; margin-left: 5px;\"><a href=\"#\" class=\"editnote\" title=\"");
            
            #line 137 "/var/www/App/Helpdesk/ticketnotes.aspx"
__w.Write(LS.Tr.Do("Edit note"));
            
            #line default
            
            #line hidden
            __w.Write("\" data-id=\"");
            
            #line 137 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                      __w.Write(dr["noteid"]);
            
            #line default
            
            #line hidden
            __w.Write("\"><img alt=\"\" src=\"");
            
            #line 137 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                               __w.Write(LS.General.PathPrefix());
            
            #line default
            
            #line hidden
            __w.Write("images/user_edit.gif\" width=\"16\" height=\"16\"/></a></span>\n                                ");
            
            #line 138 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                       }
            
            #line default
            
            #line hidden
            
            #line 139 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                  }
            
            #line default
            
            #line hidden
            __w.Write("\n                                <span style=\"float: right; margin-right: 5px;\">");
            
            #line 140 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                  try {
                                                      // The date uses DateFormat plus " HH:mm" inside a
                                                      // try, as for internal notes. A failed cast or
                                                      // format leaves the span empty instead of stopping
                                                      // the render.
                                                      __w.Write(System.Web.HttpUtility.HtmlEncode(((DateTime)dr["date"]).ToString(LS.User.Current().DateFormat + " HH:mm")));
                                                  } catch {
                                                  }
            
            #line default
            
            #line hidden
            __w.Write("</span>\n                            </div>\n                            ");
            
            #line 142 "/var/www/App/Helpdesk/ticketnotes.aspx"
                              // The resend button follows the same rule: an agent and a status
                              // whose string form is exactly "2".
                              if(LS.User.Current().IsAgent() && dr["status"].ToString() == "2") {
                                    
            
            #line default
            
            #line hidden
            __w.Write("\n                                <a style=\"float: right; margin-right: 15px;\" href=\"#\" class=\"tryresendingnote btn\" data-nid=\"");
            
            #line 144 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                           __w.Write(dr["noteid"]);
            
            #line default
            
            #line hidden
            __w.Write("\">");
            
            #line 144 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                __w.Write(LS.Tr.Do("Try resending note"));
            
            #line default
            
            #line hidden
            __w.Write("</a>   \n                            ");
            
            #line 145 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                  }
            
            #line default
            
            #line hidden
            
            #line 146 "/var/www/App/Helpdesk/ticketnotes.aspx"
                              // The time-worked box is written for every agent, with the same
                              // visibility rule: ticket flag true and a non-empty note value.
                              if(LS.User.Current().IsAgent()) {
                                  
            
            #line default
            
            #line hidden
            __w.Write("\n                                <div class=\"notetimeworked\" data-nid=\"");
            
            #line 148 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                __w.Write(dr["noteid"]);
            
            #line default
            
            #line hidden
            __w.Write("\" style=\"float: right; margin-right: 10px; margin-top: 10px; ");
            
            #line 148 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                           // Hidden when the first Ticketdata row's timeworked
                                                                                                                                                                                                           // flag is false or this note's timeworked value is
                                                                                                                                                                                                           // empty.
                                                                                                                                                                                                           if (!(bool)Ticketdata.Rows[0]["timeworked"] || dr["timeworked"].ToString() == ""){
                                                                                                                                                                                                               
            
            #line default
            
            #line hidden
            __w.Write("display: none;");
            
            #line 148 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                                                                   }
            
            #line default
            
            #line hidden
            __w.Write("\">\n                                    ");
            
            #line 149 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                         if (dr["timeworked"].ToString() != ""){
                                            // The same minute count is parsed here. A non-integer
                                            // value throws FormatException, and nothing catches
                                            // it.
                                            double timeWorked = int.Parse(dr["timeworked"].ToString());
                                            // The same split as in the internal branch. For
                                            // example, 61 gives days 0, hours floor(61 / 60) - 0 =
                                            // 1, and minutes 61 - 60 = 1, rendered as 1 hours 1
                                            // minutes.
                                            int days= (int)Math.Floor(timeWorked / 24 / 60);
                                            int hours = (int)(Math.Floor(timeWorked / 60) - days * 24);
                                            // timeWorked now holds only the leftover minutes, cast
                                            // to a whole number.
                                            timeWorked = (int)(timeWorked - hours * 60 - days * 24 * 60);
                                            
            
            #line default
            
            #line hidden
            __w.Write("\n                                        <b>&nbsp;");
            
            #line 154 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                              __w.Write(LS.Tr.Do("Worked on"));
            
            #line default
            
            #line hidden
            __w.Write(":&nbsp;</b>\n                                        <span>\n                                            ");
            
            #line 156 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                           // Only non-zero units are printed, so a total under 60
                                           // shows minutes alone, and exactly 120 shows 2 hours
                                           // alone.
                                           if (days != 0){
                                                        
            
            #line default
            
            #line hidden
            
            #line 157 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                   __w.Write(days);
            
            #line default
            
            #line hidden
            __w.Write("&nbsp;");
            
            #line 157 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                          __w.Write(LS.Tr.Do("days"));
            
            #line default
            
            #line hidden
            __w.Write("&nbsp;");
            
            #line 157 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                     }
            
            #line default
            
            #line hidden
            
            #line 158 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                               if (hours != 0){
                                                        
            
            #line default
            
            #line hidden
            
            #line 159 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                   __w.Write(hours);
            
            #line default
            
            #line hidden
            __w.Write("&nbsp;");
            
            #line 159 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                           __w.Write(LS.Tr.Do("hours"));
            
            #line default
            
            #line hidden
            __w.Write("&nbsp;");
            
            #line 159 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                      }
            
            #line default
            
            #line hidden
            
            #line 160 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                               if (timeWorked != 0){
                                                        
            
            #line default
            
            #line hidden
            
            #line 161 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                   __w.Write(timeWorked);
            
            #line default
            
            #line hidden
            __w.Write("&nbsp;");
            
            #line 161 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                              __w.Write(LS.Tr.Do("minutes"));
            
            #line default
            
            #line hidden
            __w.Write("&nbsp;");
            
            #line 161 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                         }
            
            #line default
            
            #line hidden
            __w.Write("\n                                        </span>\n                                        <span style=\"color: #888;\">(");
            
            #line 163 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                         // The recorder's name is HTML-encoded. The date
                                                         // after it is formatted outside any try, so
                                                         // timeworkeddate needs to hold a DateTime whenever
                                                         // timeworked is set.
                                                         __w.Write(System.Web.HttpUtility.HtmlEncode(dr["timeworkedname"]));
            
            #line default
            
            #line hidden
            __w.Write("&nbsp;-&nbsp;");
            
            #line 163 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                               __w.Write(((DateTime)dr["timeworkeddate"]).ToString(LS.User.Current().DateTimeFormat));
            
            #line default
            
            #line hidden
            __w.Write(")</span>\n                                    ");
            
            #line 164 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                         }
            
            #line default
            
            #line hidden
            __w.Write("\n                                </div>\n                            ");
            
            #line 166 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                  }
            
            #line default
            
            #line hidden
            __w.Write("\n                            <div class=\"notetext\" data-noteid=\"");
            
            #line 167 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                              __w.Write(dr["noteid"]);
            
            #line default
            
            #line hidden
            __w.Write("\">");
            
            #line 167 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                            // The public body is built the same way as the
                                                                            // internal one, from calendar, then note, then
                                                                            // appendage, all in one notetext div.
                                                                            __w.Write(dr["calendar"]);
            
            #line default
            
            #line hidden
            
            #line 167 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                 __w.Write(dr["note"].ToString());
            
            #line default
            
            #line hidden
            
            #line 167 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                             __w.Write(dr["appendage"].ToString());
            
            #line default
            
            #line hidden
            __w.Write("</div>\n                            ");
            
            #line 168 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                  // The divider appears only when the note has attachments. The
                                  // notefiles div after it is written regardless.
                                  if (((System.Data.DataTable)dr["files"]).Rows.Count > 0) {
            
            #line default
            
            #line hidden
            __w.Write("<hr class=\"notedatasplitter\"/>");
            
            #line 168 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                }
            
            #line default
            
            #line hidden
            __w.Write("\n                            <div class=\"notefiles\">\n                                ");
            
            #line 170 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                      // Attachments are listed in the order of the nested files
                                      // table, one attach div each.
                                      foreach(System.Data.DataRow f in ((System.Data.DataTable)dr["files"]).Rows){
            
            #line default
            
            #line hidden
            __w.Write("\n                                    <div class=\"attach\">\n                                        <a data-fid=\"");
            
            #line 172 "/var/www/App/Helpdesk/ticketnotes.aspx"
__w.Write(f["fileid"]);
            
            #line default
            
            #line hidden
            __w.Write("\" href=\"");
            
            #line 172 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                            __w.Write(LS.General.PathPrefix());
            
            #line default
            
            #line hidden
            __w.Write("helpdesk/HelpdeskActions.aspx?action=getattachement&fileuid=");
            
            #line 172 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                // The download URL carries the file's uid as fileuid
                                                                                                                                                                                                // and the parent noteid as nid, as in the internal
                                                                                                                                                                                                // branch.
                                                                                                                                                                                                __w.Write(System.Web.HttpUtility.HtmlEncode(f["uid"]));
            
            #line default
            
            #line hidden
            __w.Write("&nid=");
            
            #line 172 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                                                                                   __w.Write(dr["noteid"]);
            
            #line default
            
            #line hidden
            __w.Write("\" ");
            
            #line 172 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                                                                                                                     // Attachments whose icon resolves to picture.png get
                                                                                                                                                                                                                                                                                                     // rel="lightbox" on the link.
                                                                                                                                                                                                                                                                                                     if(LS.General.GetIcon(f["filename"].ToString())  == "picture.png"){
            
            #line default
            
            #line hidden
            __w.Write("rel=\"lightbox\"");
            
            #line 172 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                                                                                                                                                                                                 }
            
            #line default
            
            #line hidden
            __w.Write(">\n                                        <img align=\"absbottom\" src=\"");
            
            #line 173 "/var/www/App/Helpdesk/ticketnotes.aspx"
__w.Write(LS.General.PathPrefix());
            
            #line default
            
            #line hidden
            __w.Write("images/");
            
            #line 173 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                              __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetIcon(f["filename"].ToString())));
            
            #line default
            
            #line hidden
            __w.Write("\" alt=\"\" width=\"16\" height=\"16\"/>\n                                        ");
            
            #line 174 "/var/www/App/Helpdesk/ticketnotes.aspx"
// The shortened, HTML-encoded filename is the link text.
__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.Shorten(f["filename"].ToString(), 50, 4)));
            
            #line default
            
            #line hidden
            __w.Write("</a>\n                                        ");
            
            #line 175 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                   // Deleting attachments needs HelpdeskDeleteNotes, checked for
                                   // each file row. The control carries attachmentid and fileid.
                                   if (LS.User.Current().IsInRole(LS.Enums.Permission.HelpdeskDeleteNotes))
                                   {
                                       
            
            #line default
            
            #line hidden
            __w.Write("\n                                            <a class=\"delAttachment\" href=\"#\" data-id=\"");
            
            #line 177 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                          __w.Write(System.Web.HttpUtility.HtmlEncode(f["attachmentid"]));
            
            #line default
            
            #line hidden
            __w.Write("\"  data-fileid=\"");
            
            #line 177 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                                                                                                                                                      __w.Write(System.Web.HttpUtility.HtmlEncode(f["fileid"]));
            
            #line default
            
            #line hidden
            __w.Write("\">\n                                                <img align=\"absbottom\" src=\"");
            
            #line 178 "/var/www/App/Helpdesk/ticketnotes.aspx"
__w.Write(LS.General.PathPrefix());
            
            #line default
            
            #line hidden
            __w.Write("images/delete16.png\" alt=\"\" width=\"14\" height=\"14\" />\n                                            </a>\n                                        ");
            
            #line 180 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                   }
            
            #line default
            
            #line hidden
            __w.Write("\n                                    </div>\n                                ");
            
            #line 182 "/var/www/App/Helpdesk/ticketnotes.aspx"
                                  }
            
            #line default
            
            #line hidden
            // Closes the public block's files div, cell, table and noteblock div.
            __w.Write("\n                            </div>\n                        </td>\n                    </tr>\n                </tbody>\n            </table>\n        </div>\n    ");
            
            #line 188 "/var/www/App/Helpdesk/ticketnotes.aspx"
 
            }
            
            #line default
            
            #line hidden
            
            #line 189 "/var/www/App/Helpdesk/ticketnotes.aspx"
        }
        
            
            #line default
            
            #line hidden
        }
        
        /// <summary>
        ///FrameworkInitialize 方法生成
        ///用于初始化页面对象的辅助函数。
        ///</summary>
        /// <remarks>
        ///不要修改此方法的内容。请改为修改
        ///相关的源文件。
        ///</remarks>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETTemplateCodeDomTreeGenerator", "4.0.0.0")]
        protected override void FrameworkInitialize() {
            // The base setup runs first. Then the control tree is built (encoding, view state,
            // event validation, culture, render delegate). Then the cached file dependencies are
            // attached, and finally Request.ValidateInput is called.
            base.FrameworkInitialize();
            @__BuildControlTree(this);
            // The dependency object comes from the static field filled by the first constructor
            // call. The constructor always runs before the framework initializes the instance, so
            // the field is set by now.
            this.AddWrappedFileDependencies(@__fileDependencies);
            // ValidateInput marks the request's Form, QueryString and Cookies collections for
            // validation, which then happens when they are next read rather than at this point.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed integer for the page type. It does not depend on any instance or request
        /// state.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETTemplateCodeDomTreeGenerator", "4.0.0.0")]
        public override int GetTypeHashCode() {
            return -1770398530;
        }
        
        /// <summary>
        /// Handles the request by handing it to the Page implementation, which runs the page life
        /// cycle up to the render delegate registered in the control tree.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETTemplateCodeDomTreeGenerator", "4.0.0.0")]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Becomes true once the static dependency list has been built. Later instances then skip
        /// building it again.
        /// </summary>
        private static bool @__initialized = false;
        
        /// <summary>
        /// Holds the wrapped dependency list shared by all instances. It stays null until the first
        /// constructor run fills it.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Sets the app-relative path on each instance. Only on a construction that finds the
        /// static flag still false, it records the markup file and its code-behind file as
        /// dependencies and stores the result for later instances.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETTemplateCodeDomTreeGenerator", "4.0.0.0")]
        public helpdesk_ticketnotes_aspx() {
            string[] dependencies;
            // The virtual path is set on every instance, while the dependency list below is built
            // only once.
            this.AppRelativeVirtualPath = "~/helpdesk/TicketNotes.aspx";
            if ((ASP.helpdesk_ticketnotes_aspx.@__initialized == false)) {
                // Exactly two dependencies are listed: the page markup and its code-behind source.
                dependencies = new string[2];
                dependencies[0] = "~/helpdesk/TicketNotes.aspx";
                dependencies[1] = "~/helpdesk/TicketNotes.aspx.cs";
                // Wraps the two paths and stores the result in the static field that
                // FrameworkInitialize passes to AddWrappedFileDependencies.
                ASP.helpdesk_ticketnotes_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.helpdesk_ticketnotes_aspx.@__initialized = true;
            }
        }
    }
}
#pragma warning restore 1591
