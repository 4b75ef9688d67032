using System;

namespace LS.Models.AutoUpdate
{
    /// <summary>
    /// The auto-update settings (tsysAutoUpdateConfig): the maintenance window in which updates are installed (the days
    /// of the week, Sunday first, as '1' or '0', and the time it starts) and whether an update is being installed or was
    /// asked for by a user.
    /// </summary>
    public class AutoUpdateConfig
    {
        public string Days = "1111111";
        public DateTime AvailableUpdateInstallationTimeFrameStart = DateTime.Today.AddHours(2);
        public bool IsAutoUpdateInstalling;
        public bool IsAutoUpdateTriggeredByUser;
    }

    /// <summary>A version of the product that the scanning service found to update to, with its state.</summary>
    public class AutoUpdateVersion
    {
        public string Version = "";
        public DateTime? DownloadTimestamp;
        public string Status = "";
    }

    /// <summary>An installation of an update (tsysAutoUpdateHistory).</summary>
    public class AutoUpdateLog
    {
        public string Description = "";
        public string Version = "";
        public DateTime InstallationDate;
        public string ScanServer = "";
        public string Status = "";
    }

    /// <summary>A status as the history's status filter offers it.</summary>
    public class AutoUpdateStatusObject
    {
        public string Id;
        public string Name;
        public string Color;
    }
}
