using System;

namespace PrineMex.Utilities.Strings
{
    public static partial class MyStrings
    {
        /// <summary>
        /// The first length characters of the text, or all of it when it is shorter.
        /// </summary>
        public static string Left(this string text, int length)
        {
            return text == null || text.Length <= length ? text : text.Substring(0, length);
        }

        /// <summary>
        /// The length characters from the zero-based start, fewer where the text ends sooner.
        /// </summary>
        public static string Mid(string text, int start, int length)
        {
            if (text == null || start >= text.Length)
            {
                return string.Empty;
            }

            return text.Substring(start, Math.Min(length, text.Length - start));
        }

        /// <summary>
        /// The zero-based position of the search text, or -1 where it is not in the text.
        /// </summary>
        public static int InStr(string text, string search)
        {
            return text == null || search == null ? -1 : text.IndexOf(search, StringComparison.Ordinal);
        }

        public static string LCase(this string text)
        {
            return text?.ToLowerInvariant();
        }
    }
}
