using LS.Enums.Notification;
using LS.Models;

namespace LS
{
    /// <summary>The alerts of the installation that the pages know by name.</summary>
    public static partial class LocalInstallationNotifications
    {
        /// <summary>The license's asset limit is near: its links read "View license" and "Upgrade".</summary>
        public static readonly LocalInstallationNotification AssetLimitAlmostReached = new LocalInstallationNotification
        {
            Title = "Asset limit almost reached",
            Icon = "Warning.png",
            Criticality = Criticality.Warn,
            Category = Category.AppliesToFeature,
            MenuUrl = "Configuration/"
        };
    }
}
