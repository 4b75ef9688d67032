using System;

namespace LS.Extensions.HtmlSanitizer
{
    /// <summary>Replaces each of several strings in one call, as the OID information dialog writes a MIB syntax.</summary>
    public static class StringReplaceExtension
    {
        public static string ReplaceAll(this string text, string[] values, string replacement)
        {
            return ReplaceAll(text, values, value => replacement);
        }

        public static string ReplaceAll(this string text, string[] values, Func<string, string> replacement)
        {
            foreach (string value in values) text = text.Replace(value, replacement(value));
            return text;
        }
    }
}
