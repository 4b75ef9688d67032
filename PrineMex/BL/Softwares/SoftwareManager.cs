using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrineMex.IBL.Softwares;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL.Softwares
{
    /// <summary>
    /// A software row is a duplicate of another row of its asset that names the same software and
    /// version; the row with the lowest key stays.
    /// </summary>
    public class SoftwareManager : ISoftwareManager
    {
        private readonly IDB db;

        public SoftwareManager(IDB db)
        {
            this.db = db;
        }

        public int CleanUpSoftwareDuplicates(IDbContext context, int maximumIdAmount)
        {
            return RemoveDuplicates(db, context.Connection, "tblSoftware", "SoftwareID", "softID, softwareVersion", maximumIdAmount);
        }

        public int CleanUpMacApplicationDuplicates(IDbContext context, int maximumIdAmount)
        {
            return RemoveDuplicates(db, context.Connection, "tblMacApplications", "MacApplicationID", "softID, Version", maximumIdAmount);
        }

        /// <summary>
        /// Takes the first maximumIdAmount assets that have rows alike in the given columns and
        /// deletes all but the lowest key of each such set.
        /// </summary>
        internal static int RemoveDuplicates(IDB db, IDbConnection connection, string table, string key, string columns, int maximumIdAmount)
        {
            List<int> assetIds;
            using (DataTable duplicates = db.ExecuteDataset(connection, $"SELECT DISTINCT AssetID FROM {table} GROUP BY AssetID, {columns} HAVING COUNT(*) > 1 ORDER BY AssetID"))
            {
                assetIds = duplicates.Rows.Cast<DataRow>().Select(row => System.Convert.ToInt32(row["AssetID"])).Take(maximumIdAmount).ToList();
            }

            if (assetIds.Count == 0)
            {
                return 0;
            }

            string ids = string.Join(",", assetIds);
            return db.ExecuteNonQuery(connection, $"DELETE FROM {table} WHERE AssetID IN ({ids}) AND {key} NOT IN (SELECT MIN({key}) FROM {table} WHERE AssetID IN ({ids}) GROUP BY AssetID, {columns})");
        }
    }
}
