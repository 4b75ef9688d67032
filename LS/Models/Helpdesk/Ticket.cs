using System;

namespace LS.Models.Helpdesk
{
    /// <summary>A ticket (htblticket): what a user asked of the helpdesk, sent by <see cref="FromUserID"/>.</summary>
    public class Ticket
    {
        public int TicketID { get; set; }
        public string Subject { get; set; }
        public int FromUserID { get; set; }
        public int AgentID { get; set; }
        public int StateID { get; set; }
        public DateTime Date { get; set; }
    }
}
