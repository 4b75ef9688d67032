/*
 * Queues a stored asset for a computer scan. It reads the asset's name, unique key, domain and
 * address from tblAssets by id and builds a ScanningAsset that is scanned by its name. That asset
 * goes into the computer wait queue unless an entry with the same id is already there.
 */
using System.Data;
using PrineMex.Domain.PerformanceCounters;
using PrineMex.Domain.Scanning;
using PrineMex.Queue;
using PrineMex.Utilities.BaseClasses;
using PrineMex.DL.Infrastructure;

namespace PrineMex
{
    public static partial class AssetScanner
    {
        /// <summary>
        /// Puts a known asset into the computer scan queue (with priority when asked), unless it is
        /// queued already; it carries the performance counters to read.
        /// </summary>
        public static void ActivateSmartEventFromASS(int assetId, ScanMethod scanMethod, bool priority, IDbConnection connection, int shutDown, int shutDownTime, PerformanceMetrics metrics)
        {
            // The query runs on the caller's connection.
            var rows = DB.Instance.ExecuteDataset(connection, "SELECT AssetName, AssetUnique, Domain, IPAddress FROM tblAssets WHERE AssetID = @assetId", DB.Instance.NewDBParameter("@assetId", assetId)).Rows;
            if (rows.Count == 0)
            {
                // An unknown id queues nothing and raises no error.
                return;
            }

            // ScanDestination is the stored AssetName, so the scan targets the name rather than
            // the IP address.
            var asset = new ScanningAsset
            {
                AssetID = assetId.ToString(),
                AssetIdNumeric = assetId,
                AssetName = rows[0]["AssetName"].ToString(),
                AssetUnique = rows[0]["AssetUnique"].ToString(),
                Domain = rows[0]["Domain"].ToString(),
                IpAddress = rows[0]["IPAddress"].ToString(),
                ScanDestination = rows[0]["AssetName"].ToString(),
                ScanMethod = scanMethod,
                PerformanceMetrics = metrics
            };
            var queue = DiContainer.GetInstance<IComputerWaitQueue>();
            // The check and the enqueue share the queue's lock, so two callers cannot both add the
            // same id.
            lock (queue.LockObject)
            {
                if (!queue.AlreadyInQueue(a => a.AssetIdNumeric == assetId))
                {
                    // Priority maps to level 0, and any other call to level 1.
                    queue.Enqueue(asset, priority ? 0 : 1);
                }
            }
        }
    }
}
