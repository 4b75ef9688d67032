using System;
using System.Data;
using PrineMex.BL;
using PrineMex.IBL;
using PrineMex.Utilities.Data;
using PrineMex.Utilities.Jobs;

namespace PrineMex.Jobs
{
    /// <summary>
    /// Every 500 ms, and at start, writes the pending scan requests to this server's scan queue
    /// table (IScanProgress.ProcessScanQueue). When the run cleared the queue, the server's cached
    /// row is read again, so that its cleared ClearQueue flag doesn't clear the queue once more.
    /// </summary>
    public class ScanProgressJob : JobDefinition
    {
        private readonly IScanProgress scanProgress;
        private readonly IScanConfig scanConfig;
        private readonly IDB db;

        public ScanProgressJob(IScanProgress scanProgress, IScanConfig scanConfig, IDB db)
            : base(TimeSpan.FromMilliseconds(500))
        {
            this.scanProgress = scanProgress ?? throw new ArgumentNullException(nameof(scanProgress));
            this.scanConfig = scanConfig ?? throw new ArgumentNullException(nameof(scanConfig));
            this.db = db ?? throw new ArgumentNullException(nameof(db));
            this.TriggerOnStartup = true;
        }

        public override void Execute(JobExecutionResultEventArgs e)
        {
            this.scanProgress.ProcessScanQueue(out bool interrupted);
            if (interrupted)
            {
                using (IDbConnection connection = this.db.NewDbConnection())
                {
                    this.scanConfig.TsysAsServersCache.Update(connection);
                }
            }
        }
    }
}
