using System.Collections.Generic;

namespace PrineMex.Domain.vCenter
{
    /// <summary>
    /// What the ESXi host API answered about a host.
    /// </summary>
    public class Esxi
    {
        public int AssetId { get; set; }
        public string Hostname { get; set; }
        public string Model { get; set; }
        public string Vendor { get; set; }
        public string Serial { get; set; }
        public long? UpTime { get; set; }
        public List<EsxiNetworkDevice> NetworkDevices { get; set; }

        /// <summary>
        /// The host's identity as stored for recognition.
        /// </summary>
        public Dictionary<string, string> ConvertToSystemRecognitionData()
        {
            return new Dictionary<string, string> { ["Hostname"] = Hostname, ["Vendor"] = Vendor, ["Model"] = Model, ["Serial"] = Serial };
        }
    }
}
