/*
 * Serves the helpdesk page's script calls. Load lets a GET run only the actions in Gets or Polls
 * and a POST only those in Posts or Polls; any other request returns so the page draws its form,
 * with strdata filled for the note and description editors. Run reads the posted ticket ids once
 * through PostedTickets and switches on the action; most branches pass the ids through Editable,
 * which keeps the tickets the user may change and marks the shared JsReturnObject as refused
 * otherwise. The helpers write rows through DB and history through HelpdeskActions2.AddHistory,
 * and Id and Now build the shared @id and @now parameters. A few branches write plain text or a
 * file and end the response themselves.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using LS.Controllers.Helpdesk;
using LS.Enums;
using LS.WS.Exclude;
using Newtonsoft.Json.Linq;

namespace LS.WS
{
    public static partial class HelpdeskActions
    {
        /// <summary>
        /// The actions of helpdesk/HelpdeskActions.aspx that change or return something: a new ticket (savenewticket), the
        /// ticket's and the ticket list's changes, what a pop-up form of the page posts (the form itself is drawn by the
        /// page on a GET), and the lists its scripts ask for. Each answers a <see cref="JsReturnObject"/> as JSON. On a GET
        /// of the note or description editor, <paramref name="strdata"/> is the text it opens with.
        /// </summary>
        public static void Load(object sender, EventArgs e, ref string strdata)
        {
            HttpContext context = HttpContext.Current;
            HttpRequest request = context.Request;
            User user = User.Current();
            var ret = new JsReturnObject();
            // The method decides which of the action sets may run, so the same action name can
            // draw a form on GET and be handled on POST.
            bool post = request.HttpMethod == "POST";
            string action = request["action"];
            if (!post)
            {
                // The editor text is filled before the set check, so a GET of editnote or
                // editdescription returns below and the page opens its editor with this text.
                if (action == "editnote" || action == "editdescription") strdata = EditorText(action, request["id"]);
                if (!Gets.Contains(action) && !Polls.Contains(action)) return;
            }
            else if (!Posts.Contains(action) && !Polls.Contains(action)) return;
            // Run may end the response itself (plain text, a file), which throws
            // ThreadAbortException through here.
            try
            {
                Run(action, request, user, ret);
            }
            catch (HttpException)
            {
                // HttpException is rethrown so that SendFile's 404 reaches the browser as a
                // status, not as JSON.
                throw;
            }
            catch (Exception ex) when (!(ex is System.Threading.ThreadAbortException))
            {
                // Any other failure, such as an int.Parse of a missing parameter, is logged and
                // answered as the error message; the thread abort of Response.End is left out by
                // the filter so the response still ends.
                ErrorLogging.LogToFile(ex, "HelpdeskActions " + action);
                ret.Error = true;
                ret.Emsg = ex.Message;
            }
            // Reached for every action that did not end the response itself, errors included.
            context.Response.Write(ret.GetJson());
            context.Response.End();
        }

        /// <summary>The actions that a GET asks (the others draw the page's form).</summary>
        private static readonly HashSet<string> Gets = new HashSet<string> { "getclients", "getattachement", "getfooterattachement", "getdescription", "checkticketagent", "getassets",
            "getdateinfo", "despamify", "addassettoticket", "deleteattachment",
            "deletesingleattachment", "removetask", "deleteccuser", "OpenRequiredFields" };

        /// <summary>The actions that a POST asks: the pop-up forms' own and the scripts' posts.</summary>
        private static readonly HashSet<string> Posts = new HashSet<string> { "savenewticket", "unassign", "unassignall", "assignone", "assignself", "assigntickets", "assignnewticket",
            "subscribeself", "setpersonal", "maychangeteam", "changeteams", "deletetickets", "clientslist", "changetypes", "changepriorities", "renamefiler",
            "spamtickets", "despamify", "addassettoticket", "delasset", "removesubscriptions", "addsubscription", "addmultiplesubscription", "flag", "unflag",
            "changeuser", "selectclient", "addccclient", "removeccclient", "editnote", "editdescription", "settimeworked", "dismissevent", "geticon",
            "jumptoticket", "changefooter", "addnewtemplate", "edittemplate", "selecttemplate", "deltemplate", "altersubscription",
            "addasset", "addassetnewticket", "getdateinfo",
            "checkticketagent", "selectsubscriber", "deleteccuser", "removetask", "savefrmticket", "changesla", "customsla", "duplicateticket",
            "edittickclient", "addfromoutside", "transferfromuser", "mergewithaduser", "selectsubscribers", "selectknowledge", "submitemail", "removesla", "OpenRequiredFields", "selectmergeable", "schedulestate",
            "addfollowup", "addmultifollowup", "addcustomfollowup", "addmulticustomfollowup", "selectcustomfields" };

        /// <summary>
        /// Runs one action against the shared answer object, and each branch reports problems by
        /// setting Error and Emsg rather than throwing.
        /// </summary>
        private static void Run(string action, HttpRequest request, User user, JsReturnObject ret)
        {
            // The ticket ids are read once for all branches, even for those that use request["id"]
            // or tid directly.
            List<int> tickets = PostedTickets(request);
            switch (action)
            {
                case "savenewticket":
                    SaveNewTicket(request, user, ret);
                    break;
                case "savefrmticket":
                    // Editable drops the tickets the user may not change but the allowed ones are
                    // still saved; ReturnValues becomes an empty dictionary even when some were
                    // refused.
                    foreach (int ticket in Editable(tickets, ret))
                        SaveTicket(ticket, request);
                    ret.ReturnValues = new Dictionary<string, object>();
                    break;
                case "changesla":
                case "customsla":
                    // Both actions share one loop, and the action name picks ChangeSlaTime (with
                    // an empty third argument) or CustomSla for each editable ticket.
                    foreach (int ticket in Editable(tickets, ret))
                        if (action == "changesla") ChangeSlaTime(ticket, request.Form, "");
                        else CustomSla(ticket, request.Form);
                    break;
                case "edittickclient":
                    EditTicketUser(request, ret);
                    break;
                case "addfromoutside":
                    // cctoadd is a comma list of user ids. The NOT EXISTS keeps a user from being
                    // added twice to a ticket, and a non-numeric entry makes int.Parse throw,
                    // which Load answers as the error.
                    foreach (int ticket in Editable(tickets, ret))
                        foreach (string cc in (request.Form["cctoadd"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                            DB.ExecuteNonQuery(@"INSERT INTO htblticketuserrelation (ticketid, userid) SELECT @id, @userId
                                WHERE NOT EXISTS (SELECT 1 FROM htblticketuserrelation WHERE ticketid = @id AND userid = @userId)", Id(ticket), DB.NewDBParameter("@userId", int.Parse(cc)));
                    break;
                case "transferfromuser":
                case "mergewithaduser":
                    TransferUser(action, request, ret);
                    break;
                case "selectsubscribers":
                    SelectSubscribers(request, ret);
                    break;
                case "selectknowledge":
                    SelectKnowledge(request, ret);
                    break;
                case "removesla":
                    // The SLA name is cleared and both SLA dates set to NULL, without a history
                    // entry.
                    foreach (int ticket in Editable(tickets, ret))
                        DB.ExecuteNonQuery("UPDATE htblticket SET slaname = '', slainitial = NULL, slaresolved = NULL WHERE ticketid = @id", Id(ticket));
                    break;
                case "OpenRequiredFields":
                    // before tickets are closed: whether one of them lacks a value of a field that its type requires on closing (True or False)
                    bool open = tickets.Any(ticket => Convert.ToInt32(DB.ExecuteScalar(@"SELECT COUNT(*) FROM htblticket
                        INNER JOIN htbltickettypecustomfield ON htbltickettypecustomfield.tickettypeid = htblticket.tickettypeid
                        WHERE htblticket.ticketid = @id AND (htbltickettypecustomfield.requiredOnCreation = 1 OR htbltickettypecustomfield.requiredonclosing = 1)
                        AND NOT EXISTS (SELECT 1 FROM htblticketcustomfields WHERE htblticketcustomfields.ticketid = htblticket.ticketid
                        AND htblticketcustomfields.fieldid = htbltickettypecustomfield.fieldid AND htblticketcustomfields.value <> '')", Id(ticket))) > 0);
                    // Any stops at the first ticket missing a value. The query counts fields
                    // required on creation or on closing that have no non-empty value. The answer
                    // is plain True or False, not JSON, and ends the response here.
                    HttpContext.Current.Response.Write(open ? "True" : "False");
                    HttpContext.Current.Response.End();
                    break;
                case "selectmergeable":
                    // the tickets a ticket may be merged with, by number or subject, a hundred a page; the count as Emsg
                    string filter = (request.Form["filter"] ?? "").Trim().TrimStart('#');
                    // The leading # is stripped, so "#42" matches ticket 42 and any subject
                    // containing 42. An empty filter sends -1 as the number, so only the LIKE '%%'
                    // matches, which is every ticket. A non-numeric filter sends 0. Rows the user
                    // has no access to are dropped before paging.
                    List<DataRow> mergeable = DB.ExecuteDataset("SELECT ticketid, subject FROM htblticket WHERE deleted = 0 AND spam = 0 AND (subject LIKE @filter OR ticketid = @number) ORDER BY ticketid DESC",
                        DB.NewDBParameter("@filter", "%" + filter + "%"), DB.NewDBParameter("@number", filter == "" ? -1 : int.TryParse(filter, out int mergeNumber) ? mergeNumber : 0)).Rows.Cast<DataRow>()
                        .Where(row => TicketController.HasTicketAccess(Convert.ToInt32(row["ticketid"]))).ToList();
                    // A missing, bad, zero or negative page all give page 1.
                    int mergePage = Math.Max(1, int.TryParse(request["page"], out mergePage) ? mergePage : 1);
                    // Pages hold 100 rows, so page 3 skips 200 rows and answers rows 201 to 300 as
                    // id and subject.
                    ret.AddedRows.AddRange(mergeable.Skip((mergePage - 1) * 100).Take(100).Select(row => new object[] { row["ticketid"], row["subject"] }));
                    // Emsg is the count of all accessible matches, not of the page, so the script
                    // can work out the number of pages.
                    ret.Emsg = mergeable.Count.ToString();
                    break;
                case "addfollowup":
                case "addmultifollowup":
                case "addcustomfollowup":
                case "addmulticustomfollowup":
                    // a follow up of the tickets in the days of the menu (length: 0 today, -1 no date, -3 removed) or of the custom form (custfol)
                    int days;
                    // The custom actions read custfol from the form and the others read length.
                    // Text that is not a number is refused, and the custom form also refuses
                    // negatives, so -1 and -3 only come from the menu.
                    if (!int.TryParse(action.Contains("custom") ? request.Form["custfol"] : request["length"], out days) || action.Contains("custom") && days < 0)
                    {
                        Error(ret, Tr.Do("Please fill in a number of days"));
                        break;
                    }
                    foreach (int ticket in Editable(tickets, ret))
                    {
                        // Only -3 clears the followup flag. A date is set for days of 0 or more
                        // (length 3 gives today plus 3) and NULL otherwise. The history colour is
                        // blue below 0, red for 0, orange up to 7 and yellow above.
                        DB.ExecuteNonQuery("UPDATE htblticket SET followup = @followup, followupdate = @date WHERE ticketid = @id", DB.NewDBParameter("@followup", days != -3),
                            DB.NewDBParameter("@date", days >= 0 ? (object)DateTime.Today.AddDays(days) : DBNull.Value), Id(ticket));
                        // the flag in the colours of the poll's (pollticket Flag), its days as the kind
                        HelpdeskActions2.AddHistory(ticket, HistoryType.Flagged, "", days < 0 ? "blue" : days == 0 ? "red" : days <= 7 ? "orange" : "yellow", days != -3 ? "1" : "0", false, days);
                    }
                    break;
                case "schedulestate":
                    // A missing state parses as 0, and a non-numeric one throws.
                    DB.ExecuteNonQuery("UPDATE htblschedule SET status = @state WHERE scheduleid = @id", DB.NewDBParameter("@state", int.Parse(request["state"] ?? "0")), Id(request["schedid"]));
                    break;
                case "submitemail":
                    SubmitEmail(request, user, ret);
                    break;
                // With several tickets Emsg ends as the last copy's id, which also replaces
                // Editable's refusal text while Error stays set.
                case "duplicateticket":
                    // the copy's id, which the ticket page opens
                    foreach (int ticket in Editable(tickets, ret))
                        ret.Emsg = DuplicateTicket(ticket, request, user).ToString();
                    break;
                case "assigntickets":
                case "assignnewticket":
                case "assignone":
                case "assignself":
                    // assignone and assignself (Pick up, Assign to me) post only the ticket: its agent is the user
                    int agent = request["me"] == "1" || action == "assignone" || action == "assignself" ? user.AgentId : int.Parse(request.Form["agentid"] ?? request["agentid"] ?? "0");
                    // assignnewticket only answers the agent's id and name for the new ticket
                    // form, so it skips this check and touches no ticket.
                    if (agent <= 0 && action != "assignnewticket")
                    {
                        Error(ret, Tr.Do("Please select an agent"));
                        break;
                    }
                    if (action == "assignnewticket")
                    {
                        ret.AddedRows.Add(new object[] { agent, AgentName(agent) });
                        break;
                    }
                    foreach (int ticket in Editable(tickets, ret))
                    {
                        // Assign writes history only when the agent changes. The subscribe flag
                        // ("on" or "1") subscribes the current user as type 1; otherwise Subscribe
                        // gets 0 and does nothing.
                        Assign(ticket, agent);
                        Subscribe(ticket, request.Form["subscr"] == "on" || request.Form["subscr"] == "1" ? user.AgentId : 0, 1);
                    }
                    // Only assignone goes on to write the plain-text answer; the others answer
                    // JSON through Load.
                    if (action != "assignone") break;
                    // the ticket page's Assign to me shows what it answers as an error: nothing when assigned
                    HttpContext.Current.Response.Write(ret.Error ? ret.Emsg : "");
                    // Ending here keeps Load from writing JSON after the text.
                    HttpContext.Current.Response.End();
                    break;
                case "unassign":
                case "unassignall":
                    foreach (int ticket in Editable(tickets, ret)) Assign(ticket, 0);
                    break;
                case "checkticketagent":
                    // The inner joins drop an unassigned ticket, so no row is answered when the
                    // ticket has no agent.
                    foreach (DataRow row in DB.ExecuteDataset(@"SELECT htblusers.name FROM htblticket INNER JOIN htblagents ON htblagents.agentid = htblticket.agentid
                        INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE htblticket.ticketid = @id", Id(request["id"])).Rows)
                        ret.AddedRows.Add(new object[] { row["name"].ToString() });
                    break;
                case "changetypes":
                    // A missing typeid becomes 0, which has no cached type and is refused. A
                    // non-numeric typeid throws.
                    int type = int.Parse(request.Form["typeid"] ?? "0");
                    Models.Helpdesk.TicketType chosenType = TicketTypeController.GetCachedTicketType(type);
                    if (chosenType == null)
                    {
                        Error(ret, Tr.Do("Please select a ticket type"));
                        break;
                    }
                    // "Adjust agent team accordingly": the type's team (htbltickettypes.teamid), where it has one
                    object typeTeam = request.Form["adjustteam"] == "on" ? DB.ExecuteScalar("SELECT teamid FROM htbltickettypes WHERE tickettypeid = @type", DB.NewDBParameter("@type", type)) : null;
                    // The team is only adjusted when the checkbox is on and the type has a team; a
                    // NULL teamid comes back as DBNull and counts as none.
                    bool adjust = typeTeam != null && typeTeam != DBNull.Value;
                    foreach (int ticket in Editable(tickets, ret))
                    {
                        // For each editable ticket, the type column is set, the type's name and
                        // icon go into the history, and then the team is changed where adjusting.
                        Change(ticket, "tickettypeid", type);
                        HelpdeskActions2.AddHistory(ticket, HistoryType.TypeChanged, chosenType.Name, chosenType.Icon);
                        if (adjust) SetTeam(ticket, Convert.ToInt32(typeTeam));
                    }
                    // The team is looked up once after the loop; without an adjustment the page
                    // gets an empty name and colour.
                    object[] typeTeamRow = adjust ? TeamRow(Convert.ToInt32(typeTeam)) : new object[] { "", "" };
                    // what the ticket page shows of the type (the list reloads on Emsg 1)
                    ret.ReturnValues = new Dictionary<string, object> { { "TypeName", chosenType.Name }, { "TypeIcon", chosenType.Icon }, { "TypeColor", chosenType.Color },
                        { "AdjustTeam", adjust ? "1" : "0" }, { "TeamName", typeTeamRow[0] }, { "TeamColor", typeTeamRow[1] } };
                    // Setting Emsg here replaces Editable's refusal text, while Error stays as
                    // Editable left it.
                    ret.Emsg = "1";
                    break;
                case "changepriorities":
                    // The priority is checked against the cache the same way as the type above; a
                    // missing one becomes 0 and is refused.
                    int priority = int.Parse(request.Form["priority"] ?? "0");
                    Models.Helpdesk.Priority chosenPriority = PriorityController.GetCachedPriority(priority);
                    if (chosenPriority == null)
                    {
                        Error(ret, Tr.Do("Please select a priority"));
                        break;
                    }
                    foreach (int ticket in Editable(tickets, ret))
                    {
                        Change(ticket, "priority", priority);
                        // The history gets the priority's name and a CSS background style made
                        // from its colour.
                        HelpdeskActions2.AddHistory(ticket, HistoryType.PriorityChanged, chosenPriority.Name, "background-color: " + chosenPriority.Color + ";");
                    }
                    // The name and colour answered let the page redraw the priority without
                    // reloading.
                    ret.AddedRows.Add(new object[] { chosenPriority.Name, chosenPriority.Color });
                    ret.Emsg = "1";
                    break;
                case "maychangeteam":
                    // Only asks whether the tickets may be changed: the answer's Error and Emsg
                    // say so, and nothing is written.
                    Editable(tickets, ret);
                    break;
                case "changeteams":
                    // Team 0 takes the tickets out of any team, because SetTeam inserts only for
                    // ids above 0.
                    int team = int.Parse(request.Form["teamid"] ?? "0");
                    foreach (int ticket in Editable(tickets, ret))
                        SetTeam(ticket, team);
                    // TeamRow gives an empty name and colour for an id with no team row, such as
                    // 0.
                    ret.AddedRows.Add(TeamRow(team));
                    break;
                case "renamefiler":
                    string title = (request.Form["newtitle"] ?? "").Trim();
                    // An empty or blank title is refused before the update.
                    if (title == "")
                    {
                        Error(ret, Tr.Do("Please fill in a title"));
                        break;
                    }
                    // The userid condition limits the rename to the user's own filters; another
                    // user's filter id changes no row and answers no error.
                    DB.ExecuteNonQuery("UPDATE htblcustomticketfilters SET title = @title WHERE filterid = @id AND userid = @userId",
                        DB.NewDBParameter("@title", title), Id(request["fid"]), DB.NewDBParameter("@userId", user.UserId));
                    // The title is answered HTML-encoded.
                    ret.Emsg = HttpUtility.HtmlEncode(title);
                    break;
                case "deletetickets":
                    foreach (int ticket in Editable(tickets, ret))
                        DB.ExecuteNonQuery("UPDATE htblticket SET deleted = 1, lastchanged = @now WHERE ticketid = @id", Now(), Id(ticket));
                    break;
                case "spamtickets":
                case "despamify":
                    foreach (int ticket in Editable(tickets, ret))
                    {
                        // One branch serves both actions: spamtickets sets the flag and despamify
                        // clears it, each with its own history type.
                        DB.ExecuteNonQuery("UPDATE htblticket SET spam = @spam WHERE ticketid = @id", DB.NewDBParameter("@spam", action == "spamtickets"), Id(ticket));
                        HelpdeskActions2.AddHistory(ticket, action == "spamtickets" ? HistoryType.DeclaredAsSpam : HistoryType.NotSpam, "");
                    }
                    break;
                case "setpersonal":
                    foreach (int ticket in Editable(tickets, ret))
                    {
                        // type "1" makes the tickets personal, and any other value makes them not
                        // personal.
                        DB.ExecuteNonQuery("UPDATE htblticket SET ispersonal = @personal WHERE ticketid = @id", DB.NewDBParameter("@personal", request["type"] == "1"), Id(ticket));
                        HelpdeskActions2.AddHistory(ticket, request["type"] == "1" ? HistoryType.SetPersonal : HistoryType.UnsetPersonal, "");
                    }
                    break;
                case "flag":
                case "unflag":
                    // The user's flag is always removed first, so flag never leaves two rows and
                    // unflag just stops here. The ticket comes from request["id"], and neither
                    // access nor edit rights are checked.
                    DB.ExecuteNonQuery("DELETE FROM htblticketflags WHERE ticketid = @id AND userid = @userId", Id(request["id"]), DB.NewDBParameter("@userId", user.UserId));
                    if (action == "flag")
                        DB.ExecuteNonQuery("INSERT INTO htblticketflags (ticketid, userid) VALUES (@id, @userId)", Id(request["id"]), DB.NewDBParameter("@userId", user.UserId));
                    break;
                case "subscribeself":
                    // Subscribing oneself needs only access, not edit rights, and tickets without
                    // access are skipped without an error.
                    foreach (int ticket in tickets.Where(TicketController.HasTicketAccess)) Subscribe(ticket, user.AgentId, 1);
                    break;
                case "addsubscription":
                case "addmultiplesubscription":
                    // A missing, zero or negative agent id is refused, and a non-numeric one
                    // throws.
                    int subscriber = int.Parse(request.Form["agentid"] ?? "0");
                    if (subscriber <= 0)
                    {
                        Error(ret, Tr.Do("Please select an agent"));
                        break;
                    }
                    // The subscription type comes from request["type"], and 1 is used when it is
                    // missing.
                    foreach (int ticket in tickets.Where(TicketController.HasTicketAccess)) Subscribe(ticket, subscriber, int.Parse(request["type"] ?? "1"));
                    break;
                case "selectsubscriber":
                    int chosen = int.Parse(request.Form["agentid"] ?? "0");
                    if (chosen <= 0)
                    {
                        Error(ret, Tr.Do("Please select an agent"));
                        break;
                    }
                    // Nothing is written: the row (agent id, name, two empty values, type) only
                    // adds the agent to the form's list; subscr defaults to "1".
                    ret.AddedRows.Add(new object[] { chosen, AgentName(chosen), "", "", request.Form["subscr"] ?? "1" });
                    break;
                case "removesubscriptions":
                    // Ends the current user's own subscription on each posted ticket; Unsubscribe
                    // writes history only where one existed.
                    foreach (int ticket in tickets)
                        Unsubscribe(ticket, user.AgentId);
                    break;
                case "altersubscription":
                    // For type 0 the subscription is deleted through Unsubscribe, so the UPDATE
                    // below then changes no row. Any other type writes a type-altered history
                    // entry before the update. A missing type makes int.Parse throw.
                    foreach (DataRow row in DB.ExecuteDataset("SELECT ticketid, agentid FROM htblticketsubscribers WHERE subscriberid = @id", Id(request["id"])).Rows)
                        if (request["type"] == "0") Unsubscribe(Convert.ToInt32(row[0]), Convert.ToInt32(row[1]));   // type 0: the subscriber's delete icon
                        else HelpdeskActions2.AddHistory(Convert.ToInt32(row[0]), HistoryType.Subscribertypealtered, AgentName(Convert.ToInt32(row[1])), "", "", false, int.Parse(request["type"]));
                    DB.ExecuteNonQuery("UPDATE htblticketsubscribers SET type = @type WHERE subscriberid = @id", DB.NewDBParameter("@type", int.Parse(request["type"])), Id(request["id"]));
                    break;
                case "clientslist":
                    // At most 20 names containing srch. agent=1 keeps only active agents, and
                    // userid > 0 leaves out ids of 0 and below.
                    foreach (DataRow row in DB.ExecuteDataset("SELECT TOP 20 name FROM htblusers WHERE name LIKE @search AND userid > 0" + (request["agent"] == "1"
                        ? " AND userid IN (SELECT userid FROM htblagents WHERE active = 1)" : "") + " ORDER BY name", DB.NewDBParameter("@search", "%" + request["srch"] + "%")).Rows)
                        ret.AddedRows.Add(new object[] { row["name"].ToString() });
                    break;
                case "getclients":
                    GetClients(request, ret);
                    break;
                case "getassets":
                    GetAssets(request, ret);
                    break;
                case "selectclient":
                case "addccclient":
                    SelectClients(action, request, user, ret);
                    break;
                case "removeccclient":
                case "deleteccuser":
                    // The ticket comes from the query's tid, else the form's ticketid; a refused
                    // ticket stops the branch with Editable's error.
                    int ccTicket = int.Parse(request["tid"] ?? request.Form["ticketid"] ?? "0");
                    if (Editable(new List<int> { ccTicket }, ret).Count == 0) break;
                    // The ids may be split by comma or pipe. History is written only where a row
                    // was actually deleted, so removing a user who was no CC user writes nothing.
                    foreach (string cc in (request["uid"] ?? request.Form["clients"] ?? "").Split(new[] { ',', '|' }, StringSplitOptions.RemoveEmptyEntries))
                        if (DB.ExecuteNonQuery("DELETE FROM htblticketuserrelation WHERE ticketid = @id AND userid = @userId", Id(ccTicket), DB.NewDBParameter("@userId", int.Parse(cc))) > 0)
                            HelpdeskActions2.AddHistory(ccTicket, HistoryType.CCClientRemoved, "", UserName(int.Parse(cc)));
                    break;
                case "changeuser":
                    // A missing tid makes int.Parse throw, and Load answers that as the error.
                    int changeTicket = int.Parse(request["tid"]);
                    if (Editable(new List<int> { changeTicket }, ret).Count == 0) break;
                    ChangeUser(changeTicket, int.Parse(request["uid"]));
                    break;
                case "editnote":
                    EditNote(request, user, ret);
                    break;
                case "editdescription":
                    EditDescription(request, user, ret);
                    break;
                case "getdescription":
                    // Nothing is answered without access, and Error stays unset, so the script
                    // gets an empty row list.
                    foreach (DataRow row in DB.ExecuteDataset("SELECT description FROM htblticket WHERE ticketid = @id", Id(request["tid"])).Rows)
                        if (TicketController.HasTicketAccess(int.Parse(request["tid"]))) ret.AddedRows.Add(new object[] { row["description"].ToString() });
                    break;
                case "settimeworked":
                    SetTimeWorked(request, ret);
                    break;
                case "addassettoticket":
                case "delasset":
                    // Both actions need edit rights on the ticket in tid.
                    int assetTicket = int.Parse(request["tid"]);
                    if (Editable(new List<int> { assetTicket }, ret).Count == 0) break;
                    var asset = DB.NewDBParameter("@assetId", int.Parse(request["id"]));
                    // Whether the asset was linked is read before the change, and both the answer
                    // and the history depend on it.
                    bool added = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM htblticketasset WHERE ticketid = @id AND assetid = @assetId", Id(assetTicket), asset)) > 0;
                    if (action == "delasset") DB.ExecuteNonQuery("DELETE FROM htblticketasset WHERE ticketid = @id AND assetid = @assetId", Id(assetTicket), asset);
                    else if (added) ret.Emsg = "alreadyadded";
                    else DB.ExecuteNonQuery("INSERT INTO htblticketasset (ticketid, assetid) VALUES (@id, @assetId)", Id(assetTicket), asset);
                    // History is written only for a real change: delasset of an unlinked asset
                    // writes none, and neither does addassettoticket of an asset already linked
                    // ("alreadyadded").
                    if (action == "delasset" ? added : !added) AssetHistory(assetTicket, int.Parse(request["id"]), action == "delasset");
                    break;
                case "addasset":
                case "addassetnewticket":
                    AddAssets(action, request, ret);
                    break;
                case "getattachement":
                case "getfooterattachement":
                    // SendFile writes the file and ends the response, or throws 404 when it isn't
                    // found or may not be seen.
                    SendFile(request["fileuid"]);
                    break;
                case "deleteattachment":
                case "deletesingleattachment":
                    DeleteAttachment(action, request, ret);
                    break;
                case "geticon":
                    // teller is answered back unchanged as the first row, alongside the icon's
                    // file name in Emsg.
                    ret.AddedRows.Add(new object[] { request["teller"] });
                    ret.Emsg = FileIcon(request["file"]);
                    break;
                case "removetask":
                    DB.ExecuteNonQuery("UPDATE htblschedule SET deleted = 1 WHERE scheduleid = @id", Id(request["schedid"]));
                    // The event is only flagged deleted before CalendarActions.Removed is told its
                    // id.
                    CalendarActions.Removed(int.Parse(request["schedid"]));
                    ret.ReturnValues = new Dictionary<string, object> { { "ID", int.Parse(request["schedid"]) } };   // the script drops the event's reminder
                    break;
                case "dismissevent":
                    // Clearing the reminder keeps the event itself.
                    DB.ExecuteNonQuery("UPDATE htblschedule SET reminder = 0 WHERE scheduleid = @id", Id(request["eid"]));
                    break;
                case "jumptoticket":
                    int number;
                    // "#15" becomes 15. A non-number, a ticket without access and a missing or
                    // deleted ticket all get the same answer, so the three can't be told apart.
                    if (!int.TryParse((request.Form["ticknr"] ?? "").Trim().TrimStart('#'), out number) || !TicketController.HasTicketAccess(number)
                        || Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM htblticket WHERE ticketid = @id AND deleted = 0", Id(number))) == 0)
                        Error(ret, Tr.Do("This ticket does not exist"));
                    else ret.Emsg = number.ToString();
                    break;
                case "changefooter":
                    // The footer is read unvalidated so that its HTML passes request validation,
                    // and it is stored for the current user's agent.
                    DB.ExecuteNonQuery("UPDATE htblagents SET footer = @footer WHERE agentid = @agentId", DB.NewDBParameter("@footer", request.Unvalidated.Form["footertext"] ?? ""),
                        DB.NewDBParameter("@agentId", user.AgentId));
                    break;
                case "selectcustomfields":
                    // the list's shown fields as the dialog left them ("1" + FilterType, "2" + a custom field's id, joined by "|")
                    ret.AddedRows.Add(new object[] { request.Form["selectedcustomfields"] ?? "" });
                    break;
                case "getdateinfo":
                    DateTime now = DateTime.Now;
                    // Now is answered three ways: a sortable stamp (yyyyMMddHHmmss), the user's
                    // date format and the time as HH:mm.
                    ret.AddedRows.Add(new object[] { now.ToString("yyyyMMddHHmmss"), now.ToString(user.DateFormat), now.ToString("HH:mm") });
                    break;
                case "pollticket":
                case "gettickethistory":
                case "lastupdatedtickets":
                case "getcustomfilter":
                case "exporttickets":
                case "notificationschecked":
                case "geticalendar":
                case "tryresending":
                case "alltickets":
                case "fullsearch":
                    // These actions are handled by Poll with the same request, user and answer.
                    Poll(action, request, user, ret);
                    break;
                default:
                    // Every other action that passed the set check in Load is handed to Templates.
                    Templates(action, request, user, ret);
                    break;
            }
        }

        /// <summary>
        /// A new ticket from the new ticket form: its subject, type, priority, source and description, whom it is from
        /// (clientconcerning, else the user), the agent it is assigned to, its CC users, subscribers, assets, custom
        /// fields and attachments. Answers the new ticket's id.
        /// </summary>
        private static void SaveNewTicket(HttpRequest request, User user, JsReturnObject ret)
        {
            // The reader gives "" for a field that wasn't posted, so the Trim and Split calls
            // below never see null.
            NameValueCollectionReader form = new NameValueCollectionReader(request);
            string subject = form["tsubject"].Trim();
            if (subject == "")
            {
                Error(ret, Tr.Do("A subject is required"));
                return;
            }
            // A missing or non-numeric type or sender becomes 0.
            int type = form.Int("ttype", 0), from = form.Int("clientconcerning", 0);
            // An unknown type falls back to the first cached type's key; FirstOrDefault gives the
            // default value when there are none.
            if (type == 0 || TicketTypeController.GetCachedTicketType(type) == null) type = TicketTypeController.GetClonedCachedTicketTypes().Keys.FirstOrDefault();
            // Only an agent may file a ticket for someone else, so everyone else's tickets are
            // from themselves.
            if (from <= 0 || !user.IsAgent()) from = user.UserId;
            // A null result, when no state row is found, makes the state 2.
            int state = Convert.ToInt32(DB.ExecuteScalar("SELECT ticketstateid FROM htblticketstates WHERE isdefault = 1") ?? 2);
            // Only agents may assign, so a non-agent's ticket is stored with no agent.
            int agent = user.IsAgent() ? form.Int("agentassign", 0) : 0;
            DateTime now = DateTime.Now;
            // Source, agent-initiated and personal are honoured for agents only; a non-agent gets
            // source 1 and both flags false. Agent 0 is stored as NULL, and the date and
            // lastchanged share one @now.
            DB.ExecuteNonQuery(@"INSERT INTO htblticket (ticketstateid, subject, description, [date], lastchanged, fromuserid, agentid, tickettypeid, priority, sourceid,
                agentinitiated, ispersonal) VALUES (@state, @subject, @description, @now, @now, @from, @agent, @type, @priority, @source, @agentinit, @personal)",
                DB.NewDBParameter("@state", state), DB.NewDBParameter("@subject", subject), DB.NewDBParameter("@description", form["tdescription"]), Now(now),
                DB.NewDBParameter("@from", from), DB.NewDBParameter("@agent", agent > 0 ? (object)agent : DBNull.Value), DB.NewDBParameter("@type", type),
                DB.NewDBParameter("@priority", form.Int("tpriority", 1)), DB.NewDBParameter("@source", user.IsAgent() ? form.Int("sourceselect", 1) : 1),
                DB.NewDBParameter("@agentinit", user.IsAgent() && form["agentinit"] == "on"), DB.NewDBParameter("@personal", user.IsAgent() && form["setpersonal"] == "on"));
            // The new ticket's id is read back as the highest ticketid of its sender.
            int ticket = Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(ticketid) FROM htblticket WHERE fromuserid = @from", DB.NewDBParameter("@from", from)));
            // ccclients is a comma list of user ids, and a non-numeric entry throws after the
            // ticket has been stored.
            foreach (string cc in form["ccclients"].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                DB.ExecuteNonQuery("INSERT INTO htblticketuserrelation (ticketid, userid) VALUES (@id, @userId)", Id(ticket), DB.NewDBParameter("@userId", int.Parse(cc)));
            // Each subscriber is "agentid|type": "7|2" subscribes agent 7 as type 2, and "7" alone
            // as type 1.
            foreach (string sub in form["subscribers"].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                Subscribe(ticket, int.Parse(sub.Split('|')[0]), int.Parse(sub.Split('|').Length > 1 ? sub.Split('|')[1] : "1"));
            // the description as it was sent: the ticket's first note (notetype 3), which holds its attachments
            int note = HelpdeskActions2.AddNote(ticket, user.UserId, form["tdescription"], 3);
            // With an agent the history names him, and the description note's id goes in as a
            // further value.
            HelpdeskActions2.AddHistory(ticket, agent > 0 ? HistoryType.TicketCreatedAndAgentAssigned : HistoryType.TicketCreated, agent > 0 ? AgentName(agent) : "", "", note.ToString());
            // Assets may be split by semicolon or comma, and Distinct keeps "5;5" from linking
            // asset 5 twice.
            foreach (string asset in form["assetsconcerning"].Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).Distinct())
            {
                DB.ExecuteNonQuery("INSERT INTO htblticketasset (ticketid, assetid) VALUES (@id, @assetId)", Id(ticket), DB.NewDBParameter("@assetId", int.Parse(asset)));
                AssetHistory(ticket, int.Parse(asset), false);
            }
            // Custom fields come before attachments, and the attachments hang on the description
            // note, not on the ticket.
            SaveCustomFields(ticket, form["customfields"], form);
            SaveAttachments(note, request);
            // The answer is the new ticket's id, as text in Emsg.
            ret.Emsg = ticket.ToString();
        }

        /// <summary>The values of the custom fields (ids: "3|7") that the form posts as c_ and the field id.</summary>
        private static void SaveCustomFields(int ticket, string ids, NameValueCollectionReader form)
        {
            // Duplicate ids are dropped. Each field is deleted and inserted again, which replaces
            // its value, so "3|7" stores c_3 and c_7, and a field not posted is stored as "".
            foreach (string field in ids.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).Distinct())
            {
                // The three parameters are built once: the DELETE uses the first two and the
                // INSERT all three.
                var values = new[] { Id(ticket), DB.NewDBParameter("@fieldId", int.Parse(field)), DB.NewDBParameter("@value", form["c_" + field]) };
                DB.ExecuteNonQuery("DELETE FROM htblticketcustomfields WHERE ticketid = @id AND fieldid = @fieldId", values[0], values[1]);
                DB.ExecuteNonQuery("INSERT INTO htblticketcustomfields (ticketid, fieldid, value) VALUES (@id, @fieldId, @value)", values);
            }
        }

        /// <summary>The files posted with a note (or a new ticket's description note), and the template's files it names, kept as its attachments.</summary>
        private static void SaveAttachments(int note, HttpRequest request)
        {
            // Every posted file with content becomes an attachment of the note, and empty uploads
            // are skipped.
            for (int i = 0; i < request.Files.Count; i++)
            {
                HttpPostedFile file = request.Files[i];
                if (file.ContentLength == 0) continue;
                var data = new byte[file.ContentLength];
                file.InputStream.Read(data, 0, data.Length);
                // Only the file name is kept, without the path a browser may send.
                SaveFile(note, Path.GetFileName(file.FileName), data);
            }
            int inline;
            // inlineattachments holds how many inline fields were posted; missing or bad text
            // gives 0, so the loop is skipped.
            int.TryParse(request.Form["inlineattachments"], out inline);
            for (int i = 1; i <= inline; i++)
            {
                string dataUrl = request.Unvalidated.Form["inlineattachment" + i];
                // Each value is a data URL, and one that is missing or has no comma is skipped.
                if (string.IsNullOrEmpty(dataUrl) || dataUrl.IndexOf(',') < 0) continue;
                // Only the part after the first comma is decoded, so "data:image/png;base64,..."
                // yields the bytes after "base64,"; text that isn't base64 throws.
                SaveFile(note, request.Form["inlineattachmentname" + i], Convert.FromBase64String(dataUrl.Substring(dataUrl.IndexOf(',') + 1)));
            }
            // The template's files are added after the uploaded and inline ones.
            SaveTemplateFiles(note, request);
        }

        private static void SaveFile(int note, string name, byte[] data)
        {
            // The new GUID is how the second insert finds the file row's fileid.
            string uid = Guid.NewGuid().ToString();
            DB.ExecuteNonQuery("INSERT INTO htblfiles (uid, data) VALUES (@uid, @data)", DB.NewDBParameter("@uid", uid), DB.NewDBParameter("@data", data));
            // The attachment row copies the fileid of the file row just stored, with the note and
            // the file name.
            DB.ExecuteNonQuery("INSERT INTO htblattachements (noteid, fileid, filename) SELECT @noteId, fileid, @filename FROM htblfiles WHERE uid = @uid",
                DB.NewDBParameter("@noteId", note), DB.NewDBParameter("@filename", name), DB.NewDBParameter("@uid", uid));
        }

        /// <summary>Answers a file of a ticket, a note or a footer by its uid, to a user who may see it.</summary>
        private static void SendFile(string uid)
        {
            // The left joins let a footer attachment, which has no note, match as well; its
            // ticketid is then NULL.
            DataTable file = DB.ExecuteDataset(@"SELECT htblfiles.data, COALESCE(htblattachements.filename, htblfooterattachements.filename) AS filename,
                htblnotes.ticketid, htblfooterattachements.userid FROM htblfiles
                LEFT JOIN htblattachements ON htblattachements.fileid = htblfiles.fileid LEFT JOIN htblnotes ON htblnotes.noteid = htblattachements.noteid
                LEFT JOIN htblfooterattachements ON htblfooterattachements.fileid = htblfiles.fileid WHERE htblfiles.uid = @uid", DB.NewDBParameter("@uid", uid ?? ""));
            // Only files tied to a note's ticket are checked for access, and a file that isn't
            // found or may not be seen throws 404, which Load rethrows.
            if (file.Rows.Count == 0 || file.Rows[0]["ticketid"] != DBNull.Value && !TicketController.HasTicketAccess(Convert.ToInt32(file.Rows[0]["ticketid"])))
                throw new HttpException(404, Tr.Do("File not found"));
            HttpResponse response = HttpContext.Current.Response;
            // The content type follows the file name's extension.
            response.ContentType = MimeMapping.GetMimeMapping(file.Rows[0]["filename"].ToString());
            // Double quotes are removed from the name so that the header's quoted filename stays
            // in one piece.
            response.AddHeader("Content-Disposition", "inline; filename=\"" + file.Rows[0]["filename"].ToString().Replace("\"", "") + "\"");
            response.BinaryWrite((byte[])file.Rows[0]["data"]);
            // Ending here keeps Load from writing JSON after the file's bytes.
            response.End();
        }

        private static void DeleteAttachment(string action, HttpRequest request, JsReturnObject ret)
        {
            // The attachment's ticket is found through its note.
            DataTable attachment = DB.ExecuteDataset(@"SELECT htblnotes.ticketid, htblattachements.fileid, htblattachements.filename FROM htblattachements
                INNER JOIN htblnotes ON htblnotes.noteid = htblattachements.noteid WHERE htblattachements.attachmentid = @id", Id(request["attachmentid"]));
            // A missing attachment returns without an error, while a ticket the user may not
            // change answers Editable's refusal.
            if (attachment.Rows.Count == 0 || Editable(new List<int> { Convert.ToInt32(attachment.Rows[0]["ticketid"]) }, ret).Count == 0) return;
            // deletesingleattachment removes this one row. deleteattachment removes every
            // attachment of the same file on any note of the same ticket.
            if (action == "deletesingleattachment") DB.ExecuteNonQuery("DELETE FROM htblattachements WHERE attachmentid = @id", Id(request["attachmentid"]));
            else DB.ExecuteNonQuery("DELETE FROM htblattachements WHERE fileid = @fileId AND noteid IN (SELECT noteid FROM htblnotes WHERE ticketid = @ticketId)",
                DB.NewDBParameter("@fileId", attachment.Rows[0]["fileid"]), DB.NewDBParameter("@ticketId", attachment.Rows[0]["ticketid"]));
            // One history entry names the file, however many rows were removed.
            HelpdeskActions2.AddHistory(Convert.ToInt32(attachment.Rows[0]["ticketid"]), HistoryType.AttachmentRemoved, "", "", attachment.Rows[0]["filename"].ToString());
        }

        /// <summary>The icon (under images/) of a file by its extension.</summary>
        private static string FileIcon(string name)
        {
            // The extension is lowercased so ".PNG" matches, and a null name gives an empty
            // extension and the default icon.
            switch (Path.GetExtension(name ?? "").ToLowerInvariant())
            {
                case ".png": case ".jpg": case ".jpeg": case ".gif": case ".bmp": return "picture.png";
                case ".pdf": return "page_white_acrobat.png";
                case ".doc": case ".docx": return "page_white_word.png";
                case ".xls": case ".xlsx": case ".csv": return "page_white_excel.png";
                case ".zip": case ".rar": case ".7z": return "page_white_zip.png";
                case ".txt": case ".log": return "page_white_text.png";
                default: return "page_white.png";
            }
        }

        /// <summary>
        /// The users to choose from (helpdesk users, page by page): their id, key, name, domain, user name, e-mail and
        /// whether they are CC users of the ticket (ccuserstid); excluded: ids not to list. The count found as Emsg.
        /// </summary>
        private static void GetClients(HttpRequest request, JsReturnObject ret)
        {
            // length defaults to 100 and page to 0, and non-numeric values throw.
            int length = int.Parse(request["length"] ?? "100"), page = int.Parse(request["page"] ?? "0");
            // Excluded ids are compared as text with each user's id.
            List<string> excluded = (request["excluded"] ?? "").Split(new[] { ',', '|' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            // Without ccuserstid, ticket 0 is read, and the CC flag stays 0 unless ticket 0 has CC
            // rows.
            var cc = new HashSet<string>(DB.ExecuteDataset("SELECT userid FROM htblticketuserrelation WHERE ticketid = @id", Id(request["ccuserstid"] ?? "0")).Rows
                .Cast<DataRow>().Select(row => row["userid"].ToString()));
            // domonly=1 keeps users with a domain, and the excluded ids are removed in memory
            // before paging and counting.
            List<DataRow> users = DB.ExecuteDataset(@"SELECT userid, name, userdomain, username, email FROM htblusers WHERE userid > 0
                AND (name LIKE @search OR username LIKE @search OR email LIKE @search)" + (request["domonly"] == "1" ? " AND userdomain <> ''" : "") + " ORDER BY name",
                DB.NewDBParameter("@search", "%" + (request["s"] ?? "") + "%")).Rows.Cast<DataRow>().Where(row => !excluded.Contains(row["userid"].ToString())).ToList();
            // Pages 0 and 1 both give the first page; page 3 of 50 skips 100 users. Text values
            // are HTML-encoded, the id is sent twice and the CC flag is 1 or 0.
            foreach (DataRow row in users.Skip(Math.Max(page - 1, 0) * length).Take(length))
                ret.AddedRows.Add(new object[] { row["userid"], row["userid"], HttpUtility.HtmlEncode(row["name"]), HttpUtility.HtmlEncode(row["userdomain"]),
                    HttpUtility.HtmlEncode(row["username"]), HttpUtility.HtmlEncode(row["email"]), cc.Contains(row["userid"].ToString()) ? 1 : 0 });
            // Emsg is the count of all matches left after the exclusion, not of the page.
            ret.Emsg = users.Count.ToString();
        }

        /// <summary>The asset picker's page (length a page, from page 1) of the assets whose name, domain or IP address holds s: id, domain, IP address, type, name and type icon; the count as Emsg.</summary>
        private static void GetAssets(HttpRequest request, JsReturnObject ret)
        {
            // length defaults to 100, and page is at least 1.
            int length = int.Parse(request["length"] ?? "100"), page = Math.Max(int.Parse(request["page"] ?? "1"), 1);
            List<DataRow> assets = DB.ExecuteDataset(@"SELECT tblAssets.AssetID, tblAssets.Domain, tblAssets.IPAddress, tsysAssetTypes.AssetTypename, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon10
                FROM tblAssets LEFT JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
                WHERE tblAssets.AssetName LIKE @search OR tblAssets.Domain LIKE @search OR tblAssets.IPAddress LIKE @search ORDER BY tblAssets.AssetName",
                DB.NewDBParameter("@search", "%" + (request["s"] ?? "") + "%")).Rows.Cast<DataRow>().ToList();
            // Every column is answered as HTML-encoded text, the id included.
            foreach (DataRow row in assets.Skip((page - 1) * length).Take(length))
                ret.AddedRows.Add(row.ItemArray.Select(value => (object)HttpUtility.HtmlEncode(value.ToString())).ToArray());
            // Emsg is the total match count for the picker's paging.
            ret.Emsg = assets.Count.ToString();
        }

        /// <summary>
        /// The users chosen in the user picker (clientid: "12,15"): the sender of the ticket (selectclient with single=1; of a new
        /// ticket only answered), a new ticket's CC users (selectclient, answered) or a ticket's CC users (addccclient). Answers each
        /// user's id, name, domain, e-mail and user name.
        /// </summary>
        private static void SelectClients(string action, HttpRequest request, User user, JsReturnObject ret)
        {
            // A non-numeric id throws, and Load answers that as the error.
            List<int> ids = (request.Form["clientid"] ?? "").Split(new[] { ',', '|' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
            if (ids.Count == 0)
            {
                Error(ret, Tr.Do("Please select a user"));
                return;
            }
            // With no ticket the users are only answered; the ticket id comes from the form's
            // ticketid, else the query's tid.
            int.TryParse(request.Form["ticketid"] ?? request["tid"], out int ticket);   // the new ticket's picker posts an empty ticketid
            // For an existing ticket the user needs edit rights before anything is answered or
            // changed.
            if (ticket > 0 && Editable(new List<int> { ticket }, ret).Count == 0) return;
            // single=1 keeps only the first chosen user for the sender.
            foreach (int id in action == "selectclient" && request["single"] == "1" ? ids.Take(1) : ids)
            {
                DataTable row = DB.ExecuteDataset("SELECT userid, name, userdomain, email, username FROM htblusers WHERE userid = @userId", DB.NewDBParameter("@userId", id));
                // An id with no user row is skipped silently.
                if (row.Rows.Count == 0) continue;
                ret.AddedRows.Add(row.Rows[0].ItemArray.Select(value => (object)value.ToString()).ToArray());
                if (ticket <= 0) continue;
                // selectclient without single sets the sender once per id, so the last id is the
                // one that stays; addccclient adds only users not yet CC users.
                if (action == "selectclient") ChangeUser(ticket, id);
                else if (Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM htblticketuserrelation WHERE ticketid = @id AND userid = @userId", Id(ticket), DB.NewDBParameter("@userId", id))) == 0)
                {
                    // Each new CC user also gets its own history entry naming them.
                    DB.ExecuteNonQuery("INSERT INTO htblticketuserrelation (ticketid, userid) VALUES (@id, @userId)", Id(ticket), DB.NewDBParameter("@userId", id));
                    HelpdeskActions2.AddHistory(ticket, HistoryType.CCClientAdded, "", row.Rows[0]["name"].ToString());
                }
            }
        }

        /// <summary>The assets chosen (agentid: the picker's JSON array, ["12","15"]) for a ticket (tid; -1 or none: the ticket list's tickets), or answered for a new ticket.</summary>
        private static void AddAssets(string action, HttpRequest request, JsReturnObject ret)
        {
            // Splitting also on brackets and quotes turns ["12","15"] into 12 and 15, and a plain
            // "12,15" works as well.
            List<int> assets = (request.Form["agentid"] ?? "").Split(new[] { ',', '|', '[', ']', '"' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
            if (assets.Count == 0)
            {
                Error(ret, Tr.Do("Please select an asset"));
                return;
            }
            foreach (int asset in assets)
            {
                DataTable row = DB.ExecuteDataset(@"SELECT tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon10 FROM tblAssets
                    LEFT JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype WHERE tblAssets.AssetID = @assetId", DB.NewDBParameter("@assetId", asset));
                // Each asset found is answered as id, name and icon, and unknown ids are skipped.
                if (row.Rows.Count > 0) ret.AddedRows.Add(row.Rows[0].ItemArray.Select(value => (object)value.ToString()).ToArray());
            }
            // For a new ticket the assets are only answered, and the form keeps them until the
            // ticket is saved.
            if (action == "addassetnewticket") return;
            // PostedTickets skips tid -1, so the chosen rows' JSON is used for the ticket list.
            foreach (int ticket in Editable(PostedTickets(request), ret))
                foreach (int asset in assets)
                    if (Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM htblticketasset WHERE ticketid = @id AND assetid = @assetId", Id(ticket), DB.NewDBParameter("@assetId", asset))) == 0)
                    {
                        // Only assets not yet linked are inserted and written to history.
                        DB.ExecuteNonQuery("INSERT INTO htblticketasset (ticketid, assetid) VALUES (@id, @assetId)", Id(ticket), DB.NewDBParameter("@assetId", asset));
                        AssetHistory(ticket, asset, false);
                    }
        }

        /// <summary>A note's new text (its earlier text kept in its history); answers the text.</summary>
        private static void EditNote(HttpRequest request, User user, JsReturnObject ret)
        {
            // The note id comes from the form, else the query, and the note's ticket decides the
            // edit rights.
            DataTable note = DB.ExecuteDataset("SELECT ticketid, note FROM htblnotes WHERE noteid = @id", Id(request.Form["id"] ?? request["id"]));
            if (note.Rows.Count == 0 || Editable(new List<int> { Convert.ToInt32(note.Rows[0]["ticketid"]) }, ret).Count == 0) return;
            // The text is read unvalidated because the editor posts HTML.
            string text = request.Unvalidated.Form["text"] ?? "";
            // The earlier text is copied to the note's history before the update overwrites it, so
            // this order must stay.
            DB.ExecuteNonQuery("INSERT INTO htblnotehistory (noteid, note, userid, [date]) VALUES (@id, @note, @userId, @now)",
                Id(request.Form["id"] ?? request["id"]), DB.NewDBParameter("@note", note.Rows[0]["note"]), DB.NewDBParameter("@userId", user.UserId), Now());
            DB.ExecuteNonQuery("UPDATE htblnotes SET note = @note WHERE noteid = @id", DB.NewDBParameter("@note", text), Id(request.Form["id"] ?? request["id"]));
            HelpdeskActions2.AddHistory(Convert.ToInt32(note.Rows[0]["ticketid"]), HistoryType.EditedNote, "");
            // The new text is answered back for the page to show.
            ret.AddedRows.Add(new object[] { text });
        }

        /// <summary>A ticket's new subject and description (the earlier ones kept in its history); an empty subject is refused.</summary>
        private static void EditDescription(HttpRequest request, User user, JsReturnObject ret)
        {
            // A missing id makes int.Parse throw.
            int ticket = int.Parse(request.Form["id"] ?? request["id"]);
            string subject = (request.Form["subject"] ?? "").Trim();
            // The subject is checked before the edit rights, so an empty subject is refused even
            // on a ticket the user may not change.
            if (subject == "")
            {
                Error(ret, Tr.Do("A subject is required"));
                return;
            }
            if (Editable(new List<int> { ticket }, ret).Count == 0) return;
            DataTable old = DB.ExecuteDataset("SELECT subject, description FROM htblticket WHERE ticketid = @id", Id(ticket));
            // The parameters hold the old values and are shared by both history inserts, with one
            // @now.
            var was = new[] { Id(ticket), DB.NewDBParameter("@subject", old.Rows[0]["subject"]), DB.NewDBParameter("@description", old.Rows[0]["description"]),
                DB.NewDBParameter("@userId", user.UserId), Now() };
            // The old subject is kept only when it changes.
            if (subject != old.Rows[0]["subject"].ToString())
                DB.ExecuteNonQuery("INSERT INTO htbloldticketsubjects (ticketid, subject, userid, changed) VALUES (@id, @subject, @userId, @now)", was);
            // The old description is kept only when text was posted and differs from it.
            if (request.Unvalidated.Form["text"] != null && request.Unvalidated.Form["text"] != old.Rows[0]["description"].ToString())
                DB.ExecuteNonQuery("INSERT INTO htbloldticketdata (ticketid, subject, description, userid, changed) VALUES (@id, @subject, @description, @userId, @now)", was);
            // When no text is posted DBNull is sent, and COALESCE keeps the stored description.
            DB.ExecuteNonQuery("UPDATE htblticket SET subject = @subject, description = COALESCE(@description, description), lastchanged = @now WHERE ticketid = @id",
                DB.NewDBParameter("@subject", subject), DB.NewDBParameter("@description", (object)request.Unvalidated.Form["text"] ?? DBNull.Value), Now(), Id(ticket));
            if (request.Unvalidated.Form["text"] != null)   // the description's note (notetype 3), that the copy form and the edit history read
                DB.ExecuteNonQuery("UPDATE htblnotes SET note = @description WHERE ticketid = @id AND notetype = 3", DB.NewDBParameter("@description", request.Unvalidated.Form["text"]), Id(ticket));
        }

        /// <summary>The time worked on a ticket with a note (nid), in days, hours and minutes, or removed; answers it as text. Its history row holds the note.</summary>
        private static void SetTimeWorked(HttpRequest request, JsReturnObject ret)
        {
            // A missing id throws, and a ticket the user may not change returns with Editable's
            // error.
            if (Editable(new List<int> { int.Parse(request["id"]) }, ret).Count == 0) return;
            int days, hours, minutes;
            int.TryParse(request.Form["days"], out days);
            int.TryParse(request.Form["hours"], out hours);
            int.TryParse(request.Form["minutes"], out minutes);
            // Bad or missing numbers count as 0, so only negative input is refused.
            if (days < 0 || hours < 0 || minutes < 0)
            {
                Error(ret, Tr.Do("The time worked can't be negative"));
                return;
            }
            // One day, 2 hours and 30 minutes give (24 + 2) * 60 + 30 = 1590 minutes; remove "on"
            // gives 0.
            int total = request.Form["remove"] == "on" ? 0 : (days * 24 + hours) * 60 + minutes;
            // A total of 0 is stored as NULL, and the note must belong to the ticket in id.
            DB.ExecuteNonQuery("UPDATE htblnotes SET timeworked = @minutes WHERE noteid = @nid AND ticketid = @id",
                DB.NewDBParameter("@minutes", total == 0 ? DBNull.Value : (object)total), DB.NewDBParameter("@nid", int.Parse(request["nid"])), Id(request["id"]));
            // 1590 minutes are answered as "1d 2h 30m", and 0 is answered as an empty text.
            ret.AddedRows.Add(new object[] { total == 0 ? "" : TimeSpan.FromMinutes(total).Days + "d " + TimeSpan.FromMinutes(total).Hours + "h " + TimeSpan.FromMinutes(total).Minutes + "m" });
            // The history holds the note id and the same text as the answer.
            HelpdeskActions2.AddHistory(int.Parse(request["id"]), total == 0 ? HistoryType.TimeWorkedRemoved : HistoryType.TimeWorkedEdited, "", request["nid"], ret.AddedRows[0][0].ToString());
        }

        /// <summary>The text the note or description editor opens with, its inline images linked to their files.</summary>
        private static string EditorText(string action, string id)
        {
            int key;
            // A non-numeric id gives an empty editor.
            if (!int.TryParse(id, out key)) return "";
            object text = action == "editnote" ? DB.ExecuteScalar("SELECT note FROM htblnotes WHERE noteid = @id", Id(key))
                : DB.ExecuteScalar("SELECT description FROM htblticket WHERE ticketid = @id", Id(key));
            // An unknown id gives "" too.
            return text == null ? "" : text.ToString();
        }

        /// <summary>The tickets a post names: id, ids, ticks, tid or ticketid ("12|13"), or the JSON object of the chosen rows (a form's value, or ticketids).</summary>
        private static List<int> PostedTickets(HttpRequest request)
        {
            var ids = new List<int>();
            // Every source is read and merged, so id=12 with ids "13|12" gives 12 and 13 after
            // Distinct.
            foreach (string value in new[] { request["id"], request.Form["ids"], request.Form["ticks"], request["tid"], request["ticketid"] })
                if (!string.IsNullOrEmpty(value))
                    foreach (string id in value.Split(new[] { '|', ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        int ticket;
                        if (int.TryParse(id, out ticket) && ticket > 0) ids.Add(ticket);   // tid -1: the list's chosen rows
                    }
            // The JSON rows are only read when no plain id was found.
            if (ids.Count > 0) return ids.Distinct().ToList();
            // Every form value and the query's ticketids are tried, and only text starting with
            // "{" is parsed.
            foreach (string posted in request.Form.AllKeys.Where(key => key != null).Select(key => request.Form[key]).Concat(new[] { request.QueryString["ticketids"] ?? "" }))
            {
                string value = posted.Trim();
                if (!value.StartsWith("{")) continue;
                try
                {
                    // Each numeric property name is a ticket id, so {"12":1,"15":1} gives 12 and
                    // 15.
                    foreach (JProperty row in JObject.Parse(value).Properties())
                    {
                        int ticket;
                        if (int.TryParse(row.Name, out ticket)) ids.Add(ticket);
                    }
                }
                catch (Newtonsoft.Json.JsonException)
                {
                }
            }
            return ids.Distinct().ToList();
        }

        /// <summary>The tickets that the user may change; where one is not, the answer says so.</summary>
        private static List<int> Editable(List<int> tickets, JsReturnObject ret)
        {
            // Each ticket is checked with HasEditRights, and the order of the posted tickets is
            // kept.
            List<int> editable = tickets.Where(TicketController.HasEditRights).ToList();
            // An empty list is refused too. With 3 posted and 2 editable, the error is set and the
            // 2 are returned, and callers still change them.
            if (editable.Count < tickets.Count || tickets.Count == 0)
            {
                ret.Error = true;
                ret.Emsg = Tr.Do("You are not allowed to change this ticket");
            }
            return editable;
        }

        /// <summary>Puts a ticket in a team (0: in none).</summary>
        private static void SetTeam(int ticket, int team)
        {
            // The delete comes first, so this method leaves at most one team row for the ticket.
            DB.ExecuteNonQuery("DELETE FROM htblticketteam WHERE ticketid = @id", Id(ticket));
            if (team > 0) DB.ExecuteNonQuery("INSERT INTO htblticketteam (ticketid, teamid) VALUES (@id, @team)", Id(ticket), DB.NewDBParameter("@team", team));
            // lastchanged is set through Change, which also sets it as part of its own update.
            Change(ticket, "lastchanged", DateTime.Now);
            object[] row = TeamRow(team);
            // Team 0 writes history with an empty name and colour.
            HelpdeskActions2.AddHistory(ticket, HistoryType.TeamChanged, Convert.ToString(row[0]), Convert.ToString(row[1]));
        }

        /// <summary>A team's name and colour, as the ticket page shows them.</summary>
        private static object[] TeamRow(int team)
        {
            DataTable row = DB.ExecuteDataset("SELECT teamname, color FROM htblteams WHERE teamid = @team", DB.NewDBParameter("@team", team));
            // A team without a row gives two empty strings, so callers never index past the array.
            return row.Rows.Count > 0 ? new object[] { row.Rows[0]["teamname"], row.Rows[0]["color"] } : new object[] { "", "" };
        }

        private static void Assign(int ticket, int agent)
        {
            // The old agent is read before the change, so the history can tell assigning from
            // unassigning.
            int old = TicketController.GetTicket(ticket).AgentID;
            // Agent 0 is stored as NULL.
            Change(ticket, "agentid", agent > 0 ? (object)agent : DBNull.Value);
            // No history is written when the agent stays the same; unassigning names the agent who
            // had the ticket.
            if (agent != old) HelpdeskActions2.AddHistory(ticket, agent > 0 ? HistoryType.AgentAssigned : HistoryType.Unassigned, AgentName(agent > 0 ? agent : old));
        }

        /// <summary>Writes an asset added to or removed from a ticket into its history: the asset's name and its type's icon.</summary>
        private static void AssetHistory(int ticket, int asset, bool removed)
        {
            // An asset with no row writes no history.
            foreach (DataRow row in DB.ExecuteDataset(@"SELECT tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon16 FROM tblAssets
                LEFT JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype WHERE tblAssets.AssetID = @assetId", DB.NewDBParameter("@assetId", asset)).Rows)
                HelpdeskActions2.AddHistory(ticket, removed ? HistoryType.AssetRemoved : HistoryType.AssetAdded, row["AssetName"].ToString(), row["AssetTypeIcon16"].ToString());
        }

        /// <summary>Sets a column of a ticket.</summary>
        private static void Change(int ticket, string column, object value)
        {
            // The column name is spliced into the SQL, and every caller here passes a fixed name;
            // lastchanged is set with each change.
            DB.ExecuteNonQuery("UPDATE htblticket SET " + column + " = @value, lastchanged = @now WHERE ticketid = @id", DB.NewDBParameter("@value", value), Now(), Id(ticket));
        }

        /// <summary>Subscribes an agent to a ticket (type 1 follows it, 2 gets its notes, 3 only sees it), or changes his subscription's type.</summary>
        private static void Subscribe(int ticket, int agent, int type)
        {
            // An agent id of 0 or below does nothing, which lets callers pass 0 for "don't
            // subscribe".
            if (agent <= 0) return;
            // The old type is read before the row is replaced, to choose the history entry.
            object old = DB.ExecuteScalar("SELECT type FROM htblticketsubscribers WHERE ticketid = @id AND agentid = @agentId", Id(ticket), DB.NewDBParameter("@agentId", agent));
            // Delete and insert replace the subscription, so this method leaves one row per ticket
            // and agent.
            DB.ExecuteNonQuery("DELETE FROM htblticketsubscribers WHERE ticketid = @id AND agentid = @agentId", Id(ticket), DB.NewDBParameter("@agentId", agent));
            DB.ExecuteNonQuery("INSERT INTO htblticketsubscribers (ticketid, agentid, type) VALUES (@id, @agentId, @type)", Id(ticket), DB.NewDBParameter("@agentId", agent),
                DB.NewDBParameter("@type", type));
            // History is written for a new subscriber or a changed type, and resubscribing with
            // the same type writes none.
            if (old == null || old == DBNull.Value || Convert.ToInt32(old) != type)
                HelpdeskActions2.AddHistory(ticket, old == null || old == DBNull.Value ? HistoryType.SubscriberAdded : HistoryType.Subscribertypealtered, AgentName(agent), "", "", false, type);
        }

        /// <summary>Ends an agent's subscription to a ticket, written to its history where he had one.</summary>
        private static void Unsubscribe(int ticket, int agent)
        {
            // ExecuteNonQuery's row count tells whether there was a subscription to end.
            if (DB.ExecuteNonQuery("DELETE FROM htblticketsubscribers WHERE ticketid = @id AND agentid = @agentId", Id(ticket), DB.NewDBParameter("@agentId", agent)) > 0)
                HelpdeskActions2.AddHistory(ticket, HistoryType.Subscriberremoved, AgentName(agent));
        }

        /// <summary>Sets the user a ticket is for, written to its history from the one before to the new one.</summary>
        private static void ChangeUser(int ticket, int userId)
        {
            // A ticket without a sender, or not found, counts as user 0.
            int old = Convert.ToInt32(DB.ExecuteScalar("SELECT COALESCE(fromuserid, 0) FROM htblticket WHERE ticketid = @id", Id(ticket)) ?? 0);
            Change(ticket, "fromuserid", userId);
            // History is written only when the sender changes, with the old and the new user's
            // names.
            if (old != userId) HelpdeskActions2.AddHistory(ticket, HistoryType.TicketuserAltered, "", UserName(old), "", false, 0, UserName(userId));
        }

        private static string UserName(int userId)
        {
            // Convert.ToString gives "" for a user that isn't found.
            return Convert.ToString(DB.ExecuteScalar("SELECT name FROM htblusers WHERE userid = @userId", DB.NewDBParameter("@userId", userId)));
        }

        internal static string AgentName(int agent)
        {
            // An agent id that isn't found gives "".
            return Convert.ToString(DB.ExecuteScalar("SELECT htblusers.name FROM htblagents INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE htblagents.agentid = @agentId",
                DB.NewDBParameter("@agentId", agent)));
        }

        private static void Error(JsReturnObject ret, string message)
        {
            // Callers break or return straight after this, so no later step replaces the message.
            ret.Error = true;
            ret.Emsg = message;
        }

        private static System.Data.IDbDataParameter Id(object id)
        {
            // Accepts an int or a string; a null gives 0 and non-numeric text throws.
            return DB.NewDBParameter("@id", Convert.ToInt32(id));
        }

        private static System.Data.IDbDataParameter Now(DateTime? now = null)
        {
            // One DateTime can be passed so several writes share a timestamp, as SaveNewTicket
            // does.
            return DB.NewDBParameter("@now", now ?? DateTime.Now);
        }

        /// <summary>A posted form's values, empty where not posted; the editors' HTML unvalidated.</summary>
        private class NameValueCollectionReader
        {
            private readonly HttpRequest request;

            public NameValueCollectionReader(HttpRequest request)
            {
                this.request = request;
            }

            public string this[string name]
            {
                // Only form values are read, not the query string, and they are read unvalidated
                // so that editor HTML passes.
                get { return request.Unvalidated.Form[name] ?? ""; }
            }

            public int Int(string name, int empty)
            {
                int value;
                // The fallback value is used when the field is missing or not a whole number.
                return int.TryParse(this[name], out value) ? value : empty;
            }
        }
    }
}
