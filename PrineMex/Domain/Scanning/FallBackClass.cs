using System;

namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// An asset waiting for its LsPush fallback file: since when, and whether its files were taken
    /// for import.
    /// </summary>
    public class FallBackClass
    {
        public IScanningAsset MyScanningAsset { get; set; }
        public DateTime Date { get; set; }
        public bool Import { get; set; }
    }
}
