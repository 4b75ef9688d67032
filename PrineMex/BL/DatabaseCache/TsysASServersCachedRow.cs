using PrineMex.IBL.DatabaseCache;

namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// The settings of one scanning server, as read from its tsysASServers row.
    /// </summary>
    public partial class TsysASServersCachedRow : ITsysASServersCachedRow
    {
        public string Servername { get; set; }
        public bool SADDUSER { get; set; }
        public bool ScanLastLogon { get; set; }
        public bool ClearQueue { get; set; }
        public bool MAKEACTIVE { get; set; }
        /// <summary>Whether an asset found through another asset's scan is made active; unset follows MAKEACTIVE.</summary>
        public bool? MAKEACTIVEINDIRECT { get; set; }
        /// <summary>Whether an Azure AD joined workgroup computer is merged with its Azure AD device.</summary>
        public bool MergeAzureAdDevice { get; set; }
        public bool EnableAssetRecognition { get; set; }
        public bool SADDCOMP { get; set; }
        /// <summary>Which event types besides errors the event log scans keep.</summary>
        public bool EVwarning { get; set; }
        public bool EVinfo { get; set; }
        public bool EVsuccess { get; set; }
        public bool EVfailure { get; set; }
        /// <summary>Whether this server looks up warranties, and the proxy it uses for them.</summary>
        public bool enableWarrantyScanning { get; set; }
        public bool EnableProxy { get; set; }
        public string ProxyName { get; set; }
        public int ProxyPort { get; set; }
        public int ProxyTimeout { get; set; }
        public bool EnableProxyAuth { get; set; }
        public string ProxyLogin { get; set; }
        public string ProxyPassword { get; set; }
        public string ProxyPasswordEncryptionKeyHash { get; set; }
        public string ProxyDomain { get; set; }
    }
}
