/*
 * Gathers what an asset's scan time tab shows. One query reads the asset's own scan timestamps
 * together with the latest times from the related scan tables. Further reads fetch the latest
 * push-client version, each setting's wait time joined to the asset's last scans, the indirect
 * scans and the newest change-log entry. Load takes the asset id from the current request and the
 * show-not-scanned choice from the session. It then sets flags for which sections have data; a
 * flag is true when at least one of its columns is not DBNull.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using LS.Controllers;
using LS.DAL;
using LS.Enums;
using LS.Models.ViewModels;

namespace LS.WS
{
    /// <summary>The scan time tab of an asset (Asset/AssetScanTime.aspx?AssetID=): when each kind of scan last reached it.</summary>
    public static class AssetScanTime
    {
        /// <summary>The asset types whose tab offers to show the scanning targets that never reached them.</summary>
        public static readonly AssetType[] AssetTypesToShowNotScannedFor = { AssetType.Windows, AssetType.Linux, AssetType.Macintosh, AssetType.UNIX };

        // The scan methods of tblScanHistory (the service's ScanMethod): an Active Directory computer path, LsPush, performance counters.
        private const string AssetSql = @"SELECT tblAssets.Assettype, tblAssets.Firstseen, tblAssets.Lastseen, tblAssets.Lasttried,
    NULL AS LastseenCredentials, NULL AS LasttriedCredentials, NULL AS LasttriggeredCredentials,
    (SELECT MAX(ScanTime) FROM tblScanHistory WHERE AssetID = @id AND ScanMethod = 2) AS lastscheduled, tblAssets.LastActiveScan AS lastactivescan,
    tblAssets.LastAssetRadarScan, tblAssets.LastIPScan AS lastipscan, tblAssets.LastWorkgroupScan AS lastWorkgroupScan, tblAssets.LastTriggered AS Lasttriggered,
    (SELECT MAX(LastSeen) FROM tblAzureAdDevice WHERE AssetId = @id) AS AzureAd,
    (SELECT MAX(LastSyncDateTime) FROM tblIntuneDevice WHERE AssetId = @id) AS Intune,
    (SELECT MAX(LastChanged) FROM tblAirWatchDevice WHERE AssetId = @id) AS VMwareWorkspaceOneUEM,
    (SELECT MAX(LastChanged) FROM tblChromeOs WHERE AssetID = @id) AS ChromeOs,
    NULL AS HypervGuest,
    (SELECT MAX(LastChanged) FROM tblVmwareGuest WHERE AssetID = @id) AS VmwareGuest,
    (SELECT MAX(Lastchanged) FROM tblVmwareInfo WHERE AssetID = @id) AS VmwareEsxi,
    NULL AS AwsInstance, NULL AS AwsContainer, NULL AS Azure,
    (SELECT MAX(LastScanDate) FROM tblSccmAsset WHERE AssetId = @id) AS lastSccmScan,
    (SELECT MAX(LastScanned) FROM tblCitrixPool WHERE AssetID = @id) AS Citrix,
    (SELECT MAX(ScanTime) FROM tblScanHistory WHERE AssetID = @id AND ScanMethod = 16) AS LastPerformanceScan,
    (SELECT MAX(ScanTime) FROM tblScanHistory WHERE AssetID = @id AND ScanMethod = 7) AS lastlspush, NULL AS LsPushVersion,
    tblAssets.LastLsAgentDirect, tblAssets.LsAgentVersionDirect, tblAssets.LastLsAgentThroughRelay, tblAssets.LsAgentVersionThroughRelay,
    NULL AS LastLsFallBack
FROM tblAssets WHERE tblAssets.AssetID = @id";

        /// <summary>
        /// AssetID must be in the request and parse as an int, because int.Parse throws otherwise.
        /// </summary>
        public static AssetScanTimeViewModel Load()
        {
            HttpContext context = HttpContext.Current;
            int assetId = int.Parse(context.Request["AssetID"]);
            var model = new AssetScanTimeViewModel
            {
                DsAsset = DB.ExecuteDataset(AssetSql, DB.NewDBParameter("@id", assetId)),
                DsLsClient = DB.ExecuteDataset("SELECT LatestLsPushVersion AS LatestLspushVersion FROM tsysConfig"),
                DsScanTime = DB.ExecuteDataset(@"SELECT tsysWaitTime.CFGname, tsysWaitTime.WaitDays AS Waitdays, tsysWaitTime.Mode, TsysLastscan.Lasttime AS lasttime,
    TsysLastscan.Scantime FROM tsysWaitTime LEFT OUTER JOIN TsysLastscan ON TsysLastscan.CFGcode = tsysWaitTime.CFGCode AND TsysLastscan.AssetID = @id
ORDER BY tsysWaitTime.CFGname", DB.NewDBParameter("@id", assetId)),
                IndirectScans = new IndirectScanController(new IndirectScanRepository()).GetAll(assetId),
                ShowNotScannedTargets = context.Session["showNotScannedTargets"] as bool? == true
            };
            // The scalar is used only when it is a DateTime, so an asset without change-log rows
            // (MAX gives NULL) leaves LastAssetChangeLog unset.
            object changed = DB.ExecuteScalar("SELECT MAX(Changed) FROM tblAssetChangeLog WHERE AssetID = @id", DB.NewDBParameter("@id", assetId));
            if (changed is DateTime) model.LastAssetChangeLog = (DateTime)changed;
            // Without an asset row the model comes back with its datasets filled, but AssetType
            // and every Has flag keep their defaults.
            if (model.DsAsset.Rows.Count == 0) return model;
            DataRow asset = model.DsAsset.Rows[0];
            model.AssetType = (AssetType)Convert.ToInt32(asset["Assettype"]);
            // any is true when at least one of the named columns of the asset row holds a value
            // rather than DBNull.
            Func<string[], bool> any = columns => columns.Any(x => !(asset[x] is DBNull));
            model.HasSummaryData = any(new[] { "Firstseen", "Lastseen", "Lasttried" });
            // A change-log entry alone is enough for the direct agentless section. Because &&
            // binds tighter than ||, the workgroup scan time counts only where IsWindows is true.
            model.HasDirectAgentlessData = model.LastAssetChangeLog.HasValue || any(new[] { "lastscheduled", "lastactivescan", "LastAssetRadarScan", "lastipscan", "Lasttriggered", "AzureAd" })
                || model.IsWindows && any(new[] { "lastWorkgroupScan" });
            // Any indirect scan from the controller marks the section, even when every indirect
            // timestamp in the asset row is NULL.
            model.HasIndirectAgentlessData = model.IndirectScans.Count > 0
                || any(new[] { "Intune", "VMwareWorkspaceOneUEM", "ChromeOs", "VmwareGuest", "VmwareEsxi", "lastSccmScan", "Citrix" });
            model.HasLimitedAgentlessData = any(new[] { "LastPerformanceScan" });
            // As with the workgroup scan above, the push scan time counts toward the agent section
            // only where IsWindows is true.
            model.HasAgentData = any(new[] { "LastLsAgentDirect", "LastLsAgentThroughRelay" }) || model.IsWindows && any(new[] { "lastlspush" });
            return model;
        }
    }
}
