namespace LS.Models.AWS
{
    /// <summary>An AWS region that a scanning server scans.</summary>
    public class AwsScanningRegion
    {
        public int ScanningRegionId;
        public int RegionId;
        public string Servername = "";
    }
}
