/*
 * Code-behind for a page that adds, edits, deletes, enables and renames performance targets, lists
 * a target's last scans and estimates whether a scan round fits within the chosen interval. The
 * two Load methods fill the public Reports, AssetGroups and PerformanceTarget fields. Add and Edit
 * share one path: FillPerformanceTarget builds a target from the request fields,
 * ValidatePerformanceTarget throws on bad input before anything is saved, then the controller
 * persists it and InsertLogItem writes an audit entry. Every handler that changes data calls
 * General.ValidateCsrf before reading the request.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using LS;
using LS.Controllers;
using System.Linq;
using LS.DAL;
using LS.Enums;
using LS.Extensions;
using LS.IDAL;
using LS.Models;
using LS.Models.Assets;
using LS.WS.Exclude;
using PerformanceCounters = LS.Models.PerformanceCounters;
using Exceptions = LS.Exceptions;
using Controllers = LS.Controllers;
using Windows = LS.DAL.Windows;
using HyperV = LS.DAL.HyperV;
using Aws = LS.DAL.Aws;
using VMwareWorkspaceOneUem = LS.DAL.VMwareWorkspaceOneUem;

public partial class Scanning_PerformanceScanning_PerformanceActions : PageBase
{
    /// <summary>
    /// Lower bound, in minutes, for a target's scan interval; FillPerformanceTarget stores Interval
    /// in minutes, and ValidatePerformanceTarget compares against this value.
    /// </summary>
    public const int MinimumInterval = 15;

    public List<Report> Reports;
    public List<AssetGroup> AssetGroups;
    public PerformanceCounters.PerformanceTarget PerformanceTarget;

    private readonly AssetGroupController _assetGroupController;
    private readonly ReportController _reportController;
    private readonly PerformanceTargetController _performanceTargetController;

    /// <summary>
    /// Metric groups offered as checkboxes; two entries combine flags. FillPerformanceTarget reads
    /// the form field "performanceGroup" plus each entry's integer value, and adds up the values of
    /// the checked entries into Metrics.
    /// </summary>
    public readonly PerformanceMetricType[] PerformanceMetrics = {
        PerformanceMetricType.Hardware,
        PerformanceMetricType.OverallNetworkInfo,
        PerformanceMetricType.Cpu | PerformanceMetricType.Memory,
        PerformanceMetricType.Disks | PerformanceMetricType.EventLog
    };

    /// <summary>
    /// The report repository is chosen from a cached flag: SQL Server when it is true, SQL CE
    /// otherwise. The cached value is unboxed to bool, so that cache entry must be present.
    /// </summary>
    public Scanning_PerformanceScanning_PerformanceActions()
    {
        _assetGroupController = new AssetGroupController(new AssetGroupRepository());

        IReportRepository reportRepository;
        if (!(bool)CacheController.GetFromCache(CacheItem.IsSqlServer))
            reportRepository = new ReportRepositorySqlCe();
        else
            reportRepository = new ReportRepositorySqlServer();
        _reportController = new ReportController(reportRepository);

        _performanceTargetController = new PerformanceTargetController(new PerformanceTargetRepository());
    }

    private void LoadAddPerformanceTarget()
    {
        Reports = _reportController.GetReportsWithAssets();
        AssetGroups = _assetGroupController.GetAssetGroups();
        
        // A new empty target means PerformanceTarget is never null after the add page loads.
        PerformanceTarget = new PerformanceCounters.PerformanceTarget();
    }

    private void LoadEditPerformanceTarget()
    {
        // int.Parse throws if TargetId is missing or not numeric.
        int targetId = int.Parse(Request["TargetId"]);
        PerformanceTarget = _performanceTargetController.GetPerformanceTarget(targetId);
        Reports = _reportController.GetReportsWithAssets();
        AssetGroups = _assetGroupController.GetAssetGroups();
    }

    private JsReturnObject AddPerformanceTarget()
    {
        General.ValidateCsrf();

        PerformanceCounters.PerformanceTarget performanceTarget = FillPerformanceTarget();
        // Validation throws before the add, so an invalid target is never saved or logged.
        ValidatePerformanceTarget(performanceTarget);

        _performanceTargetController.AddPerformanceTarget(performanceTarget);
        InsertLogItem(LogAction.Added, "Added performance target:", performanceTarget);

        JsReturnObject returnObject = new JsReturnObject();
        // Builds the ten cells of the new table row; only Name and TargetGroupText come from user
        // input and are HTML-encoded, while the other cells are generated markup or computed text.
        returnObject.AddedRows.Add(new[]
        {
            performanceTarget.Id.ToString(),
            "<input type='checkbox' title='Enabled' " + (performanceTarget.Enabled ? "checked" : "") + " />",
            HttpUtility.HtmlEncode(performanceTarget.Name),
            performanceTarget.TargetGroupType.GetDescription(),
            HttpUtility.HtmlEncode(performanceTarget.TargetGroupText),
            performanceTarget.MetricsText,
            performanceTarget.IntervalText,
            "<a href='#' data-id='" + performanceTarget.Id + "' class='lastscans btn' data-shown='0'><img src='" + General.PathPrefix() + "images/expand.gif' style='padding-top:2px;' width='9' height='9'>&nbsp; Show last scans</a><div class='lastScansList' style='display: none;'></div>",
            "<a title='Edit Performance Target' class='editTarget' style='cursor: pointer'><img alt='edit' src='" + General.PathPrefix() + "images/edit.png' width='16' height='16'/></a>",
            "<a class='table-action-deletelink' rel='DeletePerformanceTarget' href='#'><img src='" + General.PathPrefix() + "images/delete16.png' width='16' height='16'/></a>"
        });

        return returnObject;
    }

    private JsReturnObject EditPerformanceTarget()
    {
        General.ValidateCsrf();

        PerformanceCounters.PerformanceTarget performanceTarget = FillPerformanceTarget();
        ValidatePerformanceTarget(performanceTarget);

        _performanceTargetController.UpdatePerformanceTarget(performanceTarget);
        InsertLogItem(LogAction.Edited, "Edited performance target:", performanceTarget);

        // The saved target is returned whole so the caller can refresh its row.
        return new JsReturnObject { ReturnObject = performanceTarget };
    }

    private JsReturnObject DeletePerformanceTarget()
    {
        General.ValidateCsrf();

        int targetId = int.Parse(Request["TargetId"]);
        // The target is loaded before removal so the log entry can still show its name, group type
        // and assets.
        PerformanceCounters.PerformanceTarget performanceTarget = _performanceTargetController.GetPerformanceTarget(targetId);

        _performanceTargetController.RemovePerformanceTarget(targetId);
        InsertLogItem(LogAction.Deleted, "Deleted performance target:", performanceTarget);

        return new JsReturnObject();
    }
    
    private JsReturnObject ChkTblPerformanceTargets()
    {
        General.ValidateCsrf();

        int targetId = int.Parse(Request["TargetId"]);
        // Only the exact value "1" enables the target; any other value, including a missing one,
        // disables it.
        bool enabled = (Request["Enabled"] == "1");

        _performanceTargetController.TogglePerformanceTarget(targetId, enabled);

        return new JsReturnObject();
    }

    private JsReturnObject TblPerformanceTargets()
    {
        General.ValidateCsrf();

        int targetId = int.Parse(Request["TargetId"]);
        string value = Request["Value"];
        // The new name is checked before saving and echoed back as a one-cell row; unlike
        // FillPerformanceTarget, this path does not trim it.
        General.CheckForSpecialSigns(value);
        _performanceTargetController.UpdatePerformanceTargetName(targetId, value);

        return new JsReturnObject { AddedRows = { new[] { value } } };
    }

    private JsReturnObject LastScans()
    {
        int targetId = int.Parse(Request["TargetId"]);
        // Each scan row becomes an object with server name, formatted last-scan time and error
        // text. A DBNull scan time becomes an empty string, and any other time is formatted with
        // the current user's DateTimeFormat. The Select is deferred, so rows are projected only
        // when ReturnObject is enumerated.
        return new JsReturnObject { ReturnObject = _performanceTargetController.GetPerformanceTargetScans(targetId).Rows.Cast<DataRow>().Select(row => new
        {
            ScanServer = row["ScanServer"].ToString(),
            LastScanned = row["Lastscanned"] == DBNull.Value ? "" : ((DateTime)row["Lastscanned"]).ToString(LS.User.Current().DateTimeFormat),
            ErrorText = row["ErrorText"].ToString()
        }) };
    }

    /// <summary>
    /// Checks run in order and the first failure throws a CustomException. For example, an interval
    /// of 10 minutes fails at once. A manual selection with no assets and a metric sum of 0 are
    /// also rejected.
    /// </summary>
    private void ValidatePerformanceTarget(PerformanceCounters.PerformanceTarget performanceTarget)
    {
        if (performanceTarget.Interval < MinimumInterval)
            throw new Exceptions.CustomException("The interval must be at least " + MinimumInterval + " minutes.", "");

        if (performanceTarget.TargetGroupType == TargetGroupType.ManualAssetSelection && performanceTarget.Assets.Count == 0)
            throw new Exceptions.CustomException("At least one asset should be selected when using an asset selection.", "");

        if (performanceTarget.Metrics == 0)
            throw new Exceptions.CustomException("At least one metrics group must be selected.", "");

        General.CheckForSpecialSigns(performanceTarget.Name);
    }

    /// <summary>
    /// Estimates scan time as asset count times 3 seconds divided by the first server's concurrent
    /// thread count. A result is returned only when the estimate exceeds the interval. Example:
    /// 1000 assets give 3000 s, and 10 threads give 300 s; with a 4-minute interval (240 s) the
    /// text "0 days 0 hours 5 minutes 0 second(s)" is returned. With a 5-minute interval (300 s),
    /// "" is returned because the estimate is not greater.
    /// </summary>
    private JsReturnObject CalculateScanTime()
    {
        var context = HttpContext.Current;
        const int lsassetScantimePerAsset = 3;

        var assetCount = int.Parse(context.Request["assetcount"]);
        var reportName = context.Request["reportName"];
        var assetGroup = context.Request["assetGroup"];

        // The asset group query runs whatever option is chosen; its row count is used only for the
        // asset group option.
        var assetsOfAssetGroup = DynamicGroup.Querybuilder(assetGroup);
        var queryType = context.Request["isChecked"];
        var hours = int.Parse(context.Request["hours"]);
        var minutes = int.Parse(context.Request["minutes"]);

        var intervalSeconds = hours * 60 * 60 + minutes * 60;
        var intervalTimeSpan = TimeSpan.FromSeconds(intervalSeconds);

        // Any other value of isChecked keeps the assetcount parsed above.
        switch (queryType)
        {
            case "assetGroupRbtn":
                assetCount = assetsOfAssetGroup.Rows.Count;
                break;
            case "reportRbtn":
                assetCount = (int)DB.ExecuteScalar("SELECT total FROM tsysreports WHERE reportquery = @reportQuery", DB.NewDBParameter("@reportQuery", reportName));
                break;
            case "assetsRbtn":
                assetCount = int.Parse(context.Request["assetcount"]);
                break;
        }


        // Only the first server by name is used, so at least one row must exist in tsysASServers.
        var dsLsservers = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername");
        var firstServerName = dsLsservers.Rows[0]["Servername"].ToString();
        var concurrentThreadsCount = 0;

        var concurrentThreads = DB.ExecuteDataset("SELECT ConcurrentThreads from tsysASServers WHERE servername = @servername",
                                DB.NewDBParameter("@servername", firstServerName));

        // If several rows match, the last one wins; the division below needs a nonzero thread
        // count.
        foreach (DataRow rowConcurrentThreads in concurrentThreads.Rows)
        {
            concurrentThreadsCount = int.Parse(rowConcurrentThreads["ConcurrentThreads"].ToString());
        }

        // Integer division truncates the seconds toward zero.
        var seconds = (assetCount * lsassetScantimePerAsset) / concurrentThreadsCount;
        var ts = TimeSpan.FromSeconds(seconds);

        if (ts > intervalTimeSpan)
        {
            var scanTime = string.Format("{0} days {1} hours {2} minutes {3} second(s)", ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
            return new JsReturnObject { ReturnObject = scanTime };
        }

        return new JsReturnObject { ReturnObject = "" };

    }

    private PerformanceCounters.PerformanceTarget FillPerformanceTarget()
    {
        // Blank fields fall back to defaults: Id becomes 0, group type becomes 1, and Interval
        // becomes 5 when either interval field is blank, which validation then rejects. Example:
        // IntervalHours=1 and IntervalMin=30 give Interval = 30 + 60 = 90.
        PerformanceCounters.PerformanceTarget performanceTarget = new PerformanceCounters.PerformanceTarget
        {
            Id = (string.IsNullOrWhiteSpace(Request["Id"]) ? 0 : int.Parse(Request["Id"])),
            Name = Request["Name"].Trim(),
            TargetGroupType = (TargetGroupType)(string.IsNullOrWhiteSpace(Request["targetGroupType"]) ? 1 : int.Parse(Request["targetGroupType"])),
            Interval = (string.IsNullOrWhiteSpace(Request["IntervalMin"]) || string.IsNullOrWhiteSpace(Request["IntervalHours"]) ? 5 : int.Parse(Request["IntervalMin"]) + (int.Parse(Request["IntervalHours"]) * 60)),
            AssetGroupId = (string.IsNullOrWhiteSpace(Request["assetGroup"]) ? (int?)null : int.Parse(Request["assetGroup"])),
            ReportQuery = Request["reportQuery"],
            Enabled = true
        };

        // Asset ids arrive comma-separated, for example "3,7", which yields two Asset objects with
        // only AssetId set. They are parsed whatever the group type.
        if (!string.IsNullOrWhiteSpace(Request["assets"]))
        {
            List<int> assetIds = Request["assets"].Split(',').Select(int.Parse).ToList();
            foreach (int assetId in assetIds)
            {
                performanceTarget.Assets.Add(new Asset { AssetId = assetId });
            }
        }

        // Only the asset group and report types load their related object; a null AssetGroupId is
        // looked up as 0. Other types load nothing here.
        switch (performanceTarget.TargetGroupType)
        {
            case TargetGroupType.AssetGroup:
                performanceTarget.AssetGroup = _assetGroupController.GetAssetGroup(performanceTarget.AssetGroupId ?? 0);
                break;
            case TargetGroupType.Report:
                performanceTarget.Report = _reportController.GetReport(performanceTarget.ReportQuery);
                break;
        }

        // Example: checking Hardware and the Cpu|Memory entry gives Metrics = (int)Hardware +
        // (int)(Cpu|Memory).
        int performanceFlags = 0;
        foreach (var metricType in PerformanceMetrics)
        {
            if (Request["performanceGroup" + (int) metricType] == "on")
                performanceFlags += (int) metricType;
        }
        performanceTarget.Metrics = performanceFlags;

        var groupsEnum = (PerformanceMetricType) performanceTarget.Metrics;
        // HasFlag is true only when all bits of an entry are set, so a combined entry is listed
        // only when both of its flags are present. Descriptions are sorted alphabetically.
        performanceTarget.MetricsText = string.Join(", ", PerformanceMetrics.Where(x => groupsEnum.HasFlag(x)).Select(x => x.GetDescription()).OrderBy(x => x).ToList());

        return performanceTarget;
    }

    /// <summary>
    /// Writes one audit entry made of the description, target name, group type and an asset text.
    /// The asset text is TargetGroupText, unless manual assets exist, in which case it becomes
    /// their names joined by " , ".
    /// </summary>
    private void InsertLogItem(LogAction logAction, string description, PerformanceCounters.PerformanceTarget target)
    {
        string assets = target.TargetGroupText;
        
        if (target.Assets.Count > 0)
        {
            assets = string.Empty;
            // An asset controller is built only when names are needed; only GetAssetName is used
            // from it.
            AssetController assetController = new AssetController(new AssetRepository(), new VmwareRepository(), new LsAgentRepository(), new AssetMacAddressRepository(), new OidRepository(), new Controllers.Azure.AzureController(new AzureRepository()), new Controllers.Intune.IntuneController(new IntuneRepository()), new Controllers.Aws.AwsController(new Aws.AwsRepository()), new AssetRelationController(new AssetRelationRepository()), new Controllers.ChromeOs.ChromeOsController(new ChromeOsRepository()), new Controllers.WindowsCluster.WindowsClusterNodeController(new Windows.WindowsClusterNodeRepository()), new Controllers.WindowsCluster.WindowsClusterLogController(new Windows.WindowsClusterLogRepository()), new Controllers.WindowsCluster.WindowsClusterController( new Windows.WindowsClusterRepository()), new Controllers.HyperV.HyperVGuestController(new HyperV.HyperVGuestRepository(), new Windows.WindowsClusterLogRepository(), new HyperV.HyperVLogRepository()), new Controllers.HyperV.HyperVLogController(new HyperV.HyperVLogRepository()), new Controllers.VMwareWorkspaceOneUem.VMwareWorkspaceOneUemController(new VMwareWorkspaceOneUem.VMwareWorkspaceOneUemRepository()), new Controllers.Sccm.SccmController(new SccmRepository()), new AzureAdController(new AzureAdRepository()), new CertificateController(new CertificateRepository()), new OtController(new OtRepository()), new MacOsRepository(), new LinuxSystemRepository());

            foreach (Asset asset in target.Assets)
            {
                // The separator is added only once the text is non-empty. Example: names A then B
                // give "A , B".
                assets += (!string.IsNullOrEmpty(assets) ? " , " : "") + assetController.GetAssetName(asset.AssetId); 
            }
        }

        LoggingController.InsertLogItem(logAction, description + " " + target.Name + " - " + target.TargetGroupType + " - " + assets, LS.User.Current());
    }
}
