/*
 * Every 10 seconds, and once as soon as the scheduler starts, passes the scan settings, database,
 * clock, asset factory and first-run helper to IpMasterRunner.RunScanProcess and waits for the
 * returned task to finish.
 */
namespace PrineMex.Jobs
{
    using System;

    using PrineMex.BL;
    using PrineMex.IBL.Helper;
    using PrineMex.Utilities;
    using PrineMex.Utilities.Data;
    using PrineMex.Utilities.Jobs;

    using Ralvorix.Scanning;

    /// <summary>
    /// IpMasterJob class
    /// </summary>
    public class IpMasterJob : JobDefinition
    {
        private readonly IFirstRunHelper firstRunHelper;
        private readonly IScanConfig scanConfig;
        private readonly IDB db;
        private readonly IDateTimeService dateTimeService;
        private readonly IAssetFactory assetFactory;

        /// <summary>
        /// Initialises a new instance of the <see cref="IpMasterJob" /> class.
        /// </summary>
        public IpMasterJob(
            IScanConfig scanConfig,
            IDB db,
            IDateTimeService dateTimeService,
            IAssetFactory assetFactory,
            IFirstRunHelper firstRunHelper)
            : base(TimeSpan.FromSeconds(10))
        {
            // Each dependency is required; a null one throws ArgumentNullException at
            // construction.
            this.firstRunHelper = firstRunHelper ?? throw new ArgumentNullException(nameof(firstRunHelper));
            this.scanConfig = scanConfig ?? throw new ArgumentNullException(nameof(scanConfig));
            this.db = db ?? throw new ArgumentNullException(nameof(db));
            this.dateTimeService = dateTimeService ?? throw new ArgumentNullException(nameof(dateTimeService));
            this.assetFactory = assetFactory ?? throw new ArgumentNullException(nameof(assetFactory));

            this.TriggerOnStartup = true;
        }

        /// <summary>
        /// Executes the job
        /// </summary>
        /// <param name="e">Job execution result</param>
        public override void Execute(JobExecutionResultEventArgs e)
        {
            // Blocks the job thread until the run finishes, so Execute does not return early. An
            // exception from the task is rethrown here unwrapped, not inside an
            // AggregateException.
            IpMasterRunner.RunScanProcess(
                this.scanConfig,
                this.db,
                this.dateTimeService,
                this.assetFactory,
                this.firstRunHelper).GetAwaiter().GetResult();
        }
    }
}
