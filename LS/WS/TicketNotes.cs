/*
 * Reloads a ticket's notes for its page, after checking access. It reuses Ticket.Notes and
 * Ticket.Flag for the rows. It also reports the current user's strongest subscription type and
 * whether internal notes may be shown.
 */
using System;
using System.Data;
using System.Web;
using LS.Controllers.Helpdesk;

namespace LS.WS
{
    /// <summary>A ticket's notes as its page loads them anew (helpdesk/TicketNotes.aspx?tid=).</summary>
    public static class TicketNotes
    {
        public static void Load(object sender, EventArgs e, ref DataTable Notes, ref DataTable Ticketdata, ref int Subtype, ref int MaxNotesPerPage,
            ref bool IsAgent, ref bool ShowInternal)
        {
            // int.Parse throws on a missing or non-numeric tid.
            int ticketId = int.Parse(HttpContext.Current.Request["tid"]);
            if (!TicketController.HasTicketAccess(ticketId)) throw new HttpException(403, Tr.Do("You do not have access to this ticket"));
            User user = User.Current();
            Notes = Ticket.Notes(ticketId);
            Ticketdata = DB.ExecuteDataset(@"SELECT htblticket.ticketid, htblticket.subject, htblticket.ispersonal, htbltickettypes.timeworked FROM htblticket
                LEFT JOIN htbltickettypes ON htbltickettypes.tickettypeid = htblticket.tickettypeid WHERE htblticket.ticketid = @ticketId", DB.NewDBParameter("@ticketId", ticketId));
            Ticket.Flag(Ticketdata, "ispersonal");
            Ticket.Flag(Ticketdata, "timeworked");
            // MAX takes the highest subscription type among the current user's agent rows on this
            // ticket, and yields NULL when there are none.
            Subtype = Utils.FixDbNull<int>(DB.ExecuteScalar(@"SELECT MAX(htblticketsubscribers.type) FROM htblticketsubscribers INNER JOIN htblagents
                ON htblagents.agentid = htblticketsubscribers.agentid WHERE htblticketsubscribers.ticketid = @ticketId AND htblagents.userid = @userId",
                DB.NewDBParameter("@ticketId", ticketId), DB.NewDBParameter("@userId", user.UserId)));
            IsAgent = user.IsAgent();
            // Internal notes need both an agent and edit rights on the ticket.
            ShowInternal = IsAgent && TicketController.HasEditRights(ticketId);
        }
    }
}
