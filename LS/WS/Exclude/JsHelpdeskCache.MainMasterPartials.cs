/*
 * Rebuilds one agent's menu alerts from the database into three collections: tickets with no
 * agent, ticket history he has not checked, and event reminders and event changes.
 * RefreshMenuNotifications clears and refills each collection while holding a lock on that same
 * collection, so a reader that takes the same lock never sees a half-filled one. The queries bind
 * the user's AgentId to @agentId and UserId to @userId. ScanServerNotifications is a separate bag
 * that this refresh neither clears nor fills.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using LS.Controllers.Helpdesk;
using LS.Enums;
using LS.Models.Helpdesk;

namespace LS.WS.Exclude
{
    /// <summary>The alerts of the user's menu (MainMaster/MenuNotifications.aspx), kept with the user's session.</summary>
    public partial class JsHelpdeskCache
    {
        /// <summary>
        /// A ConcurrentBag, so items can be added from several threads without a lock;
        /// RefreshMenuNotifications leaves it untouched.
        /// </summary>
        public ConcurrentBag<Models.Notification> ScanServerNotifications = new ConcurrentBag<Models.Notification>();
        /// <summary>
        /// Keyed by htblhistory.histid, so each history row appears at most once.
        /// </summary>
        public Dictionary<int, Notification> Notifications = new Dictionary<int, Notification>();
        /// <summary>
        /// Keyed by ticket ID; a refresh replaces all of its entries.
        /// </summary>
        public Dictionary<int, UnassignedNotification> Unassigned = new Dictionary<int, UnassignedNotification>();
        /// <summary>
        /// Holds both due reminders and unchecked event changes. For a reminder, ReminderID is the
        /// event's scheduleid; for a change, it is the htblscheduleinfo InfoID. The two kinds can
        /// therefore share an ID value.
        /// </summary>
        public List<EventNotification> EventReminders = new List<EventNotification>();

        /// <summary>The events of the agent @agentId: those he made, is one of the agents of, or whose team he is in.</summary>
        private const string AgentsEvents = @"(htblschedule.createdby = @agentId OR htblschedule.scheduleid IN (SELECT ScheduleID FROM htblscheduleagents WHERE AgentID = @agentId)
            OR htblschedule.scheduleid IN (SELECT htblscheduleteams.ScheduleID FROM htblscheduleteams INNER JOIN htblagentteam ON htblagentteam.teamid = htblscheduleteams.TeamID
            WHERE htblagentteam.agentid = @agentId))";

        /// <summary>
        /// Prefixed to both event queries. The calendarEvent lambda reads these columns by name.
        /// repeattype and amount come from a LEFT JOIN, so they are DBNull for an event that does
        /// not repeat.
        /// </summary>
        private const string EventColumns = @"SELECT htblschedule.scheduleid, htblschedule.title, htblschedule.[date], htblschedule.allday, htblschedule.reminder, htblschedule.deleted,
            htblschedulerepeat.repeattype, htblschedulerepeat.amount";

        /// <summary>
        /// Reads an agent's alerts anew: the tickets that no agent is assigned to; the history, that he hasn't checked, of the tickets
        /// assigned to him or that he subscribes to, written by others after his own last row there; the reminders of his events that
        /// are due (htblschedule.reminder, minutes before the start) and the changes of his events by others that he hasn't checked.
        /// </summary>
        public void RefreshMenuNotifications(User user)
        {
            // The dictionary is its own lock object, so readers must lock Unassigned itself.
            lock (Unassigned)
            {
                // Clearing first drops tickets that have since been assigned or deleted.
                Unassigned.Clear();
                // Priority and type come from LEFT JOINs, so a ticket with neither still appears.
                // Convert.ToString turns their DBNull columns into empty strings.
                foreach (DataRow row in DB.ExecuteDataset(@"SELECT htblticket.ticketid, htblticket.subject, htblticket.[date], htblpriorities.name AS priorityname,
                    htblpriorities.color AS prioritycolor, htbltickettypes.typename, htbltickettypes.color AS typecolor, htbltickettypes.icon FROM htblticket
                    LEFT JOIN htblpriorities ON htblpriorities.priority = htblticket.priority LEFT JOIN htbltickettypes ON htbltickettypes.tickettypeid = htblticket.tickettypeid
                    WHERE htblticket.agentid IS NULL AND htblticket.deleted = 0 AND htblticket.ticketstateid <> 1").Rows)
                    Unassigned[Convert.ToInt32(row["ticketid"])] = new UnassignedNotification
                    {
                        TicketID = Convert.ToInt32(row["ticketid"]), Subject = row["subject"].ToString(), Icon = Convert.ToString(row["icon"]), Date = Utils.FixDbNull<DateTime>(row["date"]),
                        Priority = new HelpdeskLabel { Name = Convert.ToString(row["priorityname"]), Color = Convert.ToString(row["prioritycolor"]) },
                        TicketType = new HelpdeskLabel { Name = Convert.ToString(row["typename"]), Color = Convert.ToString(row["typecolor"]) }
                    };
            }
            // A history row is listed only when all of these hold: the ticket is not deleted; the
            // ticket is assigned to or subscribed by this agent; the user has not checked the row;
            // the row was not written by the user (COALESCE counts a null userid as 0); and the
            // user has written no later row on that ticket. Example: rows 10 (other), 11 (user)
            // and 12 (other) on one ticket leave only 12.
            lock (Notifications)
            {
                Notifications.Clear();
                // the ticket page's history columns: htblhistory.value is what makeTicketHistoryItem takes as the colour (or icon) of its change
                foreach (DataRow row in DB.ExecuteDataset(@"SELECT htblhistory.histid, htblhistory.ticketid, htblticket.subject, htblhistory.userid, htblusers.name, htblhistory.historytypeid,
                    htblhistory.kind, htblhistory.action, htblhistory.actionname, htblhistory.value, htblhistory.rulename, htblhistory.[date], htblpriorities.name AS priorityname,
                    htblpriorities.color AS prioritycolor FROM htblhistory INNER JOIN htblticket ON htblticket.ticketid = htblhistory.ticketid
                    LEFT JOIN htblusers ON htblusers.userid = htblhistory.userid LEFT JOIN htblpriorities ON htblpriorities.priority = htblticket.priority
                    WHERE htblticket.deleted = 0 AND (htblticket.agentid = @agentId OR htblticket.ticketid IN (SELECT ticketid FROM htblticketsubscribers WHERE agentid = @agentId))
                    AND htblhistory.histid NOT IN (SELECT histid FROM htblnotificationschecked WHERE userid = @userId) AND COALESCE(htblhistory.userid, 0) <> @userId
                    AND NOT EXISTS (SELECT 1 FROM htblhistory AS own WHERE own.ticketid = htblhistory.ticketid AND own.userid = @userId AND own.histid > htblhistory.histid)",
                    DB.NewDBParameter("@agentId", user.AgentId), DB.NewDBParameter("@userId", user.UserId)).Rows)
                    Notifications[Convert.ToInt32(row["histid"])] = new Notification
                    {
                        HistoryID = Convert.ToInt32(row["histid"]), TicketID = Convert.ToInt32(row["ticketid"]), Subject = row["subject"].ToString(), UserID = Utils.FixDbNull<int>(row["userid"]),
                        Name = Convert.ToString(row["name"]), TypeID = Convert.ToInt32(row["historytypeid"]), Type = Convert.ToInt32(row["kind"]), Action = row["action"].ToString(),
                        ActionName = row["actionname"].ToString(), IconColor = row["value"].ToString(), RuleName = row["rulename"].ToString(), Date = Convert.ToDateTime(row["date"]),
                        PriorityName = Convert.ToString(row["priorityname"]), PriorityColor = Convert.ToString(row["prioritycolor"])
                    };
            }
            // Shared by both event queries. RepeatSummary is called only when repeattype is not
            // DBNull, so amount is read only for repeating events.
            Func<DataRow, CalendarEvent> calendarEvent = row => new CalendarEvent
            {
                EventID = Convert.ToInt32(row["scheduleid"]), Title = row["title"].ToString(), Start = Convert.ToDateTime(row["date"]), IsAllDay = Convert.ToBoolean(row["allday"]),
                IsRepeating = row["repeattype"] != DBNull.Value,
                RepeatSummary = row["repeattype"] == DBNull.Value ? "" : EventController.RepeatSummary(Convert.ToInt32(row["repeattype"]), Convert.ToInt32(row["amount"]))
            };
            // Both event loops run under this one lock, so reminders and changes become visible
            // together.
            lock (EventReminders)
            {
                // The list is rebuilt from scratch, so reminders that are no longer due are
                // dropped.
                EventReminders.Clear();
                // Only events that are not deleted, have a reminder above zero, and belong to the
                // agent through AgentsEvents.
                foreach (DataRow row in DB.ExecuteDataset(EventColumns + @" FROM htblschedule LEFT JOIN htblschedulerepeat ON htblschedulerepeat.scheduleid = htblschedule.scheduleid
                    WHERE htblschedule.deleted = 0 AND htblschedule.reminder > 0 AND " + AgentsEvents, DB.NewDBParameter("@agentId", user.AgentId)).Rows)
                {
                    CalendarEvent ev = calendarEvent(row);
                    // due is positive while the start lies ahead. left is its absolute value, used
                    // for the wording.
                    TimeSpan due = ev.Start - DateTime.Now, left = due.Duration();
                    // An event is skipped while more minutes remain than its reminder. With a
                    // reminder of 30, a start in 45 minutes is skipped and a start in 20 is kept.
                    // Once started, due is negative, so the event stays listed.
                    if (due.TotalMinutes > Convert.ToInt32(row["reminder"])) continue;
                    // The largest whole unit is used and the value is truncated. 90 minutes gives
                    // "1 hours"; 2 days and 5 hours gives "2 days".
                    string span = left.TotalDays >= 1 ? (int)left.TotalDays + " " + Tr.Do("days") : left.TotalHours >= 1 ? (int)left.TotalHours + " " + Tr.Do("hours") : (int)left.TotalMinutes + " " + Tr.Do("minutes");
                    // At exactly zero ticks the "Started … ago" form is used.
                    EventReminders.Add(new EventNotification { ReminderID = ev.EventID, Event = ev, ReminderTypes = { EventInfoType.Reminder },
                        DueString = due.Ticks > 0 ? Tr.Do("Starts in") + " " + span : Tr.Do("Started") + " " + span + " " + Tr.Do("ago") });
                }
                // Event changes are listed when the user has not checked them, the event was
                // altered by someone else (a null alteredby counts as 0), and the event is the
                // agent's. There is no deleted filter, so a deleted event shows as
                // EventInfoType.Deleted. A null altering user leaves User null.
                foreach (DataRow row in DB.ExecuteDataset(EventColumns + @", htblscheduleinfo.InfoID, htblscheduleinfo.datechanged, htblusers.name FROM htblscheduleinfo
                    INNER JOIN htblschedule ON htblschedule.scheduleid = htblscheduleinfo.scheduleid LEFT JOIN htblschedulerepeat ON htblschedulerepeat.scheduleid = htblschedule.scheduleid
                    LEFT JOIN htblusers ON htblusers.userid = htblschedule.alteredby WHERE htblscheduleinfo.InfoID NOT IN (SELECT InfoID FROM htbleventinfochecks WHERE userid = @userId)
                    AND COALESCE(htblschedule.alteredby, 0) <> @userId AND " + AgentsEvents, DB.NewDBParameter("@agentId", user.AgentId), DB.NewDBParameter("@userId", user.UserId)).Rows)
                    EventReminders.Add(new EventNotification { ReminderID = Convert.ToInt32(row["InfoID"]), Event = calendarEvent(row), ChangeDate = Convert.ToDateTime(row["datechanged"]),
                        User = row["name"] == DBNull.Value ? null : new HelpdeskLabel { Name = row["name"].ToString() },
                        ReminderTypes = { Convert.ToBoolean(row["deleted"]) ? EventInfoType.Deleted : EventInfoType.Updated } });
            }
        }
    }
}
