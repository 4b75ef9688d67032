using System;
using System.Collections.Generic;
using System.Linq;
using LS.Enums;

namespace LS.Models.Helpdesk
{
    /// <summary>A reminder of a calendar event that is due, or word that another user changed or deleted it.</summary>
    public class EventNotification
    {
        public int ReminderID { get; set; }
        public CalendarEvent Event { get; set; }
        public HelpdeskLabel User { get; set; }
        public List<EventInfoType> ReminderTypes { get; set; } = new List<EventInfoType>();
        public DateTime ChangeDate { get; set; }
        public string DueString { get; set; }
        public string ReminderTypeString { get; set; }

        /// <summary>Puts the kinds of the notification, translated, into <see cref="ReminderTypeString"/>.</summary>
        public void TranslateReminderTypes()
        {
            ReminderTypeString = string.Join(", ", ReminderTypes.Select(type => Tr.Do("Event " + type.ToString().ToLowerInvariant())));
        }
    }
}
