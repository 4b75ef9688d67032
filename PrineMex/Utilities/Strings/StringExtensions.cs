/*
 * Tells whether the sequence holds the value, ignoring case under the invariant culture, so "ABC"
 * matches "abc"; a null item matches a null value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrineMex.Utilities.Strings
{
    public static partial class StringExtensions
    {
        public static bool CaseInsensitiveContains(this IEnumerable<string> items, string value)
        {
            return items.Contains(value, StringComparer.InvariantCultureIgnoreCase);
        }
    }
}
