using System;

namespace LS.Models.Helpdesk
{
    /// <summary>A change on a ticket that an agent is told about: who made it, of which kind, and the ticket's priority.</summary>
    public class Notification
    {
        public int HistoryID { get; set; }
        public int TicketID { get; set; }
        public string Subject { get; set; }
        public int UserID { get; set; }
        public string Name { get; set; }
        public int TypeID { get; set; }
        public int Type { get; set; }
        public string Action { get; set; }
        public string ActionName { get; set; }
        public string RuleName { get; set; }
        public string IconColor { get; set; }
        public string PriorityName { get; set; }
        public string PriorityColor { get; set; }
        public DateTime Date { get; set; }
    }
}
