/*
 * Answers the database page's two requests. getsizes fills only one of the two outputs:
 * dsTableSpace with per-table space on SQL Server, otherwise size with each table's row count.
 * shrinkLog stores the posted choice in tsysConfig and answers through ConfigActions.Answer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// The database page's requests (configuration/DatabaseOptions/Options.aspx): each table's size (getsizes: on SQL
    /// Server its space, else its rows) and whether SQL Server's log is shrunk (shrinkLog, tsysConfig.DoNotShrinkLogFiles).
    /// </summary>
    public static class Databaseoptions
    {
        public static void Load(ref DataTable dsTableSpace, ref Dictionary<string, long> size)
        {
            HttpRequest request = ConfigActions.Request;
            switch (ConfigActions.Action)
            {
                case "getsizes":
                    if (Global.IsSqlServer)
                        dsTableSpace = DB.ExecuteDataset(@"SELECT t.name AS [Table Name], MAX(p.rows) AS [Total Rows], SUM(a.total_pages) * 8 AS [Reserved KB],
                            SUM(a.data_pages) * 8 AS [Data Size], (SUM(a.used_pages) - SUM(a.data_pages)) * 8 AS [Index Size], (SUM(a.total_pages) - SUM(a.used_pages)) * 8 AS [Unused Size]
                            FROM sys.tables t JOIN sys.partitions p ON p.object_id = t.object_id JOIN sys.allocation_units a ON a.container_id = p.partition_id
                            GROUP BY t.name ORDER BY SUM(a.total_pages) DESC");
                    else
                    {
                        // Maps each base table's name to its row count, one COUNT query per table.
                        size = new Dictionary<string, long>();
                        foreach (DataRow table in DB.ExecuteDataset("SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE IN ('TABLE', 'BASE TABLE') ORDER BY TABLE_NAME").Rows)
                            size[table[0].ToString()] = Convert.ToInt64(DB.ExecuteScalar("SELECT COUNT(*) FROM [" + table[0] + "]"));
                    }
                    break;
                case "shrinkLog":
                    ConfigActions.Answer(() =>
                    {
                        DB.ExecuteNonQuery("UPDATE tsysConfig SET DoNotShrinkLogFiles = @value",
                            DB.NewDBParameter("@value", !string.Equals(request.Form["shrink"], "true", StringComparison.OrdinalIgnoreCase)));
                        return new JsReturnObject();
                    });
                    break;
            }
        }
    }
}
