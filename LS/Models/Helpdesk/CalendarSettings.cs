using System.Collections.Generic;

namespace LS.Models.Helpdesk
{
    /// <summary>What the user's calendar leaves out or keeps to: event types he turned off, the agents and teams he filters on.</summary>
    public class CalendarSettings
    {
        public List<int> DisabledEventTypes { get; set; } = new List<int>();
        public List<int> FilteredAgents { get; set; } = new List<int>();
        public List<int> FilteredTeams { get; set; } = new List<int>();
    }
}
