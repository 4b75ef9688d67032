using System.Net;
using PrineMex.Utilities.IpAddresses;
using PrineMex.Utilities.IpScanning;

namespace PrineMex.Utilities.BaseClasses
{
    public static partial class HardwareScanners
    {
        /// <summary>
        /// The Windows version (major, minor) that the computer of the NetBIOS name tells over SMB
        /// (SmbOsDetector.GetHostDetails); empty where the name doesn't resolve or none answers.
        /// </summary>
        public static void GetNetbiosVersion(string netbiosName, out string version, out string release)
        {
            version = release = string.Empty;
            if (!IPAddress.TryParse(IpTools.GetIpAddress(netbiosName), out IPAddress address))
            {
                return;
            }

            var details = SmbOsDetector.GetHostDetails(address);
            details.TryGetValue("Version", out version);
            details.TryGetValue("Release", out release);
        }
    }
}
