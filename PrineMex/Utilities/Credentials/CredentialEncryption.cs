namespace PrineMex.Utilities.Credentials
{
    /// <summary>
    /// The encryption of the stored scanning credentials, set up at start (InitCredentialEncryption)
    /// and handed to the managers that read credentials.
    /// </summary>
    public class CredentialEncryption
    {
        /// <summary>
        /// The plain text of a stored password. The encryption of stored passwords is not part of
        /// the first commit, so no password can be decoded: this always fails.
        /// </summary>
        public string DecodePassword(string encodedPassword, string encryptionKeyHash)
        {
            throw new System.NotSupportedException("The stored password can't be decoded: no credential encryption key.");
        }
    }
}
