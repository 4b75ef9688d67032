using System.Collections.Generic;
using System.Data;

namespace LS.Models.DriverScanning
{
    /// <summary>
    /// The drivers of an asset by section (system drivers, signed PnP drivers, printer drivers), each section with its
    /// last scan (wait time row: name, wait days, last scan, scan time) and whether it is scanned.
    /// </summary>
    public class DriverInfo
    {
        public int AssetId;
        public List<SystemDriver> SystemDrivers = new List<SystemDriver>();
        public List<PnpSignedDriver> PnpSignedDrivers = new List<PnpSignedDriver>();
        public List<PrinterDriver> PrinterDrivers = new List<PrinterDriver>();
        public DataRow SystemDriverScanTime;
        public DataRow PnpSignedDriverScanTime;
        public DataRow PrinterDriversScanTime;
        public bool IsSystemDriverScanningEnabled;
        public bool IsPnpSignedDriverScanningEnabled;
        public bool IsPrinterDriverScanningEnabled;
        public string PrinterDriverErrorText;
    }
}
