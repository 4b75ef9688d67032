using System.Globalization;
using System.Text.RegularExpressions;

namespace LS
{
    public static partial class Strings
    {
        /// <summary>Each word with its first letter in upper case and the rest as it is: "New ticket" gives "New Ticket", "securityGroups" "SecurityGroups".</summary>
        public static string CamelCase(string text)
        {
            return Regex.Replace(text ?? "", @"\b\p{Ll}", letter => letter.Value.ToUpper(CultureInfo.CurrentCulture));
        }

        /// <summary>The text cut to <paramref name="length"/> characters, keeping its last <paramref name="keepEnd"/>
        /// (a file's extension) after an ellipsis.</summary>
        public static string Shorten(string text, int length, int keepEnd)
        {
            text = text ?? "";
            if (text.Length <= length) return text;
            return text.Substring(0, length - keepEnd - 3) + "..." + text.Substring(text.Length - keepEnd);
        }
    }
}
