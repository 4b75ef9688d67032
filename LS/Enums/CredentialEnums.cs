namespace LS.Enums
{
    /// <summary>How an SSH credential logs on (tsysCredentials.SshSubType).</summary>
    public enum SshCredentialSubType
    {
        None = 0,
        SSH = 1,
        SSHCertificate = 2
    }

    /// <summary>The authentication digest of an SNMPv3 credential, as the form's select numbers them.</summary>
    public enum AuthenticationDigests
    {
        None = 0,
        MD5 = 1,
        SHA1 = 2,
        SHA256 = 3,
        SHA384 = 4,
        SHA512 = 5
    }

    /// <summary>The privacy protocol of an SNMPv3 credential, as the form's select numbers them.</summary>
    public enum PrivacyProtocols
    {
        None = 0,
        DES = 1,
        AES128 = 2,
        AES192 = 3,
        AES256 = 4,
        TripleDES = 5
    }
}
