/*
 * Holds the lookup tables and caches of the scans, and the newest uptime event stored for each
 * asset. Each Hashtable comes with a Lock object of matching name, and nothing in this file takes
 * those locks. GetLastScannedUptime answers from memory, else from the newest tblUptime row, and
 * caches what it finds. SetLastScannedUptime records a time given by the caller, and
 * TranslateSerial only trims.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Data;
using PrineMex.BL.DatabaseCache;
using PrineMex.Utilities.Data;

namespace PrineMex.Config
{
    public partial class ScanConfiguration
    {
        /// <summary>
        /// This dictionary is created with the object, so GetLastScannedUptime and
        /// SetLastScannedUptime work before any Init call.
        /// </summary>
        private readonly ConcurrentDictionary<int, DateTime> lastScannedUptimes = new ConcurrentDictionary<int, DateTime>();
        private TsysDoNotScanCache tsysDoNotScan;
        private TsysDomainExcludeCache tsysDomainExclude;

        /// <summary>
        /// Both caches are built on first read and receive this configuration.
        /// </summary>
        public TsysDoNotScanCache TsysDoNotScan => tsysDoNotScan ??= new TsysDoNotScanCache(this);
        public TsysDomainExcludeCache TsysDomainExclude => tsysDomainExclude ??= new TsysDomainExcludeCache(this);
        public Hashtable FeatureUniTable { get; } = new Hashtable();
        public object LockFeatureUniTable { get; } = new object();
        public Hashtable ServiceUniTable { get; } = new Hashtable();
        public object LockServiceUniTable { get; } = new object();
        public Hashtable BootConfigurationUniTable { get; } = new Hashtable();
        public object LockBootConfigurationUniTable { get; } = new object();
        public Hashtable GroupUniTable { get; } = new Hashtable();
        public object LockGroupUniTable { get; } = new object();
        public Hashtable ShareUniTable { get; } = new Hashtable();
        public object LockShareUniTable { get; } = new object();
        public Hashtable AutorunLocTable { get; } = new Hashtable();
        public object LockAutorunLocTable { get; } = new object();
        public Hashtable AutorunUniTable { get; } = new Hashtable();
        public object LockAutorunUniTable { get; } = new object();
        public Hashtable QFEinstalledByTable { get; } = new Hashtable();
        public object LockQFEinstalledByTable { get; } = new object();
        public Hashtable QFEtable { get; } = new Hashtable();
        public object LockQFEtable { get; } = new object();

        /// <summary>
        /// The newest stored uptime event of the asset: the one kept by the last scan, else the
        /// newest EventTime of its tblUptime rows, else null.
        /// </summary>
        public DateTime? GetLastScannedUptime(int assetId, IDbConnection connection, IDB db)
        {
            if (lastScannedUptimes.TryGetValue(assetId, out var lastUptime))
            {
                return lastUptime;
            }

            object stored = db.ExecuteScalar(connection, "SELECT MAX(EventTime) FROM tblUptime WHERE AssetID = @assetid", db.NewDBParameter("@assetid", assetId));
            // MAX returns NULL when there are no rows; nothing is cached then, so the query
            // repeats on the next call. A time that is found is stored and returned in one
            // expression. Two threads that miss at the same moment both run the query and both
            // store the same value.
            return stored == null || stored == DBNull.Value ? (DateTime?)null : lastScannedUptimes[assetId] = Convert.ToDateTime(stored);
        }

        public void SetLastScannedUptime(int assetId, DateTime lastUptime)
        {
            // Overwrites whatever time is kept, whether it is earlier or later.
            lastScannedUptimes[assetId] = lastUptime;
        }

        /// <summary>
        /// The serial as it is stored: trimmed. No file of this build configures other translations.
        /// </summary>
        public string TranslateSerial(string serial)
        {
            // " SN123 " becomes "SN123", and null stays null.
            return serial?.Trim();
        }
    }
}
