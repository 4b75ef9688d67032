namespace PrineMex.Domain.PerformanceCounters
{
    /// <summary>
    /// An asset that a performance counter target names (tblPerformanceCounterTargetAssets).
    /// </summary>
    public class PerformanceCounterTargetAsset
    {
        public int PerformanceCounterTargetId { get; set; }
        public Asset Asset { get; set; }
    }
}
