using System.Web;
using System.Web.UI;
using LS.Models;

namespace LS.CustomControls.Notifications
{
    /// <summary>
    /// An alert of the installation in the alert menus: the page LocalInstallationNotificationsInfo.aspx renders the
    /// alert it finds in the session under "localInstallationNotification".
    /// </summary>
    public class LsLocalInstallationNotificationControl : LsControl
    {
        public LocalInstallationNotification InstallationNotification { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            HttpContext context = HttpContext.Current;
            context.Session["localInstallationNotification"] = InstallationNotification;
            context.Server.Execute(General.PathPrefix() + "LocalInstallationNotificationsInfo.aspx", writer);
        }
    }
}
