using System.Collections.Generic;

namespace PrineMex.Domain
{
    /// <summary>
    /// One SSDP answer of a device: its headers, the location of its description and that description.
    /// </summary>
    public class SsdpSubDevice
    {
        public Dictionary<string, string> Headers { get; set; } = new Dictionary<string, string>();
        public string Location { get; set; }
        public string XmlDetailString { get; set; } = string.Empty;
    }
}
