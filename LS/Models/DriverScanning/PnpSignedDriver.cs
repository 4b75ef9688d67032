namespace LS.Models.DriverScanning
{
    /// <summary>A signed plug and play driver (section PNPSIGNEDDRIVERS of tblWindowsDrivers).</summary>
    public class PnpSignedDriver
    {
        public string DeviceName;
        public string FriendlyName;
        public string Description;
        public string DeviceClass;
        public string DeviceId;
        public string HardwareId;
        public string DriverProviderName;
        public string DriverVersion;
        public string Pdo;
    }
}
