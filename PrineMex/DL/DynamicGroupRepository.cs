/*
 * Builds and runs the SQL that lists a group's members, limited to a scan server and an asset
 * type. Querybuilder first reads tblAssetGroups to tell a static group from a dynamic one. For a
 * dynamic group, it turns each tsysAssetGroupFilter row into a condition through Columns and
 * Comparison. The member subquery is then placed inside a final select of AssetID and Assettype.
 * Filter values enter the SQL as numbered @v parameters; column text comes from Columns or from
 * the custom field number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PrineMex.DL.Infrastructure;
using PrineMex.IDL;

namespace PrineMex.DL
{
    /// <summary>
    /// The members of an asset group: a static group's as tblAssetGroupLink lists them, a dynamic group's the assets that
    /// match all its filters (tsysAssetGroupFilter; none without a filter).
    /// </summary>
    public class DynamicGroupRepository : IDynamicGroupRepository
    {
        // The filters' SQL stands in the web console's LS.DynamicGroup too: the service doesn't reference LS.
        private static readonly Dictionary<int, string> Columns = new Dictionary<int, string>
        {
            { 3, "EXISTS (SELECT tblSoftware.AssetID FROM tblSoftware INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID WHERE tblSoftware.AssetID = tblAssets.AssetID AND tblSoftwareUni.softwareName {0} AND COALESCE(tblSoftware.softwareVersion, '') LIKE {1})" },
            { 5, "EXISTS (SELECT tsysIPLocations.StartIP FROM tsysIPLocations WHERE tblAssets.IPNumeric BETWEEN tsysIPLocations.StartIP AND tsysIPLocations.EndIP AND tsysIPLocations.IPLocation {0})" },
            { 7, "tblAssets.Assettype" }, { 8, "tsysOS.OSname" }, { 10, "tblAssets.Scanserver" }, { 11, "tblComputersystem.SystemType" },
            { 12, "tblAssetCustom.State" }, { 14, "tblComputersystem.Domainrole" }, { 18, "tblSystemEnclosure.ChassisTypes" }
        };

        public DataTable Querybuilder(int assetGroupId, string scanServer, IDbConnection connection, int assetType = 0, bool plugins = false)
        {
            var parameters = new List<IDbDataParameter> { DB.Instance.NewDBParameter("@server", scanServer), DB.Instance.NewDBParameter("@type", assetType), DB.Instance.NewDBParameter("@group", assetGroupId) };
            string members = "SELECT AssetID FROM tblAssetGroupLink WHERE AssetGroupID = @group";
            // A group with no tblAssetGroups row gives a null scalar and is treated as static.
            if (Convert.ToBoolean(DB.Instance.ExecuteScalar(connection, "SELECT Dynamic FROM tblAssetGroups WHERE AssetGroupID = @group", DB.Instance.NewDBParameter("@group", assetGroupId)) ?? false))
            {
                var conditions = new List<string>();
                foreach (DataRow filter in DB.Instance.ExecuteDataset(connection, "SELECT Compare, Operator, Comparevalue, VersionCompareValue FROM tsysAssetGroupFilter WHERE AssetGroupID = @group",
                    DB.Instance.NewDBParameter("@group", assetGroupId)).Rows)
                {
                    int compare = Convert.ToInt32(filter["Compare"]), op = Convert.ToInt32(filter["Operator"]);
                    // The names follow the parameter count, so they stay unique: the first filter
                    // gets @v3, after @server, @type and @group, plus @v4 for its version; a
                    // filter other than 3 or 5 adds only its value, so the next filter starts at
                    // @v4.
                    string value = "@v" + parameters.Count, version = "@v" + (parameters.Count + 1);
                    parameters.Add(DB.Instance.NewDBParameter(value, filter["Comparevalue"].ToString()));
                    // A Compare above 18 names a custom field, so 21 gives tblAssetCustom.Custom3;
                    // any other Compare must be a key of Columns, because the indexer throws for
                    // an unknown key.
                    string column = compare > 18 ? "tblAssetCustom.Custom" + (compare - 18) : Columns[compare];
                    if (compare != 3 && compare != 5)
                    {
                        conditions.Add(column + " " + Comparison(op, value));
                        continue;
                    }
                    // an asset without such a row is one that isn't equal to or like the value
                    parameters.Add(DB.Instance.NewDBParameter(version, "%" + filter["VersionCompareValue"] + "%"));
                    // Operators 2 and 4 wrap the positive form (1 or 3) in NOT: Compare 3 with op
                    // 4 gives NOT EXISTS (... softwareName LIKE '%' + @v3 + '%' AND COALESCE(...)
                    // LIKE @v4); an empty VersionCompareValue gives %%, which matches any version,
                    // and the Compare 5 template has no {1} placeholder.
                    conditions.Add((op == 2 || op == 4 ? "NOT " : "") + string.Format(column, Comparison(op == 2 ? 1 : op == 4 ? 3 : op, value), version));
                }
                // tblAssetCustom is inner-joined, so an asset without a row there never belongs to
                // a dynamic group; the other joins are outer, so a missing OS, computer system or
                // enclosure row just yields NULL columns.
                members = @"SELECT tblAssets.AssetID FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
                    LEFT OUTER JOIN tsysOS ON tsysOS.OScode = tblAssets.OScode LEFT OUTER JOIN tblComputersystem ON tblComputersystem.AssetID = tblAssets.AssetID
                    LEFT OUTER JOIN tblSystemEnclosure ON tblSystemEnclosure.AssetID = tblAssets.AssetID WHERE " + (conditions.Count == 0 ? "1 = 0" : string.Join(" AND ", conditions));
            }
            // A null scanServer or an assetType of 0 removes that restriction.
            return DB.Instance.ExecuteDataset(connection, "SELECT AssetID, Assettype FROM tblAssets WHERE (@server IS NULL OR Scanserver = @server) AND (@type = 0 OR Assettype = @type) AND AssetID IN (" + members + ")",
                parameters.ToArray());
        }

        /// <summary>A filter's operator (1 Equal To, 2 Not Equal To, 3 Like, 4 Not Like, 5 &gt;=, 6 &lt;=) with its value.</summary>
        private static string Comparison(int op, string value)
        {
            // The value passed in is a parameter name, not the filter text; operator 1 and any
            // unlisted operator fall through to =.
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
