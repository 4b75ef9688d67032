using System.Data.SqlServerCe;

namespace Tests.Web
{
    /// <summary>Test data written into a database file, through the same stand-in the programs use.</summary>
    public static class Sql
    {
        public static void Execute(string database, string sql, params object[] values)
        {
            using (var connection = new SqlCeConnection("Data Source=" + database))
            using (var command = new SqlCeCommand(sql, connection))
            {
                connection.Open();
                for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
                command.ExecuteNonQuery();
            }
        }
    }
}
