/*
 * Loads module, scan and extended-information data for the summary panel of a bus configuration
 * asset. Page_Load returns early unless the sync feature toggle is on and the type equals
 * AssetType.OtBusConfig. Otherwise it picks one of two join chains, depending on whether the
 * asset's bus config ID is DBNull, and queries the asset's modules together with their scan
 * records. For the first module it then resolves the main module ID to decide whether to load
 * extended key/value information. Scanner details come from the controller only when the first row
 * has no sensor name.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LS;
using LS.Controllers;
using LS.DAL;
using LS.Enums;
using LS.Models.Ot;
using Ralvorix.FeatureToggles;

public partial class Asset_Summary_Ot : NoViewStatePage
{
    /// <summary>
    /// Holds the module rows; it stays an empty table when either early return is taken.
    /// </summary>
    public DataTable DsOt = new DataTable();
    public OtScannedBy OtScannedBy;
    public DataTable DsOtExtendedInfo = new DataTable();
    public int Type;
    
    /// <summary>
    /// Static, so one controller and repository instance is shared by all requests.
    /// </summary>
    private static readonly OtController OtController = new OtController(new OtRepository());


    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.ReportsView);

        var assetId = int.Parse(Request["AssetID"]);
        Type = int.Parse(Request["type"]);

        // Returning here leaves every field except Type at its initial value.
        if (!FeatureTogglesProvider.IsSyncOtDataToClassicEnabled
            || Type != (int)AssetType.OtBusConfig
            )
        {
            return;
        }
        
        var busConfigIdObj = OtController.GetBusConfigIdByAssetId(assetId);
        // A DBNull bus config ID selects the parent case, which uses the longer join chain through
        // a parent module.
        var isParentBusConfig = busConfigIdObj == DBNull.Value;
        
        var moduleTableJoin = "";
        if (!isParentBusConfig)
        {
            // Direct chain: module, then its bus config, then the main module, then its scan
            // records, joined to a per-main-module MAX(LastScan) subquery.
            moduleTableJoin = @"LEFT JOIN tblOTBusConfig ON tblOTBusConfig.Id = tblOTModule.BusConfigId
                        LEFT JOIN tblOTMainModule ON tblOTBusConfig.MainModuleId = tblOTMainModule.Id
                        LEFT JOIN tblOTScannedBy ON tblOTMainModule.Id = tblOTScannedBy.MainModuleId
                        LEFT JOIN (
                            SELECT MainModuleId, MAX(LastScan) AS LastScanned
                            FROM tblOTScannedBy
                            GROUP BY MainModuleId
                        ) AS LastScannedBy ON tblOTScannedBy.MainModuleId = LastScannedBy.MainModuleId AND tblOTScannedBy.LastScan = LastScannedBy.LastScanned";
        }
        else
        {
            // Parent chain, one level deeper: module, then its bus config, then the module that
            // owns that bus config, then that module's bus config, then the main module.
            moduleTableJoin = @"LEFT JOIN tblOTBusConfig ON tblOTBusConfig.Id = tblOTModule.BusConfigId
                        LEFT JOIN tblOTModule as parentModule ON parentModule.Id = tblOTBusConfig.ModuleId
                        LEFT JOIN tblOTBusConfig as parentBusConfig ON parentBusConfig.Id = parentModule.BusConfigId
                        LEFT JOIN tblOTMainModule ON parentBusConfig.MainModuleId = tblOTMainModule.Id
                        LEFT JOIN tblOTScannedBy ON tblOTMainModule.Id = tblOTScannedBy.MainModuleId
                        LEFT JOIN (
                            SELECT MainModuleId, MAX(LastScan) AS LastScanned
                            FROM tblOTScannedBy
                            GROUP BY MainModuleId
                        ) AS LastScannedBy ON tblOTScannedBy.MainModuleId = LastScannedBy.MainModuleId AND tblOTScannedBy.LastScan = LastScannedBy.LastScanned";
        }
        
        // Only the join text is inserted into the SQL string; the asset ID goes in as the @AssetId
        // parameter.
        var q = $@"SELECT tblOTModule.Id as OtModuleId, tblOTModule.ComponentType as OtComponentType,
                    tblOTModule.Route as OtRoute, tblOTModule.PartNumber as OtPartNumber,
                    tblOTModule.PositionInBusConfig as OtPositionInBusConfig, tblOTScannedBy.Port as OtPort,
                    tblOTScannedBy.LastTried as OtLastTried, tblOTScannedBy.LastScan as OtLastScan,
                    tblOTScannedBy.ProtocolName as OtProtocolName,
                    tblOTScannedBy.ScanTargetName as OtScanTargetName, tblOTScannedBy.SensorName as OtSensorName,
                    tblOTMainModule.Route as OTMainModuleRoute FROM tblOTModule {moduleTableJoin} WHERE tblOTModule.AssetId = @AssetId";
        
        DsOt = DB.ExecuteDataset(q, true, DB.NewDBParameter("@AssetId", assetId));
        
        // When the asset has no modules, the extended info and scanner data are not loaded.
        if (DsOt.Rows.Count == 0)
        {
            return;
        }


        // Only the first row is examined. DataTable column lookup ignores case, so "otmoduleId"
        // finds the OtModuleId alias. A failed parse leaves moduleId as Guid.Empty.
        Guid.TryParse(DsOt.Rows[0]["otmoduleId"].ToString(), out var moduleId);
        Guid mainMoudleId;
        // BusConfigId needs to be checked in order to determine which query to use
        if (!isParentBusConfig)
        {
            // Matches the join choice above: this branch reads the module's own bus config, and
            // the other branch reads the parent's bus config.
            mainMoudleId = Utils.FixDbNull<Guid>(DB.ExecuteScalar(@"SELECT tblOTBusConfig.MainModuleId
                                                                    FROM tblOTBusConfig
                                                                    JOIN tblOTModule ON tblOTBusConfig.Id = tblOTModule.BusConfigId
                                                                    WHERE tblOTModule.Id = @moduleId", true, DB.NewDBParameter("@moduleId", moduleId)));
        }
        else
        {
            mainMoudleId = Utils.FixDbNull<Guid>(DB.ExecuteScalar(@"SELECT parentBusConfig.MainModuleId
                                                                    FROM tblOTBusConfig as parentBusConfig
                                                                    JOIN tblOTModule as parentModule ON parentModule.BusConfigId = parentBusConfig.Id
                                                                    JOIN tblOTBusConfig ON tblOTBusConfig.ModuleId = parentModule.Id
                                                                    JOIN tblOTModule ON tblOTBusConfig.Id = tblOTModule.BusConfigId
                                                                    WHERE tblOTModule.Id = @moduleId", true, DB.NewDBParameter("@moduleId", moduleId)));
        }
        // Extended info is loaded only when the first module is itself the main module; the
        // Guid.Empty test keeps two empty IDs from counting as a match.
        var isMainModule = mainMoudleId == moduleId;
        if (isMainModule && mainMoudleId != Guid.Empty)
        {
            DsOtExtendedInfo = DB.ExecuteDataset(@"SELECT [Key], [Value] FROM tblOTMainModuleExtendedInformation
                                    WHERE MainModuleId=@mainModuleId", true, DB.NewDBParameter("@mainModuleId", mainMoudleId));
        }

        // Scanner details are fetched from the controller only when the first row carries no
        // sensor name.
        if (string.IsNullOrEmpty(Utils.FixDbNull<string>(DsOt.Rows[0]["OtSensorName"])))
        {
            OtScannedBy = OtController.GetScannedBy(assetId);
        }
    }
    
}
