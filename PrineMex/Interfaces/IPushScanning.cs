using PrineMex.Domain.Scanning;

namespace PrineMex.Interfaces
{
    /// <summary>
    /// The import of scans that agents (LsAgent) and LsPush deliver as XML, and of LsPush's
    /// fallback files.
    /// </summary>
    public interface IPushScanning
    {
        void ProcessScanXml(string xml, LsScanInfo scanInfo, string xmlTimestampString = "");
        void GetScanFallBackFile();
        void ScanFallBack();
    }
}
