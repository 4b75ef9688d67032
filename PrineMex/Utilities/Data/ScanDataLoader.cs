using System.Data;
using System.Data.Common;

namespace PrineMex.Utilities.Data
{
    public static class ScanDataLoader
    {
        /// <summary>
        /// Points the adapter's select at the table on the caller's connection and fills the data
        /// table with its columns, named dataTableName; its rows too when loadRows is set. The
        /// adapter is then ready for DataTableUpdater.UpdateTable.
        /// </summary>
        /// <summary>
        /// Prepares the adapter and the data table for rows to be added to the table: its columns,
        /// without its rows.
        /// </summary>
        public static void FillData(string tableName, string dataTableName, ref DbDataAdapter adapter, ref DataTable table, IDbConnection connection)
        {
            ask(tableName, dataTableName, ref adapter, ref table, connection, false);
        }

        public static void ask(string tableName, string dataTableName, ref DbDataAdapter adapter, ref DataTable table, IDbConnection connection, bool loadRows)
        {
            var command = (DbCommand)connection.CreateCommand();
            command.CommandText = "SELECT * FROM " + tableName + (loadRows ? string.Empty : " WHERE 1 = 0");
            adapter.SelectCommand = command;
            table.TableName = dataTableName;
            adapter.Fill(table);
        }
    }
}
