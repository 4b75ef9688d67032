using System.Collections.Generic;
using LS.Enums;
using LS.Models.Assets;

namespace LS.Models.PerformanceCounters
{
    /// <summary>
    /// A performance scanning target (tblPerformanceCounterTargets): the assets of an asset group, a report or a
    /// selection (tblPerformanceCounterTargetAssets) whose counter groups (Metrics) are scanned every Interval minutes.
    /// </summary>
    public class PerformanceTarget
    {
        public int Id;
        public string Name = "";
        public TargetGroupType TargetGroupType = TargetGroupType.AssetGroup;
        public int Interval = 60;
        public int? AssetGroupId;
        public string ReportQuery;
        public bool Enabled = true;
        public long Metrics;
        public List<Asset> Assets = new List<Asset>();
        public AssetGroup AssetGroup;
        public Report Report;
        public string MetricsText = "";

        /// <summary>The asset group's name or the report's title that the target scans.</summary>
        public string TargetGroupText
        {
            get { return TargetGroupType == TargetGroupType.AssetGroup ? AssetGroup?.Name ?? "" : TargetGroupType == TargetGroupType.Report ? Report?.ReportTitle ?? "" : ""; }
        }

        public string IntervalText
        {
            get { return ((Interval / 60 > 0 ? Interval / 60 + " hour(s) " : "") + (Interval % 60 > 0 ? Interval % 60 + " minute(s)" : "")).Trim(); }
        }
    }
}
