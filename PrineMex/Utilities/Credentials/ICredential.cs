/*
 * Read-only view of one credential: its id, the family and type that KeyRing.Get filters on, its
 * display name, user and password.
 */
using System.Security;

namespace PrineMex.Utilities.Credentials
{
    /// <summary>
    /// One stored scanning credential.
    /// </summary>
    public interface ICredential
    {
        int Id { get; }
        CredentialFamily Family { get; }
        CredentialType Type { get; }
        string DisplayName { get; }
        string Username { get; }
        SecureString Password { get; }
    }
}
