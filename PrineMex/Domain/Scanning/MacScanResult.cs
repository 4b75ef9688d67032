namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// What an SSH scan of a Mac read; MacOSInfo is null when the OS data could not be read.
    /// </summary>
    public class MacScanResult
    {
        public string MacOSInfo { get; set; }
    }
}
