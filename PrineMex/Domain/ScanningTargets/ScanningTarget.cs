using System;

namespace PrineMex.Domain.ScanningTargets
{
    /// <summary>
    /// An outside system whose devices a scanning job reads, on its interval or when ScanNow is
    /// set; ErrorText tells why the last run failed.
    /// </summary>
    public abstract class ScanningTarget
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
