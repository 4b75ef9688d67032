using System;

namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// One directory-scan schedule of this server (tsysAdsischedule): ScanType 1 names one
    /// computer in ScanTarget, 2 a directory path.
    /// </summary>
    public class TsysAdsiScheduleCachedRow
    {
        public int Id { get; set; }
        public string ScanTarget { get; set; }
        public string NetbiosDomain { get; set; }
        public int ScanType { get; set; }
        public bool ScanNow { get; set; }
        public DateTime? LastScanned { get; set; }
        public TimeSpan? Interval { get; set; }

        /// <summary>
        /// Due when ScanNow is set, when it never ran, or when its interval has passed since the
        /// last run.
        /// </summary>
        public bool IsScheduledNow(DateTime now)
        {
            return ScanNow || !LastScanned.HasValue || (LastScanned + Interval ?? DateTime.MaxValue) <= now;
        }
    }
}
