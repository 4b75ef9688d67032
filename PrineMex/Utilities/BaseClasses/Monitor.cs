using System;

namespace PrineMex.Utilities.BaseClasses
{
    /// <summary>
    /// A screen found on a scanned computer (its EDID or an agent's MONITOR entry), stored in
    /// tblMonitor and as an asset of its own when it has a serial.
    /// </summary>
    public class Monitor
    {
        public string Model { get; set; }
        public string SerialNumber { get; set; }
        public string VesaManufacturer { get; set; }
        public string KeyManufacturer { get; set; }
        public string PNPDEviceID { get; set; }
        public string DeviceId { get; set; }
        public DateTime ManufactureDate { get; set; }
    }
}
