using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using LS.Controllers.Helpdesk;
using LS.WS.Exclude;
using Newtonsoft.Json;

namespace LS.WS
{
    public static partial class HelpdeskActions
    {
        /// <summary>
        /// What the ticket and ticket list scripts ask, by GET or POST, with no form of the page: the open ticket's news since the last
        /// poll and its history, the list's tickets, refresh, filter and export, the seen notifications, an attached calendar's lines, a note's mail to send again.
        /// </summary>
        private static readonly HashSet<string> Polls = new HashSet<string> { "pollticket", "gettickethistory", "lastupdatedtickets", "getcustomfilter", "exporttickets",
            "notificationschecked", "geticalendar", "tryresending", "alltickets", "fullsearch" };

        private static void Poll(string action, HttpRequest request, User user, JsReturnObject ret)
        {
            int ticket = int.Parse(request["tid"] ?? "0");
            switch (action)
            {
                case "pollticket":
                    HttpContext.Current.Response.Write(JsonConvert.SerializeObject(PollTicket(ticket, request, user)));
                    HttpContext.Current.Response.End();
                    break;
                case "gettickethistory":
                    if (!TicketController.HasTicketAccess(ticket))
                    {
                        Error(ret, Tr.Do("You are not allowed to see this ticket"));
                        break;
                    }
                    // [0] type, [1] by, [2] when, [3] action's name, [4] its colour or note, [5] reason, [6] sent (1) or not (2), [7] action,
                    // [8] kind, [9] new value, [10] dispatcher rule, [11] userid, [12] internal
                    foreach (DataRow row in DB.ExecuteDataset(@"SELECT htblhistory.historytypeid, htblusers.name, htblhistory.[date], htblhistory.actionname, htblhistory.value,
                        htblhistory.reason, htblhistory.status, htblhistory.action, htblhistory.kind, htblhistory.newvalue, htblhistory.rulename, htblhistory.userid, htblhistory.internal
                        FROM htblhistory LEFT JOIN htblusers ON htblusers.userid = htblhistory.userid WHERE htblhistory.ticketid = @id ORDER BY htblhistory.[date] DESC, htblhistory.histid DESC",
                        Id(ticket)).Rows)
                        ret.AddedRows.Add(new object[] { row[0], Convert.ToString(row[1]), Convert.ToDateTime(row[2]).ToString(user.ShortDateTimeFormat), row[3], row[4], row[5], row[6],
                            row[7], row[8], row[9], row[10], row[11], Convert.ToBoolean(row[12]) ? "1" : "0" });
                    // the minutes worked on the ticket
                    ret.Emsg = Convert.ToString(DB.ExecuteScalar("SELECT COALESCE(SUM(timeworked), 0) FROM htblnotes WHERE ticketid = @id", Id(ticket)));
                    break;
                case "lastupdatedtickets":
                    LastUpdatedTickets(request, ret);
                    break;
                case "alltickets":
                case "fullsearch":
                    // the list's page of tickets (getTickets) after its filter options, page or sorting changed
                    int fid = int.Parse(request["fid"] ?? "0");
                    HelpdeskActions2.RefreshSessionFilter(ref ret, false, fid);
                    JsReturnObject list = ret.Error ? ret : AllTickets(false, false, fid, false);
                    ret.Error = list.Error;
                    ret.ErrorType = list.ErrorType;
                    ret.Emsg = list.Emsg;
                    ret.AddedRows = list.AddedRows;
                    break;
                case "getcustomfilter":
                    GetCustomFilter(request, user, ret);
                    break;
                case "exporttickets":
                    ExportTickets(request, user);
                    break;
                case "notificationschecked":
                    NotificationsChecked(user);
                    break;
                case "geticalendar":
                    GetICalendar(request, ret);
                    break;
                case "tryresending":
                    // a note whose mail was not sent (status 2) waits to be sent again (0)
                    object noteTicket = DB.ExecuteScalar("SELECT ticketid FROM htblnotes WHERE noteid = @id", Id(request["nid"]));
                    if (noteTicket == null || !TicketController.HasEditRights(Convert.ToInt32(noteTicket)))
                    {
                        Error(ret, Tr.Do("You are not allowed to change this ticket"));
                        break;
                    }
                    DB.ExecuteNonQuery("UPDATE htblhistory SET status = 0 WHERE ticketid = @ticketId AND status = 2 AND (value = @nid OR action = @nid)",
                        DB.NewDBParameter("@ticketId", noteTicket), DB.NewDBParameter("@nid", request["nid"]));
                    break;
            }
        }

