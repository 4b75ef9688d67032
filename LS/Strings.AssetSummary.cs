namespace LS
{
    public static partial class Strings
    {
        /// <summary>The value's text in lower case (empty for null).</summary>
        public static string LCase(object value)
        {
            return LCase(value?.ToString());
        }

        public static string CamelCaseSplit(object value)
        {
            return CamelCaseSplit(value?.ToString());
        }

        public static string UCaseFirst(object value)
        {
            return UCaseFirst(value?.ToString());
        }

        /// <summary>True for null, DBNull and empty text.</summary>
        public static bool IsDBNullOrEmpty(object value)
        {
            return value == null || value == System.DBNull.Value || value.ToString() == "";
        }
    }
}
