/*
 * Answers the calendar page's requests, chosen by the "action" parameter. Each handled branch
 * writes its answer (empty, JSON or "0"/"1") and ends the response. An unknown action, or a form
 * action that is not a POST, returns without writing. Saving writes the htblschedule row, then its
 * agents, teams and repeat rule, then reads the event back through Items to fill the answer. Items
 * expands each stored event through Occurrences into one CalendarItem per start that touches the
 * asked period. Events then narrows these by search text, type, agents and teams.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using LS.Controllers.Helpdesk;
using LS.Enums;
using LS.Models.Helpdesk;
using LS.WS.Exclude;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LS.WS
{
    /// <summary>
    /// The calendar's actions (Calendar/CalendarActions.aspx): the events of a period as the calendar script reads them,
    /// saving an event from its form (scheduleinfo, cloneevent), deleting, moving, resizing and copying one, taking it
    /// over, and the user's view and filters. The form itself (a GET of scheduleinfo or cloneevent) is the page's markup.
    /// </summary>
    public static class CalendarActions
    {
        /// <summary>
        /// The index in this array is the number stored as the user's calendar view, so the empty
        /// first entry keeps 0 unused.
        /// </summary>
        private static readonly string[] Views = { "", "agendaDay", "agendaWeek", "month", "list" };

        public static void Load(object sender, EventArgs e)
        {
            HttpContext context = HttpContext.Current;
            HttpRequest request = context.Request;
            User user = User.Current();
            string answer;
            switch (request["action"])
            {
                case "saveview":
                    // An unknown view name gives IndexOf -1. Math.Max turns that, and the empty
                    // name at index 0, into 1 (agendaDay).
                    user.CalendarView = Math.Max(1, Array.IndexOf(Views, request["view"]));
                    DB.ExecuteNonQuery("UPDATE htblusers SET calendarview = @view WHERE userid = @userId",
                        DB.NewDBParameter("@view", user.CalendarView), DB.NewDBParameter("@userId", user.UserId));
                    answer = "";
                    break;
                case "schedule":
                    // Events reads the period and the filters from the request itself.
                    answer = JsonConvert.SerializeObject(Events(request));
                    break;
                case "scheduleinfo":
                case "cloneevent":
                    // A GET of the form returns without writing, so the page's markup renders the
                    // form.
                    if (request.HttpMethod != "POST") return;
                    answer = Save(request).GetJson();
                    break;
                case "deleteevent":
                    // Delete checks editability itself. Its answer's one row holds the id.
                    answer = Delete(int.Parse(request["id"])).GetJson();
                    break;
                case "eventdrop":
                case "eventresize":
                case "dragcopy":
                    answer = Move(request);
                    break;
                case "makemecreator":
                    int eventId = int.Parse(request["eventid"]);
                    // Taking over is refused with 403 unless both hold: the user is team lead of
                    // the creator and has the EditAllEvent permission.
                    if (!EventController.IsTeamleadOfCreator(eventId) || !user.IsInRole(Permission.EditAllEvent)) throw new HttpException(403, Tr.Do("Access denied"));
                    DB.ExecuteNonQuery("UPDATE htblschedule SET createdby = @agentId WHERE scheduleid = @id",
                        DB.NewDBParameter("@agentId", user.AgentId), DB.NewDBParameter("@id", eventId));
                    answer = "";
                    break;
                case "changeEventTypeFilter":
                    // The three filters are only set on the user's CalendarSettings here, with no
                    // database write. Ids drops parts that are not numbers.
                    user.CalendarSettings.DisabledEventTypes = Ids(request["ids"]);
                    answer = "";
                    break;
                case "changeAgentFilter":
                    user.CalendarSettings.FilteredAgents = Ids(request["ids"]);
                    answer = "";
                    break;
                case "changeTeamFilter":
                    user.CalendarSettings.FilteredTeams = Ids(request["ids"]);
                    answer = "";
                    break;
                default:
                    return;
            }
            context.Response.Write(answer);
            // Response.End stops the page, so nothing follows the answer.
            context.Response.End();
        }

        /// <summary>
        /// Saves the form of an event: a new one, the one of the id, or (cloneevent) a copy of it. A title is required,
        /// and the end may not come before the start. The answer's rows are what the calendar script shows of it.
        /// </summary>
        private static JsReturnObject Save(HttpRequest request)
        {
            var ret = new JsReturnObject();
            User user = User.Current();
            // cloneevent ignores the query string's id, so the posted form is saved as a new
            // event.
            int id = request.QueryString["id"] == null || request["action"] == "cloneevent" ? 0 : int.Parse(request.QueryString["id"]);
            // An existing event must pass IsEventEditable, while a new event or a clone needs the
            // EditCalendar permission.
            if (id != 0 && !EventController.IsEventEditable(EventController.GetCachedEvent(id)) || id == 0 && !user.IsInRole(Permission.EditCalendar))
            {
                ret.Error = true;
                ret.Emsg = Tr.Do("You are not allowed to edit this event");
                return ret;
            }
            if (id != 0 && request.Form["delete"] == "true")
            {
                // the form's script reads the reminder's row ([13]) of each answer: a deleted event's reminder goes as well
                ret = Delete(id);
                if (!ret.Error) ret.AddedRows.AddRange(Enumerable.Repeat(new object[] { "True" }, 13));
                return ret;
            }

            string title = (request.Form["title"] ?? "").Trim();
            // The all-day box is read from the field "alllday". When it is on, the times are set
            // to 00:00 and 23:59 so the event spans whole days.
            bool allDay = request.Form["alllday"] == "on";
            DateTime start, end;
            if (title == "")
            {
                ret.Error = true;
                ret.Emsg = Tr.Do("Please fill in a title");
                return ret;
            }
            if (!ParseDate(request.Form["startdate"], allDay ? "00:00" : request.Form["txtStart"], out start)
                || !ParseDate(request.Form["enddate"], allDay ? "23:59" : request.Form["txtEnd"], out end))
            {
                ret.Error = true;
                ret.Emsg = Tr.Do("Invalid date");
                return ret;
            }
            // An end equal to the start passes; only an end before the start is refused.
            if (end < start)
            {
                ret.Error = true;
                ret.Emsg = Tr.Do("The end date must be after the start date");
                return ret;
            }
            int ticketId;
            // A missing or non-number ticketid gives 0, which the @ticketid parameter stores as
            // NULL.
            int.TryParse(request.Form["ticketid"], out ticketId);
            var values = new[]
            {
                DB.NewDBParameter("@title", title), DB.NewDBParameter("@description", request.Form["description"] ?? ""),
                DB.NewDBParameter("@date", start), DB.NewDBParameter("@enddate", end), DB.NewDBParameter("@typeid", int.Parse(request.Form["type"])),
                DB.NewDBParameter("@allday", allDay), DB.NewDBParameter("@ticketid", ticketId > 0 ? (object)ticketId : null),
                DB.NewDBParameter("@reminder", int.Parse(request.Form["reminder"] ?? "0")), DB.NewDBParameter("@public", request.Form["public"] == "on"),
                DB.NewDBParameter("@userId", user.UserId), DB.NewDBParameter("@agentId", user.AgentId), DB.NewDBParameter("@id", id)
            };
            // old is the ticket the event was linked to before this save. It is 0 for a new event,
            // or where COALESCE turns a NULL ticketid into 0.
            int old = id == 0 ? 0 : Convert.ToInt32(DB.ExecuteScalar("SELECT COALESCE(ticketid, 0) FROM htblschedule WHERE scheduleid = @id", DB.NewDBParameter("@id", id)) ?? 0);
            if (id == 0)
            {
                DB.ExecuteNonQuery(@"INSERT INTO htblschedule (title, description, [date], enddate, typeid, allday, ticketid, reminder, [public], createdby)
                    VALUES (@title, @description, @date, @enddate, @typeid, @allday, @ticketid, @reminder, @public, @agentId)", values);
                // The new event's id is read back as the highest scheduleid created by this agent.
                id = Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(scheduleid) FROM htblschedule WHERE createdby = @agentId", DB.NewDBParameter("@agentId", user.AgentId)));
            }
            else
            {
                DB.ExecuteNonQuery(@"UPDATE htblschedule SET title = @title, description = @description, [date] = @date, enddate = @enddate, typeid = @typeid,
                    allday = @allday, ticketid = @ticketid, reminder = @reminder, [public] = @public, alteredby = @userId WHERE scheduleid = @id", values);
            }
            // When the ticket changed, the old one records the task's removal. The current ticket
            // then records an edit when unchanged and an addition otherwise. Moving from ticket 5
            // to ticket 8 writes TaskRemovedFromTicket on 5 and TaskAdded on 8.
            if (old > 0 && old != ticketId) HelpdeskActions2.AddHistory(old, HistoryType.TaskRemovedFromTicket, "", "", title);
            if (ticketId > 0) HelpdeskActions2.AddHistory(ticketId, old == ticketId ? HistoryType.EditedTask : HistoryType.TaskAdded, "", "", title);
            // Agents and teams come from hidden JSON fields. A field that was not posted leaves
            // those members as they are.
            SaveMembers(id, request.Form["agents"], "htblscheduleagents", "AgentID");
            SaveMembers(id, request.Form["teams"], "htblscheduleteams", "TeamID");
            // SaveRepeat deletes the old rule before anything else, so unchecking repeat removes
            // it.
            SaveRepeat(id, request.Form);

            // The saved event is read back over the widest period to fill the answer with its
            // joined data. For a repeating event, FirstOrDefault takes its stored start, which
            // Occurrences yields first.
            CalendarItem item = Items(id, DateTime.MinValue, DateTime.MaxValue).FirstOrDefault() ?? new CalendarItem();
            // The form's script reads these fourteen rows by position: 0 title, 2 id, 3 and 4
            // start and end, 7 to 9 agents and ids, 12 type, 13 the reminder flag. Index 13 is the
            // same row the delete branch above fills.
            ret.AddedRows.Add(new object[] { title });
            ret.AddedRows.Add(new object[] { item.description });
            ret.AddedRows.Add(new object[] { id });
            ret.AddedRows.Add(new object[] { start.ToString("s") });
            ret.AddedRows.Add(new object[] { end.ToString("s") });
            ret.AddedRows.Add(new object[] { item.color });
            ret.AddedRows.Add(new object[] { allDay ? "1" : "0" });
            ret.AddedRows.Add(new object[] { item.agents });
            ret.AddedRows.Add(new object[] { item.agentids });
            ret.AddedRows.Add(new object[] { item.teamids });
            ret.AddedRows.Add(new object[] { item.creator });
            ret.AddedRows.Add(new object[] { item.creatorid });
            ret.AddedRows.Add(new object[] { item.typeid });
            ret.AddedRows.Add(new object[] { (int.Parse(request.Form["reminder"] ?? "0") > 0).ToString() });
            return ret;
        }

        private static JsReturnObject Delete(int id)
        {
            var ret = new JsReturnObject();
            if (!EventController.IsEventEditable(EventController.GetCachedEvent(id)))
            {
                ret.Error = true;
                ret.Emsg = Tr.Do("You are not allowed to edit this event");
                return ret;
            }
            // Deleting only sets the deleted flag, and Items leaves flagged events out.
            DB.ExecuteNonQuery("UPDATE htblschedule SET deleted = 1, alteredby = @userId WHERE scheduleid = @id",
                DB.NewDBParameter("@userId", User.Current().UserId), DB.NewDBParameter("@id", id));
            // Removed still finds the row after the flag is set, because its query does not test
            // deleted.
            Removed(id);
            ret.AddedRows.Add(new object[] { id });
            return ret;
        }

        /// <summary>Writes an event deleted into the history of the ticket it was for.</summary>
        internal static void Removed(int id)
        {
            // Only events linked to a ticket (ticketid above 0) return a row, so the others write
            // no history.
            foreach (DataRow row in DB.ExecuteDataset("SELECT ticketid, title FROM htblschedule WHERE scheduleid = @id AND ticketid > 0", DB.NewDBParameter("@id", id)).Rows)
                HelpdeskActions2.AddHistory(Convert.ToInt32(row[0]), HistoryType.TaskRemoved, "", "", row[1].ToString());
        }

        /// <summary>
        /// Moves (eventdrop), stretches (eventresize) or copies (dragcopy) an event by the days and minutes the calendar
        /// gives. The answer is "0" where the event has then ended, else "1".
        /// </summary>
        private static string Move(HttpRequest request)
        {
            int id = int.Parse(request.Form["id"]);
            Event ev = EventController.GetCachedEvent(id);
            if (!EventController.IsEventEditable(ev)) throw new HttpException(403, Tr.Do("You are not allowed to edit this event"));
            // delta adds whole days and minutes; for example, days 1 with minutes -30 shifts by 23
            // hours 30 minutes.
            TimeSpan delta = TimeSpan.FromDays(int.Parse(request.Form["days"])) + TimeSpan.FromMinutes(int.Parse(request.Form["minutes"]));
            // A resize keeps the start and moves only the end. A drop or a copy shifts both by
            // delta.
            DateTime start = request["action"] == "eventresize" ? ev.Start : ev.Start + delta;
            DateTime end = ev.End + delta;
            var values = new[]
            {
                DB.NewDBParameter("@date", start), DB.NewDBParameter("@enddate", end), DB.NewDBParameter("@allday", request.Form["allday"] == "1"),
                DB.NewDBParameter("@userId", User.Current().UserId), DB.NewDBParameter("@agentId", User.Current().AgentId), DB.NewDBParameter("@id", id)
            };
            if (request["action"] == "dragcopy")
            {
                // The copy takes every field of the original except the new dates and allday flag,
                // and is owned by the current agent.
                DB.ExecuteNonQuery(@"INSERT INTO htblschedule (title, description, [date], enddate, typeid, allday, ticketid, reminder, [public], createdby)
                    SELECT title, description, @date, @enddate, typeid, @allday, ticketid, reminder, [public], @agentId FROM htblschedule WHERE scheduleid = @id", values);
                // The copy's id is read back as this agent's highest scheduleid.
                int copy = Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(scheduleid) FROM htblschedule WHERE createdby = @agentId", DB.NewDBParameter("@agentId", User.Current().AgentId)));
                // Each string holds the target table and columns plus the start of the SELECT. The
                // text before its first space is the table name, so rows are copied from the same
                // table for the original ScheduleID. The first string gives: INSERT INTO
                // htblscheduleagents (ScheduleID, AgentID, editAllowed) SELECT @copy, AgentID,
                // editAllowed FROM htblscheduleagents WHERE ScheduleID = @id.
                foreach (string table in new[] { "htblscheduleagents (ScheduleID, AgentID, editAllowed) SELECT @copy, AgentID", "htblscheduleteams (ScheduleID, TeamID, editAllowed) SELECT @copy, TeamID" })
                    DB.ExecuteNonQuery("INSERT INTO " + table + ", editAllowed FROM " + table.Substring(0, table.IndexOf(' ')) + " WHERE ScheduleID = @id",
                        DB.NewDBParameter("@copy", copy), DB.NewDBParameter("@id", id));
            }
            else
            {
                // A resize writes only the end date. A drop also writes the start and the allday
                // flag.
                DB.ExecuteNonQuery(request["action"] == "eventresize"
                    ? "UPDATE htblschedule SET enddate = @enddate, alteredby = @userId WHERE scheduleid = @id"
                    : "UPDATE htblschedule SET [date] = @date, enddate = @enddate, allday = @allday, alteredby = @userId WHERE scheduleid = @id", values);
            }
            // The answer is based on the end after the move, so an event dragged into the past
            // gives "0".
            return end < DateTime.Now ? "0" : "1";
        }

        /// <summary>Saves the agents or teams of the form's hidden field: {"id": {"id": 3, "editAllowed": true}, ...}.</summary>
        private static void SaveMembers(int id, string json, string table, string column)
        {
            // A null field leaves the members untouched. An empty or blank field clears them,
            // because the delete runs before the blank check.
            if (json == null) return;
            DB.ExecuteNonQuery("DELETE FROM " + table + " WHERE ScheduleID = @id", DB.NewDBParameter("@id", id));
            if (json.Trim() == "") return;
            // The property names are not read; each property's value supplies the member id and
            // its editAllowed flag for one row.
            foreach (JProperty member in JObject.Parse(json).Properties())
                DB.ExecuteNonQuery("INSERT INTO " + table + " (ScheduleID, " + column + ", editAllowed) VALUES (@id, @member, @edit)",
                    DB.NewDBParameter("@id", id), DB.NewDBParameter("@member", (int)member.Value["id"]), DB.NewDBParameter("@edit", (bool)member.Value["editAllowed"]));
        }

        /// <summary>
        /// Saves how the event repeats (the form's repeat box): every "amount" days, weeks (on the checked weekdays, kept as
        /// the form reads them: seven 1s and 0s from Monday), months (by the day of the month, "repeatby" 1, or by the n-th
        /// weekday, kept as the digits n and the weekday) or years, ending never (1), after "occurrences" times (2) or on
        /// "repeatenddate" (3).
        /// </summary>
        private static void SaveRepeat(int id, System.Collections.Specialized.NameValueCollection form)
        {
            DB.ExecuteNonQuery("DELETE FROM htblschedulerepeat WHERE scheduleid = @id", DB.NewDBParameter("@id", id));
            // The checkbox posts "on" only when checked, so with it unchecked the rule stays
            // deleted.
            if (form["repeat"] != "on") return;
            int amount, occurrences;
            DateTime until;
            // A missing or zero amount is stored as 1 through Math.Max below.
            int.TryParse(form["amount"], out amount);
            int.TryParse(form["occurrences"], out occurrences);
            // hasEnd is false when the end date is empty or does not parse, and the enddate column
            // is then NULL.
            bool hasEnd = ParseDate(form["repeatenddate"], "23:59", out until);
            // weekday1 to weekday7 form a seven-character string; Monday and Wednesday checked
            // give "1010000".
            string weekdays = string.Concat(Enumerable.Range(1, 7).Select(day => form["weekday" + day] == "on" ? "1" : "0"));
            bool dayOfMonth = form["repeatby"] == "1";
            // By weekday, @day joins the digits of monthweekday and monthweekdayday, so 2 and 3
            // give 23. Occurrences reads that as the second weekday 3 (Wednesday, counting 0 as
            // Sunday).
            DB.ExecuteNonQuery(@"INSERT INTO htblschedulerepeat (scheduleid, repeattype, amount, dayofmonth, [day], weekdays, ends, occurrences, enddate)
                VALUES (@id, @type, @amount, @dayofmonth, @day, @weekdays, @ends, @occurrences, @enddate)",
                DB.NewDBParameter("@id", id), DB.NewDBParameter("@type", int.Parse(form["repeattype"] ?? "1")), DB.NewDBParameter("@amount", Math.Max(1, amount)),
                DB.NewDBParameter("@dayofmonth", dayOfMonth),
                DB.NewDBParameter("@day", int.Parse(dayOfMonth ? form["monthday"] ?? "1" : (form["monthweekday"] ?? "1") + (form["monthweekdayday"] ?? "1"))),
                DB.NewDBParameter("@weekdays", weekdays), DB.NewDBParameter("@ends", int.Parse(form["ends"] ?? "1")),
                DB.NewDBParameter("@occurrences", occurrences), DB.NewDBParameter("@enddate", hasEnd ? (object)until : null));
        }

        /// <summary>The events of the period the calendar asks for (start and end in milliseconds since 1970), less those its filters leave out.</summary>
        private static List<CalendarItem> Events(HttpRequest request)
        {
            DateTime epoch = new DateTime(1970, 1, 1);
            // The period arrives as milliseconds since 1970, counted as UTC and converted to local
            // time. A missing end reads as DateTime.MaxValue.
            DateTime from = epoch.AddMilliseconds(double.Parse(request.Form["start"] ?? "0")).ToLocalTime();
            DateTime to = request.Form["end"] == null ? DateTime.MaxValue : epoch.AddMilliseconds(double.Parse(request.Form["end"])).ToLocalTime();
            string search = (request["search"] ?? "").ToLowerInvariant();
            List<int> types = Ids(request["types"]), agents = Ids(request["agents"]), teams = Ids(request["teams"]);
            // An event passes when its title contains the search text (ignoring case), its type is
            // not in types, and it has every listed agent and team. An empty agent or team list
            // lets all events through, because All is true on an empty list.
            return Items(0, from, to).Where(item => item.title.ToLowerInvariant().Contains(search) && !types.Contains(item.typeid)
                && agents.All(agent => item.agentids.Split(',').Contains(agent.ToString()))
                && teams.All(team => item.teamids.Split(',').Contains(team.ToString()))).ToList();
        }

        /// <summary>The events (one, or all where <paramref name="id"/> is 0) with their repeats that fall between the dates.</summary>
        private static List<CalendarItem> Items(int id, DateTime from, DateTime to)
        {
            var items = new List<CalendarItem>();
            // When id is 0, the @id = 0 test lets every event not deleted through; otherwise only
            // that one event.
            DataTable events = DB.ExecuteDataset(@"SELECT htblschedule.*, htbleventtypes.color, htblusers.name AS creatorname, htblschedulerepeat.repeattype,
                htblschedulerepeat.amount, htblschedulerepeat.weekdays, htblschedulerepeat.dayofmonth, htblschedulerepeat.[day], htblschedulerepeat.ends, htblschedulerepeat.occurrences, htblschedulerepeat.enddate AS repeatenddate
                FROM htblschedule LEFT JOIN htbleventtypes ON htbleventtypes.typeid = htblschedule.typeid
                LEFT JOIN htblagents ON htblagents.agentid = htblschedule.createdby LEFT JOIN htblusers ON htblusers.userid = htblagents.userid
                LEFT JOIN htblschedulerepeat ON htblschedulerepeat.scheduleid = htblschedule.scheduleid
                WHERE htblschedule.deleted = 0 AND (@id = 0 OR htblschedule.scheduleid = @id)", DB.NewDBParameter("@id", id));
            // Agents and teams of all events are read once, then matched to each event in memory
            // with DataTable.Select.
            DataTable members = DB.ExecuteDataset(@"SELECT htblscheduleagents.ScheduleID, htblscheduleagents.AgentID, htblusers.name FROM htblscheduleagents
                INNER JOIN htblagents ON htblagents.agentid = htblscheduleagents.AgentID INNER JOIN htblusers ON htblusers.userid = htblagents.userid");
            DataTable teams = DB.ExecuteDataset("SELECT ScheduleID, TeamID FROM htblscheduleteams");
            foreach (DataRow row in events.Rows)
            {
                int eventId = Convert.ToInt32(row["scheduleid"]);
                DataRow[] agents = members.Select("ScheduleID = " + eventId);
                var item = new CalendarItem
                {
                    id = eventId,
                    title = row["title"].ToString(),
                    description = row["description"].ToString(),
                    allDay = Convert.ToBoolean(row["allday"]),
                    color = row["color"].ToString(),
                    ticketid = Utils.FixDbNull<int>(row["ticketid"]),
                    agents = string.Join(", ", agents.Select(agent => agent["name"].ToString())),
                    agentids = string.Join(",", agents.Select(agent => agent["AgentID"].ToString())),
                    teamids = string.Join(",", teams.Select("ScheduleID = " + eventId).Select(team => team["TeamID"].ToString())),
                    creator = row["creatorname"].ToString(),
                    creatorid = Utils.FixDbNull<int>(row["createdby"]),
                    typeid = Convert.ToInt32(row["typeid"]),
                    repeat = row["repeattype"] == DBNull.Value ? 0 : Convert.ToInt32(row["repeattype"])
                };
                // editable and canedit always get the same value.
                item.editable = item.canedit = EventController.IsEventEditable(EventController.GetCachedEvent(eventId));
                foreach (DateTime start in Occurrences(row))
                {
                    // Each occurrence keeps the stored event's length, so a 90-minute weekly event
                    // gives 90-minute occurrences.
                    DateTime end = start + ((DateTime)row["enddate"] - (DateTime)row["date"]);
                    // An occurrence is kept when it overlaps the period at all. It is dropped only
                    // when it ends before from or starts after to.
                    if (end < from || start > to) continue;
                    // At copies the item, so each occurrence gets its own start, end and class.
                    CalendarItem occurrence = item.At(start, end);
                    items.Add(occurrence);
                }
            }
            return items;
        }

        /// <summary>The starts of an event: its own, and where it repeats each start after it until the repeat ends (at most five years on).</summary>
        private static IEnumerable<DateTime> Occurrences(DataRow row)
        {
            DateTime start = (DateTime)row["date"];
            // The stored start is always the first occurrence, even when the repeat rule would not
            // land on that day.
            yield return start;
            if (row["repeattype"] == DBNull.Value) yield break;
            int type = Convert.ToInt32(row["repeattype"]), amount = Math.Max(1, Convert.ToInt32(row["amount"])), ends = Convert.ToInt32(row["ends"]);
            int occurrences = Convert.ToInt32(row["occurrences"]);
            // Unless ends is 3 with an end date, the series is cut five years after the start.
            // That cut, or the occurrence count, is what ends the loop below.
            DateTime until = ends == 3 && row["repeatenddate"] != DBNull.Value ? (DateTime)row["repeatenddate"] : start.AddYears(5);
            // The positions of '1' in the stored string give 1 for Monday through 7 for Sunday.
            List<int> weekdays = Enumerable.Range(1, 7).Where(day => row["weekdays"].ToString().ElementAtOrDefault(day - 1) == '1').ToList();
            // count starts at 1 because the stored start is already given. With ends 2 and
            // occurrences 3, the start and two more dates come out.
            int count = 1;
            // Weekly with checked weekdays, and monthly, start at step 0, because the start's own
            // week or month may still hold later dates. The other types start at step 1, since
            // step 0 would be the start itself.
            for (int step = type == 2 && weekdays.Count > 0 || type == 3 ? 0 : 1; ; step++)
            {
                var next = new List<DateTime>();
                if (type == 1) next.Add(start.AddDays(step * amount));
                else if (type == 3)
                {
                    // the day of the month, or the n-th (5: the last) weekday (0 Sunday) of the month: the digits of "day"
                    DateTime first = start.AddMonths(step * amount).AddDays(1 - start.AddMonths(step * amount).Day);
                    // first is day 1 of the month step * amount months on.
                    int day = Convert.ToInt32(row["day"]), days = DateTime.DaysInMonth(first.Year, first.Month);
                    // nth moves from the first of the month to the wanted weekday, then 7 days for
                    // each week after the first. For day 23 in a month starting on a Monday: (3 -
                    // 1 + 7) % 7 = 2 gives Wednesday the 3rd, and adding 7 gives the 10th.
                    DateTime nth = first.AddDays((day % 10 - (int)first.DayOfWeek + 7) % 7 + 7 * (day / 10 - 1));
                    // By day of the month, the day is kept between 1 and the month's length, so 31
                    // in a 30-day month gives the 30th. By weekday, an nth that falls in the next
                    // month, as with 5 for the last, steps back one week.
                    next.Add(Convert.ToBoolean(row["dayofmonth"]) ? first.AddDays(Math.Min(Math.Max(day, 1), days) - 1) : nth.Month == first.Month ? nth : nth.AddDays(-7));
                }
                else if (type == 4) next.Add(start.AddYears(step * amount));
                else if (weekdays.Count == 0) next.Add(start.AddDays(7 * step * amount));
                else
                {
                    // the checked weekdays (1 Monday ... 7 Sunday) of the week that is step * amount weeks on
                    DateTime monday = start.Date.AddDays(-(((int)start.DayOfWeek + 6) % 7) + 7 * step * amount);
                    // Monday of the start's week is found by going back (DayOfWeek + 6) % 7 days
                    // (6 from a Sunday), then moved on by whole weeks. Each checked day keeps the
                    // start's time of day.
                    next.AddRange(weekdays.Select(day => monday.AddDays(day - 1) + start.TimeOfDay));
                }
                // Dates not after the stored start are skipped, so step 0 neither repeats the
                // start nor gives earlier days of its week or month.
                foreach (DateTime date in next.Where(date => date > start))
                {
                    // The series stops at the first date after until, or once count reaches the
                    // wanted number of occurrences when ends is 2.
                    if (date > until || ends == 2 && count >= occurrences) yield break;
                    count++;
                    yield return date;
                }
            }
        }

        private static bool ParseDate(string date, string time, out DateTime value)
        {
            // A blank time counts as 00:00. The text must match the user's date format, a space
            // and a 24-hour HH:mm time.
            return DateTime.TryParseExact((date ?? "").Trim() + " " + (string.IsNullOrWhiteSpace(time) ? "00:00" : time.Trim()),
                User.Current().DateFormat + " HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out value);
        }

        private static List<int> Ids(string ids)
        {
            int id;
            // Parts that are not integers are skipped, so "3,x,5" gives [3, 5], and a null or
            // empty input gives an empty list.
            return (ids ?? "").Split(',').Where(part => int.TryParse(part, out id)).Select(int.Parse).ToList();
        }

        /// <summary>An event as the calendar script reads it.</summary>
        private class CalendarItem
        {
            public int id;
            public string title = "";
            /// <summary>
            /// start and end stay null on the item built in Items; At sets them for each
            /// occurrence.
            /// </summary>
            public string start;
            public string end;
            public bool allDay;
            public string description = "";
            public string color = "";
            public int ticketid;
            public string agents = "";
            public string agentids = "";
            public string teamids = "";
            public string creator = "";
            public int creatorid;
            public int typeid;
            public int repeat;
            public bool editable;
            public bool canedit;
            public string className = "";

            public CalendarItem At(DateTime from, DateTime to)
            {
                // Each occurrence is a shallow copy, so setting its times and class leaves the
                // item from Items unchanged for the next occurrence.
                var item = (CalendarItem)MemberwiseClone();
                item.start = from.ToString("s");
                item.end = to.ToString("s");
                // An occurrence whose end has passed gets the class "overdate".
                item.className = to < DateTime.Now ? "overdate" : "";
                return item;
            }
        }
    }
}
