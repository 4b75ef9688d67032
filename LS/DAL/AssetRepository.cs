/*
 * Reads single assets from tblAssets by their AssetID. It returns the asset type as a number, and
 * the network rows that link the asset's MAC addresses to the switch ports that saw them.
 */
using System;
using System.Data;

namespace LS.DAL
{
    /// <summary>The assets (tblAssets).</summary>
    public partial class AssetRepository
    {
        public int GetAssetType(int assetId)
        {
            // A null scalar result is turned into 0 before the conversion.
            return Convert.ToInt32(DB.ExecuteScalar("SELECT Assettype FROM tblAssets WHERE AssetID = @assetId", DB.NewDBParameter("@assetId", assetId)) ?? 0);
        }

        /// <summary>The asset's address with each of its MAC addresses and the switch port where a switch last saw the MAC.</summary>
        public DataTable LoadLimitedNetworkInfo(int assetId)
        {
            // Gives one row per MAC address and per switch sighting of it. An asset with no MAC
            // rows gives none, and a MAC that no switch has seen keeps null switch and port
            // columns. The latest sighting comes first.
            return DB.ExecuteDataset(@"SELECT tblAssets.IPAddress AS ipaddress, tblassetMacAddress.Mac AS mac, Switch.AssetID AS switchassetid,
    Switch.AssetName AS switchassetname, tblSNMPAssetMac.IfIndex AS ifIndex, tblSNMPInfo.IfDescription, tblSNMPInfo.PortName AS Portname,
    tblSNMPInfo.IfName AS ifName, tblSNMPInfo.IfAlias AS ifAlias, tblSNMPAssetMac.LastSeen
FROM tblAssets INNER JOIN tblassetMacAddress ON tblassetMacAddress.AssetID = tblAssets.AssetID
    LEFT OUTER JOIN tblSNMPAssetMac ON tblSNMPAssetMac.AssetMacAddress = tblassetMacAddress.Mac
    LEFT OUTER JOIN tblSNMPInfo ON tblSNMPInfo.AssetID = tblSNMPAssetMac.AssetID AND tblSNMPInfo.IfIndex = tblSNMPAssetMac.IfIndex
    LEFT OUTER JOIN tblAssets Switch ON Switch.AssetID = tblSNMPAssetMac.AssetID
WHERE tblAssets.AssetID = @assetId ORDER BY tblSNMPAssetMac.LastSeen DESC", DB.NewDBParameter("@assetId", assetId));
        }
    }
}
