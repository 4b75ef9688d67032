using System;
using System.Collections.Generic;

namespace LS.Models.PerformanceCounters
{
    /// <summary>
    /// The scans of one performance metric of an asset over the chart's interval: one series per counter instance
    /// (a disk, a network adapter, "Total"), with their minimum, maximum and 95th percentile.
    /// </summary>
    public class PerformanceChart
    {
        public PerformanceChartSettings Settings = new PerformanceChartSettings();
        public List<PerformanceMetricCollection> Scans = new List<PerformanceMetricCollection>();
        public Dictionary<string, PerformanceStatistic> Statistics = new Dictionary<string, PerformanceStatistic>();
    }

    public class PerformanceChartSettings
    {
        public string ChartName = "";
        /// <summary>The hours the chart shows, ending at <see cref="ReferenceDate"/>.</summary>
        public int ChartInterval;
        public DateTime ChartStartDateTime;
        public DateTime ReferenceDate;
    }

    /// <summary>The scans of one counter instance.</summary>
    public class PerformanceMetricCollection
    {
        public string Identifier;
        public List<PerformanceMetricScan> Scans = new List<PerformanceMetricScan>();
    }

    public class PerformanceMetricScan
    {
        public DateTime x;
        public double y;
    }

    public class PerformanceStatistic
    {
        public double Minimum;
        public double Maximum;
        public double Percentile95;
    }
}
