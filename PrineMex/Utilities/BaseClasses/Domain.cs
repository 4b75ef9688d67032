using System.Security;
using PrineMex.Utilities.Credentials;

namespace PrineMex.Utilities.BaseClasses
{
    /// <summary>
    /// A directory domain that a scan addresses: its DNS, NetBIOS and directory (DC=...) names,
    /// and the credential it is reached with.
    /// </summary>
    public class Domain
    {
        public string DnsName { get; set; }
        public string NetbiosName { get; set; }
        public string ADSIName { get; set; }
        public string Username { get; set; }
        public SecureString Password { get; set; }
        public KeyRing credentials { get; set; }
    }
}
