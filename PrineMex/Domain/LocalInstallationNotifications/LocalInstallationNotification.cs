/*
 * Holds one console notification's text, icon and help link, with its severity, group, the
 * permission it is shown for and whether users may dismiss it.
 */
using PrineMex.Domain.Enums.LocalInstallationNotification;

namespace PrineMex.Domain.LocalInstallationNotifications
{
    /// <summary>
    /// A notification shown in the web console (tsysLocalInstallationNotifications).
    /// </summary>
    public class LocalInstallationNotification
    {
        public string Title { get; set; }
        public string Icon { get; set; }
        public string Description { get; set; }
        public string KbUrl { get; set; }
        public string CustomKbUrlTitle { get; set; }
        /// <summary>
        /// Warn or Critical; Category is Default or Prerequisites.
        /// </summary>
        public Criticality Criticality { get; set; }
        public Category Category { get; set; }
        public int PermissionId { get; set; }
        public bool IsDismissable { get; set; }
    }
}
