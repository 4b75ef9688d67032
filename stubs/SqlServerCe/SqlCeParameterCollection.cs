// Stand-in for System.Data.SqlServerCe, which hands the work on to SQLite: the parameters of a SqlCeCommand.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public class SqlCeParameterCollection : DbParameterCollection
    {
        readonly List<SqlCeParameter> list = new List<SqlCeParameter>();

        public SqlCeParameter Add(SqlCeParameter p) { list.Add(p); return p; }
        public override int Add(object value) { list.Add((SqlCeParameter)value); return list.Count - 1; }
        public SqlCeParameter Add(string name, SqlDbType type) => Add(new SqlCeParameter(name, type));
        public SqlCeParameter Add(string name, SqlDbType type, int size) => Add(new SqlCeParameter(name, type, size));
        public SqlCeParameter AddWithValue(string name, object value) => Add(new SqlCeParameter(name, value));
        public override void AddRange(Array values) { foreach (SqlCeParameter p in values) list.Add(p); }

        public new SqlCeParameter this[int index] { get => list[index]; set => list[index] = value; }
        public new SqlCeParameter this[string name] { get => list[IndexOf(name)]; set => list[IndexOf(name)] = value; }
        public override int Count => list.Count;
        public override object SyncRoot => list;
        public override void Clear() => list.Clear();
        public override bool Contains(object value) => list.Contains(value as SqlCeParameter);
        public override bool Contains(string name) => IndexOf(name) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)list).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => list.GetEnumerator();
        public override int IndexOf(object value) => list.IndexOf(value as SqlCeParameter);
        public override int IndexOf(string name) =>
            list.FindIndex(p => string.Equals(p.ParameterName.TrimStart('@'), (name ?? "").TrimStart('@'), StringComparison.OrdinalIgnoreCase));
        public override void Insert(int index, object value) => list.Insert(index, (SqlCeParameter)value);
        public override void Remove(object value) => list.Remove(value as SqlCeParameter);
        public override void RemoveAt(int index) => list.RemoveAt(index);
        public override void RemoveAt(string name) => list.RemoveAt(IndexOf(name));
        protected override DbParameter GetParameter(int index) => list[index];
        protected override DbParameter GetParameter(string name) => list[IndexOf(name)];
        protected override void SetParameter(int index, DbParameter value) => list[index] = (SqlCeParameter)value;
        protected override void SetParameter(string name, DbParameter value) => list[IndexOf(name)] = (SqlCeParameter)value;
    }
}
