using System;

namespace PrineMex.Utilities.Strings
{
    public static partial class StringExtensions
    {
        /// <summary>
        /// The text with the first occurrence of the search text (compared as asked) replaced.
        /// </summary>
        public static string ReplaceFirst(this string text, string search, string replacement, StringComparison comparison)
        {
            int index = text.IndexOf(search, comparison);
            return index < 0 ? text : text.Substring(0, index) + replacement + text.Substring(index + search.Length);
        }
    }

    public static partial class MyStrings
    {
        /// <summary>
        /// The characters from the zero-based start to the end of the text.
        /// </summary>
        public static string Mid(string text, int start)
        {
            return Mid(text, start, int.MaxValue);
        }
    }
}
