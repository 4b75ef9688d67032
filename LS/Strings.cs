using System;

namespace LS
{
    /// <summary>
    /// String helpers in the style of the VB string functions the pages call.
    /// </summary>
    public static partial class Strings
    {
        /// <summary>The index of <paramref name="find"/> in <paramref name="text"/>, -1 where it isn't there.</summary>
        public static int InStr(string text, string find)
        {
            return (text ?? "").IndexOf(find, StringComparison.Ordinal);
        }

        public static string UCase(this string text)
        {
            return (text ?? "").ToUpperInvariant();
        }

        public static string LCase(string text)
        {
            return (text ?? "").ToLowerInvariant();
        }

        public static string UCaseFirst(string text)
        {
            if (string.IsNullOrEmpty(text)) return "";
            return char.ToUpperInvariant(text[0]) + text.Substring(1);
        }
    }
}
