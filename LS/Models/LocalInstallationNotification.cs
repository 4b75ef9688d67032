using System;
using LS.Enums.Notification;

namespace LS.Models
{
    /// <summary>An alert of the installation (tsysLocalInstallationNotifications, written by the scanning service) as LocalInstallationNotificationsInfo.aspx shows it: links into this site (MenuUrl, several joined by "|||") and to the knowledge base.</summary>
    public class LocalInstallationNotification
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Icon { get; set; }
        public string Description { get; set; }
        public string MenuUrl { get; set; }
        public string CustomMenuUrlTitle { get; set; }
        public string KbUrl { get; set; }
        public string CustomKbUrlTitle { get; set; }
        public Criticality Criticality { get; set; }
        public Category Category { get; set; }
        public bool IsDismissable { get; set; }
        public DateTime? EventDateToShow { get; set; }
    }
}
