using System;

namespace PrineMex.Domain.DriverScanning
{
    /// <summary>
    /// A driver of a scanned computer: a signed PnP driver, a printer driver or a system driver.
    /// </summary>
    public class WindowsDriver
    {
        public string Name { get; set; }
        public string Manufacturer { get; set; }
        public string Version { get; set; }
        public DateTime? Date { get; set; }
        public string InfName { get; set; }
    }
}
