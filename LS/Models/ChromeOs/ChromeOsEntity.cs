using System;

namespace LS.Models.ChromeOs
{
    /// <summary>A Chrome OS device that the Google scan stores as an asset (tblChromeOs).</summary>
    public class ChromeOsEntity
    {
        public int ChromeOsId;
        public int AssetId;
        public string DeviceId;
        public string Status;
        public string OsVersion;
        public string PlatformVersion;
        public string FirmwareVersion;
        public string BootMode;
        public string Meid;
        public string OrgUnitPath;
        public string AnnotatedUser;
        public string Notes;
        public string OrderNumber;
        public DateTime? LastSync;
        public DateTime? LastEnrollmentTime;
        public DateTime? SupportEndDate;
        public bool? WillAutoRenew;
    }
}
