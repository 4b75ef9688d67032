using LS.Enums.Notification;
using LS.Models;

namespace LS
{
    public static partial class LocalInstallationNotifications
    {
        /// <summary>The installation's first push to its cloud site is done (the link's page removes it from the menu once unlinking).</summary>
        public static readonly Notification AdpInitialPushComplete = new Notification
        {
            Category = Category.CloudConfiguration,
            Criticality = Criticality.Medium,
            Title = "Initial push to Cloud complete",
            Icon = "Warning.png",
            FullDescription = "All data of this installation has been pushed to its Cloud site.",
            MenuUrl = "/Configuration/LinkWithCloudSite/",
            KbUrl = ""
        };
    }
}
