using PrineMex.Logging;

namespace PrineMex.Utilities.Credentials
{
    public static class CredentialManagerExtensions
    {
        /// <summary>
        /// The credentials to reach an asset with: those of its domain, the one that worked last
        /// first. assetKey ("domain\asset\site"), address, MAC and the agent flag name the asset;
        /// the credentials are kept per domain only.
        /// </summary>
        public static KeyRing GetAllCredentialsForAsset(this CredentialManager credentialManager, string assetName, string assetKey, string domain, string ipAddress, string mac, bool isAgent, LogSection logSection)
        {
            return credentialManager.GetAllCredentialsForDomain(domain, logSection);
        }
    }
}
