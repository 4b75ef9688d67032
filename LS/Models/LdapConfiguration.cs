using System;

namespace LS.Models
{
    /// <summary>
    /// How a scanning server reaches a domain's controllers over LDAP and LDAPS (tsysLdapConfig; the row without a
    /// domain is the server's default) and what the last test of each found.
    /// </summary>
    public class LdapConfiguration
    {
        public int LdapId;
        public string Description = "";
        public string Dns = "";
        public string Netbios = "";
        public int? LdapPort;
        public int? LdapsPort;
        /// <summary>A <see cref="Enums.LdapConfigurationStatus"/> of the last LDAP test.</summary>
        public int LdapStatus;
        public int LdapsStatus;
        public string LdapError = "";
        public string LdapsError = "";
        public DateTime? LastStatusCheck;
        /// <summary>The scanning servers that use the configuration.</summary>
        public string Servers = "";

        public string GetDns()
        {
            return string.IsNullOrEmpty(Dns) ? "(all domains)" : Dns;
        }

        public string GetNetbios()
        {
            return string.IsNullOrEmpty(Netbios) ? "(all domains)" : Netbios;
        }

        public string GetLdap()
        {
            return LdapPort.HasValue ? "Port " + LdapPort : "Disabled";
        }

        public string GetLdaps()
        {
            return LdapsPort.HasValue ? "Port " + LdapsPort : "Disabled";
        }
    }
}
