/*
 * Substring and character checks on a string; each calls IndexOf on the text, so a null text
 * throws, and the character overload compares ordinally.
 */
using System;

namespace PrineMex.Utilities.Strings
{
    public static partial class StringExtensions
    {
        public static bool CaseInsensitiveContains(this string text, string value)
        {
            return text.IndexOf(value, StringComparison.InvariantCultureIgnoreCase) >= 0;
        }

        public static bool Contains(this string text, char value)
        {
            return text.IndexOf(value) >= 0;
        }
    }
}
