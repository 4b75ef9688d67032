/*
 * A Reports_Viewer-only page holds one performance controller per request. SetChartInterval reads
 * a metric type and an interval from the request and stores that interval through the controller.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS.Controllers;
using LS.DAL;
using LS.Enums;
using LS.Models;
using LS.WS.Exclude;

public partial class Asset_Performance_PerformanceActions : PageBase
{
    private readonly PerformanceController _performanceController = new PerformanceController(new PerformanceCounterRepository());

    protected override void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.Reports_Viewer);
        base.Page_Load(sender, e);
    }

    private JsReturnObject SetChartInterval()
    {
        // MetricType arrives as the enum's numeric value and is parsed as a long before the cast.
        var metricType = (PerformanceMetricType)long.Parse(Request["MetricType"]);
        var interval = int.Parse(Request["chartInterval"]);

        _performanceController.UpdateChartInterval(metricType, interval);

        return new JsReturnObject();
    }
}
