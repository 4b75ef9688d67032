/*
 * Adds to an e-mail template its reply type, the AddNoteHistory flag and the ticket types, states
 * and priorities it applies to. Each of these lists can be printed as names.
 */
using System.Collections.Generic;

namespace LS.Models.Helpdesk
{
    public partial class EmailTemplate
    {
        public Enums.ReplyType ReplyType { get; set; }
        public bool AddNoteHistory { get; set; }
        /// <summary>
        /// These lists hold ids; the Print methods show only the ids that are still in the caches.
        /// </summary>
        public List<int> TicketTypes { get; set; } = new List<int>();
        public List<int> TicketStates { get; set; } = new List<int>();
        public List<int> Priorities { get; set; } = new List<int>();

        public string PrintTicketStates()
        {
            return HelpdeskEmailNames.TicketStates(TicketStates);
        }

        public string PrintTicketTypes()
        {
            return HelpdeskEmailNames.TicketTypes(TicketTypes);
        }

        public string PrintPriorities()
        {
            return HelpdeskEmailNames.Priorities(Priorities);
        }
    }
}
