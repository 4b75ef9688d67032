// Stand-in for System.Data.SqlServerCe, which hands the work on to SQLite: fills DataSets and DataTables
// from a SqlCeCommand (the filling itself is ADO.NET's DbDataAdapter).
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public class SqlCeDataAdapter : DbDataAdapter
    {
        public SqlCeDataAdapter() { }
        public SqlCeDataAdapter(SqlCeCommand selectCommand) { SelectCommand = selectCommand; }
        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection connection) : this(new SqlCeCommand(selectCommandText, connection)) { }
        public SqlCeDataAdapter(string selectCommandText, string connectionString) : this(selectCommandText, new SqlCeConnection(connectionString)) { }

        public new SqlCeCommand SelectCommand { get => (SqlCeCommand)base.SelectCommand; set => base.SelectCommand = value; }
        public new SqlCeCommand InsertCommand { get => (SqlCeCommand)base.InsertCommand; set => base.InsertCommand = value; }
        public new SqlCeCommand UpdateCommand { get => (SqlCeCommand)base.UpdateCommand; set => base.UpdateCommand = value; }
        public new SqlCeCommand DeleteCommand { get => (SqlCeCommand)base.DeleteCommand; set => base.DeleteCommand = value; }

        // A generated insert, update or delete names its values as @Column without parameters: each
        // such name is bound to the row's column of that name (the key of a WHERE to its value as read),
        // anew for each row.
        private readonly Collections.Generic.HashSet<IDbCommand> bound = new Collections.Generic.HashSet<IDbCommand>();

        protected override void OnRowUpdating(RowUpdatingEventArgs value)
        {
            var command = value.Command;
            if (command != null && value.Row != null && (command.Parameters.Count == 0 || bound.Contains(command)))
            {
                command.Parameters.Clear();
                bound.Add(command);
                bool where = false;
                foreach (Text.RegularExpressions.Match m in Text.RegularExpressions.Regex.Matches(command.CommandText, @"\bWHERE\b|@(\w+)", Text.RegularExpressions.RegexOptions.IgnoreCase))
                {
                    if (!m.Groups[1].Success) { where = true; continue; }
                    string column = m.Groups[1].Value;
                    if (!value.Row.Table.Columns.Contains(column) || command.Parameters.Contains("@" + column)) continue;
                    var version = where && value.Row.HasVersion(DataRowVersion.Original) ? DataRowVersion.Original : DataRowVersion.Default;
                    if (value.StatementType == StatementType.Delete) version = DataRowVersion.Original;
                    command.Parameters.Add(new SqlCeParameter("@" + column, value.Row[column, version]));
                }
            }
            base.OnRowUpdating(value);
        }
    }
}
