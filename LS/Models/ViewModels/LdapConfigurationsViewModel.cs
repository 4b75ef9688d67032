using System.Collections.Generic;

namespace LS.Models.ViewModels
{
    /// <summary>The LDAP configurations list of a scanning server with its filter row (LdapConfigurations.aspx).</summary>
    public class LdapConfigurationsViewModel
    {
        public IEnumerable<LdapConfiguration> Configurations = new List<LdapConfiguration>();
        public IEnumerable<string> ServerNames = new List<string>();
        /// <summary>The id of the filter box that had the focus.</summary>
        public string Selected = "";
        public string Description = "";
        public string Dns = "";
        public string Netbios = "";
        public string Ldap = "";
        public string Ldaps = "";
    }
}
