using System;
using System.Text.RegularExpressions;

namespace PrineMex.Utilities.Strings
{
    public static partial class StringExtensions
    {
        public static string UCase(this string text)
        {
            return text?.ToUpperInvariant();
        }

        /// <summary>
        /// The distinguished name of a directory path: without the LDAP:// prefix and the server
        /// before the name, and without blanks around the commas, so
        /// "LDAP://dc1/OU=Staff, DC=corp, DC=local" gives "OU=Staff,DC=corp,DC=local".
        /// </summary>
        public static string FixAdsiPath(this string adsiPath)
        {
            var path = adsiPath ?? string.Empty;
            if (path.StartsWith("LDAP://", StringComparison.OrdinalIgnoreCase))
                path = path.Substring(7);
            var slash = path.IndexOf('/');
            if (slash >= 0 && slash < path.IndexOf('='))
                path = path.Substring(slash + 1);
            return Regex.Replace(path.Trim(), @"\s*,\s*", ",");
        }
    }
}
