/*
 * Reads and writes the installation's one tsysConfig row.
 */
using System.Data;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.Domain.Enums;
using Ralvorix.EF.Toolkit;
using PrineMex.IDL;
using PrineMex.Utilities;

namespace PrineMex.DL
{
    public class SystemConfigRepository : ISystemConfigRepository
    {
        public SystemConfig GetConfig(IDbContext context)
        {
            using (DataTable table = DB.Instance.ExecuteDataset(context.Connection, "SELECT TOP 1 * FROM tsysConfig"))
            {
                // Returns null when the table has no row; otherwise every row is mapped to a
                // SystemConfig and the first is returned.
                return table.Rows.Count == 0 ? null : Utils.DataTableToList<SystemConfig>(table)[0];
            }
        }

        public void SetInstallStatus(InstallStatus installStatus, IDbContext context)
        {
            // The UPDATE has no WHERE, so every tsysConfig row gets the status. The enum is stored
            // as its int value.
            DB.Instance.ExecuteNonQuery(context.Connection, "UPDATE tsysConfig SET InstallStatus = @status", DB.Instance.NewDBParameter("@status", (int)installStatus));
        }

        public void SetIsExtendedDisplayScanningEnabled(bool enabled, DatabaseContext context)
        {
            // As with the install status, this sets the flag on every row. The method takes the
            // concrete DatabaseContext, not IDbContext.
            DB.Instance.ExecuteNonQuery(context.Connection, "UPDATE tsysConfig SET IsExtendedDisplayScanningEnabled = @enabled", DB.Instance.NewDBParameter("@enabled", enabled));
        }
    }
}
