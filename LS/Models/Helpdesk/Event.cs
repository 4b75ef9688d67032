using System;

namespace LS.Models.Helpdesk
{
    /// <summary>A calendar event (htblschedule), made by its creator (an agent; none for the system).</summary>
    public class Event
    {
        public int EventID { get; set; }
        public string Title { get; set; }
        public string Summary { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public Agent Creator { get; set; }
        public bool Deleted { get; set; }
        public bool IsRepeating { get; set; }

        public override string ToString()
        {
            return ModelText.Of(this);
        }
    }
}
