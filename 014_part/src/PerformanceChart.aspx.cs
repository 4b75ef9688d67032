/*
 * Fetches one performance metric and its chart data for an asset, both chosen by request values,
 * and makes sure each scan series in the chart has an identifier.
 */
using System;
using System.Linq;
using LS;
using LS.Controllers;
using LS.DAL;
using LS.Enums;
using LS.Models.PerformanceCounters;

public partial class Asset_Performance_PerformanceChart : NoViewStatePage
{
    /// <summary>
    /// Created with the page instance, so each request gets its own controller and repository.
    /// </summary>
    private readonly PerformanceController _performanceController = new PerformanceController(new PerformanceCounterRepository());

    public PerformanceChart Chart;
    public PerformanceMetric PerformanceMetric;
    public PerformanceMetricType MetricType;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewAssets);
        var assetId = int.Parse(Request["assetId"]);

        // The PerformanceMetricType value must be an integer; it is cast to the enum without
        // checking that it names a defined member.
        MetricType = (PerformanceMetricType) int.Parse(Request["PerformanceMetricType"]);
        PerformanceMetric = _performanceController.GetPerformanceMetric(MetricType);
        // The list pages pass 720 as the third argument, but this call passes 0.
        Chart = _performanceController.GetPerformanceMetricChartData(assetId, MetricType, 0);

        // If the identifier is empty...
        if (Chart != null && Chart.Scans != null && Chart.Settings != null)
        {
            // ... we give it an identifier. As a fail safe we set it to the chart name.
            foreach (var metricCollection in Chart.Scans.Where(x => string.IsNullOrWhiteSpace(x.Identifier)))
                metricCollection.Identifier = Chart.Settings.ChartName;
        }
    }

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)base.Context.Profile;
        }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }
}
