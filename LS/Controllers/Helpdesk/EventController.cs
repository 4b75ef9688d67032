using System;
using System.Data;
using System.Linq;
using LS.Enums;
using LS.Models.Helpdesk;

namespace LS.Controllers.Helpdesk
{
    /// <summary>The calendar's events (htblschedule) and who may change them.</summary>
    public static partial class EventController
    {
        /// <summary>The event of the id, a deleted one too; null where there is none.</summary>
        public static Event GetCachedEvent(int eventId)
        {
            DataTable rows = DB.ExecuteDataset(@"SELECT htblschedule.*, htblschedulerepeat.repeattype, htblschedulerepeat.amount FROM htblschedule
                LEFT JOIN htblschedulerepeat ON htblschedulerepeat.scheduleid = htblschedule.scheduleid WHERE htblschedule.scheduleid = @id", DB.NewDBParameter("@id", eventId));
            if (rows.Rows.Count == 0) return null;
            DataRow row = rows.Rows[0];
            return new Event
            {
                EventID = eventId,
                Title = row["title"].ToString(),
                Start = (DateTime)row["date"],
                End = (DateTime)row["enddate"],
                Creator = row["createdby"] == DBNull.Value ? null : AgentController.GetCachedAgent(Convert.ToInt32(row["createdby"])),
                Deleted = Convert.ToBoolean(row["deleted"]),
                IsRepeating = row["repeattype"] != DBNull.Value,
                Summary = row["repeattype"] == DBNull.Value ? "" : RepeatSummary(Convert.ToInt32(row["repeattype"]), Convert.ToInt32(row["amount"]))
            };
        }

        /// <summary>
        /// Whether the user may change the event: one who may edit the calendar and made it, is among its agents or in one
        /// of its teams with leave to edit, leads a team of its maker, or may edit every event.
        /// </summary>
        public static bool IsEventEditable(Event ev)
        {
            User user = User.Current();
            if (ev == null) return user.IsInRole(Permission.EditCalendar);
            if (!user.IsInRole(Permission.EditCalendar) || ev.Deleted) return false;
            if (user.IsInRole(Permission.EditAllEvent) || (ev.Creator != null && ev.Creator.AgentID == user.AgentId)) return true;
            var id = DB.NewDBParameter("@id", ev.EventID);
            var agent = DB.NewDBParameter("@agentId", user.AgentId);
            return Convert.ToInt32(DB.ExecuteScalar(@"SELECT COUNT(*) FROM htblscheduleagents WHERE ScheduleID = @id AND AgentID = @agentId AND editAllowed = 1", id, agent)) > 0
                || Convert.ToInt32(DB.ExecuteScalar(@"SELECT COUNT(*) FROM htblscheduleteams INNER JOIN htblagentteam ON htblagentteam.teamid = htblscheduleteams.TeamID
                    WHERE htblscheduleteams.ScheduleID = @id AND htblagentteam.agentid = @agentId AND htblscheduleteams.editAllowed = 1",
                    DB.NewDBParameter("@id", ev.EventID), DB.NewDBParameter("@agentId", user.AgentId))) > 0
                || IsTeamleadOfCreator(ev.EventID);
        }

        /// <summary>Whether the user leads a team that the event's maker is in.</summary>
        public static bool IsTeamleadOfCreator(int eventId)
        {
            return Convert.ToInt32(DB.ExecuteScalar(@"SELECT COUNT(*) FROM htblschedule
                INNER JOIN htblagentteam AS creatorteam ON creatorteam.agentid = htblschedule.createdby
                INNER JOIN htblagentteam AS leader ON leader.teamid = creatorteam.teamid
                WHERE htblschedule.scheduleid = @id AND leader.agentid = @agentId AND leader.webroleid = 2",
                DB.NewDBParameter("@id", eventId), DB.NewDBParameter("@agentId", User.Current().AgentId))) > 0;
        }

        /// <summary>"Every 2 weeks": how often a repeating event comes back (repeat type 1 daily, 2 weekly, 3 monthly, 4 yearly).</summary>
        internal static string RepeatSummary(int repeatType, int amount)
        {
            string[] units = { "days", "weeks", "months", "years" };
            return Tr.Do("Every") + " " + amount + " " + Tr.Do(units.ElementAtOrDefault(repeatType - 1) ?? "days");
        }
    }
}
