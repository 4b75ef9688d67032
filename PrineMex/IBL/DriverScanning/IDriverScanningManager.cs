using PrineMex.Domain.DriverScanning;
using PrineMex.Domain.Scanning;

namespace PrineMex.IBL.DriverScanning
{
    /// <summary>
    /// The drivers found on assets (tblPnPSignedDrivers, tblPrinterDrivers, tblSystemDrivers).
    /// </summary>
    public interface IDriverScanningManager
    {
        void SaveWindowsDriverDataRetrievedFromXml(ScanningAsset scanningAsset, XmlDriverData xmlDriverData);
    }
}
