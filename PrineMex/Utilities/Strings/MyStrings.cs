using System;
using System.Runtime.InteropServices;
using System.Security;

namespace PrineMex.Utilities.Strings
{
    public static class MyStrings
    {
        /// <summary>
        /// The first length characters of the text, or all of it when it is shorter.
        /// </summary>
        public static string Left(this string text, int length)
        {
            return text == null || text.Length <= length ? text : text.Substring(0, length);
        }

        public static string LCase(this string text)
        {
            return text?.ToLowerInvariant();
        }

        /// <summary>
        /// The plain text of a secure string; empty for null.
        /// </summary>
        public static string SecureStringToString(this SecureString value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            IntPtr pointer = Marshal.SecureStringToGlobalAllocUnicode(value);
            try
            {
                return Marshal.PtrToStringUni(pointer);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(pointer);
            }
        }
    }
}
