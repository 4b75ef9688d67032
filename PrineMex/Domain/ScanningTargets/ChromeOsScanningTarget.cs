using System;

namespace PrineMex.Domain.ScanningTargets
{
    /// <summary>
    /// A Google domain whose Chrome OS devices are scanned (tsysChromeOsScanningTargets).
    /// </summary>
    public class ChromeOsScanningTarget
    {
        public int Id { get; set; }
        public int? IntervalMinutes { get; set; }
        public DateTime? LastScanned { get; set; }
        public bool ScanNow { get; set; }
        public string ErrorText { get; set; }

        /// <summary>
        /// Due when ScanNow is set, when it never ran, or when its interval has passed since.
        /// </summary>
        public bool IsScanNow()
        {
            return ScanNow || !LastScanned.HasValue || (IntervalMinutes.HasValue && LastScanned.Value.AddMinutes(IntervalMinutes.Value) <= DateTime.Now);
        }
    }
}
