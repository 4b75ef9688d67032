using System;
using System.Web;
using System.Web.UI;
using LS.Models;

namespace LS.CustomControls.Notifications
{
    /// <summary>
    /// A row of the installation status alerts: icon, title and text, a link into this site (<c>MenuUrl</c>, relative
    /// to the site) and links to the knowledge base (<c>KbUrl</c>; several are joined by "|||", as are their titles).
    /// </summary>
    public class LsLocalInstallationNotificationControl : LsControl
    {
        public LocalInstallationNotification InstallationNotification { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            LocalInstallationNotification notification = InstallationNotification;
            writer.Write("<tr" + Attribute("id", ID) + " class=\"installationnotification " + notification.Criticality.ToString().ToLowerInvariant() + "\">"
                + "<td valign=\"top\">" + ImageTag(notification.Icon, 24) + "</td><td width=\"100%\"><div style=\"margin-bottom: 3px;\"><b>"
                + HttpUtility.HtmlEncode(notification.Title) + "</b></div><div>" + HttpUtility.HtmlEncode(notification.Description) + "</div><div>");
            if (!string.IsNullOrEmpty(notification.MenuUrl))
                writer.Write("<a class=\"stoppropagation\" href=\"" + HttpUtility.HtmlAttributeEncode(General.PathPrefix() + notification.MenuUrl) + "\">"
                    + HttpUtility.HtmlEncode(notification.CustomMenuUrlTitle ?? Tr.Do("Go to page")) + "</a> ");
            if (!string.IsNullOrEmpty(notification.KbUrl))
            {
                string[] urls = notification.KbUrl.Split(new[] { "|||" }, StringSplitOptions.None);
                string[] titles = (notification.CustomKbUrlTitle ?? "").Split(new[] { "|||" }, StringSplitOptions.None);
                for (int i = 0; i < urls.Length; i++)
                    writer.Write("<a class=\"stoppropagation\" target=\"_blank\" href=\"" + HttpUtility.HtmlAttributeEncode(urls[i]) + "\">"
                        + HttpUtility.HtmlEncode(i < titles.Length && titles[i] != "" ? titles[i] : Tr.Do("More info")) + "</a> ");
            }
            writer.Write("</div></td><td>&nbsp;</td></tr>");
        }
    }
}
