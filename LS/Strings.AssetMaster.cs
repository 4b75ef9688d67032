namespace LS
{
    public static partial class Strings
    {
        /// <summary>The first <paramref name="length"/> characters (all of a shorter text).</summary>
        public static string Left(string text, int length)
        {
            text = text ?? "";
            return length >= text.Length ? text : text.Substring(0, length);
        }

        /// <summary>The text from the zero-based index <paramref name="start"/> on.</summary>
        public static string Mid(string text, int start)
        {
            text = text ?? "";
            return start >= text.Length ? "" : text.Substring(start);
        }

        public static string Trim(string text)
        {
            return (text ?? "").Trim();
        }

        public static string Replace(string text, string find, string replacement)
        {
            return (text ?? "").Replace(find, replacement);
        }
    }
}
