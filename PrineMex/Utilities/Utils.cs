using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace PrineMex.Utilities
{
    public static partial class Utils
    {
        /// <summary>
        /// The value as T, or default(T) for null and DBNull.
        /// </summary>
        public static T FixDbNull<T>(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return default(T);
            }

            return (T)ConvertTo(value, typeof(T));
        }

        /// <summary>
        /// The value as an int, or the default for null and DBNull.
        /// </summary>
        public static int FixDbNullInt(object value, int defaultValue = 0)
        {
            return value == null || value == DBNull.Value ? defaultValue : Convert.ToInt32(value);
        }

        public static DateTime? FixDbNullNullableDateTime(object value)
        {
            return value == null || value == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(value);
        }

        /// <summary>
        /// Whether a lock column (bit) is set; null and DBNull are not.
        /// </summary>
        public static bool Locked(object value)
        {
            return value != null && value != DBNull.Value && Convert.ToBoolean(value);
        }

        public static DateTime FixDbNullDateTime(object value)
        {
            return FixDbNull<DateTime>(value);
        }

        /// <summary>
        /// The build number's leading digits and dots, without what follows them (such as
        /// "19045.3803 (22H2)" giving "19045.3803"); null stays null.
        /// </summary>
        public static string CleanBuildNumber(string buildNumber)
        {
            return buildNumber == null ? null : new string(buildNumber.Trim().TakeWhile(c => char.IsDigit(c) || c == '.').ToArray()).Trim('.');
        }

        /// <summary>
        /// One T a row, its properties set from the columns of the same name.
        /// </summary>
        public static List<T> DataTableToList<T>(DataTable table) where T : new()
        {
            PropertyInfo[] properties = typeof(T).GetProperties().Where(p => p.CanWrite && table.Columns.Contains(p.Name)).ToArray();
            return table.Rows.Cast<DataRow>().Select(row =>
            {
                var item = new T();

                foreach (PropertyInfo property in properties)
                {
                    object value = row[property.Name];

                    if (value != DBNull.Value)
                    {
                        property.SetValue(item, ConvertTo(value, property.PropertyType));
                    }
                }

                return item;
            }).ToList();
        }

        private static object ConvertTo(object value, Type target)
        {
            Type type = Nullable.GetUnderlyingType(target) ?? target;
            return type.IsEnum ? Enum.ToObject(type, Convert.ToInt32(value)) : type == typeof(Guid) ? new Guid(value.ToString()) : Convert.ChangeType(value, type);
        }
    }
}
