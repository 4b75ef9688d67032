/*
 * Adds the push-scanning exclusions, the last-uptime tracking and the lookup tables of shared scan
 * rows to the configuration, which is also an IDataTranslator.
 */
using System;
using System.Collections;
using System.Data;
using PrineMex.BL.DatabaseCache;
using PrineMex.Utilities.Data;

namespace PrineMex.BL
{
    public partial interface IScanConfig : IDataTranslator
    {
        TsysDoNotScanCache TsysDoNotScan { get; }
        TsysDomainExcludeCache TsysDomainExclude { get; }
        DateTime? GetLastScannedUptime(int assetId, IDbConnection connection, IDB db);
        /// <summary>
        /// The last uptime is read using the caller's connection and IDB, but set with no
        /// connection at all.
        /// </summary>
        void SetLastScannedUptime(int assetId, DateTime lastUptime);

        /// <summary>
        /// The ids of the shared rows that scanned sections point at, by their lower-case key or
        /// hash, each used under its lock.
        /// </summary>
        Hashtable FeatureUniTable { get; }
        /// <summary>
        /// Each Hashtable has its own lock object; a Hashtable is safe only for many readers with a
        /// single writer, so any check-then-add on a table must hold its lock, or two scans could
        /// both add the same key.
        /// </summary>
        object LockFeatureUniTable { get; }
        Hashtable ServiceUniTable { get; }
        object LockServiceUniTable { get; }
        Hashtable BootConfigurationUniTable { get; }
        object LockBootConfigurationUniTable { get; }
        Hashtable GroupUniTable { get; }
        object LockGroupUniTable { get; }
        Hashtable ShareUniTable { get; }
        object LockShareUniTable { get; }
        Hashtable AutorunLocTable { get; }
        object LockAutorunLocTable { get; }
        Hashtable AutorunUniTable { get; }
        object LockAutorunUniTable { get; }
        Hashtable QFEinstalledByTable { get; }
        object LockQFEinstalledByTable { get; }
        Hashtable QFEtable { get; }
        object LockQFEtable { get; }
    }
}
