namespace PrineMex.Utilities.Credentials
{
    /// <summary>
    /// The kind of system a stored credential opens.
    /// </summary>
    public enum CredentialFamily
    {
        Windows,
        Ldap,
        ActiveDirectory,
        Device,
        Snmp
    }
}
