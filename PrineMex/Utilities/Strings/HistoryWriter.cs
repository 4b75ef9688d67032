/*
 * Keeps the history of a scanned table: a row that was added (1), deleted (2) or changed (3) is
 * copied into the table's history table ("<table>Hist") with the action, for the columns that the
 * history table has.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrineMex.DL.Infrastructure;

namespace PrineMex.Utilities.Strings
{
    public static class HistoryWriter
    {
        public static void Record(int action, string section, DataRow row, string table, IDbConnection connection)
        {
            string historyTable = table + "Hist";
            List<string> columns;

            using (DataTable schema = DB.Instance.ExecuteDataset(connection, $"SELECT * FROM {historyTable} WHERE 1 = 0"))
            {
                columns = schema.Columns.Cast<DataColumn>().Select(c => c.ColumnName).Where(c => row.Table.Columns.Contains(c)).ToList();
            }

            var parameters = columns.Select(c => DB.Instance.NewDBParameter("@" + c, row.RowState == DataRowState.Deleted ? row[c, DataRowVersion.Original] : row[c])).ToList();
            parameters.Add(DB.Instance.NewDBParameter("@Action", action));
            columns.Add("Action");
            DB.Instance.ExecuteNonQuery(connection, $"INSERT INTO {historyTable} ({string.Join(", ", columns)}) VALUES ({string.Join(", ", columns.Select(c => "@" + c))})", parameters.ToArray());
        }
    }
}
