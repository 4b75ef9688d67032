using System.Security;

namespace PrineMex.Utilities.Credentials
{
    /// <summary>
    /// A stored credential of a Google service account: with its JSON key.
    /// </summary>
    public interface IGoogleCredential : ICredential
    {
        SecureString JsonKey { get; }
    }
}
