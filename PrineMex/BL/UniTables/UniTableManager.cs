/*
 * CleanUpUniTables reads this server's row of tsysASServers. For each UniTables entry whose
 * setting column is true, it deletes the unique rows that no listed table points at, adding the
 * entry's extra condition.
 */
using System;
using System.Data;
using System.Linq;
using PrineMex.IBL.UniTables;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL.UniTables
{
    public class UniTableManager : IUniTableManager
    {
        /// <summary>
        /// The unique tables of the server options' unique records cleanup (tsysASServers.Clean...Unis), each with its
        /// key and the tables whose rows point at it by that column; software that is approved, disapproved or unwanted
        /// stays. Drivers have no unique table.
        /// </summary>
        private static readonly (string Setting, string Table, string Key, string[] UsedBy, string Also)[] UniTables =
        {
            ("CleanSoftwareUnis", "tblSoftwareUni", "SoftID", new[] { "tblSoftware", "tblSoftwareHist", "tblMacApplications", "tblLinuxSoftware" },
                " AND COALESCE(Approved, 0) = 0 AND (Added IS NULL OR Added < DATEADD(day, @days, GETDATE()))"),
            ("CleanAssetServiceUnis", "tblServicesUni", "ServiceuniqueID", new[] { "tblSERVICES" }, ""),
            ("CleanBootConfigurationUnis", "tblBootConfigurationUni", "BootConfigurationuniid", new[] { "tblBootConfiguration" }, ""),
            ("CleanExtendedDisplayUnis", "tblExtendedDisplayUni", "ExtendedDisplayUniId", new[] { "tblAssetCustom" }, ""),
            ("CleanFeatureUnis", "tblFeatureUni", "featuniid", new[] { "tblfeature" }, ""),
            ("CleanGroupUnis", "tblGroupuni", "GroupID", new[] { "tblGROUPS" }, ""),
            ("CleanQuickFixEngineeringUnis", "tblQuickFixEngineeringUni", "QFEID", new[] { "tblQuickFixEngineering" }, ""),
            ("CleanShareUnis", "tblSharesUni", "ShareUniqueID", new[] { "tblSHARES" }, ""),
            ("CleanAutorunUnis", "tblautorununi", "AutorunUNI", new[] { "tblAUTORUN" }, "")
        };

        private readonly IDB db;
        private readonly IScanConfig scanConfig;

        public UniTableManager(IDB db, IScanConfig scanConfig)
        {
            this.db = db;
            this.scanConfig = scanConfig;
        }

        public void CleanUpUniTables(int days, IDbContext context)
        {
            // Rows[0] needs a row for scanConfig.ThisServer; without one it throws and nothing is
            // deleted.
            DataRow settings = db.ExecuteDataset(context.Connection, "SELECT * FROM tsysASServers WHERE Servername = @server", db.NewDBParameter("@server", scanConfig.ThisServer)).Rows[0];
            foreach (var uni in UniTables.Where(uni => Convert.ToBoolean(settings[uni.Setting])))
            {
                // Example: CleanGroupUnis gives DELETE FROM tblGroupuni WHERE NOT EXISTS (SELECT 1
                // FROM tblGROUPS WHERE tblGROUPS.GroupID = tblGroupuni.GroupID). With several
                // using tables the NOT EXISTS tests are joined by AND, so a row used by any one of
                // them stays. @days goes in negated, so days 30 keeps software added in the last
                // 30 days; only the software entry reads it.
                db.ExecuteNonQuery(context.Connection, $"DELETE FROM {uni.Table} WHERE " + string.Join(" AND ", uni.UsedBy.Select(table => $"NOT EXISTS (SELECT 1 FROM {table} WHERE {table}.{uni.Key} = {uni.Table}.{uni.Key})")) + uni.Also,
                    db.NewDBParameter("@days", -days));
            }
        }
    }
}
