using System;
using System.Threading.Tasks;
using PrineMex.DL.Infrastructure;
using PrineMex.IBL.Helper;
using PrineMex.Utilities.PrineMexLifetime;

namespace PrineMex.BL.Helper
{
    /// <summary>
    /// The first run of a new installation: it lasts until the web console's first-run wizard
    /// clears tsysConfig.FirstRun.
    /// </summary>
    public class FirstRunHelper : IFirstRunHelper
    {
        private readonly IScanConfig scanConfig;

        public FirstRunHelper(IScanConfig scanConfig)
        {
            this.scanConfig = scanConfig ?? throw new ArgumentNullException(nameof(scanConfig));
        }

        public bool IsSystemInFirstRunMode()
        {
            using (var connection = DB.Instance.NewDbConnection())
            {
                scanConfig.TsysConfig.Update(connection);
            }

            return scanConfig.TsysConfig.Config?.FirstRun ?? true;
        }

        /// <summary>
        /// Completes once the first run is over, looking again every ten seconds; ends with OperationCanceledException
        /// when the service stops.
        /// </summary>
        public async Task WaitForFirstRun()
        {
            while (IsSystemInFirstRunMode())
            {
                await Task.Delay(TimeSpan.FromSeconds(10), PrineMexLifetime.Token);
            }
        }
    }
}
