namespace LS.Enums
{
    /// <summary>The outcome of a scanning server's test of an LDAP configuration (tsysLdapConfig.LdapStatus, LdapsStatus).</summary>
    public enum LdapConfigurationStatus
    {
        Testing = 0,
        Succeeded = 1,
        Failed = 2,
        NotTested = 3
    }

    public static class LdapConfigurationStatusMethods
    {
        /// <summary>The status's icon, from the site's root.</summary>
        public static string GetIcon(LdapConfigurationStatus status)
        {
            switch (status)
            {
                case LdapConfigurationStatus.Testing: return "img/spinner.gif";
                case LdapConfigurationStatus.Succeeded: return "images/accept.png";
                case LdapConfigurationStatus.Failed: return "images/error16.png";
                default: return "images/unknown16.png";
            }
        }
    }
}
