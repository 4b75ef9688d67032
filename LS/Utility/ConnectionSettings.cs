using System.Net;

namespace LS.Utility
{
    /// <summary>Settings of the web console's own outgoing connections (feeds, the maker's news).</summary>
    public static class ConnectionSettings
    {
        /// <summary>Lets outgoing HTTPS connections use TLS 1.2 (and 1.1) beside what the runtime offers.</summary>
        public static void CheckAndEnableTlsSslForOutgoingConnections()
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11;
        }
    }
}
