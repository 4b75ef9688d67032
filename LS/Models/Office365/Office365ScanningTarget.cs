namespace LS.Models.Office365
{
    /// <summary>An Office 365 scanning target.</summary>
    public class Office365ScanningTarget : LS.Models.CloudScanningTarget
    {
        public string Servername = "";
    }
}
