/*
 * Collects requests to add, retype or remove this server's rows in tsysCurrentScans, then applies
 * them from a single drain loop over one connection. NewScan, UpdateScan and DeleteScan only
 * record one pending request per target, case-insensitively, and enqueue the target.
 * ProcessScanQueue dequeues targets, runs the matching SQL, and keeps inserted identity values per
 * target so later statements can address rows by ScanID. The queue and maps are static and shared
 * by every instance. When this server's ClearQueue flag is set, scanners are paused, wait queues
 * emptied, requests rebuilt from live work, and this server's rows cleared. ScanProgressManager
 * forwards calls and decides which assets enter the computer wait queue.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using PrineMex.BL;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.Domain.Scanning;
using PrineMex.IBL;
using PrineMex.Logging;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.Collections;
using PrineMex.Utilities.Data;
using PrineMex.Interfaces;
using PrineMex.Queue;
using Log = PrineMex.Logging.Logger;

namespace PrineMex.Helper;

public class ScanProgress : IScanProgress
{
    private readonly IDB _db;
    private readonly IScanConfig _scanConfig;
    private readonly IComputerWaitQueue _computerWaitQueue;
    private readonly IIpWaitQueue _ipWaitQueue;
    private readonly IActiveScanning _activeScanning;
    private readonly IAdsiScheduleScanning _adsiScheduleScanning;
    private readonly IPerformanceCounterScanning _performanceCounterScanning;
    private readonly IProcessTableManager _processTableManager;

    public ScanProgress(IDB db, IScanConfig scanConfig, IComputerWaitQueue computerWaitQueue, IIpWaitQueue ipWaitQueue, IActiveScanning activeScanning, IAdsiScheduleScanning adsiScheduleScanning, IPerformanceCounterScanning performanceCounterScanning, IProcessTableManager processTableManager)
    {
        _db = db ?? throw new ArgumentNullException(nameof(db));
        _scanConfig = scanConfig ?? throw new ArgumentNullException(nameof(scanConfig));
        _computerWaitQueue = computerWaitQueue ?? throw new ArgumentNullException(nameof(computerWaitQueue));
        _ipWaitQueue = ipWaitQueue ?? throw new ArgumentNullException(nameof(ipWaitQueue));
        _activeScanning = activeScanning ?? throw new ArgumentNullException(nameof(activeScanning));
        _adsiScheduleScanning = adsiScheduleScanning ?? throw new ArgumentNullException(nameof(adsiScheduleScanning));
        _performanceCounterScanning = performanceCounterScanning ?? throw new ArgumentNullException(nameof(performanceCounterScanning));
        _processTableManager = processTableManager ?? throw new ArgumentNullException(nameof(processTableManager));
    }

    /// <summary>
    /// Read by ClearQueue, which turns each entry into a priority IP address scan request.
    /// </summary>
    public List<string> IpProcessList { get; } = new();

    /// <summary>
    /// Guards _queue and _requests together. It is static, so all instances serialise on it.
    /// </summary>
    private static readonly object _lock = new();
    /// <summary>
    /// A target may sit in the queue several times. _requests holds at most one pending request per
    /// target, and only that request is acted on.
    /// </summary>
    private static readonly PriorityQueue<string> _queue = new(1);
    private static readonly Dictionary<string, ScanRequest> _requests = new(StringComparer.InvariantCultureIgnoreCase);
    /// <summary>
    /// Holds the ScanID returned by each insert, keyed by target. Entries are added on insert and
    /// removed on delete, and updates read them.
    /// </summary>
    private static readonly ConcurrentDictionary<string, long> _scanIds = new(StringComparer.InvariantCultureIgnoreCase);

    /// <summary>
    /// The pending action for a target. None is dequeued and ignored.
    /// </summary>
    private enum ScanRequestState
    {
        None = 0,
        UpdateComputer = 1,
        AddComputer = 2,
        DeleteComputer = 3
    }

    /// <summary>
    /// Kept mutable so that later calls can change the state or scan type of a request that is
    /// still pending.
    /// </summary>
    private sealed class ScanRequest
    {
        public ScanRequestState State;
        public bool Priority;
        public ScanProgressType ScanType;
        public string Target;
        public string IpAddress;
    }

    #region IScanProgress methods

    /// <summary>
    ///     Add a target to the ScanQueue that is not scanning yet
    ///     When the computer is already in the scanqueue does nothing
    /// </summary>
    /// <param name="target">Scantarget, can be IP or name of the pc.</param>
    /// <param name="priority">Pc is scanned with priority (Scanned first)</param>
    /// <param name="scanType">What kind of scanning scantype to show.</param>
    /// <param name="ipAddress">When activedirectory scanning gets an ipaddress it wont do a ping</param>
    public void NewScan(string target, bool priority, ScanProgressType scanType, string ipAddress)
    {
        // With the scan queue disabled, all three entry points do nothing, and ProcessScanQueue
        // only sleeps.
        if (_scanConfig.DisableScanQueue)
        {
            return;
        }

        lock (_lock)
        {
            // An existing pending request wins. If DeleteScan("pc1") is pending and NewScan("pc1")
            // arrives before the drain, the row is deleted and not re-added.
            if (_requests.ContainsKey(target)) return;
            _queue.Enqueue(target, 1);
            _requests[target] = new ScanRequest { State = ScanRequestState.AddComputer, Target = target, ScanType = scanType, Priority = priority, IpAddress = ipAddress };
        }
    }

    /// <summary>
    ///     Updates a queue on the scan queue table
    /// </summary>
    /// <param name="target">Scantarget, can be IP or name of the pc.</param>
    /// <param name="scanType">What kind of scanning scantype to show.</param>
    public void UpdateScan(string target, ScanProgressType scanType)
    {
        if (_scanConfig.DisableScanQueue)
        {
            return;
        }

        lock (_lock)
        {
            // A pending request keeps its State, and only its ScanType changes. A pending
            // AddComputer followed by UpdateScan(Scanning) becomes a single insert carrying the
            // Scanning type.
            if (_requests.ContainsKey(target))
            {
                _queue.Enqueue(target, 0);
                _requests[target].ScanType = scanType;
            }
            else
            {
                _queue.Enqueue(target, 0);
                // With nothing pending, the target becomes an update of an existing row. NewScan
                // is enqueued with priority value 1, but updates, deletes and ClearQueue use 0.
                _requests[target] = new ScanRequest { State = ScanRequestState.UpdateComputer, Target = target, ScanType = scanType };
            }
        }
    }

    /// <summary>
    ///     Delete a target from the ScanQueue
    /// </summary>
    /// <param name="target">Scantarget, can be IP or name of the pc.</param>
    public void DeleteScan(string target)
    {
        if (_scanConfig.DisableScanQueue)
        {
            return;
        }

        Log.LogSection(LogSection.Queue, LogLevel.Debug, $"About to delete scan for Target='{target}'");
        lock (_lock)
        {
            if (_requests.ContainsKey(target))
            {
                _queue.Enqueue(target, 0);
                // A delete overrides any pending add or update. For NewScan then DeleteScan before
                // the drain, no insert is ever sent; only the delete by target and server runs.
                _requests[target].State = ScanRequestState.DeleteComputer;
            }
            else
            {
                _queue.Enqueue(target, 0);
                _requests[target] = new ScanRequest { State = ScanRequestState.DeleteComputer, Target = target };
            }
        }

        Log.LogSection(LogSection.Queue, LogLevel.Debug, $"Deleted scan for Target='{target}'");
    }

    /// <summary>
    /// Sets interrupted to true only when this call ran ClearQueue. Returns early when the queue is
    /// disabled or empty, after a pause. Otherwise it opens one connection and drains the queue
    /// until it is empty.
    /// </summary>
    public void ProcessScanQueue(out bool interrupted)
    {
        interrupted = false;
        try
        {
            if (IsProcessQueueConditionNotMet(ref interrupted)) return;
            using var con = _db.NewDbConnection();
            _db.OpenConn(con);
            while (true)
            {
                // The SQL for each item runs while the lock is held, so the request cannot change
                // between dequeue and execution.
                lock (_lock)
                {
                    if (_queue.Count <= 0)
                    {
                        // Once the queue is drained, the request map is emptied as well and the
                        // loop ends.
                        _requests.Clear();
                        break;
                    }

                    var target = _queue.Dequeue();
                    // Later copies of a target that was already handled find no request and are
                    // skipped.
                    if (!_requests.ContainsKey(target))
                        continue;
                    ProcessScanQueueItem(target, con);
                }

                Thread.Sleep(10);
                // A ClearQueue flag set during the drain stops the loop. The items left over are
                // handled on a later call, which first runs ClearQueue.
                if (_scanConfig.TsysAsServersCache.ThisServer.ClearQueue) break;
            }
        }
        catch (Exception e)
        {
            Log.Info(e, "Error during process scan queue");
        }
    }

    /// <summary>
    /// True means the caller should skip this round. The disabled case pauses 5 s, and an empty
    /// queue pauses 1 s. After ClearQueue refills the queue from live work, the count is usually
    /// non-zero, so draining goes ahead in the same call.
    /// </summary>
    private bool IsProcessQueueConditionNotMet(ref bool interrupted)
    {
        if (_scanConfig.DisableScanQueue)
        {
            Thread.Sleep(5000);
            return true;
        }

        if (_scanConfig.TsysAsServersCache.ThisServer.ClearQueue)
        {
            interrupted = true;
            ClearQueue();
        }

        if (_queue.Count > 0 ) return false;
        Thread.Sleep(1000);
        return true;
    }

    private void ProcessScanQueueItem(string target, IDbConnection con)
    {
        // The request is removed before its SQL runs. An exception from the statement leaves the
        // drain loop through ProcessScanQueue's catch.
        var scan = _requests[target];
        _requests.Remove(target);
        switch (scan.State)
        {
            case ScanRequestState.None:
                break;
            case ScanRequestState.DeleteComputer:
                // With a known ScanID, exactly that row is deleted. Otherwise every row for the
                // target on this server is deleted.
                if (_scanIds.TryRemove(scan.Target, out var scanId))
                    _db.ExecuteNonQuery(con, "delete from tsysCurrentScans where ScanID=@ScanId",
                        _db.NewDBParameter("@ScanId", scanId));
                else
                    _db.ExecuteNonQuery(con, "delete from tsysCurrentScans where target=@target and scanserver=@scanserver",
                        _db.NewDBParameter("@target", scan.Target), _db.NewDBParameter("@scanserver", _scanConfig.ThisServer));
                break;
            case ScanRequestState.AddComputer:
                // The insert returns the new identity through SCOPE_IDENTITY(), which is converted
                // to a string and parsed. On null or an unparsable value no ScanID is kept, so
                // later statements fall back to matching target and server. A null IpAddress is
                // stored as an empty string, and TryAdd keeps an id that is already recorded.
                if (long.TryParse(_db.ExecuteScalar(con, "insert into tsysCurrentScans (target,scanserver,priority,scantype,IPAddress) values (@target,@scanserver,@priority,@scantype,@ipaddress);SELECT SCOPE_IDENTITY();",
                             _db.NewDBParameter("@target", scan.Target),
                             _db.NewDBParameter("@scanserver", _scanConfig.ThisServer),
                             _db.NewDBParameter("@priority", scan.Priority),
                             _db.NewDBParameter("@scantype", (int)scan.ScanType),
                             _db.NewDBParameter("@ipaddress", scan.IpAddress ?? string.Empty))?
                         .ToString(),
                         out scanId))
                    _scanIds.TryAdd(scan.Target, scanId);
                break;
            case ScanRequestState.UpdateComputer:
                // As with delete, the update uses the ScanID when one is known and otherwise
                // matches on target and this server.
                if (_scanIds.TryGetValue(scan.Target, out var scanId2))
                    _db.ExecuteNonQuery(con,
                        "update tsysCurrentScans set scantype=@scantype where ScanID=@ScanId",
                        _db.NewDBParameter("@scantype", (int)scan.ScanType), _db.NewDBParameter("@ScanId", scanId2));
                else
                    _db.ExecuteNonQuery(con,
                        "update tsysCurrentScans set scantype=@scantype where target=@target and scanserver=@scanserver",
                        _db.NewDBParameter("@target", scan.Target),
                        _db.NewDBParameter("@scanserver", _scanConfig.ThisServer),
                        _db.NewDBParameter("@scantype", (int)scan.ScanType));
                break;
        }
    }

    /// <summary>
    /// Scanners are paused before anything is emptied. The finally block always runs the resume
    /// calls, together with ard and cig, even when clearing fails part way.
    /// </summary>
    private void ClearQueue()
    {
        try
        {
            AssetScanner.arc();
            IpMasterRunner.cif(_scanConfig, _db);

            _activeScanning.Interrupt();
            _adsiScheduleScanning.Interrupt();
            _performanceCounterScanning.Interrupt();
            // Each wait queue is cleared under its own lock object, which is the lock that
            // AddComputerToQueue takes.
            lock (_computerWaitQueue.LockObject)
            {
                _computerWaitQueue.Clear();
            }

            lock (_ipWaitQueue.LockObject)
            {
                _ipWaitQueue.Clear();
            }

            lock (_lock)
            {
                _queue.Clear();
                _requests.Clear();

                // Each process-table entry becomes a priority AddComputer request of type
                // Scanning, with the entry's value as its IP address. The requests are applied on
                // a later drain, so these rows are inserted after the deletion below.
                foreach (var device in _processTableManager.ProcessTable)
                {
                    _queue.Enqueue(device.Key, 0);
                    _requests[device.Key] = new ScanRequest
                        { Target = device.Key, ScanType = ScanProgressType.Scanning, State = ScanRequestState.AddComputer, Priority = true, IpAddress = device.Value };
                }

                foreach (var target in IpProcessList)
                {
                    _queue.Enqueue(target, 0);
                    _requests[target] = new ScanRequest
                        { Target = target, ScanType = ScanProgressType.IPAddressScan, State = ScanRequestState.AddComputer, Priority = true, IpAddress = target };
                }
            }

            // This server's rows are deleted only after the in-memory rebuild, within the same
            // protected block.
            using var connection = _db.NewDbConnection();
            DB.Instance.OpenConn(connection);
            _scanConfig.SqlRepository.ClearQueueForServer(DB.Instance, connection, ServiceStart.ScanConfig.ThisServer);    //tsysCurrentScans
            _scanConfig.SqlRepository.UpdateAsServersUpdateDate(DB.Instance, connection);                   //tsysAsServers
        }
        catch (Exception e)
        {
            Log.LogSection(LogSection.Queue, LogLevel.Error, e, "Error clearing scan queue");
        }
        finally
        {
            AssetScanner.ard();
            IpMasterRunner.cig();

            _activeScanning.Continue();
            _adsiScheduleScanning.Continue();
            _performanceCounterScanning.Continue();
        }
    }

    #endregion
}

/// <summary>
/// Passes queue-table calls through to IScanProgress and decides which assets enter the computer
/// wait queue.
/// </summary>
public class ScanProgressManager : IScanProgressManager
{
    private readonly IScanProgress _scanProgress;
    private readonly IComputerWaitQueue _computerWaitQueue;
    private readonly IProcessTableManager _processTableManager;

    public ScanProgressManager(IScanProgress scanProgress, IComputerWaitQueue computerWaitQueue, IProcessTableManager processTableManager)
    {
        _scanProgress = scanProgress ?? throw new ArgumentNullException(nameof(scanProgress));
        _computerWaitQueue = computerWaitQueue ?? throw new ArgumentNullException(nameof(computerWaitQueue));
        _processTableManager = processTableManager ?? throw new ArgumentNullException(nameof(processTableManager));
    }

    /// <summary>
    /// Returns the same list instance that ScanProgress owns, not a copy.
    /// </summary>
    public List<string> IpProcessList => _scanProgress.IpProcessList;

    #region Implementation of IScanProgressManager

    /// <summary>
    ///     Add a target to the ScanQueue that is not scanning yet AND not in the current scan queue
    /// </summary>
    /// <param name="target">Scantarget, can be IP or name of the pc.</param>
    /// <param name="priority">Pc is scanned with priority (Scanned first)</param>
    /// <param name="scanType">What kind of scanning scantype to show.</param>
    /// <param name="ipAddress">When activedirectory scanning gets an ipaddress it wont do a ping</param>
    public void NewScan(string target, bool priority, ScanProgressType scanType, string ipAddress)
    {
        _scanProgress.NewScan(target, priority, scanType, ipAddress);
    }

    /// <summary>
    ///     Updates a queue on the scan queue table
    /// </summary>
    /// <param name="target">Scantarget, can be IP or name of the pc.</param>
    /// <param name="scanType">What kind of scanning scantype to show.</param>
    public void UpdateScan(string target, ScanProgressType scanType)
    {
        _scanProgress.UpdateScan(target, scanType);
    }

    /// <summary>
    ///     Delete a target from the ScanQueue
    /// </summary>
    /// <param name="target">Scantarget, can be IP or name of the pc.</param>
    public void DeleteScan(string target)
    {
        _scanProgress.DeleteScan(target);
    }

    /// <summary>
    /// Runs entirely under the wait-queue lock, and takes the process-table lock inside it, so the
    /// lock order is wait queue first, then process table. A real-time asset is enqueued unless the
    /// same asset is already waiting as real-time, and no queue-table row is made for it. Any other
    /// asset is skipped if a non-real-time entry for it is waiting, and also when its lowercased
    /// AssetUnique is in the process table. Example: "PC1" while "pc1" is in the table does
    /// nothing. Otherwise a Created row is requested and the asset enqueued. Priority maps to High,
    /// otherwise Low.
    /// </summary>
    public void AddComputerToQueue(ScanningAsset myScanningAsset, bool priority)
    {
        bool alreadyScanning = false;
        lock (_computerWaitQueue.LockObject)
        {
            if (myScanningAsset.ScanMethod == ScanMethod.RealTimeScanning)
            {
                if (!_computerWaitQueue.AlreadyInQueue(x => x.ScanMethod == ScanMethod.RealTimeScanning && myScanningAsset.AssetUnique.Equals(x.AssetUnique, StringComparison.InvariantCultureIgnoreCase)))
                {
                    _computerWaitQueue.Enqueue(myScanningAsset, priority ? (int)ScanPriority.High : (int)ScanPriority.Low);
                }
            }
            else
            {
                if (_computerWaitQueue.AlreadyInQueue(x => x.ScanMethod != ScanMethod.RealTimeScanning && myScanningAsset.AssetUnique.Equals(x.AssetUnique, StringComparison.InvariantCultureIgnoreCase)))
                    return;
                lock (_processTableManager.LockProcessTable)
                {
                    if (!_processTableManager.ProcessTable.ContainsKey(myScanningAsset.AssetUnique.ToLower()))
                    {
                        alreadyScanning = true;
                    }
                }

                if (alreadyScanning)
                {
                    _scanProgress.NewScan(myScanningAsset.AssetUnique, priority, ScanProgressType.Created, myScanningAsset.IpAddress);
                    _computerWaitQueue.Enqueue(myScanningAsset, priority ? (int)ScanPriority.High : (int)ScanPriority.Low);
                }
            }
        }
    }

    #endregion
}
