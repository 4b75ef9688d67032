/*
 * Holds the caches and lookup tables of the event log scan and the newest event time stored for
 * each asset. Each of the four NTLog hashtables comes with a lock object of matching name, and
 * nothing in this file takes those locks. GetLastScannedEvent reads LastScannedEvents, which
 * InitLastScannedEvents must create first, and falls back to the database for an asset it has not
 * cached yet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using PrineMex.BL.DatabaseCache;
using PrineMex.Utilities.Data;

namespace PrineMex.Config
{
    public partial class ScanConfiguration
    {
        private TsysLogScheduleCache tsysLogSchedule;

        public TsysLogScheduleCache TsysLogSchedule => tsysLogSchedule ??= new TsysLogScheduleCache(this);
        public TsysEventIgnoreCache TsysEventIgnore { get; } = new TsysEventIgnoreCache();
        public TsysMailConfigCache TsysMailConfig { get; } = new TsysMailConfigCache();
        public TsysEventAlertsCache TsysEventAlerts { get; } = new TsysEventAlertsCache();
        public IEnumerable<TsysEventAlertCachedRow> EventAlerts => TsysEventAlerts.GetData();
        public Hashtable NTLogFileTable { get; } = new Hashtable();
        public object LockNTLogFileTable { get; } = new object();
        public Hashtable NTLogUserTable { get; } = new Hashtable();
        public object LockNTLogUserTable { get; } = new object();
        public Hashtable NTLogSourceTable { get; } = new Hashtable();
        public object LockNTLogSourceTable { get; } = new object();
        public Hashtable NTLogMessageTable { get; } = new Hashtable();
        public object LockNTLogMessageTable { get; } = new object();

        /// <summary>
        /// The newest stored event time of the asset: from LastScannedEvents, else the newest
        /// TimeGenerated of its tblntlog rows (kept for the next call), else null.
        /// </summary>
        public DateTime? GetLastScannedEvent(int assetId, IDbConnection connection, IDB db)
        {
            // If InitLastScannedEvents has not run, LastScannedEvents is still null and this line
            // throws NullReferenceException.
            if (LastScannedEvents.TryGetValue(assetId, out var lastEvent))
            {
                return lastEvent;
            }
            object stored = db.ExecuteScalar(connection, "SELECT MAX(TimeGenerated) FROM tblntlog WHERE AssetID = @assetid", db.NewDBParameter("@assetid", assetId));
            // MAX returns NULL for an asset with no rows, and nothing is cached, so the next call
            // runs the query again.
            if (stored == null || stored == DBNull.Value)
            {
                return null;
            }
            // The assignment stores the value and returns it, so a later call for the same asset
            // answers from memory without a query.
            return LastScannedEvents[assetId] = Convert.ToDateTime(stored);
        }

        public void SetLastScannedEvent(int assetId, DateTime lastEvent)
        {
            // This overwrites without comparing, so an earlier time passed here replaces a later
            // one.
            LastScannedEvents[assetId] = lastEvent;
        }
    }
}
