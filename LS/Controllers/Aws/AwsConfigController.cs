using System.Collections.Generic;
using LS.Models.AWS;

namespace LS.Controllers.Aws
{
    /// <summary>The AWS regions and the regions that scanning servers scan; this build keeps no AWS scanning targets.</summary>
    public static class AwsConfigController
    {
        public static List<AwsRegion> GetAllRegions(string filter, int regionId)
        {
            return new List<AwsRegion>();
        }

        public static List<AwsScanningRegion> GetAllScanningRegions(string filter)
        {
            return new List<AwsScanningRegion>();
        }

        public static string GetIconForScanningRegionId(int scanningRegionId)
        {
            return "cloud_aws16.png";
        }
    }
}
