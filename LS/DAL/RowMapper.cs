using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace LS.DAL
{
    /// <summary>
    /// Fills a model's public fields and properties from the columns of the same name (any case) of a row; a NULL leaves
    /// the member at its default.
    /// </summary>
    public static class RowMapper
    {
        public static T Map<T>(DataRow row) where T : new()
        {
            var item = new T();
            foreach (DataColumn column in row.Table.Columns)
            {
                object value = row[column];
                if (value == DBNull.Value) continue;
                MemberInfo member = typeof(T).GetMember(column.ColumnName, MemberTypes.Field | MemberTypes.Property,
                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase).FirstOrDefault();
                if (member is FieldInfo field) field.SetValue(item, Convert(value, field.FieldType));
                else if (member is PropertyInfo property && property.CanWrite) property.SetValue(item, Convert(value, property.PropertyType));
            }
            return item;
        }

        public static List<T> MapAll<T>(DataTable table) where T : new()
        {
            return table.Rows.Cast<DataRow>().Select(Map<T>).ToList();
        }

        /// <summary>The first row mapped, or null where there is none.</summary>
        public static T MapFirst<T>(DataTable table) where T : class, new()
        {
            return table.Rows.Count == 0 ? null : Map<T>(table.Rows[0]);
        }

        private static object Convert(object value, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsInstanceOfType(value)) return value;
            if (type.IsEnum) return Enum.ToObject(type, System.Convert.ToInt64(value));
            if (type == typeof(Guid)) return new Guid(value.ToString());
            return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
