using System;

namespace PrineMex.Domain.ChromeOs
{
    /// <summary>
    /// The ChromeOS device details of an asset (tblChromeOs); Id 0 until the row is saved.
    /// </summary>
    public class ChromeOs
    {
        public int Id { get; set; }
        public int AssetId { get; set; }
        public string DeviceId { get; set; }
        public string SerialNumber { get; set; }
        public string Status { get; set; }
        public string OsVersion { get; set; }
        public string Model { get; set; }
        public DateTime LastChanged { get; set; }
    }
}
