using System.Collections.Generic;

namespace PrineMex.Domain.vCenter
{
    /// <summary>
    /// What the vCenter API answered about a vCenter server.
    /// </summary>
    public class VCenter
    {
        public int AssetId { get; set; }
        public VCenterProductInfo ProductInfo { get; set; }

        /// <summary>
        /// The vCenter's product as stored for recognition.
        /// </summary>
        public Dictionary<string, string> ConvertToSystemRecognitionData()
        {
            return new Dictionary<string, string> { ["Vendor"] = ProductInfo?.Vendor, ["FullName"] = ProductInfo?.FullName };
        }
    }
}
