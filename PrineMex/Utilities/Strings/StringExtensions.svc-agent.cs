namespace PrineMex.Utilities.Strings
{
    public static partial class StringExtensions
    {
        /// <summary>
        /// Whether the text ends with the character.
        /// </summary>
        public static bool EndsWith(this string text, char value)
        {
            return text.Length > 0 && text[text.Length - 1] == value;
        }
    }
}
