using System;
using System.Collections.Generic;
using System.Data;

namespace LS
{
    /// <summary>The assets of an asset group.</summary>
    public static class DynamicGroup
    {
        /// <summary>
        /// What each filter type (tsysAssetGroupFilter.Compare) compares: a column of the assets query below, or, for the
        /// software (3) and the IP location (5), a condition that an asset has such a row ({0} the operator and value).
        /// </summary>
        internal static readonly Dictionary<int, string> Columns = new Dictionary<int, string>
        {
            { 3, "EXISTS (SELECT tblSoftware.AssetID FROM tblSoftware INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID WHERE tblSoftware.AssetID = tblAssets.AssetID AND tblSoftwareUni.softwareName {0} AND COALESCE(tblSoftware.softwareVersion, '') LIKE {1})" },
            { 5, "EXISTS (SELECT tsysIPLocations.StartIP FROM tsysIPLocations WHERE tblAssets.IPNumeric BETWEEN tsysIPLocations.StartIP AND tsysIPLocations.EndIP AND tsysIPLocations.IPLocation {0})" },
            { 7, "tblAssets.Assettype" }, { 8, "tsysOS.OSname" }, { 10, "tblAssets.Scanserver" }, { 11, "tblComputersystem.SystemType" },
            { 12, "tblAssetCustom.State" }, { 14, "tblComputersystem.Domainrole" }, { 18, "tblSystemEnclosure.ChassisTypes" }
        };

        /// <summary>
        /// The assets of the group of <paramref name="assetGroupId"/>: a static group's those of tblAssetGroupLink, a dynamic
        /// group's those that match all its filters (none without a filter); none for no group.
        /// </summary>
        public static DataTable Querybuilder(string assetGroupId)
        {
            int id;
            int.TryParse(assetGroupId, out id);
            if (!Convert.ToBoolean(DB.ExecuteScalar("SELECT Dynamic FROM tblAssetGroups WHERE AssetGroupID = @id", DB.NewDBParameter("@id", id)) ?? false))
                return DB.ExecuteDataset("SELECT AssetID FROM tblAssetGroupLink WHERE AssetGroupID = @id", DB.NewDBParameter("@id", id));
            var conditions = new List<string>();
            var parameters = new List<IDbDataParameter>();
            foreach (DataRow filter in DB.ExecuteDataset("SELECT Compare, Operator, Comparevalue, VersionCompareValue FROM tsysAssetGroupFilter WHERE AssetGroupID = @id",
                DB.NewDBParameter("@id", id)).Rows)
            {
                int compare = Convert.ToInt32(filter["Compare"]), op = Convert.ToInt32(filter["Operator"]);
                string value = "@v" + parameters.Count;
                parameters.Add(DB.NewDBParameter(value, filter["Comparevalue"].ToString()));
                string column = compare > 18 ? "tblAssetCustom.Custom" + (compare - 18) : Columns[compare];
                if (compare != 3 && compare != 5)
                {
                    conditions.Add(column + " " + Comparison(op, value));
                    continue;
                }
                // an asset without such a row is one that isn't equal to or like the value
                string version = "@v" + parameters.Count;
                parameters.Add(DB.NewDBParameter(version, "%" + filter["VersionCompareValue"] + "%"));
                conditions.Add((op == 2 || op == 4 ? "NOT " : "") + string.Format(column, Comparison(op == 2 ? 1 : op == 4 ? 3 : op, value), version));
            }
            if (conditions.Count == 0) conditions.Add("1 = 0");
            return DB.ExecuteDataset(@"SELECT tblAssets.AssetID FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
                LEFT OUTER JOIN tsysOS ON tsysOS.OScode = tblAssets.OScode LEFT OUTER JOIN tblComputersystem ON tblComputersystem.AssetID = tblAssets.AssetID
                LEFT OUTER JOIN tblSystemEnclosure ON tblSystemEnclosure.AssetID = tblAssets.AssetID WHERE " + string.Join(" AND ", conditions), parameters.ToArray());
        }

        /// <summary>A filter's operator (1 Equal To, 2 Not Equal To, 3 Like, 4 Not Like, 5 &gt;=, 6 &lt;=) with its value.</summary>
        private static string Comparison(int op, string value)
        {
            switch (op)
            {
                case 2: return "<> " + value;
                case 3: return "LIKE '%' + " + value + " + '%'";
                case 4: return "NOT LIKE '%' + " + value + " + '%'";
                case 5: return ">= " + value;
                case 6: return "<= " + value;
                default: return "= " + value;
            }
        }
    }
}
