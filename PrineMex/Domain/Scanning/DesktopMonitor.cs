namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// A display device that WMI lists on a scanned computer, before its EDID is read.
    /// </summary>
    public class DesktopMonitor
    {
        public string Model { get; set; }
        public string MonitorManufacturer { get; set; }
        public string PNPDEviceID { get; set; }
    }
}
