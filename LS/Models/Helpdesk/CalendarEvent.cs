using System;

namespace LS.Models.Helpdesk
{
    /// <summary>An event of the helpdesk calendar.</summary>
    public class CalendarEvent
    {
        public int EventID { get; set; }
        public string Title { get; set; }
        public DateTime Start { get; set; }
        public bool IsAllDay { get; set; }
        public bool IsRepeating { get; set; }
        public string RepeatSummary { get; set; }

        /// <summary>How the event repeats, in words.</summary>
        public string GetRepeatSummary()
        {
            return string.IsNullOrEmpty(RepeatSummary) ? Tr.Do("repeats") : RepeatSummary;
        }
    }
}
