// Stand-in for System.Data.SqlServerCe, which hands the work on to SQLite: reads the rows of a SQLite reader
// with SQL Server's types: whole numbers of columns declared INTEGER and of expressions (COUNT(*), 1, ...) come
// out as Int32 (bigint stays Int64), datetime2/smalldatetime as DateTime, and expressions whose text is a date
// ('yyyy-MM-dd HH:mm:ss[.fff]', e.g. MAX(date) or GETDATE()) as DateTime.
using System;
using System.Collections;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeDataReader : DbDataReader
    {
        static readonly Regex dateRx = new Regex(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d(\.\d{1,7})?$");
        readonly SqliteDataReader inner;
        Type[] types;
        bool ahead, aheadHas;   // the first row is read ahead to decide the types of expressions

        readonly bool keyInfo;

        internal SqlCeDataReader(SqliteDataReader inner, CommandBehavior behavior = CommandBehavior.Default)
        {
            this.inner = inner;
            keyInfo = (behavior & CommandBehavior.KeyInfo) != 0;
        }

        void Types()
        {
            if (types != null) return;
            if (!ahead) { ahead = true; aheadHas = Wrap(inner.Read); }
            types = new Type[inner.FieldCount];
            for (int i = 0; i < types.Length; i++)
            {
                string decl = Regex.Replace(inner.GetDataTypeName(i) ?? "", @"[\[\]]|\(.*", "").Trim().ToLowerInvariant();
                Type t = inner.GetFieldType(i);
                if (decl == "integer" || decl.Length == 0 && t == typeof(long)) t = typeof(int);
                else if (decl == "datetime2" || decl == "smalldatetime") t = typeof(DateTime);
                else if (decl == "smallmoney") t = typeof(decimal);
                else if (decl == "xml" || decl == "sysname") t = typeof(string);
                else if (decl.Length == 0 && aheadHas && !inner.IsDBNull(i) && inner.GetValue(i) is string s && dateRx.IsMatch(s)) t = typeof(DateTime);
                types[i] = t;
            }
        }

        static T Wrap<T>(Func<T> f)
        {
            try { return f(); }
            catch (SqliteException e) { throw new SqlCeException(e.Message, e); }
        }

        public override bool Read()
        {
            Types();
            if (ahead) { ahead = false; return aheadHas; }
            return Wrap(inner.Read);
        }

        public override bool NextResult()
        {
            types = null;
            ahead = false;
            return Wrap(inner.NextResult);
        }

        public override object GetValue(int i)
        {
            Types();
            object v = inner.GetValue(i);
            if (v is DBNull || v.GetType() == types[i] || types[i] == typeof(int) && v is long l && (l < int.MinValue || l > int.MaxValue)) return v;
            if (types[i] == typeof(DateTime) && v is string s) return DateTime.Parse(s, CultureInfo.InvariantCulture);
            if (types[i] == typeof(int)) return v is long n ? (object)(int)n : v;
            return types[i] == typeof(decimal) || types[i] == typeof(string) ? Convert.ChangeType(v, types[i], CultureInfo.InvariantCulture) : v;
        }

        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }

        public override Type GetFieldType(int i) { Types(); return types[i]; }
        public override DataTable GetSchemaTable()
        {
            var t = inner.GetSchemaTable();
            Types();
            if (t != null)
                foreach (DataRow r in t.Rows)
                {
                    r["DataType"] = types[(int)r["ColumnOrdinal"]];
                    if (keyInfo) continue;   // asked for the keys (FillSchema): SQLite's key, identity and NULL answer stands
                    // as SQL Server's reader without KeyInfo: no key, and NULL allowed (a NOT NULL column on the
                    // empty side of an outer join is NULL), so DataTable.Load neither merges rows nor refuses NULLs
                    r["IsKey"] = false;
                    r["IsUnique"] = false;
                    r["AllowDBNull"] = true;
                }
            return t;
        }

        public override int FieldCount => inner.FieldCount;
        public override int Depth => 0;
        public override bool HasRows => inner.HasRows;
        public override bool IsClosed => inner.IsClosed;
        public override int RecordsAffected => inner.RecordsAffected;
        public override object this[int i] => GetValue(i);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override string GetName(int i) => inner.GetName(i);
        public override int GetOrdinal(string name) => inner.GetOrdinal(name);
        /// <summary>
        /// This returns the declared column text just as SQLite holds it, brackets and length
        /// included, so it can differ from the type name SQL Server Compact reports.
        /// </summary>
        public override string GetDataTypeName(int i) => inner.GetDataTypeName(i);
        public override bool IsDBNull(int i) => inner.IsDBNull(i);
        /// <summary>
        /// Each typed getter converts whatever value it finds (GetString on an Int32 column gives
        /// its digits, and GetGuid parses text), whereas SQL Server Compact's reader throws
        /// InvalidCastException when the column type does not match.
        /// </summary>
        public override bool GetBoolean(int i) => Convert.ToBoolean(GetValue(i));
        public override byte GetByte(int i) => Convert.ToByte(GetValue(i));
        public override char GetChar(int i) => Convert.ToChar(GetValue(i));
        public override DateTime GetDateTime(int i) => Convert.ToDateTime(GetValue(i), CultureInfo.InvariantCulture);
        public override decimal GetDecimal(int i) => Convert.ToDecimal(GetValue(i), CultureInfo.InvariantCulture);
        public override double GetDouble(int i) => Convert.ToDouble(GetValue(i), CultureInfo.InvariantCulture);
        public override float GetFloat(int i) => Convert.ToSingle(GetValue(i), CultureInfo.InvariantCulture);
        public override Guid GetGuid(int i) => GetValue(i) is Guid g ? g : new Guid(GetValue(i).ToString());
        public override short GetInt16(int i) => Convert.ToInt16(GetValue(i));
        public override int GetInt32(int i) => Convert.ToInt32(GetValue(i));
        public override long GetInt64(int i) => Convert.ToInt64(GetValue(i));
        public override string GetString(int i) => Convert.ToString(GetValue(i), CultureInfo.InvariantCulture);
        public override long GetBytes(int i, long offset, byte[] buffer, int bufferOffset, int length) => inner.GetBytes(i, offset, buffer, bufferOffset, length);
        public override long GetChars(int i, long offset, char[] buffer, int bufferOffset, int length) => inner.GetChars(i, offset, buffer, bufferOffset, length);
        public override IEnumerator GetEnumerator() => new DbEnumerator(this);
        public override void Close() => inner.Close();
    }
}