        /// <summary>The ticket as its page shows it, with the notes, files and events added after the ones the page has.</summary>
        private static Dictionary<string, object> PollTicket(int ticket, HttpRequest request, User user)
        {
            var poll = new Dictionary<string, object> { { "Redirect", false } };
            DataTable details = DB.ExecuteDataset(@"SELECT htblticket.subject, COALESCE(htblticket.lastchanged, htblticket.[date]) AS updated, htblticket.[date], htblticket.ispersonal,
                agentuser.name AS agentname, htblticketstates.statename, htblticketstates.color AS statecolor, htblticketstates.ticketstateid, htbltickettypes.typename, htbltickettypes.icon,
                htbltickettypes.addccusers, htbltickettypes.timeworked, htblteams.teamname, htblteams.color AS teamcolor, htblpriorities.color AS prioritycolor, htblpriorities.name AS priorityname, htblticket.followup, htblticket.followupdate,
                htblticket.slaname, htblticket.resolvecalc, htblticket.slainitial, htblticket.slaresolved FROM htblticket
                LEFT JOIN htblagents ON htblagents.agentid = htblticket.agentid LEFT JOIN htblusers AS agentuser ON agentuser.userid = htblagents.userid
                LEFT JOIN htblticketstates ON htblticketstates.ticketstateid = htblticket.ticketstateid LEFT JOIN htbltickettypes ON htbltickettypes.tickettypeid = htblticket.tickettypeid
                LEFT JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid LEFT JOIN htblteams ON htblteams.teamid = htblticketteam.teamid
                LEFT JOIN htblpriorities ON htblpriorities.priority = htblticket.priority WHERE htblticket.ticketid = @id AND htblticket.deleted = 0", Id(ticket));
            if (details.Rows.Count == 0 || !TicketController.HasTicketAccess(ticket))
            {
                poll["Redirect"] = true;
                return poll;
            }
            DataRow row = details.Rows[0];
            int lastNote = int.Parse(request["lastnoteid"] ?? "0"), lastFile = int.Parse(request["lastfileid"] ?? "0"), lastSchedule = int.Parse(request["lastscheduleid"] ?? "0");
            bool agent = user.IsAgent();
            DataTable files = Ticket.Files(ticket);

            poll["Status"] = "";
            poll["LastUpdate"] = Convert.ToDateTime(row["updated"]).ToString("yyyyMMddHHmmss");
            poll["EditRestriction"] = !TicketController.HasEditRights(ticket);
            List<(string Name, bool Editing, bool Adding)> others = Watching(ticket, user, request["editmode"] == "1", request["addingnote"] == "1");
            poll["EditingUsers"] = string.Join(", ", others.Where(other => other.Editing).Select(other => other.Name));
            // [0] noteid, [1] notetype, [2] note, [3] date, [4] userid, [5] email, [6] userdomain, [7] username, [8] display name, [9] name, [10] files,
            // [11] may edit, [12] dtype, [13] link; a user sees no internal note
            DataTable notes = Ticket.Notes(ticket);
            poll["Lastnotes"] = notes.Rows.Cast<DataRow>()
                .Where(note => Convert.ToInt32(note["noteid"]) > lastNote && (agent || Convert.ToInt32(note["notetype"]) == 1) && Convert.ToInt32(note["notetype"]) != 3)
                .Select(note => new object[] { note["noteid"].ToString(), note["notetype"].ToString(), note["note"], Convert.ToDateTime(note["date"]).ToString(user.ShortDateTimeFormat),
                    note["userid"].ToString(), "", Convert.ToString(note["userdomain"]), Convert.ToString(note["username"]), Convert.ToString(note["name"]), Convert.ToString(note["name"]),
                    "", agent && Convert.ToInt32(note["userid"]) == user.UserId ? "1" : "0", note["dtype"].ToString(), "" }).ToList();
            // [0] uid, [1] filename, [2] icon, [3] fileid, [4] noteid, [5] bithash, [6] attachmentid, [7] fileid
            poll["Lastfiles"] = files.Rows.Cast<DataRow>().Where(file => Convert.ToInt32(file["fileid"]) > lastFile)
                .Select(file => new object[] { file["uid"], file["filename"], FileIcon(file["filename"].ToString()), file["fileid"].ToString(), file["noteid"].ToString(),
                    Convert.ToString(file["bithash"]), file["attachmentid"].ToString(), file["fileid"].ToString() }).ToList();
            // [0] scheduleid, [1] title, [2] date, [3] end, [4] description, [5] agent, [6] editable, [7] repeat, [8] ends, [9] occurrences, [10] summary
            poll["Lastschedules"] = DB.ExecuteDataset(@"SELECT htblschedule.scheduleid, htblschedule.title, htblschedule.[date], htblschedule.enddate, htblschedule.description, htblusers.name
                FROM htblschedule LEFT JOIN htblagents ON htblagents.agentid = htblschedule.createdby LEFT JOIN htblusers ON htblusers.userid = htblagents.userid
                WHERE htblschedule.ticketid = @id AND htblschedule.deleted = 0 AND htblschedule.scheduleid > @last ORDER BY htblschedule.scheduleid", Id(ticket),
                DB.NewDBParameter("@last", lastSchedule)).Rows.Cast<DataRow>()
                .Select(s =>
                {
                    var ev = EventController.GetCachedEvent(Convert.ToInt32(s["scheduleid"]));   // editable and repeating as the page draws them: the script reads "True"
                    return new object[] { s["scheduleid"].ToString(), s["title"], Convert.ToDateTime(s["date"]).ToString(user.ShortDateTimeFormat),
                        Convert.ToDateTime(s["enddate"]).ToString(user.ShortDateTimeFormat), s["description"], Convert.ToString(s["name"]),
                        EventController.IsEventEditable(ev).ToString(), ev.IsRepeating.ToString(), "", "", ev.Summary };
                }).ToList();
            poll["DeletedAttachments"] = new List<object[]>();
            bool closed = Convert.ToInt32(row["ticketstateid"]) == 1;
            // [0] agent, [3] state, [4] its style, [5] closed, [6] type, [7] its icon, [8] team, [9] its colour, [10] priority's colour, [11] priority
            poll["TicketData"] = new object[] { Convert.ToString(row["agentname"]), "", "", Convert.ToString(row["statename"]), "color: " + row["statecolor"] + ";", closed ? "1" : "0",
                Convert.ToString(row["typename"]), Convert.ToString(row["icon"]), Convert.ToString(row["teamname"]), Convert.ToString(row["teamcolor"]),
                Convert.ToString(row["prioritycolor"]), Convert.ToString(row["priorityname"]) };
            poll["AgentImg"] = "agent.png";
            poll["UpdateText"] = Convert.ToDateTime(row["updated"]).ToString(user.ShortDateTimeFormat);
            poll["AddingNotes"] = others.Count(other => other.Adding);
            poll["NoteUsers"] = string.Join(", ", others.Where(other => other.Adding).Select(other => other.Name));
            poll["EditedNotes"] = new List<object[]>();
            poll["SLA"] = SlaStatus(row);
            TimeSpan age = DateTime.Now - Convert.ToDateTime(row["date"]);
            poll["Age"] = age.Days + "d " + age.Hours + "h " + age.Minutes + "m";
            // [0] subscriberid, [1] type, [2] name, [3] username, [4] userdomain, [5] userid
            poll["Subscribers"] = DB.ExecuteDataset(@"SELECT htblticketsubscribers.subscriberid, htblticketsubscribers.type, htblusers.name, htblusers.username, htblusers.userdomain,
                htblusers.userid FROM htblticketsubscribers INNER JOIN htblagents ON htblagents.agentid = htblticketsubscribers.agentid
                INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE htblticketsubscribers.ticketid = @id", Id(ticket)).Rows.Cast<DataRow>()
                .Select(s => s.ItemArray.Select(Convert.ToString).ToArray()).ToList();
            poll["Flag"] = FollowUpFlag(row);
            // the notes whose mail was not sent (their history's status 2 holds the note as its value)
            poll["Unsentnotes"] = agent ? DB.ExecuteDataset("SELECT DISTINCT value FROM htblhistory WHERE ticketid = @id AND status = 2 AND value <> ''", Id(ticket)).Rows.Cast<DataRow>()
                .Select(s => s[0].ToString()).ToList() : new List<string>();
            poll["Customfields"] = "";
            poll["Ispersonal"] = Convert.ToBoolean(row["ispersonal"]);
            poll["Subject"] = "";
            poll["Description"] = "";
            poll["TimeWorked"] = Convert.ToBoolean(row["timeworked"]) ? "1" : "0";
            // [0] noteid | what the note's time worked shows, as the page draws it
            DataRow[] worked = notes.Select("timeworked IS NOT NULL");
            poll["NotesTimeWorked"] = worked.Select(note => note["noteid"] + "|<b>&nbsp;" + Tr.Do("Worked on") + ":&nbsp;</b><span>" + Ticket.TimeWorked(Convert.ToInt32(note["timeworked"]))
                + "</span><span style=\"color: #888;\">(" + HttpUtility.HtmlEncode(note["timeworkedname"]) + "&nbsp;-&nbsp;" + Convert.ToDateTime(note["timeworkeddate"]).ToString(user.DateTimeFormat) + ")</span>").ToList();
            poll["TimeWorkedOn"] = Ticket.TimeWorked(worked.Sum(note => Convert.ToInt32(note["timeworked"])));
            poll["DescriptionEdit"] = "";
            poll["AddCCClient"] = agent && Convert.ToBoolean(row["addccusers"]);
            // [0] userid, [1] name, [2] username, [3] userdomain
            poll["CCusers"] = DB.ExecuteDataset(@"SELECT htblusers.userid, htblusers.name, htblusers.username, htblusers.userdomain FROM htblticketuserrelation
                INNER JOIN htblusers ON htblusers.userid = htblticketuserrelation.userid WHERE htblticketuserrelation.ticketid = @id", Id(ticket)).Rows.Cast<DataRow>()
                .Select(s => s.ItemArray.Select(Convert.ToString).ToArray()).ToList();
            poll["OutsideNotes"] = new List<string>();
            poll["ClientData"] = new List<string>();
            poll["HistoryCount"] = HistoryCount(ticket, agent);
            return poll;
        }

        /// <summary>Who has each ticket's page open, by session: when he last polled, his name, whether he edits the ticket and whether he writes a note.</summary>
        private static readonly Dictionary<int, Dictionary<string, (DateTime Polled, string Name, bool Editing, bool Adding)>> Watchers =
            new Dictionary<int, Dictionary<string, (DateTime Polled, string Name, bool Editing, bool Adding)>>();

        /// <summary>Keeps whether the session's user edits the ticket (the poll's editmode) or writes a note on it (addingnote); answers the others who polled it within the last minute.</summary>
        private static List<(string Name, bool Editing, bool Adding)> Watching(int ticket, User user, bool editing, bool adding)
        {
            lock (Watchers)
            {
                if (!Watchers.TryGetValue(ticket, out var sessions)) Watchers[ticket] = sessions = new Dictionary<string, (DateTime Polled, string Name, bool Editing, bool Adding)>();
                foreach (string gone in sessions.Where(session => session.Value.Polled < DateTime.Now.AddMinutes(-1)).Select(session => session.Key).ToList()) sessions.Remove(gone);
                string own = HttpContext.Current.Session.SessionID;
                sessions[own] = (DateTime.Now, user.Displayname, editing, adding);
                return sessions.Where(session => session.Key != own).Select(session => (session.Value.Name, session.Value.Editing, session.Value.Adding)).ToList();
            }
        }

        /// <summary>
        /// The follow up as the ticket page's flag shows it (the master's at load, the poll's after), "days|colour": the days until its date (0 today,
        /// below 0 overdue) in the colours of the follow up menu (red today or overdue, orange within a week, yellow later, blue without a date).
        /// </summary>
        internal static string FollowUpFlag(DataRow row)
        {
            int due = row["followupdate"] == DBNull.Value ? 0 : (Convert.ToDateTime(row["followupdate"]).Date - DateTime.Today).Days;
            return !Convert.ToBoolean(row["followup"]) ? "" : due + "|" + (row["followupdate"] == DBNull.Value ? "blue" : due <= 0 ? "red" : due <= 7 ? "orange" : "yellow");
        }

        /// <summary>
        /// The ticket's SLA as the ticket page shows it (#singleslastatus, the master's at load, the poll's after; "" hides it and its buttons): its name and
        /// the time left of the deadline that runs now (the initial response's until it is met, then the resolve time's), in red when it is past or
        /// within half an hour, as the SLA widget shows it.
        /// </summary>
        internal static string SlaStatus(DataRow row)
        {
            object deadline = Convert.ToBoolean(row["resolvecalc"]) ? row["slaresolved"] : row["slainitial"];
            if (row["slaname"].ToString() == "" || deadline == DBNull.Value) return "";
            TimeSpan left = Convert.ToDateTime(deadline) - DateTime.Now, shown = left.Duration();
            return "<dl><dd>" + HttpUtility.HtmlEncode(row["slaname"]) + "</dd><dd title=\"" + Tr.Do(Convert.ToBoolean(row["resolvecalc"]) ? "Resolve time" : "Initial response time")
                + "\" style=\"color: " + (left.TotalMinutes < 31 ? "#ff0000" : "#000000") + ";\">" + (left.Ticks < 0 ? "- " : "") + shown.Days + " " + Tr.Do("days") + ", "
                + shown.Hours + " " + Tr.Do("hours") + ", " + shown.Minutes + " " + Tr.Do("minutes") + "</dd></dl>";
        }

        /// <summary>The rows of a ticket's history that its History tab lists: an agent's all, a user's those not internal.</summary>
        internal static int HistoryCount(int ticket, bool agent)
        {
            return Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM htblhistory WHERE ticketid = @id AND (internal = 0 OR @agent = 1)", Id(ticket), DB.NewDBParameter("@agent", agent ? 1 : 0)));
        }
    }
}
