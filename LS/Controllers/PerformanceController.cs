/*
 * Builds the chart data behind an asset's performance tabs. A chart request settles its span in
 * hours, either given or the interval stored for the metric, and asks the repository for the scans
 * since that start. It splits the rows into one series per instance identifier and works out the
 * minimum, maximum and 95th percentile of each series. The static metric table supplies display
 * names and units, with a fallback for types not in it. The controller also passes last-scan reads
 * and interval updates to the repository, and builds the four tab links, marking the one whose
 * page the current request is on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using LS.DAL;
using LS.Enums;
using LS.Models.Assets;
using LS.Models.PerformanceCounters;

namespace LS.Controllers
{
    /// <summary>
    /// The performance tabs of an asset (Asset/Performance): the charts of its scanned performance counters.
    /// </summary>
    public class PerformanceController
    {
        /// <summary>The hours a chart shows until its interval is chosen (1D).</summary>
        public const int DefaultChartInterval = 24;

        /// <summary>
        /// Display name and unit per metric type, looked up by Type; the first entry whose Type
        /// matches is the one used.
        /// </summary>
        private static readonly List<PerformanceMetric> Metrics = new List<PerformanceMetric>
        {
            new PerformanceMetric { Type = PerformanceMetricType.PerformanceProcessorLoad, Name = "Processor load", Unit = "%" },
            new PerformanceMetric { Type = PerformanceMetricType.PerformanceMemory, Name = "Memory usage", Unit = "%" },
            new PerformanceMetric { Type = PerformanceMetricType.PerformanceLogicalDiskPercent, Name = "Disk time", Unit = "%" },
            new PerformanceMetric { Type = PerformanceMetricType.PerformanceLogicalTimeAccess, Name = "Disk access time", Unit = "ms" },
            new PerformanceMetric { Type = PerformanceMetricType.PerformanceLogicalIO, Name = "Disk I/O", Unit = "IO/s" },
            new PerformanceMetric { Type = PerformanceMetricType.PerformanceLogicalFree, Name = "Free disk space", Unit = "%" },
            new PerformanceMetric { Type = PerformanceMetricType.Network_Error, Name = "Network errors", Unit = "errors" },
            new PerformanceMetric { Type = PerformanceMetricType.Network_Throughput, Name = "Network throughput", Unit = "Mbps" },
            new PerformanceMetric { Type = PerformanceMetricType.Network_Link_Speed, Name = "Link speed", Unit = "Mbps" }
        };

        private readonly PerformanceCounterRepository _repository;

        public PerformanceController(PerformanceCounterRepository repository)
        {
            _repository = repository;
        }

        public PerformanceMetric GetPerformanceMetric(PerformanceMetricType type)
        {
            // A type missing from the table still gets a chart title: its enum name, with an empty
            // unit.
            return Metrics.FirstOrDefault(x => x.Type == type) ?? new PerformanceMetric { Type = type, Name = type.ToString(), Unit = "" };
        }

        public Dictionary<PerformanceMetricType, PerformanceChart> GetPerformanceMetricChartsData(int assetId, List<PerformanceMetricType> metrics, int hours)
        {
            // Distinct is needed because ToDictionary throws on a repeated key; each remaining
            // metric runs its own query with the same hours.
            return metrics.Distinct().ToDictionary(x => x, x => GetPerformanceMetricChartData(assetId, x, hours));
        }

        /// <summary>The chart of a metric over the last <paramref name="hours"/> hours; 0 takes the interval chosen for the metric.</summary>
        public PerformanceChart GetPerformanceMetricChartData(int assetId, PerformanceMetricType type, int hours)
        {
            // Any zero or negative span falls back to the stored interval for this metric, and to
            // 24 hours where nothing is stored; a given span of, say, 168 is used as is.
            if (hours <= 0) hours = _repository.GetChartInterval(type) ?? DefaultChartInterval;
            // Rebuilding from ticks gives a value of DateTimeKind.Unspecified rather than Local.
            var now = new DateTime(DateTime.Now.Ticks); // a database time: the chart adds the browser's time zone
            var chart = new PerformanceChart();
            chart.Settings.ChartName = GetPerformanceMetric(type).Name;
            chart.Settings.ChartInterval = hours;
            chart.Settings.ReferenceDate = now;
            // With hours 24 and now at noon, the chart starts at noon the day before, and only
            // scans from that start on are fetched.
            chart.Settings.ChartStartDateTime = now.AddHours(-hours);

            // Each distinct Identifier value becomes one series; GroupBy keeps the groups in the
            // order of their first row and keeps the query order of rows inside each group.
            foreach (IGrouping<string, DataRow> instance in _repository.GetScans(assetId, type, chart.Settings.ChartStartDateTime).Rows.Cast<DataRow>()
                .GroupBy(x => x["Identifier"].ToString()))
            {
                var collection = new PerformanceMetricCollection { Identifier = instance.Key };
                // A DBNull in ScanDateTime or Value would make Convert throw here.
                collection.Scans.AddRange(instance.Select(x => new PerformanceMetricScan { x = Convert.ToDateTime(x["ScanDateTime"]), y = Convert.ToDouble(x["Value"]) }));
                chart.Scans.Add(collection);

                // Sorting a copy leaves the series in query order while giving the statistics a
                // ranked list; a group always holds at least one row, so First and Last have a
                // value.
                List<double> values = collection.Scans.Select(x => x.y).OrderBy(x => x).ToList();
                // Nearest-rank percentile: with 10 values Ceiling(9.5) is 10, so index 9, the
                // maximum; with one value the index is 0 and all three statistics equal it. A row
                // with an empty Identifier is filed under the chart name, and the indexer
                // overwrites rather than throws on a repeated key.
                chart.Statistics[instance.Key == "" ? chart.Settings.ChartName : instance.Key] = new PerformanceStatistic
                {
                    Minimum = values.First(),
                    Maximum = values.Last(),
                    Percentile95 = values[(int)Math.Ceiling(values.Count * 0.95) - 1]
                };
            }
            return chart;
        }

        public DateTime? GetLastScan(int assetId, PerformanceMetricType metric)
        {
            return _repository.GetLastScan(assetId, metric);
        }

        public void UpdateChartInterval(PerformanceMetricType metric, int interval)
        {
            _repository.UpdateChartInterval(metric, interval);
        }

        /// <summary>The performance tabs of the asset, the one shown marked.</summary>
        public List<AssetMenuItem> GetMenuItems(int assetId)
        {
            // Needs a running request, since HttpContext.Current is read for the path.
            string current = HttpContext.Current.Request.Path;
            string id = HttpUtility.UrlEncode(assetId.ToString());
            // Each entry holds the page name, the tab title and the tab image, in that order.
            var tabs = new[] { new[] { "CPU", "CPU", "processor.png" }, new[] { "Memory", "Memory", "memory.png" }, new[] { "Disks", "Disks", "disk.png" }, new[] { "Network", "Network", "network.png" } };
            // A tab is marked with the seltext class when the request path ends in its page name,
            // compared without regard to case.
            return tabs.Select(x => new AssetMenuItem
            {
                Title = x[1],
                Image = x[2],
                Link = General.PathPrefix() + "Asset/Performance/" + x[0] + ".aspx?AssetID=" + id,
                Classname = current.EndsWith("/" + x[0] + ".aspx", StringComparison.OrdinalIgnoreCase) ? "seltext" : ""
            }).ToList();
        }
    }
}
