namespace PrineMex.Utilities.Credentials
{
    /// <summary>
    /// The kind of system a credential logs on to.
    /// </summary>
    public enum CredentialType
    {
        Windows,
        SNMP,
        SSH,
        VMWARE,
        VCENTER,
        Citrix
    }
}
