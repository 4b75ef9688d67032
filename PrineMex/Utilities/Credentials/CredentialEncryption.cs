namespace PrineMex.Utilities.Credentials
{
    /// <summary>
    /// The encryption of the stored scanning credentials, set up at start (InitCredentialEncryption)
    /// and handed to the managers that read credentials.
    /// </summary>
    public class CredentialEncryption
    {
    }
}
