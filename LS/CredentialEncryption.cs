namespace LS
{
    /// <summary>
    /// The key that stored passwords are kept under, by its hash: a package share's password records the hash it was
    /// saved with (tsysPackageShares.KeyHash). The web console keeps passwords as typed, as tsysCredentials does, so
    /// the hash is empty.
    /// </summary>
    public class CredentialEncryption
    {
        public string credentialEncryptionHash = "";
    }
}
