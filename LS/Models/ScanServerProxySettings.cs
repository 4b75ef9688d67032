namespace LS.Models
{
    /// <summary>The proxy that a scanning server reaches the Internet through (tsysASServers).</summary>
    public class ScanServerProxySettings
    {
        public bool EnableProxy;
        public string ProxyName = "";
        public string ProxyPort = "";
        public string ProxyTimeout = "";
        public bool EnableProxyAuth;
        public string ProxyLogin = "";
        public string ProxyPassword = "";
        public string ProxyDomain = "";
    }
}
