using System.Security;
using SnmpSharpNet;

namespace PrineMex.Utilities.Credentials
{
    /// <summary>
    /// A stored SNMPv3 credential (tsysCredentials type 3): the user and its authentication password,
    /// with the encryption key (Password2), the protocols and the context that the web console's
    /// credential form stores.
    /// </summary>
    public class StoredSnmpV3Credential : StoredCredential, ISnmpV3Credential
    {
        public SecureString PrivacyPassword { get; set; }
        public AuthenticationDigests AuthenticationDigest { get; set; }
        public PrivacyProtocols PrivacyProtocol { get; set; }
        public string Context { get; set; }
    }
}
