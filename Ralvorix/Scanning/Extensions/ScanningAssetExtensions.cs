using System;
using System.Collections.Generic;
using System.Data;
using PrineMex;
using PrineMex.Domain.Scanning;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;

namespace Ralvorix.Scanning.Extensions
{
    /// <summary>
    /// The per-section scan state of an asset: a section (its TblWaitTime row, keyed by lower-case
    /// name) is due once its wait days have passed since the asset's TsysLastscan row for it.
    /// </summary>
    public static class ScanningAssetExtensions
    {
        /// <summary>
        /// True when the section has no wait time, the asset has no last scan of it, or its wait
        /// days have passed on the database clock.
        /// </summary>
        public static bool OkToScan(this ScanningAsset asset, string section)
        {
            if (asset.SectionLastScannedTimes == null || !asset.TblWaitTime.TryGetValue(section.ToLower(), out var waitTime) || !asset.SectionLastScannedTimes.TryGetValue(waitTime.Id, out var lastScan))
            {
                return true;
            }
            return lastScan.LastScan.AddDays(waitTime.WaitDays) <= DiContainer.GetInstance<IDateTimeService>().GetDatabaseDateTime();
        }

        /// <summary>
        /// Stores the section's scan start as its last scan on the asset and in TsysLastscan, with
        /// the seconds since then as its scan time. A section without a wait time is not stored.
        /// </summary>
        public static void UpdateLastScan(this ScanningAsset asset, string section, DateTime scanStart, IDbConnection connection, IDB db)
        {
            if (!asset.TblWaitTime.TryGetValue(section.ToLower(), out var waitTime))
            {
                return;
            }
            var scanTime = (DiContainer.GetInstance<IDateTimeService>().GetDatabaseDateTime() - scanStart).TotalSeconds;
            IDbDataParameter[] Parameters() => new[] { db.NewDBParameter("@AssetID", asset.AssetID), db.NewDBParameter("@cfgcode", waitTime.Id), db.NewDBParameter("@lasttime", scanStart), db.NewDBParameter("@scantime", scanTime) };
            if (db.ExecuteNonQuery(connection, "UPDATE TsysLastscan SET Lasttime = @lasttime, Scantime = @scantime WHERE AssetID = @AssetID AND CFGcode = @cfgcode", Parameters()) == 0)
            {
                db.ExecuteNonQuery(connection, "INSERT INTO TsysLastscan (AssetID, CFGcode, Lasttime, Scantime) VALUES (@AssetID, @cfgcode, @lasttime, @scantime)", Parameters());
            }
            asset.SectionLastScannedTimes ??= new Dictionary<int, SectionLastScan>();
            asset.SectionLastScannedTimes[waitTime.Id] = new SectionLastScan { LastScan = scanStart };
        }
    }
}
