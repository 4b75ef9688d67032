using System;

namespace PrineMex.Domain.Linux
{
    /// <summary>
    /// The Linux system of an asset (tblLinuxSystem); Id 0 until the row is saved.
    /// </summary>
    public class LinuxSystem
    {
        public int Id { get; set; }
        public int AssetId { get; set; }
        public string OsRelease { get; set; }
        public DateTime LastChanged { get; set; }
    }
}
