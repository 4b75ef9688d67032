using System.Data.SqlServerCe;

namespace Tests.Web
{
    /// <summary>Test data written into a database file, through the same stand-in the programs use.</summary>
    public static class Sql
    {
        public static void Execute(string database, string sql, params object[] values)
        {
            Scalar(database, sql, values);
        }

        /// <summary>Runs the statement and answers the first column of its first row (an id looked up after an insert).</summary>
        public static object Scalar(string database, string sql, params object[] values)
        {
            using (var connection = new SqlCeConnection("Data Source=" + database))
            using (var command = new SqlCeCommand(sql, connection))
            {
                connection.Open();
                for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
                return command.ExecuteScalar();
            }
        }
    }
}
