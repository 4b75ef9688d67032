using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrineMex.DL.Infrastructure;
using PrineMex.Utilities;

namespace PrineMex.BL
{
    /// <summary>
    /// The MAC addresses that no asset may be known by (tsysMacBlacklist: virtual adapters, dial-up
    /// and the like shared by many machines). A listed MAC may end in * to match all that start so.
    /// </summary>
    public class MacAddressBlackListFilter
    {
        /// <summary>
        /// The MAC, or empty when it is blacklisted.
        /// </summary>
        public string Filter(string mac)
        {
            return string.IsNullOrWhiteSpace(mac) || this.IsMatch(mac) ? string.Empty : mac;
        }

        public bool IsMatch(string mac)
        {
            if (string.IsNullOrWhiteSpace(mac))
            {
                return false;
            }

            string normalized = Normalize(mac);
            return this.Read().Any(listed => listed.EndsWith("*", StringComparison.Ordinal)
                ? normalized.StartsWith(listed.TrimEnd('*'), StringComparison.Ordinal)
                : normalized == listed);
        }

        public bool IsMatch(IEnumerable<string> macs)
        {
            return macs != null && macs.Any(this.IsMatch);
        }

        private static string Normalize(string mac)
        {
            return mac.Trim().Replace('-', ':').ToUpperInvariant();
        }

        private List<string> Read()
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            using (DataTable table = DB.Instance.ExecuteDataset(connection, "SELECT Mac FROM tsysMacBlacklist"))
            {
                return table.Rows.Cast<DataRow>().Select(row => Normalize(Utils.FixDbNull<string>(row["Mac"]) ?? string.Empty)).ToList();
            }
        }
    }
}
