/*
 * Loads the processor-load performance data for one asset, chosen by the assetId request value,
 * into public fields, along with the asset's menu items, its type and the cached license.
 * Page_Load runs the ViewAssets permission check first. It then builds a performance controller
 * and an asset controller and fills each field in turn. The Profile and ApplicationInstance
 * properties give typed access to members of the request context.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using LS.DAL;
using LS.Enums;
using LS.Models.PerformanceCounters;

public partial class Asset_Performance_CPU : LS.NoViewStatePage
{
    /// <summary>
    /// Filled by GetPerformanceMetricChartsData for the metric types in MetricsToRender; it stays
    /// null until Page_Load has run.
    /// </summary>
    public Dictionary<PerformanceMetricType, PerformanceChart> MetricData;
    public int AssetId;
    public LS.License License;

    /// <summary>
    /// The list has a single entry, so the chart query asks for the processor-load series alone.
    /// </summary>
    public List<PerformanceMetricType> MetricsToRender = new List<PerformanceMetricType>{ PerformanceMetricType.PerformanceProcessorLoad };
    public List<LS.Models.Assets.AssetMenuItem> MenuItems;
    public int AssetType;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The permission check comes before the request is parsed or any repository is read.
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewAssets);
        var controller = new LS.Controllers.PerformanceController(new PerformanceCounterRepository());
        // Page_Load uses this asset controller only for the GetAssetType call at its end.
        var assetController = new LS.Controllers.AssetController(new AssetRepository(), new VmwareRepository(), new LsAgentRepository(), new AssetMacAddressRepository(), new OidRepository(), new LS.Controllers.Azure.AzureController(new AzureRepository()), new LS.Controllers.Intune.IntuneController(new IntuneRepository()), new LS.Controllers.Aws.AwsController(new LS.DAL.Aws.AwsRepository()), new LS.Controllers.AssetRelationController(new AssetRelationRepository()), new LS.Controllers.ChromeOs.ChromeOsController(new ChromeOsRepository()), new LS.Controllers.WindowsCluster.WindowsClusterNodeController(new LS.DAL.Windows.WindowsClusterNodeRepository()), new LS.Controllers.WindowsCluster.WindowsClusterLogController(new LS.DAL.Windows.WindowsClusterLogRepository()), new LS.Controllers.WindowsCluster.WindowsClusterController(new LS.DAL.Windows.WindowsClusterRepository()), new LS.Controllers.HyperV.HyperVGuestController(new LS.DAL.HyperV.HyperVGuestRepository(), new LS.DAL.Windows.WindowsClusterLogRepository(), new LS.DAL.HyperV.HyperVLogRepository()), new LS.Controllers.HyperV.HyperVLogController(new LS.DAL.HyperV.HyperVLogRepository()), new LS.Controllers.VMwareWorkspaceOneUem.VMwareWorkspaceOneUemController(new LS.DAL.VMwareWorkspaceOneUem.VMwareWorkspaceOneUemRepository()), new LS.Controllers.Sccm.SccmController(new LS.DAL.SccmRepository()), new LS.Controllers.AzureAdController(new LS.DAL.AzureAdRepository()), new LS.Controllers.CertificateController(new LS.DAL.CertificateRepository()),new LS.Controllers.OtController(new OtRepository()), new MacOsRepository(), new LinuxSystemRepository());
        // int.Parse throws ArgumentNullException when assetId is missing and FormatException when
        // it is not a whole number, so the page fails before any data is loaded.
        AssetId = int.Parse(Request["assetId"]);
        MetricData = controller.GetPerformanceMetricChartsData(AssetId, MetricsToRender, 720);
        // The cast passes a null cache result through as null and throws InvalidCastException if
        // the cache holds another type.
        License = (LS.License)LS.Controllers.CacheController.GetFromCache(CacheItem.License);
        MenuItems = controller.GetMenuItems(AssetId);
        AssetType = assetController.GetAssetType(AssetId);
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
