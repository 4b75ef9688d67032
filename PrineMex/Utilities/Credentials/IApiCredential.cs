using System.Security;

namespace PrineMex.Utilities.Credentials
{
    /// <summary>
    /// A stored credential of a web API: with the API's address and key.
    /// </summary>
    public interface IApiCredential : ICredential
    {
        string ApiURL { get; }
        SecureString ApiKey { get; }
    }
}
