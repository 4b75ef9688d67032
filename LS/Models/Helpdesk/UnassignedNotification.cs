using System;

namespace LS.Models.Helpdesk
{
    /// <summary>A new ticket that no agent is assigned to.</summary>
    public class UnassignedNotification
    {
        public int TicketID { get; set; }
        public string Subject { get; set; }
        public string Icon { get; set; }
        public HelpdeskLabel Priority { get; set; }
        public HelpdeskLabel TicketType { get; set; }
        public DateTime Date { get; set; }
    }
}
