using PrineMex.IBL.DatabaseCache;

namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// The settings of one scanning server, as read from its tsysASServers row.
    /// </summary>
    public class TsysASServersCachedRow : ITsysASServersCachedRow
    {
        public string Servername { get; set; }
        public bool SADDUSER { get; set; }
        public bool ScanLastLogon { get; set; }
        public bool ClearQueue { get; set; }
        public bool MAKEACTIVE { get; set; }
        public bool EnableAssetRecognition { get; set; }
        public bool SADDCOMP { get; set; }
        /// <summary>Which event types besides errors the event log scans keep.</summary>
        public bool EVwarning { get; set; }
        public bool EVinfo { get; set; }
        public bool EVsuccess { get; set; }
        public bool EVfailure { get; set; }
    }
}
