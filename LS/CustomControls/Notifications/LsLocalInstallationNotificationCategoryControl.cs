using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using LS.Models;

namespace LS.CustomControls.Notifications
{
    /// <summary>A section of the installation status alerts: its title and a row per alert; nothing where it has no alerts.
    /// A section below another one gets the lighter heading.</summary>
    public class LsLocalInstallationNotificationCategoryControl : LsControl
    {
        public string Title { get; set; }
        public bool HasPreviousTopic { get; set; }
        public List<LocalInstallationNotification> InstallationNotifications { get; set; } = new List<LocalInstallationNotification>();

        protected override void Render(HtmlTextWriter writer)
        {
            if (InstallationNotifications.Count == 0) return;
            writer.Write("<p" + (HasPreviousTopic ? " style=\"background-color: transparent; border-bottom: none; padding-top: 4px; padding-bottom: 4px;\"" : "") + ">"
                + HttpUtility.HtmlEncode(Title) + "</p><table cellpadding=\"0\" style=\"width: 100%;\"><tbody>");
            foreach (LocalInstallationNotification notification in InstallationNotifications)
                writer.Write(new LsLocalInstallationNotificationControl { InstallationNotification = notification }.ToString());
            writer.Write("</tbody></table>");
        }
    }
}
