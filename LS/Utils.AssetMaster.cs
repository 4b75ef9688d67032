using System;

namespace LS
{
    public static partial class Utils
    {
        /// <summary>The database value as <typeparamref name="T"/>; NULL gives T's default.</summary>
        public static T FixDbNull<T>(object value)
        {
            if (value == null || value == DBNull.Value) return default(T);
            if (value is T) return (T)value;
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)Convert.ChangeType(value, type);
        }
    }
}
