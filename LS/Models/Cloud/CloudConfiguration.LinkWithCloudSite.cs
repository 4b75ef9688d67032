using System;

namespace LS.Models.Cloud
{
    /// <summary>What the link's pages (configuration/LinkWithCloudSite) show of it: the sync server, the installation as the cloud site
    /// knows it, the initial push and the last sync, an unlinking asked for (IsDeleting, the data kept in the cloud site or not) and a
    /// retry of the initial push.</summary>
    public partial class CloudConfiguration
    {
        public string ScanningServerName { get; set; }
        public string InstallationName { get; set; }
        public string InstallationDescription { get; set; }
        public bool IsInitialPushSuccessful { get; set; }
        public DateTime? LastSyncedDate { get; set; }
        public int NumberOfChangesForNextSync { get; set; }
        public bool ShouldRetry { get; set; }
        public bool IsRetrying { get; set; }
        public bool IsDeleting { get; set; }
        public bool KeepData { get; set; }
        public bool? IsDeleted { get; set; }

        /// <summary>The first push of the installation's data is under way.</summary>
        public bool IsInitialPush
        {
            get { return !IsInitialPushSuccessful && !IsDeleting; }
        }

        /// <summary>The last full sync is more than a day old.</summary>
        public bool IsLastFullSyncDateInError
        {
            get { return IsInitialPushSuccessful && (LastSyncedDate == null || LastSyncedDate < DateTime.Now.AddDays(-1)); }
        }

        public string LastSyncedDateUserFormatString
        {
            get { return LastSyncedDate == null ? "" : LastSyncedDate.Value.ToString("yyyy-MM-dd HH:mm:ss"); }
        }

        public bool IsUnlinking()
        {
            return IsDeleting;
        }

        /// <summary>Unlinking while the installation's data is kept in the cloud site.</summary>
        public bool IsBackingUp()
        {
            return IsDeleting && KeepData;
        }

        public SyncStatus GetSyncStatus()
        {
            if (IsDeleting) return SyncStatus.Unlinking;
            int status = (int)Status;
            if (status == 5 || status == 8 || status == 9) return SyncStatus.Error;
            return IsInitialPushSuccessful ? SyncStatus.Ok : SyncStatus.InitialPush;
        }

        /// <summary>The sync status icon's name (images/Syncstatus-up.png or -down.png).</summary>
        public string GetSyncStatusString()
        {
            return GetSyncStatus() == SyncStatus.Ok ? "up" : "down";
        }

        public string GetFeedbackMessage()
        {
            return IsDeleting ? "Unlinking..." : FeedbackMessage;
        }
    }
}
