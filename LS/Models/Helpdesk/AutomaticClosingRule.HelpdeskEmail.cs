namespace LS.Models.Helpdesk
{
    public partial class AutomaticClosingRule
    {
        /// <summary>The first and second reminder and the closing: hours (or days) after the ticket's last change, and whether the user is mailed.</summary>
        public int Time1 { get; set; }
        public bool Day1 { get; set; }
        public bool Mail1 { get; set; }
        public int Time2 { get; set; }
        public bool Day2 { get; set; }
        public bool Mail2 { get; set; }
        public int Time3 { get; set; }
        public bool Day3 { get; set; }

        public string PrintTicketStates()
        {
            return HelpdeskEmailNames.TicketStates(TicketStates);
        }

        public string PrintTicketTypes()
        {
            return HelpdeskEmailNames.TicketTypes(TicketTypes);
        }
    }
}
