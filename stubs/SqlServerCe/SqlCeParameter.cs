// Stand-in for System.Data.SqlServerCe, which hands the work on to SQLite: a named value of a SqlCeCommand
// ("@name" or "name"); the type fields are kept for the callers, SQLite takes the value as it is.
using System;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public class SqlCeParameter : DbParameter
    {
        string name = "";
        object value;

        public SqlCeParameter() { }
        public SqlCeParameter(string name, object value) { ParameterName = name; Value = value; }
        public SqlCeParameter(string name, SqlDbType type) { ParameterName = name; SqlDbType = type; }
        public SqlCeParameter(string name, SqlDbType type, int size) : this(name, type) { Size = size; }
        public SqlCeParameter(string name, SqlDbType type, int size, string sourceColumn) : this(name, type, size) { SourceColumn = sourceColumn; }

        public override DbType DbType { get; set; } = DbType.String;
        public SqlDbType SqlDbType { get; set; } = SqlDbType.NVarChar;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get => name; set => name = value ?? ""; }
        public override int Size { get; set; }
        public new byte Precision { get; set; }
        public new byte Scale { get; set; }
        public override string SourceColumn { get; set; } = "";
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get => value; set => this.value = value; }
        public override void ResetDbType() => DbType = DbType.String;

        // The name as SQLite binds it, and the value as SQLite stores it (null is NULL, an enum its number).
        internal string SqliteName => "@" + name.TrimStart('@');
        internal object SqliteValue => value == null ? DBNull.Value : value is Enum ? Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType())) :
            value is Guid ? value.ToString().ToUpperInvariant() : value is char ? value.ToString() : value;
    }
}
