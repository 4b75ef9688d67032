using System.Data;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.Domain.Scanning;
using PrineMex.Helper;
using PrineMex.Queue;
using PrineMex.Utilities;
using PrineMex.Utilities.BaseClasses;

namespace PrineMex
{
    public static partial class AssetScanner
    {
        /// <summary>
        /// Queues an address for the IP scan (the IP wait queue that DispatchJob takes), by the
        /// given scan method, and in the scanning queue (tsysCurrentScans). The IP queue keeps no priority or schedule flag.
        /// </summary>
        public static void AddIpAddressToQueue(string ipAddress, ScanMethod scanMethod, string scanMethodDescription, bool priority, bool fromSchedule, bool forceFullRescan)
        {
            var queue = DiContainer.GetInstance<IIpWaitQueue>();
            lock (queue.LockObject)
            {
                queue.Enqueue(new IpAddressToScan { IPToPing = ipAddress, ScanMethod = scanMethod, ScanMethodDescription = scanMethodDescription, ForceFullRescan = forceFullRescan });
                DiContainer.GetInstance<IScanProgressManager>().NewScan(ipAddress, priority, ScanProgressType.Created, ipAddress);
            }
        }

        /// <summary>
        /// Makes the asset the stored asset of the id and records that it is being worked on in
        /// the scan progress (tsysCurrentScans, by its AssetUnique).
        /// </summary>
        public static void UpdateScanStatus(int scanAssetId, ScanningAsset scanningAsset, IDbConnection connection)
        {
            scanningAsset.AssetIdNumeric = scanAssetId;
            scanningAsset.AssetUnique = DB.Instance.ExecuteScalar(connection, "SELECT AssetUnique FROM tblAssets WHERE AssetID = @id", DB.Instance.NewDBParameter("@id", scanAssetId)) as string;
            if (scanningAsset.AssetUnique != null)
            {
                DiContainer.GetInstance<IScanProgressManager>().UpdateScan(scanningAsset.AssetUnique, ScanProgressType.Scanning);
            }
        }
    }
}
