using System.Collections.Concurrent;
using System.Collections.Generic;
using LS.Models.Helpdesk;

namespace LS.WS.Exclude
{
    /// <summary>The alerts of the user's menu (MainMaster/MenuNotifications.aspx), kept with the user's session.</summary>
    public partial class JsHelpdeskCache
    {
        public ConcurrentBag<Models.Notification> ScanServerNotifications = new ConcurrentBag<Models.Notification>();
        public Dictionary<int, Notification> Notifications = new Dictionary<int, Notification>();
        public Dictionary<int, UnassignedNotification> Unassigned = new Dictionary<int, UnassignedNotification>();
        public List<EventNotification> EventReminders = new List<EventNotification>();
    }
}
