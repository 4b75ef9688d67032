/*
 * Every 60 seconds, writes this server's service status and processed-item total through the SQL
 * repository. On every 31st run it also walks the shared thread list for scan threads that started
 * more than an hour ago, under the thread list manager's lock. Each such thread is reported both
 * to the database log and to the file log.
 */
using System;
using PrineMex.BL;
using PrineMex.DL.Infrastructure;
using PrineMex.IBL;
using PrineMex.Logging;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;
using PrineMex.Utilities.Jobs;
using PrineMex.Utilities.Strings;

namespace PrineMex.Jobs
{
    public class ServiceStatusJob : JobDefinition
    {
        private readonly IDB _db;
        private readonly IScanConfig _scanConfig;
        private readonly IThreadListManager _threadListManager;
        private readonly PrineMex.DL.Infrastructure.ISqlRepository _sqlRepository;
        private readonly IDateTimeService _dateTimeService;
        private int _runCount;

        public ServiceStatusJob(IDB db, IScanConfig scanConfig, IThreadListManager threadListManager, PrineMex.DL.Infrastructure.ISqlRepository sqlRepository,  IDateTimeService dateTimeService) : base(TimeSpan.FromSeconds(60))
        {
            _db = db ?? throw new ArgumentNullException(nameof(db));
            _scanConfig = scanConfig ?? throw new ArgumentNullException(nameof(scanConfig));
            _threadListManager = threadListManager ?? throw new ArgumentNullException(nameof(threadListManager));
            _sqlRepository = sqlRepository ?? throw new ArgumentNullException(nameof(sqlRepository));
            _dateTimeService = dateTimeService ?? throw new ArgumentNullException(nameof(dateTimeService));
            _runCount = 0;
        }

        public override void Execute(JobExecutionResultEventArgs jobExecutionEventArgs)
        {
            WriteStatus();
            // Runs 1 to 30 only write status. Run 31 raises the count to 31, which exceeds 30,
            // resets it to 0 and triggers the check, so checks come about 31 minutes apart.
            _runCount += 1;

            //every 30 minutes
            if (_runCount > 30)
            {
                _runCount = 0;
                WarnLongRunningThreads();
            }
        }

        public void WarnLongRunningThreads()
        {
            // The lock stops other code from changing MyThreadList while it is indexed, as long as
            // that code takes the same lock.
            lock (_threadListManager.LockMyThreadList)
            {
                try
                {
                    // The cutoff is one hour before the current UTC time. A thread that started 61
                    // minutes ago is earlier than the cutoff and is reported; one that started 59
                    // minutes ago is not.
                    var checkTijd = _dateTimeService.GetUtcDateTime().AddMinutes(-60);
                    // Nothing is removed from the list, so a thread that is still running is
                    // reported again at every later check.
                    for (var i = _threadListManager.MyThreadList.Count - 1; i >= 0; i--)
                    {
                        if (_threadListManager.MyThreadList[i].StartTime < checkTijd)
                        {
                            // Serieus scan network traject probleem!!
                            var thread = _threadListManager.MyThreadList[i].TheThread.Name;
                            DbLogging.LogToDB(PrineMex.Domain.ScanningErrorType.TakesLonger, MyStrings.LCase(thread + " scanning takes longer than 1 hour, WMI might need a repair on this machine."), _scanConfig.ThisServer);
                            Logger.LogSection(LogSection.AssetFactory, LogLevel.DEBUG,
                                "Thread " + thread + " is taking more than 1 hour to complete!");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure is logged and swallowed, so the status job keeps its schedule.
                    Logger.DBG(ex, "Error during warn long running threads");
                }
            }
        }

        private void WriteStatus()
        {
            _sqlRepository.WriteServiceStatus(_db, _scanConfig.ThisServer, _scanConfig.TotalProcessed);
        }
    }
}
