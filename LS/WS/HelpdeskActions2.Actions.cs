/*
 * Handles the helpdesk's small requests by their "action" parameter and answers each with the JSON
 * of a JsReturnObject, or with a bare count for closetab, then ends the response. Filter tab cases
 * change the rows in user.Tabs under user.TabsLock and then call SaveFilterTabs so the tabs are
 * stored again. Ticket cases check rights through TicketController and share three helpers:
 * ChangeState, which writes the state, a system note and a history row; AddNote; and AddHistory.
 * SendMessage and Merge both build on AddNote and ChangeState, so a state change made with a note
 * or a merge is written the same way as a direct one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using LS.Controllers.Helpdesk;
using LS.Enums;
using LS.Models.Helpdesk;
using LS.WS.Exclude;
using Newtonsoft.Json.Linq;

namespace LS.WS
{
    public static partial class HelpdeskActions2
    {
        /// <summary>
        /// The helpdesk's small actions (helpdesk/HelpdeskActions2.aspx): the ticket list's filter tabs and saved filters,
        /// closing tabs, changing ticket states, closing, ignoring and merging tickets, a note sent from a ticket's page
        /// (sendmessage), and the user's notifications and event reminders. The forms (a GET of addcustomfilter,
        /// mergetickets, merge, selectticketforevent) are left to the page's markup.
        /// </summary>
        public static void Load(object sender, EventArgs e)
        {
            HttpContext context = HttpContext.Current;
            HttpRequest request = context.Request;
            User user = User.Current();
            var ret = new JsReturnObject();
            // Only closetab sets this; when it is set, the bare text is written in place of the
            // JSON.
            string answer = null;
            switch (request["action"])
            {
                case "refreshsessionfilter":
                    // With fromPage false, the options posted by the list's script become the
                    // tab's filter, and SaveFilterTabs then stores the changed tab.
                    RefreshSessionFilter(ref ret, false, int.Parse(request.QueryString["fid"] ?? "0"));
                    SaveFilterTabs();
                    break;
                case "addcustomfilter":
                    // A GET returns before anything is written, so the page's markup renders the
                    // form.
                    if (request.HttpMethod != "POST") return;
                    SaveCustomFilter(request, user, ret);
                    break;
                case "delcustomticketfilter":
                    // int.Parse throws when id is missing or not a number.
                    int filter = int.Parse(request["id"]);
                    // The filter is deleted only when it belongs to the user, unless he has the
                    // Setup permission; @setup is the bool from IsInRole, compared with 1.
                    DB.ExecuteNonQuery("DELETE FROM htblcustomticketfilters WHERE filterid = @id AND (userid = @userId OR @setup = 1)",
                        DB.NewDBParameter("@id", filter), DB.NewDBParameter("@userId", user.UserId), DB.NewDBParameter("@setup", user.IsInRole(Permission.Setup)));
                    // Open tabs that showed this filter get -2, the kind made from the list's
                    // link, so they keep their filter rows but no longer point to the deleted id.
                    lock (user.TabsLock)
                        foreach (DataRow tab in user.Tabs.Values.Where(tab => Convert.ToInt32(tab["filterid"]) == filter)) tab["filterid"] = -2;
                    SaveFilterTabs();
                    break;
                case "checkfilteropen":
                    lock (user.TabsLock)
                        foreach (KeyValuePair<int, DataRow> tab in user.Tabs.Where(tab => tab.Value["filterid"].ToString() == request["filterid"]))
                            ret.AddedRows.Add(new object[] { tab.Key });
                    break;
                case "changefiltersorder":
                    // The ids arrive in their new order and each one's position becomes its
                    // sortorder, so "7,3" gives filter 7 order 0 and filter 3 order 1.
                    string[] order = (request["order"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < order.Length; i++)
                        DB.ExecuteNonQuery("UPDATE htblcustomticketfilters SET sortorder = @order WHERE filterid = @id",
                            DB.NewDBParameter("@order", i), DB.NewDBParameter("@id", int.Parse(order[i])));
                    break;
                case "closetab":
                    int id = int.Parse(request.Form["id"] ?? "0");
                    // Type 2 is a filter tab of the list; any other type closes an open ticket
                    // tab.
                    if (request["type"] == "2")
                    {
                        // The last filter tab is never removed, so the list always keeps one,
                        // though its cached ticket count below is still dropped.
                        lock (user.TabsLock) if (user.Tabs.Count > 1) user.Tabs.Remove(id);
                        // The count cache is keyed by the tab id as text and is locked on itself,
                        // not on TabsLock.
                        lock (user.Cache.TabTicketCount) user.Cache.TabTicketCount.Remove(id.ToString());
                        SaveFilterTabs();
                        // The answer is the number of tabs left: closing one of three gives "2",
                        // and trying to close the only one gives "1".
                        lock (user.TabsLock) answer = user.Tabs.Count.ToString();
                    }
                    else
                    {
                        // The count answered is that of the dictionary returned by OpenTabs after
                        // the id is removed from it.
                        Dictionary<int, string> open = HelpdeskMaster.OpenTabs(user);
                        open.Remove(id);
                        answer = open.Count.ToString();
                    }
                    break;
                case "changestates":
                    int state = int.Parse(request["state"]);
                    // The names of the properties in change are the ticket ids and their values
                    // are not read: {"12":1,"15":1} changes tickets 12 and 15.
                    foreach (JProperty ticket in JObject.Parse(request.Form["change"] ?? "{}").Properties())
                        ChangeState(int.Parse(ticket.Name), state, request["onlyown"] == "1");
                    // The answer row holds the state's HTML-encoded name, its style and its id,
                    // from which the list redraws the changed rows.
                    ret.AddedRows.Add(new object[] { HttpUtility.HtmlEncode(Controllers.CacheController.GetItemFromCache(CacheItem.State, TranslationAttribute.Name, state.ToString())),
                        HelpdeskActions.GetStateStyle(state.ToString()), state });
                    break;
                case "closeticket":
                    // State 1 is the closed state; Merge uses the same value to close merged
                    // tickets.
                    ChangeState(int.Parse(request["id"]), 1, false);
                    break;
                case "declarespam":
                    int spam = int.Parse(request["tid"]);
                    // Deny only marks the answer as an error, so a ticket without edit rights is
                    // left unchanged.
                    if (!TicketController.HasEditRights(spam)) Deny(ret);
                    else
                    {
                        DB.ExecuteNonQuery("UPDATE htblticket SET spam = 1, lastchanged = @now WHERE ticketid = @id", DB.NewDBParameter("@now", DateTime.Now), DB.NewDBParameter("@id", spam));
                        AddHistory(spam, HistoryType.DeclaredAsSpam, "");
                    }
                    break;
                case "sendmessage":
                    SendMessage(request, user, ret);
                    break;
                case "inactiveagenterror":
                    context.Session["inactiveagenterror"] = true;
                    break;
                case "templatecategorytosession":
                    context.Session["templatecategory"] = request["cid"];
                    break;
                case "checknotification":
                    int notification;
                    // An id that is not a number is ignored.
                    if (int.TryParse(request["id"], out notification)) lock (user.Cache.Notifications) user.Cache.Notifications.Remove(notification);
                    break;
                case "clearallnotifications":
                    // Clearing all also empties the cached unassigned tickets, under their own
                    // lock.
                    lock (user.Cache.Notifications) user.Cache.Notifications.Clear();
                    lock (user.Cache.Unassigned) user.Cache.Unassigned.Clear();
                    break;
                case "checkevent":
                case "snoozeevent":
                    // a reminder seen, or put off: it goes from the list of reminders to show
                    int eventId = int.Parse(request["eid"]);
                    // Every reminder of the event is removed; eid must be a number or int.Parse
                    // throws.
                    lock (user.Cache.EventReminders) user.Cache.EventReminders.RemoveAll(reminder => reminder.Event.EventID == eventId);
                    if (request["action"] == "checkevent")   // a change of the event seen (its htblscheduleinfo row, iid)
                        DB.ExecuteNonQuery("INSERT INTO htbleventinfochecks (InfoID, userid) VALUES (@infoId, @userId)", DB.NewDBParameter("@infoId", int.Parse(request["iid"])),
                            DB.NewDBParameter("@userId", user.UserId));
                    break;
                case "asksubmitemail":
                    // The address is stored trimmed, with its case kept as posted.
                    DB.ExecuteNonQuery("UPDATE htblusers SET email = @email WHERE userid = @userId",
                        DB.NewDBParameter("@email", (request["email"] ?? "").Trim()), DB.NewDBParameter("@userId", user.UserId));
                    break;
                case "mergetickets":
                case "merge":
                    // As with addcustomfilter, a GET leaves the form to the page's markup.
                    if (request.HttpMethod != "POST") return;
                    Merge(request, ret);
                    break;
                default:
                    // An unknown action returns with nothing written, so the page goes on
                    // rendering.
                    return;
            }
            // Response.End stops the request here, so nothing of the page is rendered after an
            // action's answer.
            context.Response.Write(answer ?? ret.GetJson());
            context.Response.End();
        }

        /// <summary>Saves the tab's filter under the form's title, as a new filter or over the one chosen (overwritefilter).</summary>
        private static void SaveCustomFilter(HttpRequest request, User user, JsReturnObject ret)
        {
            // A filter without a title is refused before any tab or database work.
            string title = (request.Form["title"] ?? "").Trim();
            if (title == "")
            {
                ret.Error = true;
                ret.Emsg = Tr.Do("Please fill in a title");
                return;
            }
            // fid names the tab being saved; a positive overwritefilter names the saved filter to
            // replace, and 0 saves a new one.
            int fid = int.Parse(request["fid"] ?? "0"), overwrite = int.Parse(request.Form["overwritefilter"] ?? "0");
            DataRow tab;
            // TryGetValue leaves tab null when the tab was closed in the meantime.
            lock (user.TabsLock) user.Tabs.TryGetValue(fid, out tab);
            if (tab == null)
            {
                ret.Error = true;
                ret.Emsg = Tr.Do("This tab no longer exists");
                return;
            }
            // One parameter array serves both the update and the insert, and the insert leaves @id
            // unused. WriteFilters turns the rows into lines, so state -1 with agent 5 is stored
            // as "1:-1\n5:5".
            var values = new[] { DB.NewDBParameter("@title", title), DB.NewDBParameter("@filters", WriteFilters((DataTable)tab["filters"])),
                DB.NewDBParameter("@search", tab["search"].ToString()), DB.NewDBParameter("@userId", user.UserId), DB.NewDBParameter("@id", overwrite) };
            if (overwrite > 0)
                DB.ExecuteNonQuery("UPDATE htblcustomticketfilters SET title = @title, filters = @filters, search = @search WHERE filterid = @id AND userid = @userId", values);
            else
            {
                DB.ExecuteNonQuery("INSERT INTO htblcustomticketfilters (userid, title, filters, search) VALUES (@userId, @title, @filters, @search)", values);
                // The new filter's id is taken as the highest filterid of the user after the
                // insert.
                overwrite = Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(filterid) FROM htblcustomticketfilters WHERE userid = @userId", DB.NewDBParameter("@userId", user.UserId)));
            }
            // The tab now points to the saved filter, so a later RefreshSessionFilter from the
            // page reads its title again.
            tab["filterid"] = overwrite;
            tab["title"] = title;
            SaveFilterTabs();
            ret.AddedRows.Add(new object[] { overwrite, HttpUtility.HtmlEncode(title) });
        }

        /// <summary>
        /// Gives a ticket another state, where the user may change it (with <paramref name="onlyOwn"/> not a ticket
        /// assigned to another agent), and notes the change on the ticket.
        /// </summary>
        private static void ChangeState(int ticketId, int state, bool onlyOwn, int note = 0, bool isInternal = false)
        {
            User user = User.Current();
            Models.Helpdesk.Ticket ticket = TicketController.GetTicket(ticketId);
            // A missing ticket, or one already in that state, returns without writing a note or a
            // history row.
            if (ticket == null || ticket.StateID == state) return;
            // clientclose comes from the helpdesk setup kept in the application state, in the
            // first row of that table.
            bool clientClose = (bool)((DataTable)HttpContext.Current.Application["hdsetup"]).Rows[0]["clientclose"];
            // && binds tighter than ||: edit rights suffice unless onlyOwn asks for an unassigned
            // or own ticket, and a user without edit rights may still close (state 1) his own
            // ticket when clientclose is on, but may not give it any other state.
            bool allowed = TicketController.HasEditRights(ticketId) && (!onlyOwn || ticket.AgentID == 0 || ticket.AgentID == user.AgentId)
                || state == 1 && clientClose && ticket.FromUserID == user.UserId;
            // The refusal is thrown, not written to the answer; the callers in Load do not catch
            // it.
            if (!allowed) throw new HttpException(403, Tr.Do("You are not allowed to change this ticket"));
            DB.ExecuteNonQuery("UPDATE htblticket SET ticketstateid = @state, lastchanged = @now WHERE ticketid = @id",
                DB.NewDBParameter("@state", state), DB.NewDBParameter("@now", DateTime.Now), DB.NewDBParameter("@id", ticketId));
            string name = Controllers.CacheController.GetItemFromCache(CacheItem.State, TranslationAttribute.Name, state.ToString());
            // The system note (type 3) also sets the ticket's lastchanged through AddNote.
            AddNote(ticketId, user.UserId, Tr.Do("State changed to") + " " + name, 3);
            // a note sent with the change (notestatechange) is in the same row of the history
            AddHistory(ticketId, note == 0 ? HistoryType.StatusChanged : isInternal ? HistoryType.InternalNoteAddedAndStateChanged : HistoryType.NoteAddedAndStateChanged,
                name, HelpdeskActions.GetStateStyle(state.ToString()), note == 0 ? "" : note.ToString(), isInternal);
        }

        /// <summary>
        /// A note sent from a ticket's page (txtmail): a public reply (notetype 1) or, from an agent, an internal note (2),
        /// with its attachments and the template's files it names; notestatechange gives the ticket another state with it. An empty note is refused.
        /// </summary>
        private static void SendMessage(HttpRequest request, User user, JsReturnObject ret)
        {
            int ticketId = int.Parse(request["tid"]);
            string text = (request.Form["txtmail"] ?? "").Trim();
            // Access is checked before the note's contents, so a user without access gets Deny
            // even for an empty note.
            if (!TicketController.HasTicketAccess(ticketId))
            {
                Deny(ret);
                return;
            }
            // A note with no text is still accepted when files are posted with it.
            if (text == "" && request.Files.Count == 0)
            {
                ret.Error = true;
                ret.Emsg = Tr.Do("The note is empty");
                return;
            }
            // Only agents can write internal notes; anyone else's notetype 2 is saved as a public
            // reply.
            int type = user.IsAgent() && request.Form["notetype"] == "2" ? 2 : 1;
            int noteId = AddNote(ticketId, user.UserId, text, type);
            int state;
            // A state change is made only when notestatechange parses to a positive state other
            // than the current one; ChangeState then writes the combined history row, so the
            // note's own row is skipped here.
            bool changeState = int.TryParse(request.Form["notestatechange"], out state) && state > 0 && state != TicketController.GetTicket(ticketId).StateID;
            if (!changeState) AddHistory(ticketId, type == 2 ? HistoryType.AddedInternalNote : HistoryType.AddedPublicNote, "", noteId.ToString(), "", type == 2);
            for (int i = 0; i < request.Files.Count; i++)
            {
                HttpPostedFile file = request.Files[i];
                if (file.ContentLength == 0) continue;
                var data = new byte[file.ContentLength];
                file.InputStream.Read(data, 0, data.Length);
                // The GUID lets the next statement find the fileid the database gave the stored
                // file.
                string uid = Guid.NewGuid().ToString();
                DB.ExecuteNonQuery("INSERT INTO htblfiles (uid, data) VALUES (@uid, @data)", DB.NewDBParameter("@uid", uid), DB.NewDBParameter("@data", data));
                DB.ExecuteNonQuery("INSERT INTO htblattachements (noteid, fileid, filename) SELECT @noteid, fileid, @filename FROM htblfiles WHERE uid = @uid",
                    DB.NewDBParameter("@noteid", noteId), DB.NewDBParameter("@filename", System.IO.Path.GetFileName(file.FileName)), DB.NewDBParameter("@uid", uid));
            }
            HelpdeskActions.SaveTemplateFiles(noteId, request);
            if (changeState)
            {
                // The note's id and its internal flag go to ChangeState so its history row points
                // to this note.
                ChangeState(ticketId, state, false, noteId, type == 2);
                // The answer row holds the new state's colour and HTML-encoded name for the ticket
                // page.
                ret.AddedRows.Add(new object[] { Controllers.CacheController.GetItemFromCache(CacheItem.State, TranslationAttribute.Color, state.ToString()),
                    HttpUtility.HtmlEncode(Controllers.CacheController.GetItemFromCache(CacheItem.State, TranslationAttribute.Name, state.ToString())) });
            }
        }

        /// <summary>
        /// Merges tickets into the one chosen: from the list (mergetickets) the tickets of its ids ("3-5") into parentid; from a
        /// ticket's page (merge) the page's ticket (parentid) and those chosen (ids, "3|5") into the one chosen as mergeparent
        /// (-1: the page's). The others' notes move to it and they are closed, each with a note of the merge; the chosen one
        /// gets the state chosen (mergestatus, -1: as it is). Answers its id, which the ticket page opens and the list reads.
        /// </summary>
        private static void Merge(HttpRequest request, JsReturnObject ret)
        {
            // A missing mergeparent or -1 means the page's own ticket, parentid.
            int parent = int.Parse(request.Form["mergeparent"] ?? "-1");
            if (parent <= 0) parent = int.Parse(request.Form["parentid"]);
            int state = int.Parse(request.Form["mergestatus"] ?? "-1");
            // The parent is taken out and duplicates dropped: from the list, ids "3-5" with
            // parentid 7 give "3-5|7" and the children 3 and 5; from a ticket's page, ids "3|5"
            // with parentid 9 and mergeparent 3 give the children 5 and 9.
            List<int> children = ((request["ids"] ?? "") + "|" + request.Form["parentid"]).Split(new[] { '-', '|', ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(int.Parse).Where(child => child != parent).Distinct().ToList();
            // Rights on every ticket are checked before anything changes, so a refused merge
            // leaves all tickets as they were.
            if (!TicketController.HasEditRights(parent) || children.Any(child => !TicketController.HasEditRights(child)))
            {
                Deny(ret);
                return;
            }
            foreach (int child in children)
            {
                // The child's notes move first, so the merge notes added below stay on their own
                // tickets.
                DB.ExecuteNonQuery("UPDATE htblnotes SET ticketid = @parent WHERE ticketid = @child", DB.NewDBParameter("@parent", parent), DB.NewDBParameter("@child", child));
                DB.ExecuteNonQuery("UPDATE htblticket SET ticketstateid = 1, lastchanged = @now WHERE ticketid = @child",
                    DB.NewDBParameter("@now", DateTime.Now), DB.NewDBParameter("@child", child));
                AddNote(child, User.Current().UserId, Tr.Do("Merged into ticket") + " #" + parent, 3);
                AddNote(parent, User.Current().UserId, Tr.Do("Ticket merged") + " #" + child, 3);
                // The merged child's id goes into the history row's kind.
                AddHistory(parent, HistoryType.Merged, "", "", "", false, child);
            }
            // The state is set once, after all children are merged; -1 leaves the parent's state,
            // and ChangeState does nothing when it is already that state.
            if (state > 0) ChangeState(parent, state, false);
            // The parent's id is answered twice: as the message, which the ticket page opens, and
            // as parentid, which the list reads.
            ret.Emsg = parent.ToString();
            ret.ReturnValues = new Dictionary<string, object> { { "parentid", parent } };
        }

        /// <summary>Adds a note to a ticket (notetype 1 public, 2 internal, 3 system) and marks the ticket changed.</summary>
        internal static int AddNote(int ticketId, int userId, string text, int type)
        {
            // One timestamp serves both the note's date and the ticket's lastchanged.
            DateTime now = DateTime.Now;
            DB.ExecuteNonQuery("INSERT INTO htblnotes (ticketid, userid, note, [date], notetype) VALUES (@ticketId, @userId, @note, @now, @type)",
                DB.NewDBParameter("@ticketId", ticketId), DB.NewDBParameter("@userId", userId), DB.NewDBParameter("@note", text), DB.NewDBParameter("@now", now), DB.NewDBParameter("@type", type));
            DB.ExecuteNonQuery("UPDATE htblticket SET lastchanged = @now WHERE ticketid = @ticketId", DB.NewDBParameter("@now", now), DB.NewDBParameter("@ticketId", ticketId));
            // The new note's id is taken as the highest noteid of the ticket after the insert.
            return Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(noteid) FROM htblnotes WHERE ticketid = @ticketId", DB.NewDBParameter("@ticketId", ticketId)));
        }

        /// <summary>
        /// Writes what the current user did to a ticket into its history (htblhistory), as gettickethistory answers it: the name of what it
        /// became, its colour, icon or note, the action's text, whether only agents see it, its kind (a follow up's days) and its new value.
        /// </summary>
        internal static void AddHistory(int ticketId, HistoryType type, string actionName, string value = "", string action = "", bool isInternal = false, int kind = 0, string newValue = "")
        {
            // The user is always the current one; a null actionName or value is stored as an empty
            // string.
            DB.ExecuteNonQuery(@"INSERT INTO htblhistory (ticketid, [date], historytypeid, userid, actionname, value, action, internal, kind, newvalue)
                VALUES (@ticketId, @now, @type, @userId, @actionName, @value, @action, @internal, @kind, @newValue)", DB.NewDBParameter("@kind", kind), DB.NewDBParameter("@newValue", newValue), DB.NewDBParameter("@ticketId", ticketId), DB.NewDBParameter("@now", DateTime.Now),
                DB.NewDBParameter("@type", (int)type), DB.NewDBParameter("@userId", User.Current().UserId), DB.NewDBParameter("@actionName", actionName ?? ""),
                DB.NewDBParameter("@value", value ?? ""), DB.NewDBParameter("@action", action), DB.NewDBParameter("@internal", isInternal));
        }

        /// <summary>
        /// Marks the answer as an error with the refusal message, without throwing as ChangeState
        /// does.
        /// </summary>
        private static void Deny(JsReturnObject ret)
        {
            ret.Error = true;
            ret.Emsg = Tr.Do("You are not allowed to change this ticket");
        }
    }
}
