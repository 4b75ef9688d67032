/*
 * Loads one performance chart for an asset, with the metric type given as an integer in the query
 * string. A non-integer value ends the response with status 400. Any exception while fetching
 * leaves Chart null, and metric details are looked up only for a chart that has scans.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LS;
using LS.Enums;
using LS.Models.PerformanceCounters;
using Newtonsoft.Json;
using static LS.Models.PerformanceCounters.PerformanceAlert;

public partial class Asset_Performance_PerformanceChart : System.Web.UI.Page
{
    protected PerformanceMetricType MetricType;
    protected PerformanceMetric PerformanceMetric;
    public PerformanceChart Chart;

    protected void Page_Load(object sender, EventArgs e)
    {
        int metricTypeID;
        if (!int.TryParse(Request.QueryString["performanceMetricType"], out metricTypeID))
        {
            Response.StatusCode = 400;
            Response.End();
            return;
        }
        // The cast accepts any integer, even one that matches no enum member.
        MetricType = (PerformanceMetricType) metricTypeID;

        try
        {
            Chart = PerformanceMetricData.GetData(PerformanceCounters.Assets[Request.QueryString["assetId"]], MetricType);
        }
        catch (Exception ex)
        {
        }

        if (Chart != null && Chart.HasScans)
        {
            PerformanceMetric = PerformanceMetric.GetMetric(MetricType);
        }       
    }

}
