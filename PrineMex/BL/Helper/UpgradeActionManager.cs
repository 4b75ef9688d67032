using System;
using System.Collections.Generic;
using System.Data;
using PrineMex.BL;
using PrineMex.Logging;
using PrineMex.UpgradeActions;
using PrineMex.Utilities.Data;

namespace PrineMex.BL.Helper
{
    /// <summary>
    /// Runs each registered upgrade action at start once for the database: an action that ran is
    /// recorded (tsysUpgradeActions) and not run again. A failing action is logged, left
    /// unrecorded (it runs at the next start) and the next one runs.
    /// </summary>
    public class UpgradeActionManager
    {
        private readonly IEnumerable<IUpgradeAction> upgradeActions;
        private readonly IScanConfig scanConfig;
        private readonly IDB db;

        public UpgradeActionManager(IEnumerable<IUpgradeAction> upgradeActions, IScanConfig scanConfig, IDB db)
        {
            this.upgradeActions = upgradeActions;
            this.scanConfig = scanConfig;
            this.db = db;
        }

        public void HandleUpgrade()
        {
            foreach (IUpgradeAction upgradeAction in upgradeActions)
            {
                string name = upgradeAction.GetType().Name;
                try
                {
                    using (IDbConnection connection = db.NewDbConnection())
                    {
                        if (Convert.ToInt32(db.ExecuteScalar(connection, "SELECT COUNT(*) FROM tsysUpgradeActions WHERE ActionName = @name", db.NewDBParameter("@name", name))) > 0)
                        {
                            continue;
                        }

                        upgradeAction.Execute(scanConfig.ServiceVersion);
                        db.ExecuteNonQuery(connection, "INSERT INTO tsysUpgradeActions (ActionName, Version, Executed) VALUES (@name, @version, GETDATE())",
                            db.NewDBParameter("@name", name), db.NewDBParameter("@version", (object)scanConfig.ServiceVersion ?? DBNull.Value));
                    }
                }
                catch (Exception exception)
                {
                    Logger.Error($"Error in upgrade action {name}", exception);
                }
            }
        }
    }
}
