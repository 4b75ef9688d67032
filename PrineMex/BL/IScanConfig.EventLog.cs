using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using PrineMex.BL.DatabaseCache;
using PrineMex.Utilities.Data;

namespace PrineMex.BL
{
    public partial interface IScanConfig
    {
        TsysLogScheduleCache TsysLogSchedule { get; }
        TsysEventIgnoreCache TsysEventIgnore { get; }
        TsysMailConfigCache TsysMailConfig { get; }
        IEnumerable<TsysEventAlertCachedRow> EventAlerts { get; }
        /// <summary>The ids of the event log files, users, sources and message hashes already stored, by lower-case key; each taken under its lock.</summary>
        Hashtable NTLogFileTable { get; }
        object LockNTLogFileTable { get; }
        Hashtable NTLogUserTable { get; }
        object LockNTLogUserTable { get; }
        Hashtable NTLogSourceTable { get; }
        object LockNTLogSourceTable { get; }
        Hashtable NTLogMessageTable { get; }
        object LockNTLogMessageTable { get; }
        DateTime? GetLastScannedEvent(int assetId, IDbConnection connection, IDB db);
        void SetLastScannedEvent(int assetId, DateTime lastEvent);
    }
}
