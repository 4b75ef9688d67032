using System.Collections.Generic;

namespace LS.Models.Helpdesk
{
    /// <summary>A rule that closes tickets by itself (htblautomaticclose) for the ticket types and states it names.</summary>
    public partial class AutomaticClosingRule
    {
        public int AutoCloseID { get; set; }
        public string Name { get; set; }
        public List<int> TicketTypes { get; set; } = new List<int>();
        public List<int> TicketStates { get; set; } = new List<int>();

        public override string ToString()
        {
            return ModelText.Of(this);
        }
    }
}
