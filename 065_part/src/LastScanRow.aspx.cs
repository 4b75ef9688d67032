/*
 * Loads scan timing for one asset and scan configuration into public fields that the page markup
 * reads. Page_Load runs a view-permission check before any query. When the stored procedure
 * returns no rows for a Windows cluster configuration, the timing comes from the cluster's nodes
 * instead.
 */
using System;
using System.Data;

public partial class Asset_Helpers_LastScanRow : LS.NoViewStatePage
{
    /// <summary>
    /// Replaced by the cluster query's result when the stored procedure returns no rows and the
    /// configuration is windowscluster.
    /// </summary>
    public DataTable RstScanTime;
    public DataTable SccmScanDate;
    public int AssetId;
    public string CfgName;
    
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.CanView);
        // int.Parse throws when AssetId is missing or not numeric, so this happens before any
        // query runs.
        AssetId = int.Parse(Request["AssetId"]);
        CfgName = Request["cfgname"];
        RstScanTime = LS.DB.ExecuteObject(
            "web50getScantime",
            true,
            LS.DB.NewDBParameter("@comp", Request["assetid"]),
            LS.DB.NewDBParameter("@CFGNAME", CfgName)
        );

        SccmScanDate = LS.DB.ExecuteDataset(
            "SELECT LastScanDate FROM tblsccmasset WHERE AssetID = @assetId",
            LS.DB.NewDBParameter("@assetId", AssetId)
        );
        
        /*
         * Determines whether this a cluster node, if so we pick the last known scan from any cluster member...
         */

        if (RstScanTime.Rows.Count == 0)
        {
            // The value is lowercased first, so WindowsCluster and WINDOWSCLUSTER both take this
            // path.
            if (Request["cfgname"].ToLowerInvariant()=="windowscluster")
            {
                // The inner subquery finds the clusters this asset belongs to, and the outer one
                // matches every node of those clusters, this asset included.
                RstScanTime = LS.DB.ExecuteDataset(@"SELECT TOP 1 TsysWaittime.Waitdays, TsysLastscan.Lasttime, TsysLastscan.Scantime, TsysWaittime.Mode
                                            FROM  TsysWaittime
                                            INNER JOIN TsysLastscan ON TsysWaittime.CFGCode = TsysLastscan.CFGcode
                                            WHERE TsysWaittime.CFGname = @CFGNAME AND TsysLastscan.AssetID IN (
	                                            SELECT AssetId FROM tblWindowsClusterNode WHERE WindowsClusterId IN (
		                                            SELECT WindowsClusterId FROM tblWindowsClusterNode WHERE tblWindowsClusterNode.AssetId = @assetId
	                                            )
                                            )",
                    LS.DB.NewDBParameter("@CFGNAME", CfgName),
                    LS.DB.NewDBParameter("@assetId", AssetId)
                );
            }
        }

    }
}
