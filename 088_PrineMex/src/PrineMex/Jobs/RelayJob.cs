/*
 * Periodically loads this server's relay configuration and, only when the relay is enabled, asks
 * the config manager to request a relay validation. The cycle length comes from the
 * RelayJobCycleInMinutes setting and defaults to 60 minutes. Both calls of a run share one
 * database context.
 */
using System;
using Ralvorix.EF.Toolkit;
using PrineMex.DL.Infrastructure;
using PrineMex.IBL.Echo;
using PrineMex.Utilities;
using PrineMex.Utilities.Configuration;
using PrineMex.Utilities.Jobs;

namespace PrineMex.Jobs
{
    /// <summary>
    /// Recurrent job that verifies the Relay connection status.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Naming", "CA1725:Parameternamen moeten overeenkomen met base declaratie", Justification = "<Wordt behandeld>")]
    public class RelayJob : JobDefinition
    {
        private readonly IEchoRelayConfigManager _echoRelayConfigManager;
        private readonly IDbContextFactory _dbContextFactory;
        
        /// <exception cref="ArgumentNullException">Missing parameter</exception>
        /// <exception cref="ConfigurationException">Retrieving configuration went wrong</exception>
        [CLSCompliant(false)]
        public RelayJob(IEchoRelayConfigManager echoRelayConfigManager,
            IDbContextFactory dbContextFactory) : base(TimeSpan.FromMinutes(ConfigurationReader.GetIntSetting($"{nameof(RelayJob)}CycleInMinutes", 60)))
        {
            _echoRelayConfigManager = echoRelayConfigManager ?? throw new ArgumentNullException(nameof(echoRelayConfigManager));
            _dbContextFactory = dbContextFactory ?? throw new ArgumentNullException(nameof(dbContextFactory));
            TriggerOnStartup = true;
        }

        public override void Execute(JobExecutionResultEventArgs jobExecutionEventArgs)
        {
            using var dbContext = _dbContextFactory.Create();
            // The server identity comes from the static ServiceStart.ScanConfig rather than from
            // an injected dependency.
            var thisServer = ServiceStart.ScanConfig.ThisServer;

            // The config lookup and the validation request use the same context, which the using
            // declaration disposes when Execute ends.
            var relayConfig = _echoRelayConfigManager.GetEchoRelayConfig(dbContext, thisServer);

            // With a disabled relay, a run does nothing beyond the lookup.
            if (relayConfig.Enabled)
            {
                _echoRelayConfigManager.RequestRelayValidation(dbContext, false);
            }
        }        
    }
}
