using System;

namespace LS.Models.ChromeOs
{
    /// <summary>A Chrome OS device that the Google scan stores as an asset (tblChromeOs).</summary>
    public class ChromeOsEntity
    {
        public int ChromeOsId { get; set; }
        public int AssetId { get; set; }
        public string DeviceId { get; set; }
        public string Status { get; set; }
        public string OsVersion { get; set; }
        public string PlatformVersion { get; set; }
        public string FirmwareVersion { get; set; }
        public string BootMode { get; set; }
        public string Meid { get; set; }
        public string OrgUnitPath { get; set; }
        public string AnnotatedUser { get; set; }
        public string Notes { get; set; }
        public string OrderNumber { get; set; }
        public DateTime? LastSync { get; set; }
        public DateTime? LastEnrollmentTime { get; set; }
        public DateTime? SupportEndDate { get; set; }
        public bool? WillAutoRenew { get; set; }
        /// <summary>The directory user whose e-mail address or UPN the annotated user is.</summary>
        public string Username { get; set; }
        public string Userdomain { get; set; }
        public string Displayname { get; set; }
    }
}
