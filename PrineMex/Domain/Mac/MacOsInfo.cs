using System;

namespace PrineMex.Domain.Mac
{
    /// <summary>
    /// The macOS system of an asset (tblMacOSInfo); Id 0 until the row is saved.
    /// </summary>
    public class MacOsInfo
    {
        public int Id { get; set; }
        public int AssetId { get; set; }
        public string SystemVersion { get; set; }
        public DateTime LastChanged { get; set; }
    }
}
