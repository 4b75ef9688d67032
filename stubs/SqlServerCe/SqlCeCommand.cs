// Stand-in for System.Data.SqlServerCe, which hands the work on to SQLite: runs a T-SQL text (translated by
// SqlCeTranslator) with its parameters on the SQLite connection; SQLite's errors come out as SqlCeException.
using System;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeCommand : DbCommand
    {
        readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();

        public SqlCeCommand() { }
        public SqlCeCommand(string commandText) { CommandText = commandText; }
        public SqlCeCommand(string commandText, SqlCeConnection connection) : this(commandText) { Connection = connection; }
        public SqlCeCommand(string commandText, SqlCeConnection connection, SqlCeTransaction transaction) : this(commandText, connection) { Transaction = transaction; }

        public override string CommandText { get; set; } = "";
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public new SqlCeConnection Connection { get; set; }
        public new SqlCeTransaction Transaction { get; set; }
        public new SqlCeParameterCollection Parameters => parameters;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get => Connection; set => Connection = (SqlCeConnection)value; }
        protected override DbTransaction DbTransaction { get => Transaction; set => Transaction = (SqlCeTransaction)value; }
        protected override DbParameterCollection DbParameterCollection => parameters;

        public override void Cancel() { }
        public override void Prepare() { }
        public new SqlCeParameter CreateParameter() => new SqlCeParameter();
        protected override DbParameter CreateDbParameter() => CreateParameter();

        // The SQLite command for this text; null when the translation leaves nothing to run.
        SqliteCommand Build()
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
                throw new InvalidOperationException("ExecuteReader requires an open and available Connection.");
            // TableDirect is refused here as well as StoredProcedure, whereas SQL Server Compact
            // runs TableDirect commands.
            if (CommandType != CommandType.Text) throw new SqlCeException("The command type " + CommandType + " is not supported.");
            string sql = SqlCeTranslator.Translate(CommandText);
            if (sql.Trim(' ', '\t', '\r', '\n', ';').Length == 0) return null;
            // A timeout of zero becomes 3600 seconds on the SQLite command, so such a command is
            // cut off after an hour and never truly waits without a limit.
            var c = new SqliteCommand(sql, Connection.Inner, Transaction?.Inner) { CommandTimeout = CommandTimeout == 0 ? 3600 : CommandTimeout };  // 0: no limit, as on SQL Server
            foreach (SqlCeParameter p in parameters) c.Parameters.Add(new SqliteParameter(p.SqliteName, p.SqliteValue));
            return c;
        }

        public override int ExecuteNonQuery()
        {
            try { using (var c = Build()) return c?.ExecuteNonQuery() ?? 0; }
            catch (SqliteException e) { throw new SqlCeException(e.Message, e); }
        }

        public override object ExecuteScalar()
        {
            using (var r = ExecuteReader())
                return r.Read() && r.FieldCount > 0 ? r.GetValue(0) : null;
        }

        public new SqlCeDataReader ExecuteReader() => ExecuteReader(CommandBehavior.Default);
        public new SqlCeDataReader ExecuteReader(CommandBehavior behavior) => (SqlCeDataReader)ExecuteDbDataReader(behavior);
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            try { return new SqlCeDataReader((Build() ?? new SqliteCommand("SELECT 0 WHERE 0", Connection.Inner)).ExecuteReader(behavior), behavior); }
            catch (SqliteException e) { throw new SqlCeException(e.Message, e); }
        }
    }
}
