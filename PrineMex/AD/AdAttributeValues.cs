using System;
using System.Reflection;

namespace PrineMex.AD
{
    /// <summary>
    /// Reads the directory's coded attribute values for the AD object types.
    /// </summary>
    internal static class AdAttributeValues
    {
        private const int AccountDisable = 0x2;

        /// <summary>
        /// Enabled unless userAccountControl carries the disabled flag.
        /// </summary>
        public static bool IsEnabled(object userAccountControl)
        {
            return (Convert.ToInt32(userAccountControl) & AccountDisable) == 0;
        }

        /// <summary>
        /// A 64-bit time value (lastLogon, pwdLastSet): a long, or the COM large integer that
        /// DirectoryEntry gives, with its HighPart and LowPart; 0 when unset or unreadable.
        /// </summary>
        public static long ToLong(object value)
        {
            if (value == null)
                return 0;
            if (value is long l)
                return l;
            try
            {
                var type = value.GetType();
                var high = (int)type.InvokeMember("HighPart", BindingFlags.GetProperty, null, value, null);
                var low = (int)type.InvokeMember("LowPart", BindingFlags.GetProperty, null, value, null);
                return ((long)high << 32) + (uint)low;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// A file time as UTC date; null for 0 and for "never" (long.MaxValue).
        /// </summary>
        public static DateTime? ToDate(long fileTime)
        {
            if (fileTime <= 0 || fileTime == long.MaxValue)
                return null;
            return DateTime.FromFileTimeUtc(fileTime);
        }
    }
}
