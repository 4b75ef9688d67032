using System;
using System.Data;
using PrineMex.Config;
using PrineMex.Utilities.Data;
using PrineMex.Utilities;
using PrineMex.Utilities.Jobs;

namespace PrineMex.Jobs
{
    /// <summary>
    /// Every minute reads the configuration that the start read (ScanConfiguration.Refresh: tsysconfig,
    /// the scanning servers' settings and wait times) again, so that changes made in the web
    /// console reach the running service.
    /// </summary>
    public class ConfigRefreshJob : JobDefinition
    {
        private readonly ScanConfiguration scanConfig;
        private readonly IDB db;
        private readonly IDateTimeService dateTimeService;

        public ConfigRefreshJob(ScanConfiguration scanConfig, IDB db, IDateTimeService dateTimeService)
            : base(TimeSpan.FromMinutes(1))
        {
            this.scanConfig = scanConfig ?? throw new ArgumentNullException(nameof(scanConfig));
            this.db = db ?? throw new ArgumentNullException(nameof(db));
            this.dateTimeService = dateTimeService ?? throw new ArgumentNullException(nameof(dateTimeService));
        }

        public override void Execute(JobExecutionResultEventArgs e)
        {
            using (IDbConnection connection = this.db.NewDbConnection())
            {
                this.scanConfig.Refresh(connection, this.db, this.dateTimeService);
            }
        }
    }
}
