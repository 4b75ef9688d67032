using LS.Enums;

namespace LS.Models
{
    /// <summary>A stored scanning credential (tsysCredentials) as the scanning target and credential forms show it.</summary>
    public class Credential
    {
        public int CredId;
        public string CredName = "";
        public CredentialType CredType;
        public string Username = "";
        public string ApiURL = "";
        public SshCredentialSubType SshSubType;
        public string CertificateThumbprint = "";
        public AuthenticationDigests AuthenticationDigest;
        public PrivacyProtocols PrivacyProtocol;
        /// <summary>The SNMP versions of a community: 0 both, 1 only v1, 2 only v2.</summary>
        public int Flags;
        public string AzureApplicationId = "";
        public string IntuneApplicationId = "";
        public string SccmServer = "";
        public string LapsServer = "";
        public string LapsGpo = "";
        public string Context = "";
    }
}
