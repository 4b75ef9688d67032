/*
 * Loads, saves and removes performance scanning targets. A target picks its assets by report, by
 * asset group or by a manual list kept in tblPerformanceCounterTargetAssets, and Save stores only
 * the field that fits its type and rewrites the manual list. Reading joins the report title and
 * asset group name, then loads each target's asset list with one more query per target. Remove
 * clears the asset links and per-server run rows before the target itself.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.Enums;
using LS.Models;
using LS.Models.Assets;
using LS.Models.PerformanceCounters;

namespace LS.DAL
{
    /// <summary>The performance scanning targets (tblPerformanceCounterTargets), their selected assets (tblPerformanceCounterTargetAssets) and runs.</summary>
    public class PerformanceTargetRepository
    {
        public List<PerformanceTarget> GetPerformanceTargets(int? id = null)
        {
            // A null id matches every target through @id IS NULL; a number returns at most that
            // one. The LEFT joins leave AssetGroup or Report null where no asset group or report
            // row matches.
            List<PerformanceTarget> targets = DB.ExecuteDataset(@"SELECT t.Id, t.Name, t.TargetGroupType, t.ReportQuery, t.AssetGroupId, t.Metrics, t.Interval, t.Enabled, g.AssetGroup, r.Reporttitle
                FROM tblPerformanceCounterTargets t LEFT OUTER JOIN tblAssetGroups g ON g.AssetGroupID = t.AssetGroupId LEFT OUTER JOIN tsysreports r ON r.Reportquery = t.ReportQuery
                WHERE @id IS NULL OR t.Id = @id ORDER BY t.Name", DB.NewDBParameter("@id", id)).Rows.Cast<DataRow>().Select(row => new PerformanceTarget
            {
                Id = (int)row["Id"],
                Name = row["Name"].ToString(),
                TargetGroupType = (TargetGroupType)(int)row["TargetGroupType"],
                ReportQuery = row["ReportQuery"] as string,
                AssetGroupId = Utils.FixDbNull<int?>(row["AssetGroupId"]),
                Metrics = Utils.FixDbNull<long>(row["Metrics"]),
                Interval = (int)row["Interval"],
                Enabled = (bool)row["Enabled"],
                AssetGroup = row["AssetGroup"] == System.DBNull.Value ? null : new AssetGroup { AssetGroupId = Utils.FixDbNull<int>(row["AssetGroupId"]), Name = row["AssetGroup"].ToString() },
                Report = row["Reporttitle"] == System.DBNull.Value ? null : new Report { Reportquery = row["ReportQuery"].ToString(), ReportTitle = row["Reporttitle"].ToString() }
            }).ToList();
            // Each target's linked assets are read separately, with their type icon where the type
            // is known; a target with no link rows gets an empty list.
            foreach (PerformanceTarget target in targets)
                target.Assets = DB.ExecuteDataset(@"SELECT a.AssetID, a.AssetName, t.AssetTypeIcon16 FROM tblPerformanceCounterTargetAssets p INNER JOIN tblAssets a ON a.AssetID = p.AssetID
                    LEFT OUTER JOIN tsysAssetTypes t ON t.AssetType = a.Assettype WHERE p.PerformanceCounterTargetId = @id ORDER BY a.AssetName", DB.NewDBParameter("@id", target.Id))
                    .Rows.Cast<DataRow>().Select(row => new Asset { AssetId = (int)row["AssetID"], AssetName = row["AssetName"].ToString(), AssetTypeIcon16 = row["AssetTypeIcon16"].ToString() }).ToList();
            return targets;
        }

        /// <summary>The target's last run on each scanning server (tblPerformanceCounterTargetScans).</summary>
        public DataTable GetScans(int id)
        {
            // One row per scanning server that ran the target, sorted by server name.
            return DB.ExecuteDataset("SELECT ScanServer, Lastscanned, ErrorText FROM tblPerformanceCounterTargetScans WHERE PerformanceCounterTargetId = @id ORDER BY ScanServer",
                DB.NewDBParameter("@id", id));
        }

        public void Save(PerformanceTarget target)
        {
            // ReportQuery is stored only for Report targets and AssetGroupId only for AssetGroup
            // targets; the other is written as null, so changing the type clears the old choice.
            // The same array serves the insert and the update.
            IDbDataParameter[] values =
            {
                DB.NewDBParameter("@name", target.Name), DB.NewDBParameter("@type", (int)target.TargetGroupType),
                DB.NewDBParameter("@report", target.TargetGroupType == TargetGroupType.Report ? target.ReportQuery : null),
                DB.NewDBParameter("@group", target.TargetGroupType == TargetGroupType.AssetGroup ? target.AssetGroupId : null), DB.NewDBParameter("@metrics", target.Metrics),
                DB.NewDBParameter("@interval", target.Interval), DB.NewDBParameter("@id", target.Id)
            };
            // An Id of 0 marks a new target, which is inserted enabled. Its Id is then taken as
            // the highest Id in the table and set on the object, so the asset links below use it.
            if (target.Id == 0)
            {
                DB.ExecuteNonQuery(@"INSERT INTO tblPerformanceCounterTargets (Name, TargetGroupType, ReportQuery, AssetGroupId, Metrics, Interval, Enabled)
                    VALUES (@name, @type, @report, @group, @metrics, @interval, 1)", values);
                target.Id = System.Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(Id) FROM tblPerformanceCounterTargets"));
            }
            else
                DB.ExecuteNonQuery(@"UPDATE tblPerformanceCounterTargets SET Name = @name, TargetGroupType = @type, ReportQuery = @report, AssetGroupId = @group,
                    Metrics = @metrics, Interval = @interval WHERE Id = @id", values);
            // The asset links are removed in every case and written again only for manual
            // selection, so a target switched to a report or group loses its old list.
            DB.ExecuteNonQuery("DELETE FROM tblPerformanceCounterTargetAssets WHERE PerformanceCounterTargetId = @id", DB.NewDBParameter("@id", target.Id));
            if (target.TargetGroupType == TargetGroupType.ManualAssetSelection)
                foreach (Asset asset in target.Assets)
                    DB.ExecuteNonQuery("INSERT INTO tblPerformanceCounterTargetAssets (PerformanceCounterTargetId, AssetID) VALUES (@id, @asset)",
                        DB.NewDBParameter("@id", target.Id), DB.NewDBParameter("@asset", asset.AssetId));
        }

        public void Remove(int id)
        {
            // The link and run rows are deleted before the target row they refer to.
            foreach (string table in new[] { "tblPerformanceCounterTargetAssets", "tblPerformanceCounterTargetScans" })
                DB.ExecuteNonQuery("DELETE FROM " + table + " WHERE PerformanceCounterTargetId = @id", DB.NewDBParameter("@id", id));
            DB.ExecuteNonQuery("DELETE FROM tblPerformanceCounterTargets WHERE Id = @id", DB.NewDBParameter("@id", id));
        }

        public void Set(int id, string column, object value)
        {
            // Writes one column of one target; Save's update leaves Enabled as it is.
            DB.ExecuteNonQuery("UPDATE tblPerformanceCounterTargets SET " + column + " = @value WHERE Id = @id", DB.NewDBParameter("@value", value), DB.NewDBParameter("@id", id));
        }
    }
}
