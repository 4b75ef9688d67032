using System.Collections.Generic;

namespace LS.Models.AWS
{
    /// <summary>A volume of an AWS instance (tblAWSVolume).</summary>
    public class AwsVolume
    {
        public string VolumeId;
    }
}
