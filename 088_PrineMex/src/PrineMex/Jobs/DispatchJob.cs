/*
 * Runs every 500 ms to move work from the computer and IP wait queues onto their own scan threads,
 * keeping each kind under its configured thread limit. Each run first prunes finished threads and,
 * when the abort toggle is on, removes and aborts threads older than the thread timeout. It then
 * dequeues and starts new threads until the limit is reached or the queue is empty. IP threads run
 * HandleScanIp, which filters an address by exclusion ranges, ping and ARP before building an
 * asset and scanning it. The thread lists, wait queues, process table and progress lists are
 * shared with the scan threads, so each change to them takes the lock object its manager exposes.
 * If a full list sees no thread added or removed for the stuck timeout, the service restarts
 * itself.
 */
namespace PrineMex.Jobs
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using Ralvorix.FeatureToggles;
    using PrineMex.BL;
    using PrineMex.Domain;
    using PrineMex.Domain.Scanning;
    using PrineMex.IBL;
    using PrineMex.Logging;
    using PrineMex.Utilities;
    using PrineMex.Utilities.BaseClasses;
    using PrineMex.Utilities.Collections;
    using PrineMex.Utilities.Exceptions;
    using PrineMex.Utilities.Jobs;
    using PrineMex.Utilities.PrineMexLifetime;
    using PrineMex.Utilities.Strings;
    using PrineMex.Utilities.Threading;

    using PrineMex.BaseClasses;
    using PrineMex.Helper;
    using PrineMex.Interfaces;
    using PrineMex.Queue;
    using PrineMex.Threading;

    using Ralvorix.Scanning;

    /// <summary>
    /// DispatchJob class
    /// </summary>
    public class DispatchJob : JobDefinition
    {
        /// <summary>
        /// The thread lists, wait queues, process table and progress lists these collaborators
        /// expose are also read and changed by the scan threads, which is why each access below
        /// takes the matching lock.
        /// </summary>
        private readonly IScanConfig scanConfig;
        private readonly ISsdpDiscovery ssdpDiscovery;
        private readonly IThreadListManager threadListManager;
        private readonly IProcessTableManager processTableManager;
        private readonly IComputerWaitQueue computerWaitQueue;
        private readonly IScanProgressManager scanProgressManager;
        private readonly IIpWaitQueue ipWaitQueue;
        private readonly IComputerScanning computerScanning;
        private readonly IDateTimeService dateTimeService;
        private readonly IAssetFactory assetFactory;
        private readonly IThreadFactory threadFactory;
        private readonly IMemoryHelper memoryHelper;
        /// <summary>
        /// Time of the last add or remove in the IP thread list. HandleIpQueue compares it with
        /// IpThreadStuckTimeout to decide that a full list has stalled.
        /// </summary>
        private DateTime lastIpSchedule = DateTime.UtcNow;
        /// <summary>
        /// Time of the last add or remove in the computer thread list, used the same way with
        /// ComputerThreadStuckTimeout.
        /// </summary>
        private DateTime lastComputerSchedule = DateTime.UtcNow;
        /// <summary>
        /// Age after which a live thread is removed and aborted, when
        /// IsScanQueueStuckAbortThreadsEnabled is on.
        /// </summary>
        private TimeSpan computerThreadTimeout = TimeSpan.FromHours(3);
        private TimeSpan ipThreadTimeout = TimeSpan.FromHours(3);
        /// <summary>
        /// How long a full list may go without any add or remove before the service restarts, when
        /// IsScanQueueStuckRestartEnabled is on.
        /// </summary>
        private TimeSpan computerThreadStuckTimeout = TimeSpan.FromHours(4);
        private TimeSpan ipThreadStuckTimeout = TimeSpan.FromHours(4);

        /// <summary>
        /// Initialises a new instance of the <see cref="DispatchJob" /> class.
        /// </summary>
        public DispatchJob(
            IScanConfig scanConfig,
            ISsdpDiscovery ssdpDiscovery,
            IThreadListManager threadListManager,
            IProcessTableManager processTableManager,
            IComputerWaitQueue computerWaitQueue,
            IScanProgressManager scanProgressManager,
            IIpWaitQueue ipWaitQueue,
            IComputerScanning computerScanning,
            IDateTimeService dateTimeService,
            IAssetFactory assetFactory,
            IThreadFactory threadFactory,
            IMemoryHelper memoryHelper)
            : base(TimeSpan.FromMilliseconds(500))
        {
            // Each dependency is required; a null one throws ArgumentNullException at
            // construction.
            this.scanConfig = scanConfig ?? throw new ArgumentNullException(nameof(scanConfig));
            this.ssdpDiscovery = ssdpDiscovery ?? throw new ArgumentNullException(nameof(ssdpDiscovery));
            this.threadListManager = threadListManager ?? throw new ArgumentNullException(nameof(threadListManager));
            this.processTableManager = processTableManager ?? throw new ArgumentNullException(nameof(processTableManager));
            this.computerWaitQueue = computerWaitQueue ?? throw new ArgumentNullException(nameof(computerWaitQueue));
            this.scanProgressManager = scanProgressManager ?? throw new ArgumentNullException(nameof(scanProgressManager));
            this.ipWaitQueue = ipWaitQueue ?? throw new ArgumentNullException(nameof(ipWaitQueue));
            this.computerScanning = computerScanning ?? throw new ArgumentNullException(nameof(computerScanning));
            this.dateTimeService = dateTimeService ?? throw new ArgumentNullException(nameof(dateTimeService));
            this.assetFactory = assetFactory ?? throw new ArgumentNullException(nameof(assetFactory));
            this.threadFactory = threadFactory ?? throw new ArgumentNullException(nameof(threadFactory));
            this.memoryHelper = memoryHelper ?? throw new ArgumentNullException(nameof(memoryHelper));

            // Runs once as soon as the scheduler starts, then every 500 ms as set by the base
            // constructor.
            this.TriggerOnStartup = true;

            // Empties the shared thread lists so the job starts with no tracked threads; any
            // thread listed before this is no longer counted toward the limits.
            lock (this.threadListManager.LockMyThreadList)
            {
                this.threadListManager.MyThreadList.Clear();
            }

            lock (this.threadListManager.LockIpThreadList)
            {
                this.threadListManager.IpThreadList.Clear();
            }
        }

        /// <summary>
        /// Gets or sets the computer thread timeout
        /// </summary>
        public TimeSpan ComputerThreadTimeout
        {
            get => this.computerThreadTimeout;
            set => this.computerThreadTimeout = value;
        }

        /// <summary>
        /// Gets or sets the IP thread timeout
        /// </summary>
        public TimeSpan IpThreadTimeout
        {
            get => this.ipThreadTimeout;
            set => this.ipThreadTimeout = value;
        }

        /// <summary>
        /// Gets or sets the computer thread stuck timeout
        /// </summary>
        public TimeSpan ComputerThreadStuckTimeout
        {
            get => this.computerThreadStuckTimeout;
            set => this.computerThreadStuckTimeout = value;
        }

        /// <summary>
        /// Gets or sets the IP thread stuck timeout
        /// </summary>
        public TimeSpan IpThreadStuckTimeout
        {
            get => this.ipThreadStuckTimeout;
            set => this.ipThreadStuckTimeout = value;
        }

        /// <summary>
        /// Executes the job
        /// </summary>
        /// <param name="e">Job execution result</param>
        public override void Execute(JobExecutionResultEventArgs e)
        {
            // Skips dispatching while the service shuts down, so no new scan threads are started.
            if (PrineMexLifetime.IsServiceStopping)
            {
                return;
            }

            // Invariant culture keeps culture-dependent formatting on this thread the same on
            // every host locale.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

            var threadExceptionHandler = new ThreadExceptionHandler();

            // No queue is handled until the first SSDP discovery has been waited for; the call is
            // made on every run.
            this.ssdpDiscovery.WaitForFirstDiscovery();

            Logger.LogSection(LogSection.ScanQueues, LogLevel.Dispatch, "Handling scan queues");

            // Within each run the computer queue is handled before the IP queue.
            this.HandleComputerQueue();

            this.HandleIpQueue();
        }

        private void HandleIpQueue()
        {
            // Prunes dead and timed-out IP threads first, so the count covers only threads still
            // listed as running.
            int threadListCount = this.ThreadListCount();

            // The stall check runs only when the count equals the limit exactly. For example, with
            // 20 IpScanThreads and 20 listed threads, a lastIpSchedule older than 4 h with the
            // toggle on restarts the service; otherwise the maximum is only logged.
            if (threadListCount == this.scanConfig.IpScanThreads)
            {
                if (FeatureTogglesProvider.IsScanQueueStuckRestartEnabled && this.lastIpSchedule < DateTime.UtcNow.Subtract(this.IpThreadStuckTimeout))
                {
                    Logger.Warn("IP scanning queue seems to be stuck for too long => restarting service");
                    WindowsService.RestartService(Constants.ServiceName);
                }
                else
                {
                    Logger.LogSection(LogSection.ScanQueues, LogLevel.Dispatch, $"Maximum number of IP scanning threads reached ({threadListCount})");
                }
            }

            // Fills free slots one address at a time. The loop stops when the queue is empty
            // (break) or when the recount reaches the limit.
            while (threadListCount < this.scanConfig.IpScanThreads)
            {
                IpAddressToScan nextIp = null;

                // Count and Dequeue share one lock hold, so another thread cannot empty the queue
                // between them.
                lock (this.ipWaitQueue.LockObject)
                {
                    if (this.ipWaitQueue.Count > 0)
                    {
                        nextIp = this.ipWaitQueue.Dequeue();
                    }
                    else
                    {
                        break;
                    }
                }

                if (nextIp != null)
                {
                    try
                    {
                        // Marks the address as in process and queued in scan progress.
                        // HandleScanIp removes both entries in its finally block when the thread
                        // ends.
                        this.scanProgressManager.IpProcessList.Add(nextIp.IPToPing);
                        this.scanProgressManager.UpdateScan(nextIp.IPToPing, ScanProgressType.IpInQueue);

                        Logger.LogSection(LogSection.ScanQueues, LogLevel.Detail, $"Add IP scanning thread for {nextIp.IPToPing}");

                        var threadInfo = new IPThreadInfo
                        {
                            NewScanIp = nextIp
                        };

                        // The factory creates the thread that will run HandleScanIp with this
                        // info. The returned entry is then tracked in the shared list.
                        var newThread = this.threadFactory.CreateIpScanThread(this.HandleScanIp, threadInfo);

                        lock (this.threadListManager.LockIpThreadList)
                        {
                            this.threadListManager.IpThreadList.Add(newThread);
                            // Adding a thread counts as progress and resets the stall clock used
                            // by the restart check.
                            this.lastIpSchedule = DateTime.UtcNow;
                            Logger.LogSection(LogSection.ScanQueues, LogLevel.Detail, $"Add IP scanning thread for {nextIp.IPToPing} (ID: {newThread.TheThread.ManagedThreadId})");
                        }
                    }
                    catch (Exception innerException)
                    {
                        // A failure is only logged, and the loop moves on to the next address.
                        Logger.DBG(innerException, "Error adding ip to ip thread list during dispatch");
                    }
                }

                // Recounts straight from the list without pruning again. If no thread was added,
                // the count is unchanged and the loop takes the next queued address.
                lock (this.threadListManager.LockIpThreadList)
                {
                    threadListCount = this.threadListManager.IpThreadList.Count;
                }

                if (threadListCount == this.scanConfig.IpScanThreads)
                {
                    Logger.LogSection(LogSection.ScanQueues, LogLevel.Detail, $"Maximum number of IP scanning threads reached ({threadListCount})");
                }
            }
        }

        private int ThreadListCount()
        {
            // Returns the number of IP threads left after pruning, or 0 if pruning throws.
            int result = 0;

            var ipAbortTimeout = DateTime.UtcNow.Subtract(this.IpThreadTimeout);

            lock (this.threadListManager.LockIpThreadList)
            {
                try
                {
                    // Walks backwards so that RemoveAt does not shift the entries still to be
                    // visited.
                    for (int i = this.threadListManager.IpThreadList.Count - 1; i >= 0; i--)
                    {
                        var scanThread = this.threadListManager.IpThreadList[i];

                        // Log label: the thread name with "SCAN_" removed, or null when the thread
                        // has no name.
                        string displayName = scanThread.TheThread.Name?.Replace("SCAN_", string.Empty);

                        // A finished thread frees its slot, and its removal also resets the stall
                        // clock.
                        if (!scanThread.TheThread.IsAlive)
                        {
                            this.threadListManager.IpThreadList.RemoveAt(i);
                            this.lastIpSchedule = DateTime.UtcNow;
                            Logger.LogSection(LogSection.ScanQueues, LogLevel.Detail, $"Remove IP scanning thread for {displayName} (ID: {scanThread.TheThread.ManagedThreadId})");
                        }
                        else if (FeatureTogglesProvider.IsScanQueueStuckAbortThreadsEnabled && scanThread.StartTime < ipAbortTimeout)
                        {
                            // A live thread whose StartTime is earlier than now minus
                            // IpThreadTimeout (3 h by default) is dropped from the list before
                            // StopThread is tried, so its slot is freed even if the stop fails.
                            this.threadListManager.IpThreadList.RemoveAt(i);
                            this.lastIpSchedule = DateTime.UtcNow;

                            Logger.LogSection(LogSection.ScanQueues, LogLevel.Detail, $"Remove IP scanning thread for '{displayName}' (ID: {scanThread.TheThread.ManagedThreadId}) because it seems to be stuck");

                            // StopThread runs while the IP list lock is held, so other users of
                            // the list can wait up to 10 s per thread here. Progress and
                            // process-list entries are cleared by UniqueScanId only when
                            // StopThread reports success.
                            if (this.StopThread(scanThread, $"Error aborting IP scanning thread for '{displayName}' (ID: {scanThread.TheThread.ManagedThreadId})"))
                            {
                                this.scanProgressManager.DeleteScan(scanThread.UniqueScanId);

                                // The ipWaitQueue lock is taken inside the IP list lock. Code that
                                // needs both locks must take them in the same order to avoid a
                                // deadlock.
                                lock (this.ipWaitQueue.LockObject)
                                {
                                    this.scanProgressManager.IpProcessList.Remove(scanThread.UniqueScanId);
                                }
                            }
                        }
                    }

                    result = this.threadListManager.IpThreadList.Count;
                }
                catch (Exception innerException)
                {
                    Logger.DBG(innerException, "Error removing ip from ip thread list during dispatch");
                }
            }

            return result;
        }

        private void HandleComputerQueue()
        {
            // Prunes dead and timed-out computer threads and clears their process-table entries
            // before counting.
            this.RemoveComputerThreadsFromList();

            int computerThreadListCount = 0;
            lock (this.threadListManager.LockMyThreadList)
            {
                computerThreadListCount = this.threadListManager.MyThreadList.Count;
            }

            // Same stall rule as for IP threads, using lastComputerSchedule and
            // ComputerThreadStuckTimeout.
            if (computerThreadListCount == this.scanConfig.ComputerThreads)
            {
                if (FeatureTogglesProvider.IsScanQueueStuckRestartEnabled && this.lastComputerSchedule < DateTime.UtcNow.Subtract(this.ComputerThreadStuckTimeout))
                {
                    Logger.Warn("Computer scanning seems to be stuck for too long => restarting service");
                    WindowsService.RestartService(Constants.ServiceName);
                }
                else
                {
                    Logger.LogSection(LogSection.ScanQueues, LogLevel.Dispatch, $"Maximum number of computer scanning threads reached ({computerThreadListCount})");
                }
            }

            // An empty queue returns from the method at once and skips the recount. A Dequeue that
            // throws leaves nextAsset null, so the loop recounts and tries again.
            while (computerThreadListCount < this.scanConfig.ComputerThreads)
            {
                ScanningAsset nextAsset = null;

                lock (this.computerWaitQueue.LockObject)
                {
                    try
                    {
                        if (this.computerWaitQueue.Count > 0)
                        {
                            nextAsset = this.computerWaitQueue.Dequeue();
                        }
                        else
                        {
                            return;
                        }
                    }
                    catch (Exception innerException)
                    {
                        Logger.DBG(innerException, "Error dequeuing asset during dispatch");
                    }
                }

                if (nextAsset != null)
                {
                    lock (this.processTableManager.LockProcessTable)
                    {
                        try
                        {
                            // Records the asset under its lower-cased AssetUnique with its IP
                            // address. EventStream scans are not recorded, and an existing key is
                            // left as it is rather than added twice.
                            if (nextAsset.ScanMethod != ScanMethod.EventStream && !this.processTableManager.ProcessTable.ContainsKey(nextAsset.AssetUnique.ToLower()))
                            {
                                this.processTableManager.ProcessTable.Add(nextAsset.AssetUnique.ToLower(), nextAsset.IpAddress);
                            }
                        }
                        catch (Exception innerException)
                        {
                            Logger.DBG(innerException, "Error adding asset " + nextAsset.AssetUnique + " to process table during dispatch");
                        }
                    }

                    // The asset is marked as queued even when the process-table step failed.
                    this.scanProgressManager.UpdateScan(nextAsset.AssetUnique, ScanProgressType.HostInQueue);

                    try
                    {
                        Logger.LogSection(LogSection.ScanQueues, LogLevel.Detail, "Add computer scanning thread for '" + nextAsset.AssetUnique + "'");

                        var threadInfo = new ThreadInfo
                        {
                            ScanningAsset = nextAsset
                        };

                        // The new thread runs computerScanning.ScanOneComputer on the asset.
                        var newThread = this.threadFactory.CreateComputerScanThread(this.computerScanning.ScanOneComputer, threadInfo);

                        lock (this.threadListManager.LockMyThreadList)
                        {
                            this.threadListManager.MyThreadList.Add(newThread);
                            // Adding a computer thread resets the computer stall clock.
                            this.lastComputerSchedule = DateTime.UtcNow;

                            Logger.LogSection(LogSection.ScanQueues, LogLevel.Detail, $"Add computer scanning thread for '{nextAsset.AssetUnique}' (ID: {newThread.TheThread.ManagedThreadId})");
                        }
                    }
                    catch (Exception innerException)
                    {
                        Logger.DBG(innerException, "Error adding thread to my thread list during dispatch");
                    }
                }

                // Recounts without pruning. A failed add leaves the count unchanged, so the next
                // queued asset is tried.
                lock (this.threadListManager.LockMyThreadList)
                {
                    computerThreadListCount = this.threadListManager.MyThreadList.Count;
                }

                if (computerThreadListCount == this.scanConfig.ComputerThreads)
                {
                    Logger.LogSection(LogSection.ScanQueues, LogLevel.Detail, $"Maximum number of computer scanning threads reached ({computerThreadListCount})");
                }
            }
        }

        private void RemoveComputerThreadsFromList()
        {
            // Lower-cased names of the removed threads, used afterwards as process-table keys.
            List<string> processIdsToRoRemove = new List<string>();

            // Threads started before this moment count as stuck. For example, at 12:00 with the 3
            // h default, a thread started at 08:59 qualifies and one started at 09:01 does not.
            var computerAbortTimeout = DateTime.UtcNow.Subtract(this.ComputerThreadTimeout);

            lock (this.threadListManager.LockMyThreadList)
            {
                try
                {
                    for (int i = this.threadListManager.MyThreadList.Count - 1; i >= 0; i--)
                    {
                        var scanThread = this.threadListManager.MyThreadList[i];
                        if (!scanThread.TheThread.IsAlive)
                        {
                            // Entries are looked up by the thread's lower-cased name, so a
                            // process-table entry is cleared only when that name equals the key
                            // added in HandleComputerQueue.
                            processIdsToRoRemove.Add(MyStrings.LCase(scanThread.TheThread.Name));
                            this.threadListManager.MyThreadList.RemoveAt(i);
                            this.lastComputerSchedule = DateTime.UtcNow;
                            Logger.LogSection(LogSection.ScanQueues, LogLevel.Detail, $"Remove computer scanning thread for '{scanThread.TheThread.Name}' (ID: {scanThread.TheThread.ManagedThreadId})");
                        }
                        else if (FeatureTogglesProvider.IsScanQueueStuckAbortThreadsEnabled && scanThread.StartTime < computerAbortTimeout)
                        {
                            // A stuck thread is dropped from the list and queued for process-table
                            // removal whether or not StopThread succeeds.
                            processIdsToRoRemove.Add(MyStrings.LCase(scanThread.TheThread.Name));
                            this.threadListManager.MyThreadList.RemoveAt(i);
                            this.lastComputerSchedule = DateTime.UtcNow;

                            Logger.LogSection(LogSection.ScanQueues, LogLevel.Detail, $"Remove computer scanning thread for '{scanThread.TheThread.Name}' (ID: {scanThread.TheThread.ManagedThreadId}) because it seems to be stuck");

                            if (this.StopThread(scanThread, $"Error aborting computer scanning thread for '{scanThread.TheThread.Name}' (ID: {scanThread.TheThread.ManagedThreadId})"))
                            {
                                // Scan progress is deleted only when the stop reports success.
                                this.scanProgressManager.DeleteScan(scanThread.UniqueScanId);
                            }
                        }
                    }
                }
                catch (Exception innerException)
                {
                    Logger.DBG(innerException, "Error adding computer scanning thread to process remove list during dispatch");
                }
            }

            // The process table is changed only after the thread list lock is released, so this
            // method never holds both locks at once.
            if (processIdsToRoRemove.Count > 0)
            {
                // Each key is removed inside its own try, so one failure does not leave the
                // remaining keys in the table.
                lock (this.processTableManager.LockProcessTable)
                {
                    foreach (string processId in processIdsToRoRemove)
                    {
                        try
                        {
                            if (this.processTableManager.ProcessTable.ContainsKey(processId))
                            {
                                this.processTableManager.ProcessTable.Remove(processId);
                            }
                        }
                        catch (Exception innerException)
                        {
                            Logger.DBG(innerException, "Error removing process from process table during dispatch");
                        }
                    }
                }
            }
        }

        private bool StopThread(ScanThread scanThread, string alterMessage)
        {
            // Calls Abort on a pool task and waits up to 10 s for it. Returns true when that task
            // completes first, in any state, and false when the delay wins or setup throws; in the
            // throw case the given message is logged with the exception text.
            bool success;

            try
            {
                var abortTokenSource = new CancellationTokenSource();
                var abortTask = Task.Run(() => scanThread.TheThread.Abort(), abortTokenSource.Token);

                var delayTokenSource = new CancellationTokenSource();
                var delayTask = Task.Delay(10000, delayTokenSource.Token);

                if (Task.WhenAny(abortTask, delayTask).ConfigureAwait(false).GetAwaiter().GetResult() == delayTask)
                {
                    // Cancelling the token does not stop a task that is already running; the stop
                    // is simply reported as failed.
                    abortTokenSource.Cancel();
                    success = false;
                }
                else
                {
                    // Cancels the pending delay so its timer is not kept for the rest of the 10 s.
                    delayTokenSource.Cancel();
                    success = true;
                }
            }
            catch (Exception e)
            {
                Logger.LogSection(LogSection.ScanQueues, LogLevel.Detail, alterMessage + ": " + e.Message);
                success = false;
            }

            return success;
        }

        private void HandleScanIp(IPThreadInfo parms)
        {
            // Runs on the worker thread created in HandleIpQueue, so the culture is set again
            // here.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

            var threadExceptionHandler = new ThreadExceptionHandler();

            var newScanIp = parms.NewScanIp;

            // Stays 0 unless a ping succeeds, for example for Dontping addresses or addresses
            // found only by ARP.
            int ttl = 0;

            try
            {
                // An address inside any exclusion range is never pinged or scanned, and it still
                // counts as processed.
                var isToScan = !this.scanConfig.TsysIPExclude.GetData().Any(x => x.InRange(newScanIp.IPToPing));
                // With Dontping set, an address that is not excluded is scanned without ping or
                // ARP.
                if (isToScan && !newScanIp.Dontping)
                {
                    // The ping waits up to PingTimeOut and returns the reply TTL through ttl.
                    isToScan = HardwareScanners.PingHost(newScanIp.IPToPing, newScanIp.PingTimeOut, out ttl);

                    if (!isToScan)
                    {
                        bool notFound;

                        // The ping failed, so an ARP request is tried. A MAC address in the answer
                        // still qualifies the host for scanning.
                        newScanIp.MacAddress = HardwareScanners.SendArp(
                            System.Net.IPAddress.Parse(newScanIp.IPToPing),
                            out notFound,
                            2,
                            false);

                        if (!string.IsNullOrEmpty(newScanIp.MacAddress))
                        {
                            // when ping fails but we found a mac, we should still scan it
                            isToScan = true;
                        }
                    }
                }

                if (isToScan)
                {
                    // Builds an asset from the queue entry. It is keyed as "IP__" plus the
                    // address, with the per-address scan options copied across.
                    ScanningAsset newAsset = this.assetFactory.Create();
                    newAsset.DontPing = newScanIp.Dontping;
                    newAsset.SavePingedIP = newScanIp.SavePingedIP;
                    try
                    {
                        newAsset.AssetUnique = "IP__" + newScanIp.IPToPing;
                        newAsset.ScanOnIP = true;
                        newAsset.IpAddress = newScanIp.IPToPing;

                        newAsset.IPIgnoreWindows = newScanIp.IPIgnoreWindows;
                        newAsset.IPIgnoreKnownWindows = newScanIp.IPIgnoreKnownWindows;
                        newAsset.NoSsh = newScanIp.NoSsh;
                        newAsset.SshPort = newScanIp.SshPort;
                        newAsset.SipPort = newScanIp.SipPort;

                        newAsset.ScanMethod = newScanIp.ScanMethod;
                        newAsset.ScanMethodDescription = newScanIp.ScanMethodDescription;

                        // The timestamp comes from the database clock through dateTimeService, not
                        // the local clock.
                        newAsset.LoggedOn = this.dateTimeService.GetDatabaseDateTime();

                        newAsset.PingTimeoutSeconds = newScanIp.PingTimeOut;

                        newAsset.PingTTL = ttl;

                        newAsset.ForceFullRescan = newScanIp.ForceFullRescan;

                        // The TTL is also written into the debug info through ExtraDebugInfoEx,
                        // which also receives scanConfig.
                        newAsset.DebugInfo.CustTTL =
                            ExtraDebugInfoEx.SetDebugField(
                                newAsset.DebugInfo.CustTTL,
                                ttl.ToString(),
                                this.scanConfig);

                        if (!string.IsNullOrEmpty(newScanIp.MacAddress))
                        {
                            // The ARP MAC address is placed at the front of the asset's MAC list.
                            newAsset.MacAddresses.AddFirst(newScanIp.MacAddress);
                        }

                        IpScanner.ScanIpAddress(newAsset, this.scanConfig, this.dateTimeService);
                    }
                    catch (Exception e)
                    {
                        string extendedMessage = e.GetInnermostExceptionMessage(string.Empty);

                        // Wait-operation timeouts are logged as a ScanQueues warning. Any other
                        // error is logged as an error with its innermost message.
                        if (extendedMessage.CaseInsensitiveContains("The wait operation timed out"))
                        {
                            Logger.LogSection(LogSection.ScanQueues, LogLevel.Warn, "Error setting the asset during the pinger. An error occurred while executing the command definition. The wait operation timed out.");
                        }
                        else
                        {
                            Logger.Error("Error setting the asset during the pinger: " + extendedMessage + " ", e);
                        }
                    }
                    finally
                    {
                        // WmiInfo is disposed only when it exists and was not added to the
                        // computer queue; if it was added, this method leaves it alone.
                        if (newAsset.WmiInfo?.AddedToComputerQueue == false)
                        {
                            newAsset.WmiInfo?.Dispose();
                        }
                    }

                    // Forces a garbage collection after every scanned address, but not after
                    // skipped ones.
                    this.memoryHelper.ForceGarbageCollector();
                }
                else
                {
                    // Skipped addresses (excluded, or no ping and no MAC) still count toward the
                    // processed total.
                    this.scanConfig.IncrementTotalProcessed();
                }
            }
            catch (Exception innerEx)
            {
                // Errors are only logged; the finally block below still runs.
                Logger.DBG(innerEx, "Error during the pinger");
            }
            finally
            {
                // Runs on every path and undoes the progress and process-list entries
                // HandleIpQueue made for this address.
                this.scanProgressManager.DeleteScan(newScanIp.IPToPing);

                // This is the same lock ThreadListCount takes when it removes entries from
                // IpProcessList.
                lock (this.ipWaitQueue.LockObject)
                {
                    this.scanProgressManager.IpProcessList.Remove(newScanIp.IPToPing);
                }
            }

            Logger.LogSection(LogSection.ScanQueues, LogLevel.Detail, "Ended IP scan for IP " + newScanIp.IPToPing);
        }
    }
}
