/*
 * Runs only when negotiated terms exist: it sets them if unset, turns off device recognition on
 * every scan server, and empties the device recognition table and the recognition queue. Execute
 * opens one database connection and shares it between the EF context and the raw SQL truncations.
 * Start and finish are logged whether or not setup runs.
 */
using Ralvorix.EF.Toolkit;
using PrineMex.BL;
using PrineMex.DL.Infrastructure;
using PrineMex.IBL.Recognition;
using PrineMex.Logging;
using PrineMex.Utilities.Data;
using System;
using System.Data;

namespace PrineMex.UpgradeActions
{
    public class CheckNegotiatedTerms : ICheckNegotiatedTerms, IUpgradeAction
    {
        private readonly IScanConfig scanConfig;
        private readonly ISqlRepository sqlRepository;
        private readonly IDbContextFactory contextFactory;
        private readonly IDB db;
        private readonly INegotiatedTermsManager negotiatedTermsChecker;

        /// <summary>
        /// Every dependency is required; a null argument throws ArgumentNullException at
        /// construction.
        /// </summary>
        public CheckNegotiatedTerms(
            IScanConfig scanConfig,
            INegotiatedTermsManager negotiatedTermsChecker,
            ISqlRepository sqlRepository,
            IDbContextFactory contextFactory,
            IDB db)
        {
            this.scanConfig = scanConfig ?? throw new ArgumentNullException("scanConfig");
            this.negotiatedTermsChecker = negotiatedTermsChecker ?? throw new ArgumentNullException("negotiatedTermsChecker");
            this.sqlRepository = sqlRepository ?? throw new ArgumentNullException("sqlRepository");
            this.contextFactory = contextFactory ?? throw new ArgumentNullException("contextFactory");
            this.db = db ?? throw new ArgumentNullException("db");
        }

        public void Execute(string version)
        {
            Logger.AlwaysLogSection(LogSection.UPGRADE_1200, LogLevel.INFO, $"Upgraded from version {version} to {scanConfig.ServiceVersion} - going to check negotiated terms");

            using (IDbConnection connection = this.db.NewDbConnection())
            {
                connection.Open();
                // The context manager is built on the already opened connection, so the context
                // work and the truncations in PerformSetup use that same connection.
                using (ContextManager contextManager = new ContextManager(this.contextFactory, null, connection))
                {
                    if (this.negotiatedTermsChecker.HasNegotiatedTerms(contextManager.Context))
                        PerformSetup(contextManager.Context, connection);
                }
            }

            Logger.AlwaysLogSection(LogSection.UPGRADE_1200, LogLevel.INFO, $"Upgraded from version {version} to {scanConfig.ServiceVersion} - finished checking negotiated terms");
        }

        /// <summary>
        /// Runs the context-based changes first, then the raw table truncations, all before the
        /// connection is disposed in Execute.
        /// </summary>
        private void PerformSetup(IDbContext context, IDbConnection connection)
        {
            this.negotiatedTermsChecker.UpdateNegotiatedTermsIfNotSet(context);
            this.negotiatedTermsChecker.DisableDeviceRecognitionForAllScanServers(context);
            TruncateDeviceRecognition(connection);
        }

        /// <summary>
        /// Truncates device recognition first and the recognition queue second, both on the
        /// caller's open connection.
        /// </summary>
        private void TruncateDeviceRecognition(IDbConnection connection)
        {
            this.sqlRepository.TruncateDeviceRecognition(this.db, connection);
            this.sqlRepository.TruncateRecognitionQueue(this.db, connection);
        }
    }
}
