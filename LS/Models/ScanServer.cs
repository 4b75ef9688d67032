/*
 * Holds a scanning server's name and the scanning options set for it.
 */
namespace LS.Models
{
    /// <summary>A scanning server registered in tsysASServers.</summary>
    public partial class ScanServer
    {
        public string ServerName { get; set; }
        /// <summary>
        /// Nullable, so a server may hold no setting here.
        /// </summary>
        public bool? EnableAssetRecognition { get; set; }
        public bool EnableWarrantyScanning { get; set; }
        public bool Is64bit { get; set; }
    }
}
