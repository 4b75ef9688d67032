using System;
using System.Globalization;
using System.Linq;

namespace PrineMex.Utilities.Strings
{
    public static class StringHelpers
    {
        /// <summary>
        /// The number with its sign: "+2", "-5.5", "0".
        /// </summary>
        public static string AddSignToInputValue(double value)
        {
            return (value > 0 ? "+" : string.Empty) + value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The DNS domain of a directory path: the DC parts joined by dots, so
        /// "LDAP://OU=Servers,DC=corp,DC=local" gives "corp.local". A name without DC parts is
        /// taken as a DNS name already and given back (EnumerateDomainControllers passes one).
        /// </summary>
        public static string GetDnsDomainFromAdsiPath(this string adsiPath)
        {
            var parts = (adsiPath ?? string.Empty).Split(',', '/')
                .Select(part => part.Trim())
                .Where(part => part.StartsWith("DC=", StringComparison.OrdinalIgnoreCase))
                .Select(part => part.Substring(3)).ToList();
            return parts.Count == 0 ? adsiPath ?? string.Empty : string.Join(".", parts);
        }

        /// <summary>
        /// The directory form of a DNS domain: "corp.local" gives "DC=corp,DC=local".
        /// </summary>
        public static string ConvertDnsToAdsi(string dnsDomain)
        {
            return string.Join(",", (dnsDomain ?? string.Empty).Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries).Select(part => "DC=" + part));
        }
    
        /// <summary>
        /// The name without trademark marks ((R), (TM), (C) and their signs) and repeated spaces,
        /// as processor names carry them ("Intel(R) Core(TM)  i7" gives "Intel Core i7").
        /// </summary>
        public static string RemoveJunk(string value)
        {
            string text = System.Text.RegularExpressions.Regex.Replace(value ?? string.Empty, @"\((R|TM|C)\)|[\u00AE\u2122\u00A9]", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            return System.Text.RegularExpressions.Regex.Replace(text, @"\s{2,}", " ").Trim();
        }
}
}
