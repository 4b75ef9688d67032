/*
 * Case-insensitive equality that accepts nulls, where two nulls are equal, and a substring search
 * over a sequence that skips null items but throws when the value itself is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrineMex.Utilities.Strings
{
    public static partial class StringExtensions
    {
        public static bool CaseInsensitiveEquals(this string text, string value)
        {
            return string.Equals(text, value, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Whether any of the items holds the value (case-sensitive).
        /// </summary>
        public static bool ContainsSubstring(this IEnumerable<string> items, string value)
        {
            return items.Any(item => item != null && item.Contains(value));
        }
    }
}
