/*
 * Serves the LDAP configuration form and its posted actions. An integer ldapid selects the
 * existing configuration. A POST then hands the named action to ConfigActions.Answer and returns;
 * any other method fills the ref parameters with that configuration, or a new one, plus the
 * scanning server names for the form. Save checks names and ports, inserts or updates the row and
 * stamps the table's update date.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using LS.Enums;
using LS.Models;
using LS.WS.Exclude;

namespace LS.CF.Ldap
{
    /// <summary>
    /// The actions of the LDAP configurations list (LdapConfigurationsActions.aspx): the form of a new or changed
    /// configuration (addLdapConfig, editLdapConfig: shown for a GET, saved when posted), its deletion (delLdapConfig,
    /// confirmed) and a test on the scanning server (testLdapConfig: the server tests it and writes the outcome).
    /// </summary>
    public static class LdapConfigurationsActions
    {
        public static void Load(ref LdapConfiguration Configuration, ref IEnumerable<string> AsServerNames)
        {
            HttpRequest request = ConfigActions.Request;
            int ldapId;
            // Without a numeric ldapid, found stays null: add and edit both insert a new row, and
            // delete and test fail as not found.
            bool hasId = int.TryParse(request["ldapid"], out ldapId);
            LdapConfiguration found = hasId ? LdapConfigurations.Read(null, ldapId).FirstOrDefault() : null;
            if (request.HttpMethod == "POST")
            {
                switch (ConfigActions.Action)
                {
                    case "addLdapConfig":
                    case "editLdapConfig":
                        ConfigActions.Answer(() => Save(ConfigActions.Action == "editLdapConfig" ? found : null, ScanningServerActions.Server()));
                        break;
                    case "delLdapConfig":
                        ConfigActions.Answer(() =>
                        {
                            if (found == null) return ConfigActions.Failed("The LDAP configuration was not found.");
                            // Empty DNS and NetBIOS mark a server's default configuration, which
                            // Save keeps name-free and this refuses to delete.
                            if (found.Dns == "" && found.Netbios == "") return ConfigActions.Failed("The default configuration of a scanning server stays.");
                            DB.ExecuteNonQuery("DELETE FROM tsysLdapConfig WHERE LdapConfigID = @id", DB.NewDBParameter("@id", ldapId));
                            return new JsReturnObject();
                        });
                        break;
                    case "testLdapConfig":
                        ConfigActions.Answer(() =>
                        {
                            if (found == null) return ConfigActions.Failed("The LDAP configuration was not found.");
                            // Both statuses are set to Testing and the request answers at once;
                            // nothing here waits for the outcome.
                            DB.ExecuteNonQuery("UPDATE tsysLdapConfig SET LdapStatus = @testing, LdapsStatus = @testing WHERE LdapConfigID = @id",
                                DB.NewDBParameter("@testing", (int)LdapConfigurationStatus.Testing), DB.NewDBParameter("@id", ldapId));
                            return new JsReturnObject();
                        });
                        break;
                }
                // A POST never fills the ref parameters, so the form is only built for other
                // methods.
                return;
            }
            // A new configuration starts with the standard LDAP and LDAPS ports, 389 and 636.
            Configuration = found ?? new LdapConfiguration { LdapPort = 389, LdapsPort = 636 };
            AsServerNames = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername").Rows.Cast<DataRow>().Select(r => r["Servername"].ToString()).ToList();
        }

        private static JsReturnObject Save(LdapConfiguration configuration, string server)
        {
            HttpRequest request = ConfigActions.Request;
            // NetBIOS names are stored in upper case, so "corp" becomes "CORP".
            string dns = (request.Form["dns"] ?? "").Trim(), netbios = (request.Form["netbios"] ?? "").Trim().ToUpperInvariant();
            // For the default configuration the name checks are skipped and NULL is written for
            // both; NULL reads back as empty through ToString, so it stays the default.
            bool isDefault = configuration != null && configuration.Dns == "" && configuration.Netbios == "";
            if (!isDefault && (dns == "" || netbios == "")) return ConfigActions.Failed("Fill in the domain's DNS and NetBIOS name.");
            int? ldapPort = Port(request.Form["ldapport"]), ldapsPort = Port(request.Form["ldapsport"]);
            // One valid port is enough: with ldapport "70000" and ldapsport "636", Port stores 389
            // and LdapsPort 636, while a missing LDAPS port is stored as NULL.
            if (ldapPort == null && ldapsPort == null) return ConfigActions.Failed("Fill in an LDAP or an LDAPS port (1 to 65535).");
            // A posted servername overrides the caller's server; an insert passes 0 as @id, which
            // its statement doesn't use.
            var values = new[]
            {
                DB.NewDBParameter("@description", (request.Form["description"] ?? "").Trim()), DB.NewDBParameter("@dns", isDefault ? null : dns),
                DB.NewDBParameter("@netbios", isDefault ? null : netbios), DB.NewDBParameter("@port", ldapPort ?? 389), DB.NewDBParameter("@ldaps", ldapsPort),
                DB.NewDBParameter("@server", request.Form["servername"] ?? server), DB.NewDBParameter("@id", configuration == null ? 0 : configuration.LdapId)
            };
            // An update resets both statuses to 3; an insert leaves them to the table.
            if (configuration == null)
                DB.ExecuteNonQuery("INSERT INTO tsysLdapConfig (Servername, Port, Description, Dns, Netbios, LdapsPort) VALUES (@server, @port, @description, @dns, @netbios, @ldaps)", values);
            else
                DB.ExecuteNonQuery("UPDATE tsysLdapConfig SET Port = @port, Description = @description, Dns = @dns, Netbios = @netbios, LdapsPort = @ldaps, LdapStatus = 3, LdapsStatus = 3 WHERE LdapConfigID = @id", values);
            // Every save updates the tsysLdapConfig row of tsysUpdateDates; deleting and testing
            // don't.
            DB.ExecuteNonQuery("UPDATE tsysUpdateDates SET UpdateDate = GETDATE() WHERE TableName = 'tsysLdapConfig'");
            return new JsReturnObject();
        }

        /// <summary>
        /// Non-numeric text, zero, a negative number or anything above 65535 gives null; "443"
        /// gives 443.
        /// </summary>
        private static int? Port(string text)
        {
            int port;
            return int.TryParse(text, out port) && port >= 1 && port <= 65535 ? port : (int?)null;
        }
    }
}
