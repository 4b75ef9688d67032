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

        public static string LCase(this string text)
        {
            return text?.ToLowerInvariant();
        }
    }
}
