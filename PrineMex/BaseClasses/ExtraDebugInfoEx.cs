using System.Data;
using System.Reflection;
using PrineMex.BL;
using PrineMex.Domain.Scanning;
using PrineMex.Utilities.Data;

namespace PrineMex.BaseClasses
{
    /// <summary>
    /// The extra debug data of the web scan (appSetting WWW-HEADERS=1): the HTTP headers of each
    /// asset, kept in tblAssets.WWWHeaders.
    /// </summary>
    public static class ExtraDebugInfoEx
    {
        /// <summary>
        /// The new value of a debug field while WWW-HEADERS is on; the field as it was otherwise.
        /// </summary>
        public static string SetDebugField(this string field, string value, IScanConfig config)
        {
            return config != null && config.WWWHeaders ? value ?? string.Empty : field;
        }

        /// <summary>
        /// Writes the debug fields into the asset row's columns of the same name, where the row has them.
        /// </summary>
        public static void UpdateAssetWWWHeaders(ExtraDebugInfo debugInfo, DataRow row, IScanConfig config)
        {
            if (debugInfo == null || config == null || !config.WWWHeaders)
            {
                return;
            }

            foreach (PropertyInfo property in typeof(ExtraDebugInfo).GetProperties())
            {
                if (row.Table.Columns.Contains(property.Name))
                {
                    row[property.Name] = property.GetValue(debugInfo) ?? string.Empty;
                }
            }
        }

        public static void CreateDbFields(IDbConnection connection, IDB db)
        {
            using (DataTable columns = db.ExecuteDataset(connection, "SELECT * FROM tblAssets WHERE 1 = 0"))
            {
                if (!columns.Columns.Contains("WWWHeaders"))
                {
                    db.ExecuteNonQuery(connection, "ALTER TABLE tblAssets ADD WWWHeaders ntext NULL");
                }
            }
        }
    }
}
