/*
 * Builds a memory performance page for one asset. It reads the asset id and type from the request
 * and loads the asset's menu items. It then fetches chart data for a fixed set of memory, swap and
 * paging metrics, and exposes the results in public fields for rendering.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS;
using LS.Enums;
using LS.Models.Assets;
using LS.Models.PerformanceCounters;

public partial class Asset_Performance_Memory : System.Web.UI.Page
{
    public Dictionary<PerformanceMetricType, PerformanceChart> MetricData;
    public List<AssetMenuItem> MenuItems;
    public string AssetId;
    public int AssetType;
    /// <summary>
    /// All of these metric types are requested together in a single GetData call.
    /// </summary>
    protected List<PerformanceMetricType> MetricsToRender = new List<PerformanceMetricType>
    {
        PerformanceMetricType.MemoryUtilization,
        PerformanceMetricType.MemoryFreeSystem,
        PerformanceMetricType.MemoryUsedProcess,
        PerformanceMetricType.SwapUtilization,
        PerformanceMetricType.SwapFreeSystem,
        PerformanceMetricType.SwapUsed,
        PerformanceMetricType.PageFaultsPerSec,
        PerformanceMetricType.PageReadsPerSec
    };

    protected void Page_Load(object sender, EventArgs e)
    {
        AssetId = Request.QueryString["assetId"];
        // A missing ttype converts to 0, but a non-numeric value throws here, outside the try
        // block.
        AssetType = Convert.ToInt32(Request["ttype"]);
        MenuItems = AssetMenu.GetMenuItems(AssetId, AssetType, 13);

        try
        {
            // Any exception from the asset lookup or the fetch is discarded, which leaves
            // MetricData null.
            MetricData = PerformanceMetricData.GetData(PerformanceCounters.Assets[AssetId], MetricsToRender);
        }
        catch (Exception ex) 
        {
        }
    }
} 
