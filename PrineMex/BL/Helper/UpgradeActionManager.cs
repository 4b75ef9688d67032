using System;
using System.Collections.Generic;
using PrineMex.BL;
using PrineMex.Logging;
using PrineMex.UpgradeActions;

namespace PrineMex.BL.Helper
{
    /// <summary>
    /// Runs the registered upgrade actions once at start with the service's version; a failing
    /// action is logged and the next one runs.
    /// </summary>
    public class UpgradeActionManager
    {
        private readonly IEnumerable<IUpgradeAction> upgradeActions;
        private readonly IScanConfig scanConfig;

        public UpgradeActionManager(IEnumerable<IUpgradeAction> upgradeActions, IScanConfig scanConfig)
        {
            this.upgradeActions = upgradeActions;
            this.scanConfig = scanConfig;
        }

        public void HandleUpgrade()
        {
            foreach (IUpgradeAction upgradeAction in upgradeActions)
            {
                try
                {
                    upgradeAction.Execute(scanConfig.ServiceVersion);
                }
                catch (Exception exception)
                {
                    Logger.Error($"Error in upgrade action {upgradeAction.GetType().Name}", exception);
                }
            }
        }
    }
}
