/*
 * Holds one printer driver row as public string fields, with no logic.
 */
namespace LS.Models.DriverScanning
{
    /// <summary>A printer driver (section PRINTERDRIVERS of tblWindowsDrivers).</summary>
    public class PrinterDriver
    {
        public string Name;
        public string Version;
        public string DriverVersion;
        public string Provider;
        public string DriverPath;
        public string PrintProcessor;
        public string HardwareId;
    }
}
