using System.Collections.Generic;

namespace PrineMex.Domain
{
    /// <summary>
    /// A device that answered an SSDP search, with its root devices by address.
    /// </summary>
    public class SsdpDevice
    {
        public string IpAddress { get; set; }
        public string Server { get; set; }
        public Dictionary<string, SsdpSubDevice> Subdevices { get; } = new Dictionary<string, SsdpSubDevice>();
    }
}
