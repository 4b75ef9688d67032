using LS.Enums.Notification;
using LS.Models;

namespace LS
{
    /// <summary>The installation status alerts about the scan servers that the user's helpdesk cache holds.</summary>
    public static class ScanServerNotifications
    {
        public static readonly Notification SyncServerDown = new Notification
        {
            Category = Category.CloudConfiguration,
            Criticality = Criticality.Critical,
            Title = "Sync server down",
            Icon = "Error.png",
            FullDescription = "The scan server that syncs this installation with the cloud site doesn't answer.",
            MenuUrl = "/Configuration/LinkWithCloudSite/",
            KbUrl = ""
        };
    }
}
