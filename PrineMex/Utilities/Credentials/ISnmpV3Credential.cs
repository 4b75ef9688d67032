using System.Security;
using SnmpSharpNet;

namespace PrineMex.Utilities.Credentials
{
    /// <summary>
    /// A stored SNMPv3 credential: the user (Username), its authentication password (Password),
    /// encryption key, their protocols and the context.
    /// </summary>
    public interface ISnmpV3Credential : ICredential
    {
        SecureString PrivacyPassword { get; }
        AuthenticationDigests AuthenticationDigest { get; }
        PrivacyProtocols PrivacyProtocol { get; }
        string Context { get; }
    }
}
