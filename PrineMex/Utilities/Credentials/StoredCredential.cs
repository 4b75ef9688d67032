using System.Security;

namespace PrineMex.Utilities.Credentials
{
    /// <summary>
    /// A scanning credential as the web console stores it (tsysCredentials).
    /// </summary>
    public class StoredCredential : ICredential
    {
        public int Id { get; set; }
        public CredentialFamily Family { get; set; }
        public CredentialType Type { get; set; }
        public string DisplayName { get; set; }
        public string Username { get; set; }
        public SecureString Password { get; set; }
    }
}
