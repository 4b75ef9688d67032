/*
 * The page shows network performance charts for one asset, after checking that the caller holds
 * the Reports_Viewer permission. It reads the asset id from the request and fills public fields
 * for the page to render: chart data for the three network metrics in MetricsToRender, the cached
 * license, performance menu items and asset type. Both controllers are built from new repositories
 * on each load. The asset id must be parsed before these lookups, because every call uses it.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS;
using LS.Controllers;
using LS.DAL;
using LS.Enums;
using LS.Models.PerformanceCounters;

public partial class Asset_Performance_Network : NoViewStatePage
{
    public Dictionary<PerformanceMetricType, PerformanceChart> MetricData;
    public int AssetId;
    public License License;
    public List<LS.Models.Assets.AssetMenuItem> MenuItems;

    /// <summary>
    /// These are the network metrics charted on this page, passed with the asset id to
    /// GetPerformanceMetricChartsData, so adding or removing an entry changes which keys MetricData
    /// can hold.
    /// </summary>
    public List<PerformanceMetricType> MetricsToRender = new List<PerformanceMetricType>
    {
            PerformanceMetricType.Network_Error,
            PerformanceMetricType.Network_Throughput,
            PerformanceMetricType.Network_Link_Speed
    };

    public int AssetType;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs first, so a user without the permission never triggers the queries below.
        LS.User.Current().CheckRoleRedirect(Permission.Reports_Viewer);

        var performanceController = new PerformanceController(new PerformanceCounterRepository());
        var assetController = new AssetController(new AssetRepository(), new VmwareRepository(), new LsAgentRepository(), new AssetMacAddressRepository(), new OidRepository(),
            new LS.Controllers.Azure.AzureController(new AzureRepository()),
            new LS.Controllers.Intune.IntuneController(new IntuneRepository()),
            new LS.Controllers.Aws.AwsController(new LS.DAL.Aws.AwsRepository()),
            new AssetRelationController(new AssetRelationRepository()),
            new LS.Controllers.ChromeOs.ChromeOsController(new ChromeOsRepository()),
            new LS.Controllers.WindowsCluster.WindowsClusterNodeController(new LS.DAL.Windows.WindowsClusterNodeRepository()),
            new LS.Controllers.WindowsCluster.WindowsClusterLogController(new LS.DAL.Windows.WindowsClusterLogRepository()),
            new LS.Controllers.WindowsCluster.WindowsClusterController(new LS.DAL.Windows.WindowsClusterRepository()),
            new LS.Controllers.HyperV.HyperVGuestController(new LS.DAL.HyperV.HyperVGuestRepository(), new LS.DAL.Windows.WindowsClusterLogRepository(), new LS.DAL.HyperV.HyperVLogRepository()),
            new LS.Controllers.HyperV.HyperVLogController(new LS.DAL.HyperV.HyperVLogRepository()),
            new LS.Controllers.VMwareWorkspaceOneUem.VMwareWorkspaceOneUemController(new LS.DAL.VMwareWorkspaceOneUem.VMwareWorkspaceOneUemRepository()),
            new LS.Controllers.Sccm.SccmController(new SccmRepository()),
            new AzureAdController(new AzureAdRepository()),
            new CertificateController(new CertificateRepository()),
            new OtController(new OtRepository()),
            new MacOsRepository(),
            new LinuxSystemRepository());

        // Throws when assetId is absent or not numeric, and the page loads no data.
        AssetId = int.Parse(Request["assetId"]);
        MetricData = performanceController.GetPerformanceMetricChartsData(AssetId, MetricsToRender, 720);
        // A null from the cache stays null after the cast, and an object of another type throws
        // InvalidCastException.
        License = ((License)CacheController.GetFromCache(CacheItem.License));
        MenuItems = performanceController.GetMenuItems(AssetId);
        // This is the only call made on the asset controller built above.
        AssetType = assetController.GetAssetType(AssetId);
    }
}
