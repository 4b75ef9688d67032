using System;
using System.Collections.Generic;

namespace LS.Widgets
{
    /// <summary>
    /// The SCCM overview widget: the active assets this installation scanned (LSCount), those that SCCM knows
    /// (SCCMCount, tblSccmAsset), those both know (BothCount) and those only SCCM knows (SCCMOnlyCount).
    /// </summary>
    public static class SCCMOverview
    {
        public static void Load(object sender, EventArgs e, ref Dictionary<string, int> AssetCounts)
        {
            const string active = "FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID WHERE tblAssetCustom.State = 1";
            const string sccm = " AND tblAssets.AssetID IN (SELECT AssetId FROM tblSccmAsset)";
            AssetCounts["LSCount"] = Count("SELECT COUNT(*) " + active + " AND tblAssets.Lastseen IS NOT NULL");
            AssetCounts["SCCMCount"] = Count("SELECT COUNT(*) " + active + sccm);
            AssetCounts["BothCount"] = Count("SELECT COUNT(*) " + active + sccm + " AND tblAssets.Lastseen IS NOT NULL");
            AssetCounts["SCCMOnlyCount"] = Count("SELECT COUNT(*) " + active + sccm + " AND tblAssets.Lastseen IS NULL");
        }

        private static int Count(string sql)
        {
            return Convert.ToInt32(DB.ExecuteScalar(sql));
        }
    }
}
