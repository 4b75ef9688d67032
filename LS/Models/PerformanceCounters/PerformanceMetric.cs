using LS.Enums;

namespace LS.Models.PerformanceCounters
{
    /// <summary>A performance metric as the charts name it, with the unit of its values.</summary>
    public class PerformanceMetric
    {
        public PerformanceMetricType Type;
        public string Name;
        public string Unit;
    }
}
