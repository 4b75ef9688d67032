/*
 * Reads OID scanning targets with their type names and icons, and turns each target value into a
 * readable name through a per-type lookup query. It can also attach each target's OID keys. The id
 * filter is applied in memory after the whole table is loaded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.Models.Oid;

namespace LS.Controllers
{
    /// <summary>Reads the OID scanning targets (tsysOIDTargets), their types (tsysOIDTargetTypes) and OIDs (tsysOIDTargetKeys).</summary>
    public class OIDTargetController
    {
        public List<OIDTargetType> GetOidTargetTypes()
        {
            // The (int) casts need the column to come back as exactly an int; a NULL or another
            // numeric type throws InvalidCastException.
            return DB.ExecuteDataset("SELECT TargetTypeID, TargetType, Icon FROM tsysOIDTargetTypes ORDER BY TargetTypeID").Rows.Cast<DataRow>()
                .Select(r => new OIDTargetType { TargetTypeID = (int)r["TargetTypeID"], Name = r["TargetType"].ToString(), Icon = r["Icon"].ToString() }).ToList();
        }

        public List<OIDKey> GetOidTargetKeys(int targetId)
        {
            return DB.ExecuteDataset("SELECT KeyID, OidKey, Label FROM tsysOIDTargetKeys WHERE TargetID = @id ORDER BY KeyID", DB.NewDBParameter("@id", targetId)).Rows.Cast<DataRow>()
                .Select(r => new OIDKey { OIDKeyID = (int)r["KeyID"], Key = r["OidKey"].ToString(), Label = r["Label"].ToString() }).ToList();
        }

        /// <summary>The targets of the comma separated ids, or all of them for none.</summary>
        public List<OIDTarget> GetOidTargets(string targetIds)
        {
            // Splits on commas and parses each part with int.Parse, so "3,7" gives [3, 7] while
            // "3,,7" throws FormatException. A null or empty string leaves ids null, which means
            // no filter.
            List<int> ids = string.IsNullOrEmpty(targetIds) ? null : targetIds.Split(',').Select(int.Parse).ToList();
            return DB.ExecuteDataset(@"SELECT t.TargetID, t.TargetTypeID, tt.TargetType, tt.Icon, t.Target, t.Manufacturer, t.Model, t.Enabled, t.DeleteOnRescan, t.Description
                FROM tsysOIDTargets t INNER JOIN tsysOIDTargetTypes tt ON tt.TargetTypeID = t.TargetTypeID ORDER BY t.TargetID").Rows.Cast<DataRow>()
                .Where(r => ids == null || ids.Contains((int)r["TargetID"]))
                .Select(r => new OIDTarget
                {
                    TargetID = (int)r["TargetID"],
                    TargetTypeID = (int)r["TargetTypeID"],
                    TargetTypeName = r["TargetType"].ToString(),
                    Icon = r["Icon"].ToString(),
                    Target = r["Target"].ToString(),
                    TargetName = TargetName((int)r["TargetTypeID"], r["Target"].ToString()),
                    Manufacturer = r["Manufacturer"].ToString(),
                    Model = r["Model"].ToString(),
                    Enabled = (bool)r["Enabled"],
                    DeleteOnRescan = (bool)r["DeleteOnRescan"],
                    Description = r["Description"].ToString()
                }).ToList();
        }

        /// <summary>The name of a target of the type (1 asset, 2 asset type, 3 and 4 asset group, 5 IP range, 6 report), or the target itself where none is found.</summary>
        private static string TargetName(int type, string target)
        {
            // The queries are indexed by type minus one. Types 3 and 4 share the asset group
            // query, and type 6 matches a report by its query text rather than by a number.
            string[] names =
            {
                "SELECT AssetName FROM tblAssets WHERE AssetID = @target", "SELECT AssetTypename FROM tsysAssetTypes WHERE AssetType = @target",
                "SELECT AssetGroup FROM tblAssetGroups WHERE AssetGroupID = @target", "SELECT AssetGroup FROM tblAssetGroups WHERE AssetGroupID = @target",
                "SELECT Ipstart + '-' + Ipend FROM tsysIPScanRanges WHERE IprangeID = @target", "SELECT Reporttitle FROM tsysreports WHERE Reportquery = @target"
            };
            int id = 0;
            // Returns the raw target when the type is outside 1 to 6, or when a target of any type
            // but 6 isn't an integer; for example, type 5 with "abc" returns "abc" without a
            // query.
            if (type < 1 || type > names.Length || type != 6 && !int.TryParse(target, out id)) return target;
            object name = DB.ExecuteScalar(names[type - 1], DB.NewDBParameter("@target", type == 6 ? (object)target : id));
            // A missing row (null) and a NULL column both fall back to the target itself.
            return name == null || name == DBNull.Value ? target : name.ToString();
        }

        public List<OIDTarget> RetrieveAllOidTargetsWithOidKeys(string targetIds)
        {
            List<OIDTarget> targets = GetOidTargets(targetIds);
            // Runs one key query per target, so the number of queries grows with the number of
            // targets returned.
            foreach (OIDTarget target in targets) target.OidKeys = GetOidTargetKeys(target.TargetID);
            return targets;
        }
    }
}
