using System;

namespace LS
{
    public static partial class Strings
    {
        /// <summary><paramref name="length"/> characters of <paramref name="text"/> from <paramref name="start"/> (0-based), fewer at its end.</summary>
        public static string Mid(string text, int start, int length)
        {
            text = Mid(text, start);
            return length < text.Length ? text.Substring(0, Math.Max(length, 0)) : text;
        }

        /// <summary>The index of the last <paramref name="find"/> in <paramref name="text"/>, -1 where it isn't there.</summary>
        public static int InStrRev(string text, string find)
        {
            return (text ?? "").LastIndexOf(find, StringComparison.Ordinal);
        }

        /// <summary><paramref name="text"/> with its first <paramref name="find"/> replaced.</summary>
        public static string ReplaceFirst(string text, string find, string replacement)
        {
            int index = InStr(text, find);
            return index < 0 ? text : text.Substring(0, index) + replacement + text.Substring(index + find.Length);
        }
    }
}
