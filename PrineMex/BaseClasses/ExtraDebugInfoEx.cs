using System.Data;
using PrineMex.Utilities.Data;

namespace PrineMex.BaseClasses
{
    /// <summary>
    /// The extra debug data of the web scan (appSetting WWW-HEADERS=1): the HTTP headers of each
    /// asset, kept in tblAssets.WWWHeaders.
    /// </summary>
    public class ExtraDebugInfoEx
    {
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
