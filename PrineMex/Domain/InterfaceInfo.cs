using System.Collections.Generic;

namespace PrineMex.Domain
{
    /// <summary>
    /// One interface of an SNMP device (the ifTable row plus its address, VLANs and the MACs seen on it).
    /// </summary>
    public class InterfaceInfo
    {
        public string Index { get; set; }
        public string Descr { get; set; }
        public string Type { get; set; }
        public string MTU { get; set; }
        public string Speed { get; set; }
        public string HighSpeed { get; set; }
        public string PhysAddress { get; set; }
        public string AdminStatus { get; set; }
        public string OperStatus { get; set; }
        public string Name { get; set; }
        public string Alias { get; set; }
        public string IpAddress { get; set; }
        public string Mask { get; set; }
        public string DefaultGateway { get; set; }
        public List<string> vlans { get; set; } = new List<string>();
        public List<string> connectedDevices { get; set; } = new List<string>();
    }
}
