/*
 * Builds the view model of the LDAP configurations list: the scanning server names, the echoed
 * filter values and the requested server's configurations, filtered and sorted. Read loads rows
 * from tsysLdapConfig, dropping the server or id condition when that argument is null, and maps
 * them to LdapConfiguration objects. Load keeps those whose fields contain every filter, ignoring
 * case, and orders them by the chosen column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using LS.Models;
using LS.Models.ViewModels;

namespace LS.CF.Ldap
{
    /// <summary>
    /// The LDAP configurations list of a scanning server (LdapConfigurations.aspx, loaded into Scanning/ScanningMethods),
    /// filtered by its filter row (description, dns, netbios, ldap, ldaps) and sorted by its column (sort, order).
    /// </summary>
    public static class LdapConfigurations
    {
        public static LdapConfigurationsViewModel Load()
        {
            HttpRequest request = HttpContext.Current.Request;
            var model = new LdapConfigurationsViewModel
            {
                ServerNames = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername").Rows.Cast<DataRow>().Select(r => r["Servername"].ToString()).ToList(),
                Selected = request["sel"] ?? "",
                Description = request["description"] ?? "",
                Dns = request["dns"] ?? "",
                Netbios = request["netbios"] ?? "",
                Ldap = request["ldap"] ?? "",
                Ldaps = request["ldaps"] ?? ""
            };
            // Every filter must match; an empty filter matches anything, null fields included.
            IEnumerable<LdapConfiguration> configurations = Read(request["Server"], null)
                .Where(c => Has(c.Description, model.Description) && Has(c.GetDns(), model.Dns) && Has(c.GetNetbios(), model.Netbios)
                    && Has(c.GetLdap(), model.Ldap) && Has(c.GetLdaps(), model.Ldaps));
            Func<LdapConfiguration, object> key;
            // Sort "1" and any missing or unknown value fall back to the description; "4" to "8"
            // sort by ports, statuses and the check time as their own types.
            switch (request["sort"])
            {
                case "2": key = c => c.GetDns(); break;
                case "3": key = c => c.GetNetbios(); break;
                case "4": key = c => c.LdapPort; break;
                case "5": key = c => c.LdapStatus; break;
                case "6": key = c => c.LdapsPort; break;
                case "7": key = c => c.LdapsStatus; break;
                case "8": key = c => c.LastStatusCheck; break;
                default: key = c => c.Description; break;
            }
            // Only "desc" reverses the order; any other value sorts ascending.
            model.Configurations = (request["order"] == "desc" ? configurations.OrderByDescending(key) : configurations.OrderBy(key)).ToList();
            return model;
        }

        /// <summary>The configurations of the server (any server where null), or the one of <paramref name="ldapId"/>.</summary>
        internal static List<LdapConfiguration> Read(string server, int? ldapId)
        {
            // A null @server drops the server condition, so a null or empty server reads all
            // servers; a null @id does the same, and an id reads at most one row, whichever server
            // holds it.
            DataTable rows = DB.ExecuteDataset(@"SELECT LdapConfigID, Servername, Port, Description, Dns, Netbios, LdapsPort, LdapStatus, LdapsStatus, LdapError, LdapsError, LastStatusCheck
                FROM tsysLdapConfig WHERE (@server IS NULL OR Servername = @server) AND (@id IS NULL OR LdapConfigID = @id)",
                DB.NewDBParameter("@server", string.IsNullOrEmpty(server) ? null : server), DB.NewDBParameter("@id", ldapId));
            // Port, LdapsPort and LastStatusCheck may be NULL and become null; LdapConfigID and
            // both statuses are cast directly, so a NULL in them throws on the cast.
            return rows.Rows.Cast<DataRow>().Select(row => new LdapConfiguration
            {
                LdapId = (int)row["LdapConfigID"],
                Servers = row["Servername"].ToString(),
                LdapPort = Utils.FixDbNull<int?>(row["Port"]),
                Description = row["Description"].ToString(),
                Dns = row["Dns"].ToString(),
                Netbios = row["Netbios"].ToString(),
                LdapsPort = Utils.FixDbNull<int?>(row["LdapsPort"]),
                LdapStatus = (int)row["LdapStatus"],
                LdapsStatus = (int)row["LdapsStatus"],
                LdapError = row["LdapError"].ToString(),
                LdapsError = row["LdapsError"].ToString(),
                LastStatusCheck = Utils.FixDbNull<DateTime?>(row["LastStatusCheck"])
            }).ToList();
        }

        /// <summary>
        /// An ordinal, case-insensitive substring test: filter "corp" matches "MyCORP", and a null
        /// text is treated as empty.
        /// </summary>
        private static bool Has(string text, string filter)
        {
            return filter == "" || (text ?? "").IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
