using System.Collections.Generic;

namespace LS.Models.AWS
{
    /// <summary>An AWS VPC (EC2 environment) stored as an asset (tblAWSContainer).</summary>
    public class AwsContainer
    {
        public int AwsContainerId;
        public int AssetId;
        public string VpcId;
        public string State;
        public bool IsDefault;
        public string AssetName;
        public string RegionCode;
        public List<AwsSubnet> AwsSubnets = new List<AwsSubnet>();
    }
}
