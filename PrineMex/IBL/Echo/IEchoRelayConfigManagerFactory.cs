/*
 * Builds an Echo relay config manager for one cached scanning-server row, using the credential
 * encryption it is given.
 */
using PrineMex.BL.DatabaseCache;
using PrineMex.Utilities.Credentials;

namespace PrineMex.IBL.Echo
{
    public interface IEchoRelayConfigManagerFactory
    {
        IEchoRelayConfigManager Create(TsysASServersCachedRow server, CredentialEncryption credentialEncryption);
    }
}
