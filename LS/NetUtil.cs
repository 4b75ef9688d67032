using System.Net.NetworkInformation;

namespace LS
{
    public static class NetUtil
    {
        /// <summary>True when this server belongs to a Windows domain (its Active Directory users can then be added).</summary>
        public static bool IsInDomain()
        {
            return !string.IsNullOrEmpty(IPGlobalProperties.GetIPGlobalProperties().DomainName);
        }
    }
}
