/*
 * Renders the edit form for one helpdesk ticket as HTML written straight into the supplied writer,
 * with the ticket id taken from Request["id"]. One query loads the ticket row. Every later section
 * reads that row for its current value and checks the current user's permissions before writing
 * its fields. The sections are type, state, priority, team, agent, SLA and subscribers. Choice
 * lists come from cached collections of types, states, priorities, teams and agents, with names
 * translated into the user's language. Custom fields come from running this page again with
 * another action, and hidden inputs at the end carry the ticket id and empty holders.
 */
#pragma warning disable 1591

namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    
    /// <summary>
    /// helpdesk_helpdeskactions_aspx
    /// </summary>
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler {
        
        #line hidden
        /// <summary>
        /// Builds the form by calling __w.Write in document order, so the position of each write is
        /// the position of its HTML. Moving a write across one of the if blocks changes which users
        /// receive that markup. Queries, cache lookups and casts all run during rendering. If one
        /// of them throws, the exception leaves the markup written so far already in the writer, so
        /// a failure midway produces a truncated form.
        /// </summary>
        private void __Renderedittickfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n        ");
            
            #line 1124 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
    // Loads the single ticket row that the whole form reads. slatime is the remaining SLA time as
    // a datetime difference: slainitial minus now while resolvecalc is 0, otherwise slaresolved
    // minus now. The SLA block later turns it into a TimeSpan. The LEFT OUTER JOIN keeps a ticket
    // that has no team and leaves teamid DBNull. If the ticket has several team rows, only the
    // first returned row is used. An id that matches no ticket makes Rows[0] throw
    // IndexOutOfRangeException before any field is written.
    System.Data.DataRow ticketRow =  LS.DB.ExecuteDataset(@"SELECT htblticket.*, GETDATE() AS datenow, CASE WHEN htblticket.resolvecalc = 0 THEN htblticket.slainitial - GETDATE() ELSE htblticket.slaresolved - GETDATE() END AS slatime, 
                                                    htblticket.resolvecalc AS slatype, htblticketteam.teamid FROM htblticket LEFT OUTER JOIN htblticketteam ON htblticket.ticketid = htblticketteam.ticketid WHERE htblticket.ticketid = @p1", LS.DB.NewDBParameter("@p1", Request["id"])).Rows[0];

            
            #line default
            #line hidden
            __w.Write("\n        <input type=\"hidden\" name=\"sendingNote\" value=\"");
            
            #line 1127 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            // HtmlEncode receives a bool here, so the field's value is the text True or False. It
            // is True only when the request carries sendingNote exactly equal to "1". A missing
            // value, "0" or even "true" all give False.
            __w.Write(System.Web.HttpUtility.HtmlEncode(Request["sendingNote"] == "1"));
            
            #line default
            #line hidden
            // This write ends the sendingNote input and opens the main field table. The table's
            // data-tick attribute gets the encoded request id from the next write.
            __w.Write("\"/>\n        <div style=\"display: inline-block; margin-bottom: 20px;\">\n            <input type=\"text\" style=\"width: 0; height: 0; border: none; visibility:hidden\" />\n            <table data-tick=\"");
            
            #line 1130 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            // The request id is HTML-encoded into data-tick. The same id is written again, encoded
            // the same way, into the hidden tid input at the end of the form.
            __w.Write(System.Web.HttpUtility.HtmlEncode(Request["id"]));
            
            #line default
            #line hidden
            __w.Write("\" id=\"newtickettable\">\n                ");
            
            #line 1131 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                // Without ChangeTicketType the user gets no select, only a hidden ttype input
                // holding the current type id. Either way the posted form carries a ttype value
                // under the same name and id.
                if (LS.User.Current().IsInRole(LS.Enums.Permission.ChangeTicketType))
                { 
            
            #line default
            #line hidden
            __w.Write("\n                        <tr>\n                            <td>\n                                <label for=\"type\">");
            
            #line 1134 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.Tr.Do("Type", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write(":</label>\n                            </td>\n                            <td>\n                                <select id=\"ttype\" name=\"ttype\" style=\"float: left;\" class=\"selectp\">\n                                    ");
            
            #line 1137 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                        // Types are listed in the order the Values of the returned
                                        // dictionary enumerate. Nothing here sorts them, unlike
                                        // the team list further down.
                                        foreach (LS.Models.Helpdesk.TicketType tt_ in LS.Controllers.Helpdesk.TicketTypeController.GetClonedCachedTicketTypes().Values)
                                    {
                                        // Disabled types are skipped, except the type the ticket
                                        // already has. This keeps an existing ticket's type listed
                                        // and preselected even after that type is disabled.
                                        // Example: types 1 (enabled), 2 (disabled) and 3 (enabled)
                                        // with the ticket on type 2 give options 1, 2 and 3, with
                                        // 2 selected. With the ticket on type 1 they give options
                                        // 1 and 3. The (int) cast unboxes tickettypeid and throws
                                        // InvalidCastException if the column is DBNull or not an
                                        // int.
                                        if (tt_.Enabled || tt_.TicketTypeID == (int)ticketRow["tickettypeid"])
                                        {
                                         
            
            #line default
            #line hidden
            // Each option carries an inline style that draws the type's icon as a left-padded
            // background image beside its text.
            __w.Write("\n                                            <option style=\"background-image: url(");
            
            #line 1141 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            // The icon URL is the path prefix plus the helpdesk/icons/ folder plus the
            // HTML-encoded Icon name. A type with an empty Icon gets a URL that points at the
            // folder itself.
            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("helpdesk/icons/");
            
            #line 1141 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(tt_.Icon));
            
            #line default
            #line hidden
            __w.Write("); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;\"\n                                                ");
            
            #line 1142 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                                    // Only the option whose id matches the ticket's
                                                    // stored type gets selected. Because the filter
                                                    // above always keeps that type, exactly one option
                                                    // is selected whenever the stored id exists among
                                                    // the cached types.
                                                    if (tt_.TicketTypeID == (int)ticketRow["tickettypeid"])
                                                    {
                                                        
            
            #line default
            #line hidden
            __w.Write(" selected=\"selected\"");
            
            #line 1143 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            
                                                    }
                                                
            
            #line default
            #line hidden
            __w.Write(" value=\"");
            
            #line 1144 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            // The option value is the numeric TicketTypeID, and it is what the form posts as
            // ttype.
            __w.Write(System.Web.HttpUtility.HtmlEncode(tt_.TicketTypeID));
            
            #line default
            #line hidden
            __w.Write("\">\n                                                ");
            
            #line 1145 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            // The option text is the type's name in the current user's language, first letter
            // upper-cased by UCaseFirst, then HTML-encoded. The state, priority and team lists
            // below build their text the same way.
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.UCaseFirst(tt_.GetNameTranslation(LS.User.Current().Lang))));
            
            #line default
            #line hidden
            __w.Write("\n                                            </option>\n                                            ");
            
            #line 1147 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                        }
                                    }

            
            #line default
            #line hidden
            __w.Write("\n                                </select>\n                            </td>\n                        </tr>\n                        ");
            
            #line 1151 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                }
                else
                { 
            
            #line default
            #line hidden
            __w.Write("\n                           <input type=\"hidden\"id=\"ttype\" name=\"ttype\" value=\"");
            
            #line 1153 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            // Casts the stored type id explicitly. Like the casts in the select branch, it throws
            // if tickettypeid is DBNull, so both branches need the ticket to have a type.
            __w.Write(System.Web.HttpUtility.HtmlEncode((Int32) ticketRow["tickettypeid"]));
            
            #line default
            #line hidden
            __w.Write("\">\n                       ");
            
            #line 1154 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                }
            
            #line default
            #line hidden
            __w.Write("\n\n                ");
            
            #line 1156 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                // The state row needs two checks. The first is the ChangeTicketState permission.
                // The second is either AccessAllTickets or being the ticket's own agent. A user
                // who fails either sees no state field at all and posts no state value.
                if (LS.User.Current().IsInRole(LS.Enums.Permission.ChangeTicketState))
                {
                    // Agent ids are compared as text: AgentId.ToString() against the text of the
                    // agentid column. An unassigned ticket has a DBNull agentid, which turns into
                    // an empty string that no number text equals. For such a ticket only
                    // AccessAllTickets opens the state field. Example: user AgentId 7 and ticket
                    // agentid 7 both give "7" and match.
                    if (LS.User.Current().IsInRole(LS.Enums.Permission.AccessAllTickets) || LS.User.Current().AgentId.ToString() == ticketRow["agentid"].ToString())
                    {
                    
            
            #line default
            #line hidden
            __w.Write("\n                        <tr>\n                            <td>\n                                <label for=\"state\">\n                                    ");
            
            #line 1160 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.Tr.Do("State", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write(":</label>\n                            </td>\n                            <td>\n                                ");
            
            #line 1162 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                    // When the request carries closing=1, the state cannot be
                                    // chosen. The label shows state 1's colour and translated
                                    // name, and a hidden state input fixes the posted value at 1.
                                    // Any other closing value, including a missing one, shows the
                                    // full select instead.
                                    if (Request["closing"] == "1")
                                    {
                                        // The closing path reads ts.Color and the name of state 1
                                        // straight away, so it requires the state cache to hold id
                                        // 1.
                                        LS.Models.Helpdesk.State ts = LS.Controllers.Helpdesk.StateController.GetCachedState(1);
                                    
            
            #line default
            #line hidden
            __w.Write("\n                                    <span style=\"color: ");
            
            #line 1165 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            // The state colour is HTML-encoded into the span's style attribute, as are the colours
            // of the state, priority and team options below.
            __w.Write(System.Web.HttpUtility.HtmlEncode(ts.Color));

            
            #line default
            #line hidden
            __w.Write("\">");
            
            #line 1165 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.UCaseFirst(ts.GetNameTranslation(LS.User.Current().Lang))));
            
            #line default
            #line hidden
            // The hidden input keeps the id and name "state" that the select uses in the other
            // branch. The posted field therefore has the same name whichever branch ran.
            __w.Write("</span>\n                                    <input type=\"hidden\" id=\"state\" name=\"state\" value=\"1\"/>\n                                ");
            
            #line 1166 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                    }
                                    else
                                    { 
            
            #line default
            #line hidden
            __w.Write("\n\n                                <select id=\"state\" name=\"state\" class=\"selectp\">\n                                    ");
            
            #line 1170 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                            // Lists every cached state with no enabled filter,
                                            // unlike the ticket types above, in the dictionary's
                                            // enumeration order.
                                            foreach (LS.Models.Helpdesk.State ts in LS.Controllers.Helpdesk.StateController.GetClonedCachedStates().Values)
                                        {

            
            #line default
            #line hidden
            __w.Write("\n                                    <option style=\"color: ");
            
            #line 1172 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(ts.Color));
            
            #line default
            #line hidden
            __w.Write(";\"\n                                        ");
            
            #line 1173 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                                // Marks as selected the option equal to the ticket's
                                                // stored ticketstateid. The (int) cast throws if
                                                // that column is DBNull. If no state matches, the
                                                // browser shows the first option as chosen.
                                                if ((Request["closing"] != "1" && ts.StateID == (int)ticketRow["ticketstateid"])
                                                   || (Request["closing"] == "1" && ts.StateID == 1))
                                                {
                                                    
            
            #line default
            #line hidden
            __w.Write(" selected=\"selected\"");
            
            #line 1175 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            
                                                }
                                            
            
            #line default
            #line hidden
            __w.Write(" value=\"");
            
            #line 1176 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            // The option value is StateID, and it is posted as state. Its text is the translated
            // state name from the next write.
            __w.Write(System.Web.HttpUtility.HtmlEncode(ts.StateID));
            
            #line default
            #line hidden
            __w.Write("\">\n                                        ");
            
            #line 1177 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
             __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.UCaseFirst(ts.GetNameTranslation(LS.User.Current().Lang))));
            
            #line default
            #line hidden
            __w.Write("\n                                    </option>\n                                    ");
            
            #line 1179 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                        }
                                    
            
            #line default
            #line hidden
            __w.Write("\n                                </select>\n                                ");
            
            #line 1181 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                    }
                                
            
            #line default
            #line hidden
            __w.Write("\n                            </td>\n                        </tr>\n                        ");
            
            #line 1184 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                    }
                }
            
            #line default
            #line hidden
            __w.Write("\n                ");
            
            #line 1186 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                // The priority row appears only with ChangeTicketPriority. Without it, no priority
                // field of any kind is posted. Ticket type differs here, because it falls back to
                // a hidden input.
                if (LS.User.Current().IsInRole(LS.Enums.Permission.ChangeTicketPriority))
                {
                
            
            #line default
            #line hidden
            __w.Write("\n                        <tr>\n                            <td>\n                                <label for=\"priority\">\n                                    ");
            
            #line 1190 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.Tr.Do("Priority", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write(":</label>\n                            </td>\n                            <td>\n                                <select id=\"priority\" name=\"priority\" class=\"selectp\">\n                                    ");
            
            #line 1193 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                        // Every cached priority is listed in enumeration order,
                                        // whether or not it is enabled. Each option is tinted with
                                        // that priority's Color.
                                        foreach (LS.Models.Helpdesk.Priority p_ in LS.Controllers.Helpdesk.PriorityController.GetClonedCachedPriorities().Values)
                                    {

            
            #line default
            #line hidden
            __w.Write("\n                                    <option style=\"color: ");
            
            #line 1195 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(p_.Color));
            
            #line default
            #line hidden
            __w.Write(";\"\n                                        ");
            
            #line 1196 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                            // Preselects the priority whose PriorityID equals the
                                            // ticket's priority column. The cast requires that
                                            // column to hold a non-null int and throws
                                            // InvalidCastException otherwise.
                                            if (p_.PriorityID == (int)ticketRow["priority"])
                                            {
                                                
            
            #line default
            #line hidden
            __w.Write(" selected=\"selected\"");
            
            #line 1197 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            
                                            }
                                        
            
            #line default
            #line hidden
            __w.Write(" value=\"");
            
            #line 1198 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(p_.PriorityID));
            
            #line default
            #line hidden
            __w.Write("\">\n                                        ");
            
            #line 1199 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
             __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.UCaseFirst(p_.GetNameTranslation(LS.User.Current().Lang))));
            
            #line default
            #line hidden
            __w.Write("\n                                    </option>\n                                    ");
            
            #line 1201 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                        }
                                    
            
            #line default
            #line hidden
            __w.Write("\n                                </select>\n                            </td>\n                        </tr>\n                        ");
            
            #line 1204 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                }
            
            #line default
            #line hidden
            __w.Write("\n                ");
            
            #line 1205 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                // By C# precedence this reads as (TransferBetweenTeams && (VisibilityForAllTeams
                // || member of the ticket's team)) || holds a webroleid 2 row in the ticket's
                // team. So a user with TransferBetweenTeams sees the team select if they see all
                // teams or belong to the team. A user without that permission still sees it when
                // they hold a webroleid 2 row there. The queries run only when reached, because &&
                // and || short-circuit. teamid is passed as the parameter value even when it is
                // DBNull for a teamless ticket.
                if (LS.User.Current().IsInRole(LS.Enums.Permission.TransferBetweenTeams) && (LS.User.Current().IsInRole(LS.Enums.Permission.VisibilityForAllTeams) || LS.DB.ExecuteDataset("SELECT webroleid FROM htblagentteam WHERE teamid = @teamId AND agentid = @agentId",
                        LS.DB.NewDBParameter("@teamId", ticketRow["teamid"]), LS.DB.NewDBParameter("@agentId", LS.User.Current().AgentId)).Rows.Count > 0)
                        || LS.DB.ExecuteDataset("SELECT webroleid FROM htblagentteam WHERE teamid = @teamId AND agentid = @agentId AND webroleid = 2",
                        LS.DB.NewDBParameter("@teamId", ticketRow["teamid"]), LS.DB.NewDBParameter("@agentId", LS.User.Current().AgentId)).Rows.Count > 0)
                {
                
            
            #line default
            #line hidden
            __w.Write("\n                        <tr>\n                            <td>\n                                <label for=\"team\">\n                                    ");
            
            #line 1212 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.Tr.Do("Team", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write(":</label>\n                            </td>\n                            <td>\n                                <select id=\"team\" name=\"team\" class=\"selectp\">\n                                    ");
            
            #line 1215 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                            // Loads the cached teams and then reorders them by display name. The
                            // sort key is the name in the user's language when NameTranslations
                            // has that key, otherwise the base Name. Example: teams named
                            // "Support" and "Billing" with no translations come out Billing, then
                            // Support. ToDictionary rebuilds a Dictionary<int, Team> from the
                            // sorted pairs, keyed by the same ids. The foreach below lists
                            // teams.Values.
                            Dictionary<int, LS.Models.Helpdesk.Team> teams = LS.Controllers.Helpdesk.TeamController.GetClonedCachedTeams();
                            teams = teams.OrderBy(kvp => kvp.Value.NameTranslations.ContainsKey(LS.User.Current().Lang)
                                                                ? kvp.Value.NameTranslations[LS.User.Current().Lang] : kvp.Value.Name)
                            .ToDictionary(x => x.Key, x => x.Value);

                            // Lists every team with no membership filter, so a user who reaches
                            // this row can pick any team as the ticket's new team. The option text
                            // comes from GetNameTranslation, while the sort key above came from
                            // NameTranslations and Name.
                            foreach (LS.Models.Helpdesk.Team t in teams.Values)
                                        {

            
            #line default
            #line hidden
            __w.Write("\n                                    <option style=\"color: ");
            
            #line 1220 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(t.Color));
            
            #line default
            #line hidden
            __w.Write(";\"\n                                        ");
            
            #line 1221 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                        // The join above yields DBNull when the ticket has no team.
                                        if (ticketRow["teamid"] is int team && t.TeamID == team)
                                        {
                                            
            
            #line default
            #line hidden
            __w.Write(" selected=\"selected\"\n                                        ");
            
            #line 1223 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            
                                        }
                                        
            
            #line default
            #line hidden
            __w.Write(" value=\"");
            
            #line 1224 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            // The option value is TeamID, posted as team. For a ticket without a team, no option
            // is marked selected.
            __w.Write(System.Web.HttpUtility.HtmlEncode(t.TeamID));
            
            #line default
            #line hidden
            __w.Write("\">\n                                        ");
            
            #line 1225 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                    __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.UCaseFirst(t.GetNameTranslation(LS.User.Current().Lang))));
            
            #line default
            #line hidden
            __w.Write("</option>\n                                    ");
            
            #line 1226 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                        }
                                    
            
            #line default
            #line hidden
            __w.Write("\n                                </select>\n                            </td>\n                        </tr>\n                        ");
            
            #line 1229 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                }
            
            #line default
            #line hidden
            __w.Write("\n                ");
            
            #line 1231 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                // The agent row shows for either ChangeTicketAgent or SelfAssignTickets. The Set
                // self button inside it additionally needs SelfAssignTickets.
                if (LS.User.Current().IsInRole(LS.Enums.Permission.ChangeTicketAgent) || LS.User.Current().IsInRole(LS.Enums.Permission.SelfAssignTickets))
                {
                
            
            #line default
            #line hidden
            __w.Write("\n                            <tr>\n                                <td valign=\"top\">\n                                    <label for=\"agent\">");
            
            #line 1234 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.Tr.Do("Agent", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write(":</label>\n                                </td>\n                                <td>\n                                    ");
            
            #line 1236 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                        // Int32.TryParse always assigns its out argument, so the
                                        // -10 start value is replaced in every case. An agentid
                                        // text that cannot be parsed, such as the empty text of a
                                        // DBNull on an unassigned ticket, leaves selectedAgentId
                                        // at 0. Example: agentid 12 gives 12, and DBNull gives 0.
                                        int selectedAgentId = -10;
                                        Int32.TryParse(ticketRow["agentid"].ToString(), out selectedAgentId);

                                        // Looks up the assigned agent in the agent cache by the
                                        // parsed id. A null result, for any id, is handled below
                                        // as no agent assigned.
                                        LS.Models.Helpdesk.Agent selectedAgent = LS.Controllers.Helpdesk.AgentController.GetCachedAgent(selectedAgentId);
                                    
            
            #line default
            #line hidden
            __w.Write("\n                                        <table>\n                                            <tr>\n                                                <td>\n                                                    <div id=\"agentselecteddiv\">");
            
            #line 1241 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            // When an agent is found, its client's name is written, HTML-encoded, inside
            // agentselecteddiv. Otherwise the div is written empty.
            if (selectedAgent != null) { 
            
            #line default
            #line hidden
            __w.Write("<span>");
            
            #line 1241 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(selectedAgent.Client.Name));
            
            #line default
            #line hidden
            __w.Write("</span>");
            
            #line 1241 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            } 
            
            #line default
            #line hidden
            __w.Write("</div>\n                                                    <div id=\"agentselectdiv\">\n                                                        <a class=\"delassigned btn\" href=\"#\" ");
            
            #line 1242 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            // The Unassign link is always written but gets display:none when no agent was found.
            // The link exists in the markup whether or not the ticket is assigned.
            if (selectedAgent == null) { 
            
            #line default
            #line hidden
            __w.Write("style=\"display: none;\"");
            
            #line 1242 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
             } 
            
            #line default
            #line hidden
            __w.Write("><img width=\"16\" height=\"16\" alt=\"\" src=\"");
            
            #line 1242 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // The Unassign link shows the agent-minus icon and the translated label. Its href is
            // "#", so it does not navigate away.
            __w.Write("images/agent--minus.png\" align=\"absbottom\"/>&nbsp;");
            
            #line 1242 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.Tr.Do("Unassign", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write("</a>\n                                                        <a id=\"agentassignbtn\" class=\"btn\"><img width=\"16\" height=\"16\" alt=\"\" src=\"");
            
            #line 1243 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("images/agent.png\" align=\"absbottom\"/>&nbsp;");
            
            #line 1243 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.Tr.Do("Select agent", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write("</a>\n                                                        ");
            
            #line 1244 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                                            // Only users with SelfAssignTickets get the Set self
                                                            // link. Users who reached this row through
                                                            // ChangeTicketAgent alone do not.
                                                            if (LS.User.Current().IsInRole(LS.Enums.Permission.SelfAssignTickets))
                                                            {
                                                            
            
            #line default
            #line hidden
            __w.Write("\n                                                            <a id=\"assigntoselfeddit\" class=\"btn\" ");
            
            #line 1246 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            // Set self is hidden when the parsed agent id already equals the current user's
            // AgentId. Example: ticket agentid 7 and user AgentId 7 hide it. An unassigned ticket
            // parses to 0 and shows it, unless the user's AgentId is also 0.
            if (selectedAgentId == LS.User.Current().AgentId) { 
            
            #line default
            #line hidden
            __w.Write("style=\"display: none;\"");
            
            #line 1246 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
             } 
            
            #line default
            #line hidden
            __w.Write("><img width=\"16\" height=\"16\" alt=\"\" src=\"");
            
            #line 1246 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("images/user--arrow.png\" align=\"absbottom\"/>&nbsp;");
            
            #line 1246 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.Tr.Do("Set self", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write("</a>\n                                                        ");
            
            #line 1247 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                                            }
                                                        
            
            #line default
            #line hidden
            __w.Write("\n                                                    </div>\n                                                </td>\n                                            </tr>\n                                        </table>\n                                </td>\n                            </tr>\n                        ");
            
            #line 1254 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                }
            
            #line default
            #line hidden
            // Writes a spacer row of four blank cells in white text. It is written for every user,
            // after whichever field rows the permission checks allowed.
            __w.Write("\n                        <tr style=\"color: white;\" id=\"whiterow\">\n                            <td>\n                                &nbsp;\n                            </td>\n                            <td>\n                                &nbsp;\n                            </td>\n                            <td>\n                                &nbsp;\n                            </td>\n                            <td>\n                                &nbsp;\n                            </td>\n                        </tr>\n                \n                ");
            
            #line 1265 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
        // Server.Execute runs HelpdeskActions.aspx again with action=getcustfields and the raw
        // request id as ticketid. The custom-field markup therefore comes from that action's
        // handling, not from this method. The call is placed before the write that closes
        // newtickettable.
        Server.Execute(LS.General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getcustfields&ticketid=" + Request["id"]);
                
            
            #line default
            #line hidden
            __w.Write("\n            </table>\n        </div>\n        <div style=\"display: inline-block; vertical-align: top;\">\n            ");
            
            #line 1274 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                // The SLA fieldset shows with SLATabVisibility. Without it, the fieldset shows
                // when the user has a webroleid 2 row in htblagentteam for the ticket's team. This
                // is the same test as the last alternative of the team condition, with different
                // parameter names. The query runs only when the permission is missing, because ||
                // short-circuits.
                if (LS.User.Current().IsInRole(LS.Enums.Permission.SLATabVisibility) || LS.DB.ExecuteDataset("SELECT webroleid FROM htblagentteam WHERE agentid = @p1 AND teamid = @p2 AND webroleid = 2",
                    LS.DB.NewDBParameter("@p1", LS.User.Current().AgentId), LS.DB.NewDBParameter("@p2", ticketRow["teamid"])).Rows.Count > 0)
                {
                
            
            #line default
            #line hidden
            __w.Write("\n            <fieldset>\n                <legend><b>\n                    ");
            
            #line 1277 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.Tr.Do("Service-level agreement", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write("</b></legend>\n                <table width=\"100%\" id=\"secondtickettable\" style=\"margin-top: 5px;\">\n                    ");
            
            #line 1279 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                        // Only a ticket whose slaname has text gets the current SLA row and the
                        // change and remove controls. A DBNull name converts to an empty string,
                        // so it is treated the same as a ticket with no SLA.
                        if (ticketRow["slaname"].ToString() != "")
                        {
                        
            
            #line default
            #line hidden
            __w.Write("\n                    <tr>\n                        <td valign=\"top\" style=\"margin-bottom: 10px;\">\n                            <label>\n                                ");
            
            #line 1283 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                             __w.Write(LS.Tr.Do("Current SLA", LS.Tr.TranslationEncoding.Encode));
                            
            #line default
            #line hidden
            __w.Write(":</label>\n                        </td>\n                        <td valign=\"top\" style=\"margin-bottom: 10px;\">\n                            ");
            
            #line 1285 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                // slatime comes back as a SQL Server datetime difference, which is
                                // counted from the base date 1900-01-01. Subtracting that base
                                // gives the remaining time as a TimeSpan, which is negative once
                                // the deadline has passed. Example: slatime 1900-01-02 03:15 gives
                                // 1 day 3 hours 15 minutes. slatime 1899-12-31 22:00 gives minus 2
                                // hours. The (DateTime) cast throws if slatime is DBNull.
                                TimeSpan timeSpan = (DateTime)ticketRow["slatime"] - DateTime.Parse("1900-01-01 00:00:00.000");
                                // direction is -1 for an overdue SLA and 1 otherwise, including a
                                // span of exactly zero. TimeSpan components carry the sign of the
                                // whole span, so multiplying by direction makes them non-negative
                                // for the colour test and the display.
                                int direction = timeSpan.Ticks < 0 ? -1 : 1;
                                // The colour is red when the SLA is overdue, or when 0 days and 0
                                // hours remain with fewer than 31 minutes; otherwise it is black.
                                // Example: 0d 0h 30m is red, 0d 0h 31m is black, and 0d 1h 5m is
                                // black. Any negative span is red whatever its size.
                                string SLAcolor = (timeSpan.Days * direction == 0 && timeSpan.Hours * direction == 0 && (timeSpan.Minutes * direction) < 31) ||
                                    direction == -1 ? "#ff0000" : "#000000";
                            
            
            #line default
            #line hidden
            __w.Write("\n                            <span title=\" ");
            
            #line 1290 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            // The tooltip names the deadline that slatime measures: the initial response time when
            // slatype (resolvecalc) is false, otherwise the resolve time, matching the CASE in the
            // query. bool.Parse reads the column's text form, so it accepts only True or False, in
            // any letter case. Any other text, such as 0 or 1, makes it throw FormatException.
            __w.Write(!bool.Parse(ticketRow["slatype"].ToString()) ? LS.Tr.Do("Initial response time", LS.Tr.TranslationEncoding.Encode) : LS.Tr.Do("Resolve time", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write("\"\n                                style=\"color: ");
            
            #line 1291 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            // The colour chosen above is written into the span's style. It is always one of the
            // two hex values set in SLAcolor.
            __w.Write(System.Web.HttpUtility.HtmlEncode(SLAcolor));
            
            #line default
            #line hidden
            __w.Write(";\">\n                                ");
            
            #line 1292 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                // The SLA name from the ticket row is HTML-encoded and followed by
                                // a colon and the clock icon.
                                __w.Write(System.Web.HttpUtility.HtmlEncode(ticketRow["slaname"].ToString()));
                                
            
            #line default
            #line hidden
            __w.Write(":&nbsp;<img style=\"margin-right: 5px;\" align=\"absbottom\" alt=\"\"\n                                    src=\"");
            
            #line 1294 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("images/");
            
            #line 1294 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            // The same slatype test picks the icon file. clock_green marks an initial response
            // deadline and alarm-clock-select-remain marks a resolve deadline. The next write
            // appends .png.
            __w.Write(!bool.Parse(ticketRow["slatype"].ToString()) ? "clock_green" : "alarm-clock-select-remain");
            
            #line default
            #line hidden
            __w.Write(".png\"\n                                    width=\"16\" height=\"16\" /><b style=\"margin-right: 2px;\">");
            
            #line 1295 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            // Prints the remaining time as days, hours and minutes, all made non-negative by
            // direction, with a "- " prefix when overdue. Example: minus 1 day 2 hours 5 minutes
            // prints "- 1d 2h 5m", and 3 hours 40 minutes prints "0d 3h 40m". Seconds are dropped,
            // and days are not capped, so a 45-day span prints 45d.
            __w.Write((direction < 0 ? "- " : "") + (timeSpan.Days * direction) + "d " + (timeSpan.Hours * direction) + "h " + (timeSpan.Minutes * direction) + "m");
            
            #line default
            #line hidden
            __w.Write("</b></span>\n                        </td>\n                    </tr>\n                    <tr>\n                        <td>\n                            <td>\n                            </td>\n                        </td>\n                    </tr>\n                    <tr>\n                        <td valign=\"top\">\n                            <label style=\"margin-left: 10px;\">\n                                <input type=\"checkbox\" id=\"changeslatime\" name=\"changeslatime\" style=\"margin-top: 2px\" />&nbsp;");
            
            #line 1307 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            // The New SLA time checkbox, changeslatime, is posted under its own name. It decides
            // nothing on the server side within this method.
            __w.Write(LS.Tr.Do("New SLA time", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            // This write closes secondtickettable and opens the day, hour and minute selectors,
            // all still inside the slaname check. With no SLA name, secondtickettable stays open.
            // The custom SLA row written after the check then lands in it, and the later </table>
            // closes it. With a name, that later </table> closes the table opened at the end of
            // this block instead.
            __w.Write(":</label>\n                        </td>\n                        <td>\n                            &nbsp;\n                        </td>\n                    </tr>\n                </table>\n                <br class=\"clear\" />\n                <div id=\"changeslatimeinput\" style=\"margin-left: 45px;\">\n                    <select class=\"selectp2\" name=\"sladay\" id=\"sladay\" data-width=\"65px\">\n                        ");
            
            #line 1315 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                            // Day options run from 0 to 30, with 1 preselected. Hour and minute
                            // options preselect nothing, so the browser shows 0 for each. The
                            // default new SLA time is therefore 1 day, 0 hours and 0 minutes. Each
                            // option's value equals its visible number.
                            for (var i = 0; i < 31; i++)
                            {
                        
            
            #line default
            #line hidden
            __w.Write("\n                        <option value=\"");
            
            #line 1317 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(i);
            
            #line default
            #line hidden
            __w.Write("\" ");
            
            #line 1317 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                                                if (i == 1) { 
            
            #line default
            #line hidden
            __w.Write("selected=\"selected\" ");
            
            #line 1317 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
             } 
            
            #line default
            #line hidden
            __w.Write(">\n                            ");
            
            #line 1318 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                  __w.Write(i);
            
            #line default
            #line hidden
            __w.Write("</option>\n                        ");
            
            #line 1319 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                            }
                        
            
            #line default
            #line hidden
            __w.Write("\n                    </select>\n                    <span style=\"float: left; padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\n                        ");
            
            #line 1322 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.Tr.Do("days", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write("\n                    </span>\n                    <select class=\"selectp2\" name=\"slahour\" id=\"slahour\" data-width=\"65px\">\n                        ");
            
            #line 1325 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                            // Hour options run from 0 to 23, and each value equals its label. The
                            // select is posted as slahour alongside sladay and slaminute.
                            for (int j = 0; j < 24; j++)
                            {
                        
            
            #line default
            #line hidden
            __w.Write("\n                        <option value=\"");
            
            #line 1327 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(j);
            
            #line default
            #line hidden
            __w.Write("\">\n                            ");
            
            #line 1328 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                  __w.Write(j);
            
            #line default
            #line hidden
            __w.Write("</option>\n                        ");
            
            #line 1329 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                            }
                        
            
            #line default
            #line hidden
            __w.Write("\n                    </select>\n                    <span style=\"float: left; padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\n                        ");
            
            #line 1332 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.Tr.Do("hours", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write("\n                    </span>\n                    <select class=\"selectp2\" name=\"slaminute\" id=\"slaminute\" data-width=\"65px\">\n                        ");
            
            #line 1335 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                            // Minute options run from 0 to 59 with no default, so 0 shows first.
                            // The select is posted as slaminute.
                            for (int k = 0; k < 60; k++)
                            {
                        
            
            #line default
            #line hidden
            __w.Write("\n                        <option value=\"");
            
            #line 1337 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(k);
            
            #line default
            #line hidden
            __w.Write("\">\n                            ");
            
            #line 1338 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                  __w.Write(k);
            
            #line default
            #line hidden
            __w.Write("</option>\n                        ");
            
            #line 1339 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                            }
                        
            
            #line default
            #line hidden
            __w.Write("\n                    </select>\n                    <span style=\"float: left; padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\n                        ");
            
            #line 1342 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.Tr.Do("minutes", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write("</span>\n                </div>\n                <br class=\"clear\" />\n                <table>\n                    <tr>\n                        <td valign=\"top\">\n                            <label style=\"margin-left: 10px;\">\n                                <input type=\"checkbox\" id=\"removeticketsla\" name=\"removeticketsla\" style=\"margin-top: 2px\" />&nbsp;");
            
            #line 1347 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            // The Remove SLA checkbox is offered only inside the slaname check, so a ticket with
            // no SLA never shows it.
            __w.Write(LS.Tr.Do("Remove SLA", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write("</label>\n                        </td>\n                        <td>\n                            &nbsp;\n                        </td>\n                    </tr>\n                    ");
            
            #line 1352 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                }
                        
            
            #line default
            #line hidden
            // The Create custom SLA row is written for every user who passed the SLA permission
            // check, whether or not the ticket has an SLA now.
            __w.Write("\n                    <tr>\n                        <td valign=\"top\">\n                            <label style=\"margin-left: 10px;\">\n                                <input type=\"checkbox\" id=\"customticketsla\" name=\"customticketsla\" style=\"margin-top: 2px\" />&nbsp;");
            
            #line 1356 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.Tr.Do("Create custom SLA", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write(":</label>\n                        </td>\n                        <td>\n                            &nbsp;\n                        </td>\n                    </tr>\n                </table>\n                <table id=\"customticketslainput\" style=\"margin-left: 45px;\">\n                    <tr>\n                        <td>\n                            ");
            
            #line 1364 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                             __w.Write(LS.Tr.Do("Name", LS.Tr.TranslationEncoding.Encode));
                            
            #line default
            #line hidden
            __w.Write(":\n                        </td>\n                        <td>\n                            <input type=\"text\" id=\"slaname\" name=\"slaname\" class=\"stylish\" value=\"");
            
            #line 1367 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            // The custom SLA name input is pre-filled with the translated phrase "Custom SLA". The
            // user can overwrite it before posting it as slaname.
            __w.Write(LS.Tr.Do("Custom SLA", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write("\"\n                                style=\"width: 198px;\" />\n                        </td>\n                    </tr>\n                    <tr>\n                        <td>\n                            ");
            
            #line 1371 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                             __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Hours", LS.Tr.TranslationEncoding.Encode)));
                            
            #line default
            #line hidden
            // Value 0 is labelled Calendar hours and value 1 Business hours. Neither is marked
            // selected, so Calendar hours is shown first and posted by default.
            __w.Write(":\n                        </td>\n                        <td>\n                            <select class=\"selectp\" name=\"hours\" id=\"hours\">\n                                <option value=\"0\">");
            
            #line 1374 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                             __w.Write(LS.Tr.Do("Calendar hours", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write("</option>\n                                <option value=\"1\">");
            
            #line 1375 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                             __w.Write(LS.Tr.Do("Business hours", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write("</option>\n                            </select>\n                        </td>\n                    </tr>\n                    <tr>\n                        <td>\n                            ");
            
            #line 1380 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                             __w.Write(LS.Tr.Do("Initial response time", LS.Tr.TranslationEncoding.Encode));
                            
            #line default
            #line hidden
            __w.Write(":\n                        </td>\n                        <td>\n                            <div class=\"slashuve\">\n                                <select class=\"selectp2\" id=\"sladay1\" name=\"sladay1\" data-width=\"65px\">\n                                    ");
            
            #line 1384 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                        // The initial response duration uses sladay1, slahour1 and
                                        // slaminute1. It has the same ranges as the new SLA time
                                        // selectors: days 0 to 30 with 1 preselected, hours 0 to
                                        // 23 and minutes 0 to 59.
                                        for (var i = 0; i < 31; i++)
                                        {
                                    
            
            #line default
            #line hidden
            __w.Write("\n                                    <option value=\"");
            
            #line 1386 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(i);
            
            #line default
            #line hidden
            __w.Write("\" ");
            
            #line 1386 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                                            if (i == 1) { 
            
            #line default
            #line hidden
            __w.Write("selected=\"selected\" ");
            
            #line 1386 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
             } 
            
            #line default
            #line hidden
            __w.Write(">\n                                        ");
            
            #line 1387 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                              __w.Write(i);
            
            #line default
            #line hidden
            __w.Write("</option>\n                                    ");
            
            #line 1388 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                        }
                                    
            
            #line default
            #line hidden
            __w.Write("\n                                </select>\n                                <span style=\"float: left; padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\n                                    ");
            
            #line 1391 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.Tr.Do("days", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write("\n                                </span>\n                                <select class=\"selectp2\" id=\"slahour1\" name=\"slahour1\" data-width=\"65px\">\n                                    ");
            
            #line 1394 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                        for (int j = 0; j < 24; j++)
                                        {
                                    
            
            #line default
            #line hidden
            __w.Write("\n                                    <option value=\"");
            
            #line 1396 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(j);
            
            #line default
            #line hidden
            __w.Write("\">\n                                        ");
            
            #line 1397 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                              __w.Write(j);
            
            #line default
            #line hidden
            __w.Write("</option>\n                                    ");
            
            #line 1398 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                        }
                                    
            
            #line default
            #line hidden
            __w.Write("\n                                </select>\n                                <span style=\"float: left; padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\n                                    ");
            
            #line 1401 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.Tr.Do("hours", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write("\n                                </span>\n                                <select class=\"selectp2\" id=\"slaminute1\" name=\"slaminute1\" data-width=\"65px\">\n                                    ");
            
            #line 1404 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                        for (int k = 0; k < 60; k++)
                                        {
                                    
            
            #line default
            #line hidden
            __w.Write("\n                                    <option value=\"");
            
            #line 1406 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(k);
            
            #line default
            #line hidden
            __w.Write("\">\n                                        ");
            
            #line 1407 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                              __w.Write(k);
            
            #line default
            #line hidden
            __w.Write("</option>\n                                    ");
            
            #line 1408 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                        }
                                    
            
            #line default
            #line hidden
            __w.Write("\n                                </select>\n                                <span style=\"float: left; padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\n                                    ");
            
            #line 1411 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.Tr.Do("minutes", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write("</span>\n                            </div>\n                        </td>\n                    </tr>\n                    <tr>\n                        <td>\n                            ");
            
            #line 1416 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                             __w.Write(LS.Tr.Do("Resolve time", LS.Tr.TranslationEncoding.Encode));
                            
            #line default
            #line hidden
            __w.Write(":\n                        </td>\n                        <td>\n                            <div class=\"slashuve\">\n                                <select class=\"selectp2\" id=\"sladay2\" name=\"sladay2\" data-width=\"65px\">\n                                    ");
            
            #line 1420 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                        // The resolve duration uses the same three ranges under
                                        // the suffix 2. It also defaults to 1 day, 0 hours and 0
                                        // minutes, the same as the initial response time.
                                        for (int i = 0; i < 31; i++)
                                        {
                                    
            
            #line default
            #line hidden
            __w.Write("\n                                    <option value=\"");
            
            #line 1422 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(i);
            
            #line default
            #line hidden
            __w.Write("\" ");
            
            #line 1422 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                                            if (i == 1) { 
            
            #line default
            #line hidden
            __w.Write("selected=\"selected\" ");
            
            #line 1422 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
             } 
            
            #line default
            #line hidden
            __w.Write(">\n                                        ");
            
            #line 1423 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                              __w.Write(i);
            
            #line default
            #line hidden
            __w.Write("</option>\n                                    ");
            
            #line 1424 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                        }
                                    
            
            #line default
            #line hidden
            __w.Write("\n                                </select>\n                                <span style=\"float: left; padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\n                                    ");
            
            #line 1427 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.Tr.Do("days", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write("\n                                </span>\n                                <select class=\"selectp2\" id=\"slahour2\" name=\"slahour2\" data-width=\"65px\">\n                                    ");
            
            #line 1430 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                        for (int j = 0; j < 24; j++)
                                        {
                                    
            
            #line default
            #line hidden
            __w.Write("\n                                    <option value=\"");
            
            #line 1432 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(j);
            
            #line default
            #line hidden
            __w.Write("\">\n                                        ");
            
            #line 1433 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                              __w.Write(j);
            
            #line default
            #line hidden
            __w.Write("</option>\n                                    ");
            
            #line 1434 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                        }
                                    
            
            #line default
            #line hidden
            __w.Write("\n                                </select>\n                                <span style=\"float: left; padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\n                                    ");
            
            #line 1437 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.Tr.Do("hours", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write("\n                                </span>\n                                <select class=\"selectp2\" id=\"slaminute2\" name=\"slaminute2\" data-width=\"65px\">\n                                    ");
            
            #line 1440 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                        for (int k = 0; k < 60; k++)
                                        {
                                    
            
            #line default
            #line hidden
            __w.Write("\n                                    <option value=\"");
            
            #line 1442 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(k);
            
            #line default
            #line hidden
            __w.Write("\">\n                                        ");
            
            #line 1443 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                              __w.Write(k);
            
            #line default
            #line hidden
            __w.Write("</option>\n                                    ");
            
            #line 1444 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                        }
                                    
            
            #line default
            #line hidden
            __w.Write("\n                                </select>\n                                <span style=\"float: left; padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\n                                    ");
            
            #line 1447 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.Tr.Do("minutes", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write("</span>\n                            </div>\n                        </td>\n                    </tr>\n                    <tr>\n                        <td>\n                            <label style=\"font-weight: normal;\" for=\"nowdate\">\n                                ");
            
            #line 1452 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                             __w.Write(LS.Tr.Do("Use now as start date", LS.Tr.TranslationEncoding.Encode));
                            
            #line default
            #line hidden
            // The "Use now as start date" checkbox is written already checked, so it is posted as
            // on unless the user clears it.
            __w.Write("</label>\n                        </td>\n                        <td>\n                            <input type=\"checkbox\" checked=\"checked\" id=\"nowdate\" name=\"nowdate\" />\n                        </td>\n                    </tr>\n                </table>\n            </fieldset>\n            <br class=\"clear\" />\n            ");
            
            #line 1458 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                }
            
            #line default
            #line hidden
            __w.Write("\n            ");
            
            #line 1459 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                // The subscriber editor appears only with EditSubscribers. Without it, the hidden
                // subscriber fields at the end are still written, but empty.
                if (LS.User.Current().IsInRole(LS.Enums.Permission.EditSubscribers))
                {
                
            
            #line default
            #line hidden
            __w.Write("\n            <fieldset>\n                <legend><b>\n                    ");
            
            #line 1462 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.Tr.Do("Subscribers", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write("</b></legend>\n                ");
            
            #line 1463 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
     // Loads the ticket's subscribers with their user names. The INNER JOINs drop any subscription
     // whose agent or user row is missing, so such a subscription never appears here. type holds
     // the subscription kind, and it decides which icon column is highlighted in each row.
     System.Data.DataTable subscribers = LS.DB.ExecuteDataset(@"SELECT htblusers.name, htblagents.agentid, htblticketsubscribers.type FROM htblticketsubscribers 
                                                                        INNER JOIN htblagents ON htblagents.agentid = htblticketsubscribers.agentid INNER JOIN 
                                                                        htblusers ON htblusers.userid = htblagents.userid 
                                                                        WHERE htblticketsubscribers.ticketid = @p1", LS.DB.NewDBParameter("@p1", Request["id"]));

            
            #line default
            #line hidden
            __w.Write("\n                <table id=\"editfrmsubscriberstable\" width=\"540\">\n                    <thead>\n                        <tr>\n                            <th width=\"222\" style=\"white-space: nowrap; padding-right: 7px;\">\n                                ");
            
            #line 1468 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.Tr.Do("Agent", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write("\n                            </th>\n                            <th width=\"70\" style=\"white-space: nowrap; padding-right: 7px;\">\n                                ");
            
            #line 1470 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.Tr.Do("Secondary agent", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write("\n                            </th>\n                            <th width=\"70\" style=\"white-space: nowrap; padding-right: 7px;\">\n                                ");
            
            #line 1472 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.Tr.Do("Internal notes only", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write("\n                            </th>\n                            <th width=\"70\" style=\"white-space: nowrap; padding-right: 7px;\">\n                                ");
            
            #line 1474 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.Tr.Do("Watch Only", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write("\n                            </th>\n                            <th width=\"70\" style=\"white-space: nowrap; padding-right: 7px;\">\n                                &nbsp;\n                            </th>\n                        </tr>\n                    </thead>\n                    <tbody>\n                        ");
            
            #line 1480 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                            // Writes one row per subscriber in query order. With no subscribers,
                            // only the header and the hidden add-row template follow.
                            foreach (System.Data.DataRow dr in subscribers.Rows)
                            {
                        
            
            #line default
            #line hidden
            __w.Write("\n                        <tr data-aid=\"");
            
            #line 1482 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            // data-aid and data-type carry each row's agent id and subscription type as the raw
            // column values. Those attributes identify the row within the table's markup.
            __w.Write(dr["agentid"]);
            
            #line default
            #line hidden
            __w.Write("\" data-type=\"");
            
            #line 1482 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(dr["type"]);
            
            #line default
            #line hidden
            __w.Write("\">\n                            <td style=\"white-space: nowrap;\">\n                                ");
            
            #line 1483 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
             // The subscriber's user name is HTML-encoded into the first cell.
             __w.Write(System.Web.HttpUtility.HtmlEncode(dr["name"].ToString()));
            
            #line default
            #line hidden
            __w.Write("\n                            </td>\n                            <td style=\"text-align: center; ");
            
            #line 1485 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            // Each of the three icon cells is dimmed to 25% opacity unless the row's type matches
            // that cell's data-type. Type "1" lights the agent icon, "2" the note icon and "3" the
            // eye icon. Example: a type 2 subscriber shows the first and third icons faded and the
            // note icon at full strength. A type outside 1 to 3 fades all three.
            if (dr["type"].ToString() != "1") { 
            
            #line default
            #line hidden
            __w.Write("opacity: 0.25; filter: alpha(opacity=25); ");
            
            #line 1485 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
             } 
            
            #line default
            #line hidden
            __w.Write("\" data-type=\"1\" class=\"editfrmsubscriptionitem\">\n                                <img alt=\"\" src=\"");
            
            #line 1486 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("images/agent.png\" width=\"16\" height=\"16\" />\n                            </td>\n                            <td style=\"text-align: center; ");
            
            #line 1488 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            if (dr["type"].ToString() != "2") { 
            
            #line default
            #line hidden
            __w.Write("opacity: 0.25; filter: alpha(opacity=25); ");
            
            #line 1488 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
             } 
            
            #line default
            #line hidden
            __w.Write("\" data-type=\"2\" class=\"editfrmsubscriptionitem\">\n                                <img alt=\"\" src=\"");
            
            #line 1489 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("images/note.gif\" width=\"16\" height=\"16\" />\n                            </td>\n                            <td style=\"text-align: center; ");
            
            #line 1491 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            if (dr["type"].ToString() != "3") { 
            
            #line default
            #line hidden
            __w.Write("opacity: 0.25; filter: alpha(opacity=25); ");
            
            #line 1491 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
             } 
            
            #line default
            #line hidden
            __w.Write("\" data-type=\"3\" class=\"editfrmsubscriptionitem\">\n                                <img alt=\"\" src=\"");
            
            #line 1492 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // The last cell, with data-type 0 and class remeditfrmsubscriber, holds the delete
            // icon for the row. It carries no subscription type of its own.
            __w.Write("images/eye.png\" width=\"16\" height=\"16\" />\n                            </td>\n                            <td style=\"text-align: center;\" data-type=\"0\" class=\"remeditfrmsubscriber\">\n                                <img alt=\"\" src=\"");
            
            #line 1495 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("images/delete.png\" width=\"10\" height=\"10\" />\n                            </td>\n                        </tr>\n                        ");
            
            #line 1498 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                            }
                        
            
            #line default
            #line hidden
            // A hidden template row for adding a subscriber starts with type 1. To match, only its
            // agent icon cell is left at full opacity, while the note and eye cells are dimmed.
            __w.Write("\n                        <tr id=\"addsubscriptiontr\" data-type=\"1\" style=\"display: none;\">\n                            <td style=\"white-space: nowrap;\">\n                                <select>\n                                    <option value=\"\">\n                                    ");
            
            #line 1502 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                             __w.Write(LS.Tr.Do("None selected", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write("...</option>\n                                    ");
            
            #line 1503 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                        // Builds the template's agent choices from the cached
                                        // agents in enumeration order, after a leading "None
                                        // selected" option with an empty value.
                                        foreach (LS.Models.Helpdesk.Agent a in LS.Controllers.Helpdesk.AgentController.GetClonedCachedAgents().Values)
                                                {
                                                    // Only active agents whose client has a ClientID
                                                    // above 0 are offered. Each option's value is the
                                                    // AgentID and its text is the client name,
                                                    // HTML-encoded.
                                                    if (a.Active && a.Client.ClientID > 0)
                                                    {
                                                
            
            #line default
            #line hidden
            __w.Write("\n                                            <option value=\"");
            
            #line 1506 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(a.AgentID);
            
            #line default
            #line hidden
            __w.Write("\">");
            
            #line 1506 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                                                     __w.Write(System.Web.HttpUtility.HtmlEncode(a.Client.Name));
            
            #line default
            #line hidden
            __w.Write("</option>\n                                        ");
            
            #line 1507 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                                                    }
                                                }
                                                
            
            #line default
            #line hidden
            __w.Write("\n                                </select>\n                            </td>\n                            <td style=\"text-align: center;\" data-type=\"1\" class=\"editfrmsubscriptionitem\">\n                                <img alt=\"\" src=\"");
            
            #line 1510 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("images/agent.png\" width=\"16\" height=\"16\" />\n                            </td>\n                            <td style=\"text-align: center; opacity: 0.25; filter: alpha(opacity=25);\" data-type=\"2\"\n                                class=\"editfrmsubscriptionitem\">\n                                <img alt=\"\" src=\"");
            
            #line 1513 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("images/note.gif\" width=\"16\" height=\"16\" />\n                            </td>\n                            <td style=\"text-align: center; opacity: 0.25; filter: alpha(opacity=25);\" data-type=\"3\"\n                                class=\"editfrmsubscriptionitem\">\n                                <img alt=\"\" src=\"");
            
            #line 1516 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("images/eye.png\" width=\"16\" height=\"16\" />\n                            </td>\n                            <td style=\"text-align: center;\" data-type=\"0\" class=\"remeditfrmsubscriber\">\n                                <img alt=\"\" src=\"");
            
            #line 1519 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Closes the subscriber table and writes the add-subscriber button. Its title and
            // image alt both use the translated "add subscriber" text.
            __w.Write("images/delete.png\" width=\"10\" height=\"10\" />\n                            </td>\n                        </tr>\n                    </tbody>\n                </table>\n                <div style=\"margin-top: 10px; margin-bottom: 5px;\">\n                    <a style=\"margin-left: 3px; margin-top: -4px;\" href=\"#\" id=\"addeditfrmsubscriber\"\n                        class=\"btn\" title=\"");
            
            #line 1525 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.Tr.Do("add subscriber", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write("\">\n                        <img src=\"");
            
            #line 1526 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("images/plus.png\" alt=\"");
            
            #line 1526 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(LS.Tr.Do("add subscriber", LS.Tr.TranslationEncoding.Encode));
            
            #line default
            #line hidden
            __w.Write("\" /></a>\n                </div>\n            </fieldset>\n            ");
            
            #line 1528 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
                }
            
            #line default
            #line hidden
            // The two subscriber holder inputs are written with empty values for every user. The
            // next write fills tid with the encoded request id.
            __w.Write("\n        </div>\n        <br class=\"clear\" />\n        <input type=\"hidden\" name=\"editfrmsubscribers\" id=\"editfrmsubscribers\" value=\"\" />\n        <input type=\"hidden\" name=\"editfrmsubscribersremove\" id=\"editfrmsubscribersremove\" value=\"\" />\n        <input type=\"hidden\" name=\"tid\" id=\"tid\" value=\"");
            
            #line 1532 "d:\TeamCity\buildAgent\work\e32e42a92d3b809d\Sources\NETv4\Website\helpdesk\HelpdeskActions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(Request["id"]));
            
            #line default
            #line hidden
            // The custom-field holders customfields, customfieldsIndependant and
            // deletedCustomFields start empty. The hidden agent input is written with the fixed
            // value -2 for every ticket, outside any permission check. The ticketisbeingedited div
            // starts hidden and empty.
            __w.Write("\" />\n        <div style=\"display: none;\" id=\"ticketisbeingedited\">\n        </div>\n        <input type=\"hidden\" id=\"customfields\" name=\"customfields\" />\n        <input type=\"hidden\" id=\"customfieldsIndependant\" name=\"customfieldsIndependant\" />\n        <input type=\"hidden\" id=\"deletedCustomFields\" name=\"deletedCustomFields\" />\n        <input type=\"hidden\" id=\"agent\" name=\"agent\" value=\"-2\"/>\n        ");
        }
    }
}

#pragma warning restore 1591
