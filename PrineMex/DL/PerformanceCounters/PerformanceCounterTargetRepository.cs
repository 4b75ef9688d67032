/*
 * Builds every performance counter target together with its scans, its assets and its asset group.
 * Four whole tables are read with four queries on the context's connection, and then joined in
 * memory by target id. A target with no scans or assets gets empty lists, and one whose
 * AssetGroupId matches no group gets a null AssetGroup.
 */
using System.Collections.Generic;
using System.Linq;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Domain.PerformanceCounters;
using PrineMex.IDL.PerformanceCounters;
using PrineMex.Utilities;
using Ralvorix.EF.Toolkit;

namespace PrineMex.DL.PerformanceCounters
{
    public class PerformanceCounterTargetRepository : IPerformanceCounterTargetRepository
    {
        public List<PerformanceCounterTarget> GetAll(IDbContext context)
        {
            List<PerformanceCounterTarget> targets;
            // Each read sits in its own using block, so its DataTable is released before the next
            // query runs.
            using (var table = DB.Instance.ExecuteDataset(context.Connection, "SELECT Id, Name, TargetGroupType, ReportQuery, AssetGroupId, Metrics, Interval, Enabled FROM tblPerformanceCounterTargets"))
            {
                targets = Utils.DataTableToList<PerformanceCounterTarget>(table);
            }

            List<PerformanceCounterTargetScan> scans;
            using (var table = DB.Instance.ExecuteDataset(context.Connection, "SELECT PerformanceCounterTargetId, ScanServer, ErrorText, Lastscanned FROM tblPerformanceCounterTargetScans"))
            {
                scans = Utils.DataTableToList<PerformanceCounterTargetScan>(table);
            }

            List<PerformanceCounterTargetAsset> assets;
            using (var table = DB.Instance.ExecuteDataset(context.Connection, "SELECT t.PerformanceCounterTargetId, a.AssetID, a.Assettype, a.Scanserver FROM tblPerformanceCounterTargetAssets t INNER JOIN tblAssets a ON a.AssetID = t.AssetID"))
            {
                // These rows are built by hand because each needs a nested Asset filled from the
                // joined tblAssets columns. The inner join drops target rows whose asset is not in
                // tblAssets.
                assets = table.Rows.Cast<System.Data.DataRow>().Select(row => new PerformanceCounterTargetAsset
                {
                    PerformanceCounterTargetId = Utils.FixDbNull<int>(row["PerformanceCounterTargetId"]),
                    Asset = new Asset { Id = Utils.FixDbNull<int>(row["AssetID"]), Assettype = (AssetTypes)Utils.FixDbNull<int>(row["Assettype"]), Scanserver = Utils.FixDbNull<string>(row["Scanserver"]) }
                }).ToList();
            }

            List<AssetGroup> groups;
            // AssetGroupID is aliased as Id, the property that the match below compares with
            // target.AssetGroupId.
            using (var table = DB.Instance.ExecuteDataset(context.Connection, "SELECT AssetGroupID AS Id, Dynamic FROM tblAssetGroups"))
            {
                groups = Utils.DataTableToList<AssetGroup>(table);
            }

            // Each target filters the whole scan and asset lists, so the cost grows with targets
            // times rows. Example: two scan rows for target 1 and none for target 2 give target 1
            // two scans and target 2 an empty list.
            foreach (var target in targets)
            {
                target.PerformanceCounterTargetScans = scans.Where(e => e.PerformanceCounterTargetId == target.Id).ToList();
                target.PerformanceCounterTargetAssets = assets.Where(e => e.PerformanceCounterTargetId == target.Id).ToList();
                target.AssetGroup = groups.FirstOrDefault(e => e.Id == target.AssetGroupId);
            }

            return targets;
        }
    }
}
