using System;
using System.Data;
using LS.Enums;
using LS.Models.Helpdesk;

namespace LS.Controllers.Helpdesk
{
    /// <summary>The tickets (htblticket) and who may see and change them.</summary>
    public static class TicketController
    {
        /// <summary>The ticket of the id; null where there is none.</summary>
        public static Ticket GetTicket(int ticketId)
        {
            DataTable rows = DB.ExecuteDataset("SELECT ticketid, subject, fromuserid, agentid, ticketstateid, [date] FROM htblticket WHERE ticketid = @ticketId AND deleted = 0",
                DB.NewDBParameter("@ticketId", ticketId));
            if (rows.Rows.Count == 0) return null;
            DataRow row = rows.Rows[0];
            return new Ticket
            {
                TicketID = ticketId,
                Subject = row["subject"].ToString(),
                FromUserID = Convert.ToInt32(row["fromuserid"]),
                AgentID = Utils.FixDbNull<int>(row["agentid"]),
                StateID = Convert.ToInt32(row["ticketstateid"]),
                Date = Utils.FixDbNull<DateTime>(row["date"])
            };
        }

        /// <summary>
        /// Whether the user may see the ticket: an agent who may see every ticket, or the one it is assigned to or whose team
        /// it is; a user who sent it or is named on it (CC).
        /// </summary>
        public static bool HasTicketAccess(int ticketId)
        {
            User user = User.Current();
            Ticket ticket = GetTicket(ticketId);
            if (ticket == null) return false;
            if (ticket.FromUserID == user.UserId || user.IsInRole(Permission.AccessAllTickets)) return true;
            if (user.IsAgent() && (ticket.AgentID == user.AgentId || ticket.AgentID == 0 || Count(@"SELECT COUNT(*) FROM htblticketteam
                INNER JOIN htblagentteam ON htblagentteam.teamid = htblticketteam.teamid WHERE htblticketteam.ticketid = @ticketId AND htblagentteam.agentid = @id",
                ticketId, user.AgentId) > 0)) return true;
            return Count("SELECT COUNT(*) FROM htblticketuserrelation WHERE ticketid = @ticketId AND userid = @id", ticketId, user.UserId) > 0;
        }

        /// <summary>Whether the user may change the ticket: an agent who may see it and change tickets, or the one it is assigned to.</summary>
        public static bool HasEditRights(int ticketId)
        {
            User user = User.Current();
            Ticket ticket = GetTicket(ticketId);
            if (ticket == null || !user.IsAgent() || !HasTicketAccess(ticketId)) return false;
            return ticket.AgentID == user.AgentId || user.IsInRole(Permission.HelpdeskEdit) || user.IsInRole(Permission.EditAny_Tickets);
        }

        private static int Count(string sql, int ticketId, int id)
        {
            return Convert.ToInt32(DB.ExecuteScalar(sql, DB.NewDBParameter("@ticketId", ticketId), DB.NewDBParameter("@id", id)));
        }
    }
}
