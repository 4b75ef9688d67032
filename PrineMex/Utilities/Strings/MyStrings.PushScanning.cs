using System;

namespace PrineMex.Utilities.Strings
{
    public static partial class MyStrings
    {
        public static int Len(string text)
        {
            return text?.Length ?? 0;
        }

        public static string Right(string text, int length)
        {
            text ??= string.Empty;
            return text.Length <= length ? text : text.Substring(text.Length - length);
        }

        public static string Trim(string text)
        {
            return text?.Trim() ?? string.Empty;
        }

        /// <summary>
        /// The text with every occurrence of find (case as written) replaced; null reads as empty.
        /// </summary>
        public static string Replace(string text, string find, string replacement)
        {
            return string.IsNullOrEmpty(find) ? text ?? string.Empty : (text ?? string.Empty).Replace(find, replacement);
        }

        /// <summary>
        /// -1, 0 or 1 as the first dotted version is lower than, equal to or higher than the second,
        /// part by part as numbers ("1.10" is higher than "1.9"); missing parts count as 0. A
        /// version that is empty or not numeric gives 0.
        /// </summary>
        public static int CompareVersions(string first, string second)
        {
            if (!Version.TryParse(Pad(first), out var a) || !Version.TryParse(Pad(second), out var b))
            {
                return 0;
            }

            return a.CompareTo(b) < 0 ? -1 : a.CompareTo(b) > 0 ? 1 : 0;
        }

        private static string Pad(string version)
        {
            version = version?.Trim() ?? string.Empty;
            return version.Contains(".") ? version : version + ".0";
        }
    }
}
