namespace LS.Models.DriverScanning
{
    /// <summary>A system driver (section SYSTEMDRIVERS of tblWindowsDrivers).</summary>
    public class SystemDriver
    {
        public string Caption;
        public string Name;
        public string PathName;
        public string ServiceType;
        public string StartMode;
        public string State;
    }
}
